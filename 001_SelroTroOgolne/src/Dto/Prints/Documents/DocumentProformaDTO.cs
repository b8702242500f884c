/*
 * Holds a proforma document header for printing: numbers, dates, currency and rate data, net and
 * VAT totals, several name and address blocks, and its positions. Three helpers derive printable
 * text from those fields. The totals are always Netto plus Vat. The amount in words comes from
 * ClWartSlownie. Comments appear only when DrukowanieUwag says so.
 */
using System;
using System.Collections.Generic;
using SelroTro.Ogolne.Extensions;
using SelroTro.Ogolne.Prints;

namespace SelroTro.Ogolne.Dto.Prints.Documents
{
    public class DocumentProformaDTO
    {
        public int DokspID { get; set; }
        public string Numer { get; set; }
        public DateTime DataWystawienia { get; set; }
        public DateTime DataWprowadzenia { get; set; }
        public string Kurs { get; set; }
        public decimal SKonto { get; set; }
        public decimal Netto { get; set; }
        public decimal Vat { get; set; }
        public DateTime TerminPlatnosci { get; set; }
        public string Uwagi { get; set; }
        public string DrukowanieUwag { get; set; }
        public string Znacznik { get; set; }
        public string TytulKorektyID { get; set; }
        public string FiliaId { get; set; }
        public string NrFaktDostawcy { get; set; }
        public string SposobPrzelicz { get; set; }
        public string NrWaluty { get; set; }
        public string NazwaWaluty { get; set; }
        public string StanWydrukowania { get; set; }
        public DateTime DataTransakcji { get; set; }
        public string Podtyp { get; set; }
        public string Faktor { get; set; }
        public string SpNazwa { get; set; }
        public string NumerTabeli { get; set; }
        public DateTime DataPublikacji { get; set; }
        public string Nazwa { get; set; }
        public string FNazwa { get; set; }
        public string FKod { get; set; }
        public string FMiejscowosc { get; set; }
        public string FUlicaNr { get; set; }
        public string Nip { get; set; }
        public string Fiks { get; set; }
        public string Skrot { get; set; }
        public int KontrID { get; set; }
        public string TrasaKod { get; set; }
        public string RodzajKraj { get; set; }
        public string NrZr { get; set; }
        public string NrDostawcy { get; set; }
        public string NazwiskoImie { get; set; }
        public string Symbol { get; set; }
        public string NrDokPowiazanego { get; set; }
        public DateTime DataWystawieniaPow { get; set; }
        public string NrFaktDostawcyPow { get; set; }
        public string SpNazwaKon { get; set; }
        public string FaktorKon { get; set; }
        public string ONazwa { get; set; }
        public string OKod { get; set; }
        public string OMiejscowosc { get; set; }
        public string OUlicaNr { get; set; }
        /// <summary>
        /// Not initialised here, so it stays null until assigned.
        /// </summary>
        public List<DocumentProformaPositionDTO> Pozycje { get; set; }
        
        /// <summary>
        /// Formatted with the current culture. For example, Netto 100.00 and Vat 23.00 give
        /// "123.00", or "123,00" under a Polish culture.
        /// </summary>
        public string GetTotalValue() => (this.Netto + this.Vat).ToString();

        /// <summary>
        /// Only NrWaluty "1" uses the plain WartoscSlownie form without a currency name. Any other
        /// value, including null, passes NazwaWaluty to WartoscSlownieWaluta.
        /// </summary>
        public string GetTotalValueInWords() => this.NrWaluty != "1"
                        ? new ClWartSlownie(false).WartoscSlownieWaluta(this.Netto + this.Vat, this.NazwaWaluty)
                        : new ClWartSlownie(false).WartoscSlownie(this.Netto + this.Vat);

        /// <summary>
        /// Returns Uwagi, which may itself be null, only when DrukowanieUwag converts to true
        /// through the ToBool extension; otherwise it returns an empty string.
        /// </summary>
        public string GetCommentsAnnotation() => this.DrukowanieUwag.ToBool() ? Uwagi : string.Empty;
    }
}
