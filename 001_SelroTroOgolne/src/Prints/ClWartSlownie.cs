/*
 * Turns a decimal amount into words, in Polish number words or, when the constructor flag is set,
 * German ones, followed by currency words. WartoscSlownie and WartoscSlownieWaluta split the
 * amount into a whole part and hundredths. LiczbaSlownie cuts each part into three-digit groups
 * from the right, ZwrocSlownie spells one group from the digit tables, and a scale word from G or
 * Gde is picked by the group's position and its last digits. Zloty, Grosz and Cents choose the
 * currency word form by the count. The language flag is set once and read by every spelling call.
 */
using System;

namespace SelroTro.Ogolne.Prints;

public class ClWartSlownie
{
    /// <summary>
    /// Chooses between the German tables (Sde, Nde, Dde, Jde, Gde) and the Polish ones; it has no
    /// effect on the currency words from Zloty, Grosz and Cents, which are static.
    /// </summary>
    private readonly bool _czyNiemiecki;
    public ClWartSlownie(bool czyNiemiecki = false)
    {
        this._czyNiemiecki = czyNiemiecki;
    }

    /// <summary>
    /// Indexed by the last digit of the whole amount. Index 0 also serves counts ending in 10 to
    /// 19, and Zloty handles exactly one separately.
    /// </summary>
    private static readonly string[] Zlote = {
        "złotych",
        "złotych", "złote", "złote",
        "złote", "złotych", "złotych",
        "złotych", "złotych", "złotych"
    };

    /// <summary>
    /// Same layout as Zlote, used for the hundredths.
    /// </summary>
    private static readonly string[] Grosze = {
        "groszy",
        "groszy",
        "grosze", "grosze", "grosze",  "groszy", "groszy", "groszy", "groszy", "groszy"
    };
    /// <summary>
    /// Rows are steps of three digits: row 0 for the units group, row 1 for thousands, up to row 7.
    /// Columns are the form for exactly one, for a last digit of 2 to 4 outside the teens, and for
    /// all other counts. Gde keeps the same layout with one word repeated across each row.
    /// </summary>
    private static string[,] G = {
        {"", "", ""},
        {" tysi\u0105c", " tysi\u0105ce", " tysi\u0119cy"},
        {" milion", " miliony", " milion\u00f3w"},
        {" miliard", " miliardy", " miliard\u00f3w"},
        {" bilion", " biliony", " bilion\u00f3w"},
        {" biliard", " biliardy", " biliard\u00f3w"},
        {" trylion", " tryliony", " trylion\u00f3w"},
        { " tryliard", " tryliardy", " tryliard\u00f3w"}
    };

    private static readonly string[] J = {
        "",
        " jeden",
        " dwa",
        " trzy",
        " cztery",
        " pi\u0119\u0107",
        " sze\u015b\u0107",
        " siedem",
        " osiem",
        " dziewi\u0119\u0107"
    };

    private static readonly string[] N = {
        "",
        " dziesi\u0119\u0107",
        " jedena\u015bcie",
        " dwana\u015bcie",
        " trzyna\u015bcie",
        " czterna\u015bcie",
        " pi\u0119tna\u015bcie",
        " szesna\u015bcie",
        " siedemna\u015bcie",
        " osiemna\u015bcie",
        " dziewi\u0119tna\u015bcie"
    };

    /// <summary>
    /// Index 1 is empty because a tens digit of 1 is spelled through N instead.
    /// </summary>
    private static readonly string[] D = {
        "",
        "",
        " dwadzie\u015bcia",
        " trzydzie\u015bci",
        " czterdzie\u015bci",
        " pi\u0119\u0107dziesi\u0105t",
        " sze\u015b\u0107dziesi\u0105t",
        " siedemdziesi\u0105t",
        " osiemdziesi\u0105t",
        " dziewi\u0119\u0107dziesi\u0105t"
    };

    private static readonly string[] S = {
        "",
        " sto",
        " dwie\u015bcie",
        " trzysta",
        " czterysta",
        " pi\u0119\u0107set",
        " sze\u015b\u0107set",
        " siedemset",
        " osiemset",
        " dziewi\u0119\u0107set"
    };

    private static readonly string[,] Gde =
    {
        { "", "", "" },
        { " tausend", " tausend", " tausend" },
        { " millionen" , " millionen"  ," millionen" },
        { " mrd.", " mrd.", " mrd." },
        { " billion", " billion"," billion" },
        { " billiarde", " billiarde", " billiarde" },
        {" trillion",  " trillion", " trillion" },
        { " trilliarde", " trilliarde", " trilliarde" }
    };

