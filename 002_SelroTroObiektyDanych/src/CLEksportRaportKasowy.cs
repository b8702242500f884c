/*
 * Builds the text lines of a cash-report export: one header line with the report number and its
 * opening and closing dates, and one semicolon-separated line for each entry in Pozycje. Both line
 * builders first turn the raw Numer into its export form through ZwrocNumer. ZwrocNumer throws
 * when Numer fits neither accepted pattern, so a bad number stops output before any line is
 * produced.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace SelroTro.ObiektyDanych
{
    public class CLEksportRaportKasowy : CLEksportDokument
    {

        protected DateTime _dataOtwarcia;
        public DateTime DataOtwarcia
        {
            get { return _dataOtwarcia; }
            set { _dataOtwarcia = value; }
        }

        protected DateTime _dataZamkniecia;
        public DateTime DataZamkniecia
        {
            get { return _dataZamkniecia; }
            set { _dataZamkniecia = value; }
        }

        /// <summary>
        /// Starts empty from the constructor; each entry becomes one line in zwrocLiniePozycji, in
        /// list order.
        /// </summary>
        public List<CLEksportRaportKasowyPozycja> Pozycje;

        public CLEksportRaportKasowy()
            : base()
        {
            _rodzaj = PL.Otwarcie;
            Pozycje = new List<CLEksportRaportKasowyPozycja>();
        }

        public override string ZwrocNumer()
        {
            string wynik = String.Empty;
            // Accepts "WDG: ", digits, then either a parenthesised run of letters and spaces or
            // the literal " KP". For example, "WDG: 15 (Kasa A)" takes the first branch and "WDG:
            // 15 KP" the second, and both parse 15 from group 1; int.Parse throws
            // OverflowException for a digit run beyond the int range.
            Regex wzorzecNR = new Regex(@"^WDG: ([0-9]{1,}) \([A-Za-z ]{1,}\)$");
            Regex wzorzecNR2 = new Regex(@"^WDG: ([0-9]{1,}) KP$");
            Match wynikNR = wzorzecNR.Match(Numer);
            Match wynikNR2 = wzorzecNR2.Match(Numer);
            if (wynikNR.Success)
            {
                GroupCollection cGrp = wynikNR.Groups;
                wynik += String.Format(ObiektyDanych.Format.Arkusz, int.Parse(cGrp[1].Value), cGrp[2].Value);
            }
            else if (wynikNR2.Success)
            {
                GroupCollection cGrp = wynikNR2.Groups;
                wynik += String.Format(ObiektyDanych.Format.ArkuszStary, int.Parse(cGrp[1].Value), cGrp[2].Value);
            }
            else
            {
                // Any other text ends here with CLEksportException carrying the raw Numer, because
                // the patterns are anchored and case-sensitive, so extra spaces or a lowercase
                // "kp" do not match.
                throw new CLEksportException(String.Format(ObiektyDanych.CLEksportImportApp.KomunikatBlad, Numer));
            }
            return wynik;
        }

        public override string ZwrocLinieNaglowka()
        {
            string sNumer = ZwrocNumer();
            // Dates use Format.Data with the invariant culture, so the output does not depend on
            // the machine's regional settings; only the number field is quoted.
            string wynik = String.Format(   "OTWARCIE;\"{0}\";{1};{2}",
                                sNumer,
                                DataOtwarcia.ToString(ObiektyDanych.Format.Data, CultureInfo.InvariantCulture),
                                DataZamkniecia.ToString(ObiektyDanych.Format.Data, CultureInfo.InvariantCulture)
                            );
            return wynik;
        }

        public override string[] zwrocLiniePozycji()
        {
            // The number is computed once per call and repeated as the first field of every
            // position line; an empty Pozycje gives an empty array.
            string sNumer = ZwrocNumer();
            List<string> listaPostacie = new List<string>();
            foreach (CLEksportRaportKasowyPozycja pozycja in Pozycje)
            {
                string numerDokSP;
                // The source-document number is written only when it was resolved, its raw text
                // (NumerOpis) equals the position description, and it does not start with the
                // WyciagWBank prefix. Otherwise a quoted empty field keeps every line at five
                // columns. Short-circuiting means Substring runs only after the first two checks
                // pass, and it then needs NumerOpis to be at least two characters long.
                if (pozycja.NumerDokSp == null || pozycja.NumerOpis != pozycja.Opis || pozycja.NumerOpis.Substring(0, 2) == CLEksportImportApp.WyciagWBank)
                {
                    numerDokSP = "\"\"";
                }
                else
                {
                    numerDokSP = pozycja.NumerDokSp;
                }
                string linia = string.Format( "{0};{1};{2};{3};{4}",
                                    sNumer,
                                    pozycja.Wartosc.ToString(ObiektyDanych.Format.Kwota, CultureInfo.InvariantCulture),
                                    pozycja.Fiks,
                                    pozycja.NumerDok,
                                    numerDokSP
                                    );
                listaPostacie.Add(linia);
            }
            return listaPostacie.ToArray();
        }

        public override CLEksportDokument Clone()
        {
            // Returns a new, empty report; none of this report's dates, number or positions are
            // carried over.
            return new CLEksportRaportKasowy();
        }
    }
}
