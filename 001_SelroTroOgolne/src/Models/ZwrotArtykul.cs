/*
 * Flat row of one article with identifiers, a double price and quantity, a document number, an
 * issue date and a StatusZwrotu.
 */
using System;

namespace SelroTro.Ogolne.Models
{
    public class ZwrotArtykul
    {
        public string Indeks { get; set; }

        public string Prefiks { get; set; }

        public string Nazwa { get; set; }

        public double Cena { get; set; }

        public double MozliwaIlosc { get; set; }

        public string NumerFA_PG { get; set; }

        public DateTime DataWystawieniaDokumentu { get; set; }

        public StatusZwrotu StatusZwrotu { get; set; }
    }
}
