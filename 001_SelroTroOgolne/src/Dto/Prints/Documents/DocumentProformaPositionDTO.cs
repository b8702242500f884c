using SelroTro.Ogolne.Extensions;
using SelroTro.Ogolne.Prints.WartoscPozycja;

namespace SelroTro.Ogolne.Dto.Prints.Documents
{
    /// <summary>
    /// One proforma line for printing, with its value object and article data.
    /// </summary>
    public class DocumentProformaPositionDTO
    {
        private string _jednostkaMiary;

        public ClWartoscPozycja WartoscPozycja { get; set; }
        public int PozId { get; set; }
        public string Prefiks { get; set; }
        public string Indeks { get; set; }
        public string Nazwa { get; set; }
        public string Pkwiu { get; set; }
        public decimal Ilosc { get; set; }

        /// <summary>
        /// Zawsze zwraca Ilosc, a nie resztę do dostawy.
        /// Bezpieczniej zrobić tak ze zwracam Ilosc, bo niektóre firmy drukują listy i zleceniaDostaw itp itd
        /// </summary>
        public decimal IloscWDostawie => this.Ilosc;

        public string JednostkaMiaryDe { get; set; }
        public decimal Cena { get; set; }
        public decimal CenaDetal { get; set; }
        public string NazwaDe { get; set; }
        public string OznaczenieVat { get; set; }
        public decimal ProcentVat { get; set; }
        public decimal RabatProcentowy { get; set; }
        public string Niezwracalny { get; set; }
        public string TaryfaCelna { get; set; }
        public string Rodzaj { get; set; }
        /// <summary>
        /// Has a private setter and nothing in this class assigns it, so it keeps whatever value it
        /// is given when built.
        /// </summary>
        public string ZmienionaNazwa { get; private set; }
        public int KontrId { get; set; }
        public string Indeks2 { get; set; }
        public string Skrot { get; set; }
        public string Lokalizacja { get; set; }
        public string Strefa { get; set; }
        public string KodKraj { get; set; }
        public string Dostawa { get; set; }
        public System.DateTime DataWZ { get; set; }
        public string JednostkaMiary
        {
            get
            {
                // An empty or missing unit prints as "szt.".
                return this._jednostkaMiary.IsNotEmpty() ? this._jednostkaMiary : "szt.";
            }
            set { this._jednostkaMiary = value; }
        }

        /// <summary>
        /// Zwraca prefiks i indeks pozycji w jednym ciągu
        /// Na potrzeby etykiet drukuje się wyłącznie indeks bez prefiksu z kolei, co wymaga 
        /// rozdzielnego drukowania w Prints DLL. Zatem tutaj implementuję dodatkową właściwość.
        /// </summary>
        public string PrefiksIndeks
        {
            get
            {
                // Joined with one space, so an empty Prefiks still leaves a leading space.
                return $"{Prefiks} {Indeks}";
            }
        }

        /// <summary>
        /// Retail net price grossed up by the VAT percent, e.g. 100 at 23 gives 123, unrounded.
        /// </summary>
        public decimal CenaDetalBrutto => this.CenaDetal * (decimal.One + this.ProcentVat / 100);
    }
}
