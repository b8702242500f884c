/*
 * Exports a sales invoice. ZwrocNumer turns the source number into the short "FVS" form, and
 * ZwrocLinieNaglowka builds the tab-separated header, choosing its prefix by contractor kind.
 * ZwrocDlugiNumer normalizes any string that holds "/FS/" into a full invoice number. Malformed
 * numbers raise CLEksportException, and CLEksportKorekta reuses ZwrocNumer to print the number of
 * the invoice it corrects.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;

namespace SelroTro.ObiektyDanych
{
    public class CLEksportFaktura : CLEksportDokument
    {
        public CLEksportFaktura()
        {
            _rodzaj = "CENNIK_II";
        }

        public override string ZwrocNumer()
        {
            string numer = "FVS";

            // Two forms are accepted: a letter series before /FS/, or a second segment made of
            // digits, an asterisk and one digit. Example: "0015/AB/FS/4321" gives "FVS/15/AB/21",
            // and "3/12*1/4321" gives "FVS/3/12*1/21".
            var rx = new Regex(@"(\d+)/([a-zA-Z\-]+)/FS/(\d{4})");
            var rx2 = new Regex(@"(\d+)/(\d+\*[0-9])/(\d{4})");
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
            string start = "FVS";
            // The comparisons are exact and case-sensitive, so any other value, including null,
            // keeps "FVS".
            if (KontrRodzaj == "Dostawca")
            {
                start = "SS";
            }

            if (KontrRodzaj == "Odbiorca_dostawca")
            {
                start = "S";
            }

            linia = String.Format(start + "\t{0}\t{1}\t{2}\t{3}\t2\t{4}\t{5}\t0\tPLN\t1\t{6}\t{7}\t{8}", numer, DataTransakcji.ToString("yyyyMMdd", CultureInfo.InvariantCulture), DataWystawienia.ToString("yyyyMMdd", CultureInfo.InvariantCulture),
                Fiks, WartoscPLN.ToString("#0.00", CultureInfo.InvariantCulture), TerminPlatnosci.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture), SposobPlatnosci, Nip, NazwaKontrahenta);

            return linia;
        }

        public override string ZwrocDlugiNumer(string numer)
        {
            // A string without "/FS/" returns null rather than throwing, but a null argument
            // throws NullReferenceException here.
            if (numer.IndexOf("/FS/", StringComparison.Ordinal) == -1)
            {
                return null;
            }

            var rx1 = new Regex(@"(\d+)/([a-zA-Z\-]+)/FS/(\d{4})");
            var rx2 = new Regex(@"(\d+)/([a-zA-Z\-]+)/([a-zA-Z\-]+)/FS/(\d{4})");
            var rx3 = new Regex(@"(\d+)/(\d+\*[0-9])/([a-zA-Z\-]+)/FS/(\d{4})");
            var rx4 = new Regex(@"(\d+)/(\d+\*[0-9])/FS/(\d{4})");

            // The four forms are tried in order and the first match wins. Each keeps the
            // four-digit year and strips leading zeros from the first number, so "0005/AB/FS/4321"
            // becomes "5/AB/FS/4321". If the first number is beyond the int range, int.Parse
            // throws OverflowException instead.
            Match m = rx1.Match(numer);
            Match m2 = rx2.Match(numer);
            Match m3 = rx3.Match(numer);
            Match m4 = rx4.Match(numer);


            string newNumer;

            if (m.Success)
            {
                GroupCollection grp = m.Groups;
                newNumer = String.Format("{0}/{1}/FS/{2}", int.Parse(grp[1].Value), grp[2].Value, grp[3].Value);
            }
            else if (m2.Success)
            {
                GroupCollection grp = m2.Groups;
                newNumer = String.Format("{0}/{1}/{2}/FS/{3}", int.Parse(grp[1].Value), grp[2].Value, grp[3].Value, grp[4].Value);
            }
            else if (m3.Success)
            {
                GroupCollection grp = m3.Groups;
                newNumer = String.Format("{0}/{1}/{2}/FS/{3}", int.Parse(grp[1].Value), grp[2].Value, grp[3].Value, grp[4].Value);
            }
            else if (m4.Success)
            {
                GroupCollection grp = m4.Groups;
                newNumer = String.Format("{0}/{1}/FS/{2}", int.Parse(grp[1].Value), grp[2].Value, grp[3].Value);
            }
            else
            {
                // Numer nie przeszedł kontroli
                if (Numer == null)
                {
                    // This branch runs only when Numer is null, so the message quotes the
                    // argument; the else branch quotes Numer instead.
                    throw new CLEksportException(String.Format("Numer [{0}] zawierał w sobie /FS/ ale jego format jest niepoprawny", numer));
                }
                else
                {
                    throw new CLEksportException(String.Format("Numer [{0}] zawierał w sobie /FS/ ale jego format jest niepoprawny", Numer));
                }
            }

            return newNumer;
        }


        public override CLEksportDokument Clone()
        {
            // Returns a new empty invoice, not a copy of this one's data.
            return new CLEksportFaktura();
        }
    }
}
