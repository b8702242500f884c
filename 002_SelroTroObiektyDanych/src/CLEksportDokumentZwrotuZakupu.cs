/*
 * Exports a purchase-return document with the same header layout as a purchase, but with negated
 * amounts. WartoscPLN flips the sign of the inherited value, and NowaPozycja creates positions
 * whose net and VAT are negative, so both the header and the lines carry minus values. The header
 * parses the number first, so a malformed number throws CLEksportException before anything is
 * built.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Eksport wybranego typu dokumentu
    /// </summary>
    public class CLEksportDokumentZwrotuZakupu : CLEksportDokument
    {

        public CLEksportDokumentZwrotuZakupu()
        {
            _rodzaj = "ZWROTZAKUPU";
        }

          public override decimal WartoscPLN
        {
            get
            {
                // A base value of 123.45 appears in the header as -123.45.
                return -base.WartoscPLN;
            }
        }

        public override CLEksportDokumentPozycja NowaPozycja(decimal cena, decimal ilosc, string stawka, decimal kurs)
        {
            // The kurs argument is not passed on, so return positions always get rate 1.
            return new CLEksportDokumentZwrotuZakupuPozycja(cena, ilosc, stawka);
        }
        public override string ZwrocNumer()
        {
            string numer = "SZ";
            // Warehouse returns use an MZ- segment and get the "SZ" prefix. Example:
            // "7/XY/MZ-4321/3" gives "SZ/7/MAG/XY/21". Anything matching neither pattern throws.
            var rxMagazyn = new Regex(@"(\d+)/([a-zA-Z0-9\-]+)/MZ-([0-9]{4})/([0-9]+)");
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

            linia = String.Format("S\t{0}\t{1}\t{2}\t{3}\t2\t{4}\t{5}\t0\tPLN\t1\t{6}\t{7}\t{8}", numer, DataTransakcji.ToString("yyyyMMdd", CultureInfo.InvariantCulture), DataWystawienia.ToString("yyyyMMdd", CultureInfo.InvariantCulture),
                Fiks, WartoscPLN.ToString("#0.00", CultureInfo.InvariantCulture), TerminPlatnosci.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture), SposobPlatnosci, NrFaktDostawcy, Nip, NazwaKontrahenta);

            return linia;
        }

        public override CLEksportDokument Clone()
        {
            return new CLEksportDokumentZwrotuZakupu();
        }
    }
}