    private static readonly string[] Jde =
    {
        "",
        " ein",
        " zwei",
        " drei",
        " vier",
        " f\u00fcnf",
        " sechs",
        " sieben",
        " acht",
        " neun"
    };

    private static readonly string[] Nde =
    {
        "",
        " zehn",
        " elf",
        " zw\u00f6lf",
        " dreizehn",
        " vierzehn",
        " f\u00fcnfzehn",
        " sechzehn",
        " siebzehn",
        " achtzehn",
        " neunzehn"
    };

    private static readonly string[] Dde =
    {
        "",
        "",
        " zwanzig",
        " drei\u00dfig",
        " vierzig",
        " f\u00fcnfzig",
        " sechzig",
        " siebzig",
        " achtzig",
        " neunzig"
    };

    private static readonly string[] Sde =
    {
        "",
        " hundert",
        " zweihundert",
        " dreihundert",
        " vierhundert",
        " f\u00fcnfhundert",
        " sechshundert",
        " siebenhundert",
        " achthundert",
        " neunhundert"
    };
    /// <summary>
    /// Spells one zero-padded group of at least three characters. The hundreds digit comes from S.
    /// If the tens digit is 1, a single teen word follows from N at index 1 plus the units digit;
    /// otherwise the tens come from D and the units from J. For example "215" gives S[2] then N[6],
    /// and "000" gives an empty string.
    /// </summary>
    private string ZwrocSlownie(string liczba)
    {
        if (liczba[1] == '1')
            return (this._czyNiemiecki ? Sde[int.Parse(liczba[0].ToString())] : S[int.Parse(liczba[0].ToString())]) +
                   (this._czyNiemiecki ? Nde[int.Parse(liczba[1].ToString()) + int.Parse(liczba[2].ToString())] : N[int.Parse(liczba[1].ToString()) + int.Parse(liczba[2].ToString())]);
        return (this._czyNiemiecki ? Sde[int.Parse(liczba[0].ToString())] : S[int.Parse(liczba[0].ToString())]) +
               (this._czyNiemiecki ? Dde[int.Parse(liczba[1].ToString())] : D[int.Parse(liczba[1].ToString())]) +
               (this._czyNiemiecki ? Jde[int.Parse(liczba[2].ToString())] : J[int.Parse(liczba[2].ToString())]);
    }

    /// <summary>
    /// Picks the word for the whole-currency count. Zero has its own phrase, counts whose last two
    /// digits are 10 to 19 take Zlote[0], and exactly 1 takes the singular. Any other count goes by
    /// its last digit, so 22 uses Zlote[2] while 12 uses Zlote[0].
    /// </summary>
    private static string Zloty(long liczba)
    {
        if (liczba == 0)
            return "zero z\u0142otych";
        if ((liczba % 100 >= 10) & (liczba % 100 < 20))
            return Zlote[0];
        return liczba == 1 ? "z\u0142oty" : Zlote[liczba % 10];
    }

    /// <summary>
    /// Expects hundredths from 0 to 99, so unlike Zloty the teen test needs no modulo.
    /// </summary>
    private static string Grosz(long liczba)
    {
        if (liczba == 0)
            return " zero groszy";
        if ((liczba >= 10) & (liczba < 20))
            return Grosze[0];
        return liczba == 1 ? "grosz" : Grosze[liczba % 10];
    }

    /// <summary>
    /// Follows the rules of Grosz, with English words for zero, one and the teens; other counts
    /// take the Grosze entry for their last digit.
    /// </summary>
    private static string Cents(long liczba)
    {
        if (liczba == 0)
            return " zero cents";
        if ((liczba >= 10) & (liczba < 20))
            return "cents";
        return liczba == 1 ? "cent" : Grosze[liczba % 10];
    }

