// Stand-in for the suppliers' web-service clients (SelroTro.UslugiZewnetrzne), which can't be had
// here: the reply types of the order and stock/price service, with the members their callers use.
namespace SelroTro.UslugiZewnetrzne.WCFProfiKlient
{
    public class StanCenaZamowienieOdpowiedz
    {
        public bool Autoryzacja { get; set; }
        public string Blad { get; set; }
        /// <summary>
        /// "E1" (price list being rebuilt), "E5" (ordering blocked) or empty.
        /// </summary>
        public string Blokada { get; set; }
        public StanCenaZamowienie[] ListaStanCenaZam { get; set; }
    }

    /// <summary>
    /// The service's replies are of this type; callers test for it with "as".
    /// </summary>
    public class BladAutoryzacja : StanCenaZamowienieOdpowiedz
    {
    }

    /// <summary>
    /// One article of the offer or of a reply. The names are those of CLOdpowiedzPozycja, which is
    /// filled from it by name. IloscZamowiona -1 marks an article that is not in the offer.
    /// </summary>
    public class StanCenaZamowienie
    {
        public decimal CenaKontrahent { get; set; }
        public decimal CenaDetaliczna { get; set; }
        public decimal StawkaVat { get; set; }
        public decimal IloscZamowiona { get; set; }
        public decimal IloscZamowionaMP { get; set; }
        public decimal IloscSprzedazna { get; set; }
        public decimal Stan { get; set; }
        public string NrCyvedorZast { get; set; } = string.Empty;
        public string PrefiksZast { get; set; } = string.Empty;
        public string IndeksZast { get; set; } = string.Empty;
        public string NazwaZast { get; set; } = string.Empty;

        internal StanCenaZamowienie Kopia()
        {
            return (StanCenaZamowienie)MemberwiseClone();
        }
    }
}
