/*
 * Builds a two-field header that links a correction to the invoice it corrects, with both numbers
 * reshaped into export form. As with invoices, the prefix depends on the contractor kind. The
 * correction number is parsed first, so its format error surfaces before the invoice's. A number
 * that does not match, or is null, throws.
 */
using System;
using System.Text.RegularExpressions;

namespace SelroTro.ObiektyDanych
{
    public class CLEksportFakturaKorekta
    {
        public CLEksportFakturaKorekta()
        {
        }

        public string NumerKorekty { get; set; }
        public string NumerFaktury { get; set; }

        public string KontrRodzaj { get; set; }

        public string ZwrocLinieNaglowka()
        {
            string numerKorekty = zwrocNumerKorekty();
            string numerFaktury = zwrocNumerFaktury();

            string start = "KFS";
            if (KontrRodzaj == "Dostawca")
            {
                start = "ZFK";
            }

            if (KontrRodzaj == "Odbiorca_dostawca")
            {
                start = "KZ";
            }

            // The fields are separated by tabs. A null KontrRodzaj, or any value other than the
            // two exact names, keeps "KFS".
            return string.Format(start + "\t{0}\t{1}", numerKorekty, numerFaktury);
        }

        private string zwrocNumerKorekty()
        {
            string numer = "FVK/";

            // The correction series accepts only upper-case letters, digits and hyphens. The
            // invoice series differs: it takes letters of either case and hyphens, but no digits.
            var rx = new Regex(@"(\d+)/([A-Z0-9\-]+)/FS/(\d{4})");
            Match m = rx.Match(NumerKorekty);

            if (m.Success)
            {
                GroupCollection grp = m.Groups;
                numer += String.Format("/{0}/{1}/{2}", int.Parse(grp[1].Value), grp[2].Value, grp[3].Value.Substring(2));
            }
            else
            {
                throw new CLEksportException(String.Format("Niepoprawny format numeru dokumentu {0}", NumerKorekty));
            }
            return numer;
        }

        private string zwrocNumerFaktury()
        {
            string numer = "FVS";

            var rx = new Regex(@"(\d+)/([a-zA-Z\-]+)/FS/(\d{4})");
            Match m = rx.Match(NumerFaktury);

            if (m.Success)
            {
                GroupCollection grp = m.Groups;
                numer += String.Format("/{0}/{1}/{2}", int.Parse(grp[1].Value), grp[2].Value, grp[3].Value.Substring(2));
            }
            else
            {
                throw new CLEksportException(String.Format("Niepoprawny format numeru dokumentu {0}", NumerFaktury));
            }
            return numer;
        }
    }
}
