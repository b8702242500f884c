using System;
using System.Collections.Generic;

namespace SelroTro.ObiektyDanych
{
/// <summary>
/// uproszczona postać obiektu artykuł na użytek profi katalogu
/// </summary>
    public class CLProfiKatalogArtykul
    {
        /// <summary>
        /// Konstruktor zewnętrzny
        /// </summary>
        public CLProfiKatalogArtykul()
        {
            // Collections start empty rather than null, so callers can enumerate them without a
            // null check until real data is assigned.
            Parametry = new string[0][];
            NumeryUzytkowe = new string[0];
            ListaGrafIdJPG = new int[0];
            ListaGrafIdPDF = new int[0];
        }

        /// <summary>
        /// Id of the link record; stays 0 when the article is not reached through a link.
        /// </summary>
        public Int32 LinkId { get; set; }

        /// <summary>
        /// El_id
        /// </summary>
        public Int32 ElId { get; set; }

        /// <summary>
        /// El_numer
        /// </summary>
        public String ElNumerDD { get; set; }

        /// <summary>
        /// Sl_nazwa
        /// </summary>
        public String SlMarkaMNazwa { get; set; }

        /// <summary>
        /// El_nazwa
        /// </summary>
        public String ElNazwaDD { get; set; }

        /// <summary>
        /// El_nazwagen
        /// </summary>
        public String ElNazwaGen { get; set; }

        /// <summary>
        /// El_zestaw
        /// </summary>
        public Boolean ElZestaw { get; set; }

        /// <summary>
        /// El_zastosowanie
        /// </summary>
        public Int32 ElZastosowanie { get; set; }

        /// <summary>
        /// Nazwa statusu
        /// </summary>
        public String StatusSlNazwa { get; set; }

        /// <summary>
        /// Id Statusu
        /// </summary>
        public Int32 StatusSlId { get; set; }

        /// <summary>
        /// Czy artykul ma załączoną grafikę
        /// </summary>
        public Boolean CzyGrafika { get; set; }

        /// <summary>
        /// Czy artykul ma grafikę PDF
        /// </summary>
        public Boolean CzyPdf { get; set; }

        /// <summary>
        /// Only a flag copied from the source data; nothing in this class evaluates the criteria.
        /// </summary>
        public Boolean CzyLinkKryteria { get; set; }

        public String EAN { get; set; }

        /// <summary>
        /// lista parametrów
        /// </summary>
        public IEnumerable<String[]> Parametry { get; set; }

        /// <summary>
        /// lista numerów użytkowych
        /// </summary>
        public IEnumerable<String> NumeryUzytkowe { get; set; }

        /// <summary>
        /// Lista id grafik typu jpg
        /// </summary>
        public IEnumerable<Int32> ListaGrafIdJPG { get; set; }

        /// <summary>
        /// Lista id grafik typu pdf
        /// </summary>
        public IEnumerable<Int32> ListaGrafIdPDF { get; set; }

        public Boolean CzyOferta { get; set; }
    }
}
