/*
 * Exports a purchase document by turning its number into the short export form and building a
 * tab-separated header from the inherited document data. ZwrocLinieNaglowka calls ZwrocNumer
 * first, so a number in neither accepted form throws CLEksportException before anything else is
 * read. Clone gives a fresh, empty document of the same type.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Eksport wybranego typu dokumentu
    /// </summary>
    public class CLEksportDokumentZakupu : CLEksportDokument
    {

        public CLEksportDokumentZakupu()
        {
            _rodzaj = "ZAKUPKCS";
            CzyMagazyn = true;
        }

        public override string ZwrocNumer()
        {
            string numer = "S";
            // The warehouse form is tried before the cash form, and both patterns are unanchored,
            // so they can match inside a longer string. Example: "0012/AB-1/MAG-4321/5" gives
            // "S/12/MAG/AB-1/21", because int.Parse drops the leading zeros and only the last two
            // year digits are kept.
            var rxMagazyn = new Regex(@"(\d+)/([a-zA-Z0-9\-]+)/MAG-([0-9]{4})/([0-9]+)");
            var rxKasa = new Regex(@"(\d+)/([a-zA-Z0-9\-]+)/([0-9]{4})");
            Match mMagazyn = rxMagazyn.Match(Numer);
            Match mKasa = rxKasa.Match(Numer);
            if (mMagazyn.Success)
            {
                GroupCollection grp = mMagazyn.Groups;
                numer += String.Format("/{0}/MAG/{1}/{2}", int.Parse(grp[1].Value), grp[2].Value, grp[3].Value.Substring(2), grp[4].Value);
            }
            else if (mKasa.Success)
            {
                GroupCollection grp = mKasa.Groups;
                numer += String.Format("/{0}/{1}/{2}", int.Parse(grp[1].Value), grp[2].Value, grp[3].Value.Substring(2));
            }
            else
            {
                throw new CLEksportException(String.Format("Niepoprawny format numeru dokumentu [{0}]", Numer));
            }

            return numer;
        }


        public override string ZwrocLinieNaglowka()
        {
            string numer = ZwrocNumer();
            sprawdzTerminPlatnosci();


            string linia = string.Empty;

            // Dates are written as yyyyMMdd and the amount with two decimals and a point, both
            // independent of culture. TerminPlatnosci is read through .Value, so it must be set.
            linia = String.Format("S\t{0}\t{1}\t{2}\t{3}\t2\t{4}\t{5}\t0\tPLN\t1\t{6}\t{7}\t{8}", numer, DataTransakcji.ToString("yyyyMMdd", CultureInfo.InvariantCulture), DataWystawienia.ToString("yyyyMMdd", CultureInfo.InvariantCulture),
                Fiks, WartoscPLN.ToString("#0.00", CultureInfo.InvariantCulture), TerminPlatnosci.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture), SposobPlatnosci, NrFaktDostawcy, Nip, NazwaKontrahenta);

            return linia;
        }

        public override CLEksportDokument Clone()
        {
            return new CLEksportDokumentZakupu();
        }
    }
}
