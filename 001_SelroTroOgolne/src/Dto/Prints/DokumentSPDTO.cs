/*
 * Carries a document header as public fields for printing. It includes dates, totals, currency,
 * name and address blocks, the Ksef-named reference, QR and URL fields, a Zadluzenie text and its
 * positions. Its total, amount-in-words and comments helpers follow the same rules as the proforma
 * DTO. A discount-summary helper remains but is marked obsolete as an error, so no compiled code
 * can call it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroTro.Ogolne.Extensions;
using SelroTro.Ogolne.Prints;

namespace SelroTro.Ogolne.Dto.Prints
{
    public class DokumentSPDTO
    {
        /// <summary>
        /// These are public fields, not properties, so reflection code that reads only properties
        /// will skip them.
        /// </summary>
        public int DokspID;
        public string Numer;
        public DateTime DataWystawienia;
        public DateTime DataWprowadzenia;
        public string Kurs;
        public decimal SKonto;
        public decimal Netto;
        public decimal Vat;
        public string IDPowiazanego;
        public DateTime TerminPlatnosci;
        public string Uwagi;
        public string DrukowanieUwag;
        public string Znacznik;
        public string TytulKorektyID;
        public string FiliaId;
        public string NrFaktDostawcy;
        public string SposobPrzelicz;
        public string NrWaluty;
        public string NazwaWaluty;
        public string StanWydrukowania;
        public DateTime DataTransakcji;
        public string Podtyp;
        public string Faktor;
        public string SpNazwa;
        public string NumerTabeli;
        public DateTime DataPublikacji;
        public string Nazwa;
        public string FNazwa;
        public string FKod;
        public string FMiejscowosc;
        public string FUlicaNr;
        public string Nip;
        public string Fiks;
        public string Skrot;
        public int KontrID;
        public string TrasaKod;
        public string RodzajKraj;
        public string NrZr;
        public string NrDostawcy;
        public string NazwiskoImie;
        public string Symbol;
        public string NrDokPowiazanego;
        public DateTime DataWystawieniaPow;
        public string NrFaktDostawcyPow;
        public string SpNazwaKon;
        public string FaktorKon;
        public string ONazwa;
        public string OKod;
        public string OMiejscowosc;
        public string OUlicaNr;
        public string Numerreferencyjnyksef;
        public string NumerKsefPodQR;
        public string Zadluzenie;
        public string FaUrlKsef;
        public List<DokumentSPPozycjeDTO> Pozycje;
        /// <summary>
        /// Sums Netto and Vat and formats the result with the current culture.
        /// </summary>
        public string GetTotalValue()
        {
            return (Netto + Vat).ToString();
        }

        /// <summary>
        /// NrWaluty "1" gives the amount without a currency name. Every other value, null included,
        /// names NazwaWaluty.
        /// </summary>
        public string GetTotalValueInWords()
        {
            return NrWaluty != "1"
                ? new ClWartSlownie(false).WartoscSlownieWaluta(Netto + Vat, NazwaWaluty)
                : new ClWartSlownie(false).WartoscSlownie(Netto + Vat);
        }
        /// <summary>
        /// Uwagi is printed only when DrukowanieUwag converts to true; otherwise the result is an
        /// empty string.
        /// </summary>
        public string GetCommentsAnnotation()
        {
            return DrukowanieUwag.ToBool() ? Uwagi : string.Empty;
        }

        /// <summary>
        /// The second Obsolete argument is true, so any call to this method is a compile error.
        /// </summary>
        [Obsolete("17.02.2021 - na daily padła decyzja o usunięciu bonifikaty", true)]
        public string GetAllowanceAnnotation()
        {
            // An empty position list gives an empty string before any division happens.
            if (Pozycje.Count <= 0) return string.Empty;

            // Each position's gross value after discount is divided by (1 - discount/100) to
            // recover the pre-discount value, rounded to 4 places. The discount percentage of that
            // value, rounded half away from zero to 2 places, is the amount given. For example, 90
            // at 10% gives 100 and 10.00. A discount of 100 makes the divisor zero and throws.
            decimal udzielonyRabat = Pozycje
                .Select(pozycja => new {pozycja, wartoscBezRabatu = Math.Round(pozycja.WartoscPozycja.WartoscBruttoZeSkontem / (decimal.One - (pozycja.RabatProcentowy / 100)), 4) })
                .Select(b => Math.Round((b.wartoscBezRabatu * b.pozycja.RabatProcentowy) / 100, 2, MidpointRounding.AwayFromZero)).Sum();

            // The document total after discount; adding the summed discounts rebuilds the
            // pre-discount base.
            decimal poRabacie = Netto + Vat;
            decimal przedRabatem = poRabacie + udzielonyRabat;

            // The percentage is the discount over the pre-discount total. For example, 10 off 100
            // prints 10%, and the line reads [ 100 - 10 = 90 ]. A newline ends the text.
            return string.Format("UDZIELONO OD KWOTY {0} BONIFIKATY {1}% = {2} [ {3} - {4} = {5} ]{6}",
                przedRabatem,
                Math.Round((udzielonyRabat * 100) / przedRabatem, 2, MidpointRounding.AwayFromZero),
                udzielonyRabat,
                przedRabatem,
                udzielonyRabat,
                poRabacie,
                Environment.NewLine);
        }
    }
}