    /// <summary>
    /// Spells a non-negative whole number. Its decimal digits are cut into groups of three from the
    /// right, and each nonzero group is spelled and prepended with its scale word, so the result
    /// grows leftward.
    /// </summary>
    private string LiczbaSlownie(long liczba)
    {
        var result = "";
        var s = liczba.ToString();
        var len = s.Length;
        // Runs (len - 1) / 3 + 1 times, one pass per group: 7 digits give 3 passes and 3 digits
        // give 1. licznik also selects the G or Gde row.
        for (var licznik = 0; licznik <= (len - 1) / 3; licznik++)
        {
            string str1;
            // When three or fewer digits remain they form the leading group; otherwise the last
            // three are cut off so the next pass sees the higher digits.
            if (s.Length <= 3)
            {
                str1 = s;
            }
            else
            {
                str1 = s.Substring(s.Length - 3, 3);
                s = s.Remove(s.Length - 3, 3);
            }
            // Left-pads the group to three characters so ZwrocSlownie can index it: "5" gets two
            // zeros and "15" gets one.
            for (int i = str1.Length - 1, i0 = 1; i0 < 3 - i; i0++)
                str1 = "0" + str1;
            // An all-zero group adds nothing, not even its scale word, so 1000005 has no thousands
            // word.
            if (str1 != "000")
            {
                // Exactly one takes column 0, the singular; "101" or "021" don't match and fall to
                // the checks below.
                if (str1 == "001")
                    result = $"{ZwrocSlownie(str1)}{(this._czyNiemiecki ? Gde[licznik, 0] : G[licznik, 0])}{result}";
                else
                {
                    // Groups ending in 2, 3 or 4 take column 1 unless the tens digit is 1, and all
                    // others take column 2. For example "002" in row 1 takes G[1,1] while "012"
                    // takes G[1,2].
                    if (((str1[2] == '2') | (str1[2] == '3') | (str1[2] == '4')) & (str1[1] != '1'))
                        result = $"{ZwrocSlownie(str1)}{(this._czyNiemiecki ? Gde[licznik, 1] : G[licznik, 1])}{result}";
                    else
                        result = $"{ZwrocSlownie(str1)}{(this._czyNiemiecki ? Gde[licznik, 2] : G[licznik, 2])}{result}";
                }
            }
        }
        // Removes the leading space that every table word carries.
        return result.Trim();
    }

    public string WartoscSlownie(decimal wartosc)
    {
        var str = "";
        // Truncation drops the fraction toward zero. The cast throws OverflowException when the
        // whole part is outside the long range.
        var temp = (long)Math.Round(Math.Truncate(wartosc));
        // Only two decimal places count, and further digits are cut rather than rounded: 12.345
        // gives 34 hundredths.
        var tempGrosz = (long)((wartosc % 1) * 100);
        // Carries a hundredths value of 100 into the whole part.
        if (tempGrosz == 100)
        {
            tempGrosz = 0;
            temp = temp + 1;
        }

        // A zero whole part skips the number words and uses the zero phrase from Zloty.
        if (temp != 0)
            str = $"{str}{LiczbaSlownie(temp)} {Zloty(temp)} ";
        else
            str += Zloty(temp) + " ";

        if (tempGrosz != 0)
            str = $"{str}{LiczbaSlownie(tempGrosz)} {Grosz(tempGrosz)}";
        else
            str += Grosz(tempGrosz);

        return str;
    }

    /// <summary>
    /// Works like WartoscSlownie, but the currency code picks the wording. A code other than EUR or
    /// PLN, null included, takes the default branch.
    /// </summary>
    public string WartoscSlownieWaluta(decimal wartosc, string waluta)
    {
        var str = "";
        var temp = (long)Math.Round(Math.Truncate(wartosc));
        var tempGrosz = (long)((wartosc % 1) * 100);
        if (tempGrosz == 100)
        {
            tempGrosz = 0;
            temp = temp + 1;
        }

        switch (waluta)
        {
            // Writes the number words, then the code itself, then "cents". Zero parts use the zero
            // phrases from Zloty and Cents.
            case "EUR":
                if (temp != 0)
                    str = $"{str}{LiczbaSlownie(temp)} {waluta} ";
                else
                    str += Zloty(temp);

                if (tempGrosz != 0)
                    str = $"{str}{LiczbaSlownie(tempGrosz)} cents ";
                else
                    str += Cents(tempGrosz);
                break;
            // Produces the same text as WartoscSlownie.
            case "PLN":
                if (temp != 0)
                    str = $"{str}{LiczbaSlownie(temp)} {Zloty(temp)} ";
                else
                    str += Zloty(temp) + " ";

                if (tempGrosz != 0)
                    str = $"{str}{LiczbaSlownie(tempGrosz)} {Grosz(tempGrosz)}";
                else
                    str += Grosz(tempGrosz);
                break;
            // Writes only the number words, with the hundredths followed by "/100" and nothing for
            // a zero part. The code itself isn't written, so 0.00 yields an empty string.
            default:
                if (temp != 0)
                    str = $"{str}{LiczbaSlownie(temp)}  ";
                if (tempGrosz != 0)
                    str = $"{str}{LiczbaSlownie(tempGrosz)} /100";
                break;
        }

        return str;
    }
}
