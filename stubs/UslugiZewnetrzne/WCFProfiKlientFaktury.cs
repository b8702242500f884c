// Stand-in for the suppliers' web-service clients (SelroTro.UslugiZewnetrzne), which can't be had
// here: the reply types of the e-invoice service, with the members their callers use.
using System;

namespace SelroTro.UslugiZewnetrzne.WCFProfiKlient
{
    public class NiepobraneFakturyOdpowiedz
    {
        public bool Autoryzacja { get; set; }
        public string Blad { get; set; }
        public NiepobranaFaktura[] Faktury { get; set; }
    }

    public class NiepobranaFaktura
    {
        /// <summary>
        /// "T" once the receipt has been confirmed.
        /// </summary>
        public string StatusPobrania { get; set; }
        public string Numer { get; set; }
        public int DokumentID { get; set; }
        public decimal WartoscNetto { get; set; }
        public DateTime DataWystawienia { get; set; }
        public DateTime TerminPlatnosci { get; set; }

        internal NiepobranaFaktura Kopia()
        {
            return (NiepobranaFaktura)MemberwiseClone();
        }
    }

    public class PozycjeFakturyOdpowiedz
    {
        public string Blad { get; set; }
        public PozycjaFaktury[] Pozycje { get; set; }
    }

    public class PozycjaFaktury
    {
        public string Prefiks { get; set; }
        public string Indeks { get; set; }
        public decimal ProcentVat { get; set; }
        public string OznaczenieVat { get; set; }
        public decimal Cena { get; set; }
        public decimal Ilosc { get; set; }
        public int RegId { get; set; }
        public int PozId { get; set; }
    }

    public class ArtykulDane
    {
        public int ArtId { get; set; }
        public int RegeneracjaId { get; set; }
        public string Prefiks { get; set; }
        public string Indeks { get; set; }
        public string Nazwa { get; set; }
        public string NumerDostawcy { get; set; }
        public string NumerOryginalu { get; set; }
        public string Rodzaj { get; set; }
        public int NumerJednostkiMiaryMP { get; set; }
        public int NumerStawkiVatMP { get; set; }
    }
}
