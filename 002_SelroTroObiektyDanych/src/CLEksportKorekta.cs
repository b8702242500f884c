/*
 * Exports a sales-invoice correction. ZwrocNumer reshapes the correction number into the short
 * "FKI" form, and ZwrocLinieNaglowka writes a tab-separated header that also carries the corrected
 * invoice's number. ZwrocDlugiNumer normalizes any string that holds "/FS-KOR/". Malformed numbers
 * raise CLEksportException.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;

namespace SelroTro.ObiektyDanych
{
    public class CLEksportKorekta : CLEksportDokument
    {
        public CLEksportKorekta()
        {
            _rodzaj = "KOREKTA";
        }


        public override string ZwrocNumer()
        {
            string numer = string.Empty;

            numer = "FKI/";


            // Two forms are accepted: a series before FS-KOR, or a second segment made of digits,
            // an asterisk and exactly the digit 1. In "0007/AB/FS-KOR/4321" the parts become 7, AB
            // and 21, since leading zeros are dropped and only the last two year digits are kept.
            var rx = new Regex(@"(\d+)/([a-zA-Z0-9\-]+)/FS\-KOR/(\d{4})");
            var rx2 = new Regex(@"(\d+)/(\d+\*1)/(\d{4})");
            Match m = rx.Match(Numer);
            Match m2 = rx2.Match(Numer);

            if (m.Success)
            {
                GroupCollection grp = m.Groups;
                numer += String.Format("/{0}/{1}/{2}", int.Parse(grp[1].Value), grp[2].Value, grp[3].Value.Substring(2));
            }
            else if (m2.Success)
            {
                GroupCollection grp = m2.Groups;
                numer += String.Format("/{0}/{1}/{2}", int.Parse(grp[1].Value), grp[2].Value, grp[3].Value.Substring(2));
            }
            else
            {
                throw new CLEksportException(String.Format("Niepoprawny format numeru dokumentu {0}", Numer));
            }
            return numer;
        }


        public override string ZwrocLinieNaglowka()
        {
            string numer = ZwrocNumer();
            sprawdzTerminPlatnosci();


            string linia = string.Empty;

            // The matches are exact and case-sensitive, so null or any other kind keeps "FVK".
            string start = "FVK";
            if (KontrRodzaj == "Dostawca")
            {
                start = "ZFK";
            }

            if (KontrRodzaj == "Odbiorca_dostawca")
            {
                start = "KK";
            }


            // The corrected invoice number goes through a throwaway CLEksportFaktura, so it must
            // fit one of the invoice forms. If it does not, or NumerKorygowanej is null, the
            // header fails with that object's error.
            CLEksportFaktura fv = new CLEksportFaktura();
            fv.Numer = NumerKorygowanej;
            string fvNumber = fv.ZwrocNumer();
            // Unlike the invoice header, this one puts the corrected invoice number right after
            // the payment method. Dates are yyyyMMdd and the amount has two decimals and a point,
            // both independent of culture.
            linia = String.Format(start + "\t{0}\t{1}\t{2}\t{3}\t9\t{4}\t{5}\t0\tPLN\t1\t{6}\t{7}\t{8}\t{9}", numer, DataTransakcji.ToString("yyyyMMdd", CultureInfo.InvariantCulture), DataWystawienia.ToString("yyyyMMdd", CultureInfo.InvariantCulture),
                Fiks, WartoscPLN.ToString("#0.00", CultureInfo.InvariantCulture), TerminPlatnosci.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture), SposobPlatnosci,
                fvNumber, Nip, NazwaKontrahenta);

            return linia;
        }


        /// <summary>
        /// The check looks for "/FS-KOR/". rx3 and rx4 look for
        /// "/FS/" yet output "FS-KOR".
        /// </summary>
        public override string ZwrocDlugiNumer(string numer)
        {
            // A string without "/FS-KOR/" returns null rather than throwing, but a null argument
            // throws here.
            if (numer.IndexOf("/FS-KOR/", StringComparison.Ordinal) == -1)
            {
                return null;
            }


            var rx1 = new Regex(@"(\d+)/([a-zA-Z0-9\-]+)/FS\-KOR/(\d{4})");
            var rx2 = new Regex(@"(\d+)/([a-zA-Z0-9\-]+)/([a-zA-Z0-9\-]+)/FS\-KOR/(\d{4})");
            var rx3 = new Regex(@"(\d+)/(\d+\*[0-9])/([a-zA-Z\-]+)/FS/(\d{4})");
            var rx4 = new Regex(@"(\d+)/(\d+\*[0-9])/FS/(\d{4})");

            // The first match wins, and the output keeps the four-digit year while stripping
            // leading zeros. For example, "0007/AB/CD/FS-KOR/4321" fails rx1 and becomes
            // "7/AB/CD/FS-KOR/4321" through rx2.
            Match m = rx1.Match(numer);
            Match m2 = rx2.Match(numer);
            Match m3 = rx3.Match(numer);
            Match m4 = rx4.Match(numer);

            string newNumer;

            if (m.Success)
            {
                GroupCollection grp = m.Groups;
                newNumer = String.Format("{0}/{1}/FS-KOR/{2}", int.Parse(grp[1].Value), grp[2].Value, grp[3].Value);
            }
            else if (m2.Success)
            {
                GroupCollection grp = m2.Groups;
                newNumer = String.Format("{0}/{1}/{2}/FS-KOR/{3}", int.Parse(grp[1].Value), grp[2].Value, grp[3].Value, grp[4].Value);
            }
            else if (m3.Success)
            {
                GroupCollection grp = m3.Groups;
                newNumer = String.Format("{0}/{1}/{2}/FS-KOR/{3}", int.Parse(grp[1].Value), grp[2].Value, grp[3].Value, grp[4].Value);
            }
            else if (m4.Success)
            {
                GroupCollection grp = m4.Groups;
                newNumer = String.Format("{0}/{1}/FS-KOR/{2}", int.Parse(grp[1].Value), grp[2].Value, grp[3].Value);
            }
            else
            {
                // Numer nie przeszedł kontroli
                if (Numer == null)
                {
                    // This branch runs when Numer is null, so the message quotes the argument;
                    // otherwise it quotes Numer.
                    throw new CLEksportException(String.Format("Numer [{0}] zawierał w sobie /FS-KOR/ ale jego format jest niepoprawny", numer));
                }
                else
                {
                    throw new CLEksportException(String.Format("Numer [{0}] zawierał w sobie /FS-KOR/ ale jego format jest niepoprawny", Numer));
                }
            }

            return newNumer;
        }

        public override CLEksportDokument Clone()
        {
            // Returns a fresh, empty correction, not a copy.
            return new CLEksportKorekta();
        }
    }
}
