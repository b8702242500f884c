/*
 * Describes one document position with article, quantity, price, VAT and customs data. Two members
 * are computed from other members: the unit of measure falls back to "szt." when none is stored,
 * and PrefiksIndeks joins the prefix and the index. The other members are plain storage.
 */
using SelroTro.Ogolne.Prints.WartoscPozycja;
using System;

namespace SelroTro.Ogolne.Dto.Prints
{
    public class DokumentSPPozycjeDTO
    {
        public ClWartoscPozycja WartoscPozycja { get; set; }
        public int PozId { get; set; }
        public string Prefiks { get; set; }
        public string Indeks { get; set; }
        public string Nazwa { get; set; }
        public string Rodzaj { get; set; }
        public string ZmienionaNazwa { get; private set; }
        public decimal Ilosc { get; set; }
        /// <summary>
        /// This read-only alias always returns Ilosc and never holds a value of its own.
        /// </summary>
        public decimal IloscWDostawie { get { return Ilosc; } }
        public decimal Cena { get; set; }
        public int KontrId { get; set; }
        public string Pkwiu { get; set; }
        public string Niezwracalny { get; set; }
        public decimal RabatProcentowy { get; set; }
        public string TaryfaCelna { get; set; }
        public string Indeks2 { get; set; }
        public string Skrot { get; set; }
        public string Lokalizacja { get; set; }
        public string Strefa { get; set; }
        public string KodKraj { get; set; }
        public string NazwaDe { get; set; }
        public string JednostkaMiaryDe { get; set; }
        public string OznaczenieVat { get; set; }
        public decimal ProcentVat { get; set; }
        public string JednostkaMiary
        {
            get
            {
                // The stored unit is returned only when IsNotEmpty accepts it. Otherwise the
                // getter returns "szt.", so reading this property can give a value that was never
                // set.
                if (_jednostkaMiary.IsNotEmpty()) return _jednostkaMiary;

                return "szt.";
            }
            set { _jednostkaMiary = value; }
        }
        private string _jednostkaMiary;
        public DateTime DataWZ { get; set; }
        public string Dostawa { get; set; }
        public string PrefiksIndeks
        {
            get
            {
                // Joins the two parts with a space, so Prefiks "AB" and Indeks "123" give "AB
                // 123". A null part concatenates as an empty string, so a null Prefiks gives "
                // 123".
                return Prefiks + " " + Indeks;
            }
        }

        /// <summary>
        /// Applies the same "szt." fallback to the JednostkaMiary getter, so it returns either the
        /// stored unit or "szt.".
        /// </summary>
        public string GetUnit()
        {
            if (JednostkaMiary.IsNotEmpty()) return JednostkaMiary;

            return "szt.";
        }
    }
}
