using System;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Zawiera informacje o rabacie dla grupy cennikowej wykorzystywane przy sprzedaży artykułów
    /// </summary>
    [Serializable()]
    public class CLRabat
    {
        /// <summary>
        /// Numer grupy cennikowej
        /// </summary>
        public Int32 NrGrupy;
        /// <summary>
        /// Wartość rabatu w %
        /// </summary>
        public Decimal Rabat;
        /// <summary>
        /// Wartość kursu specjalnego
        /// </summary>
        public string KursSpecjalny;
        /// <summary>
        /// Źródło kursu specjalnego
        /// </summary>
        public string Zrodlo;
        /// <summary>
        /// Tryb kontroli marży N-iska, D-drastyczna
        /// </summary>
        public string KontrolaMarzy;
        /// <summary>
        /// Konstruktor zewnętrzny
        /// </summary>
        public CLRabat(Int32 _nr_grupy, Decimal _rabat, string _kurs_spec, string _zrodlo, string _kontrola_marzy)
        {
            // Values are copied as given; no range check is made on the group number or discount.
            this.NrGrupy = _nr_grupy;
            this.Rabat = _rabat;
            this.KursSpecjalny = _kurs_spec;
            this.Zrodlo = _zrodlo;
            this.KontrolaMarzy = _kontrola_marzy;
        }
        /// <summary>
        /// zwraca ciąg reprezentujący rabat na potrzeby zapytań sql
        /// </summary>
        public string ZwrocZapak()
        {
            // Uses the current culture's decimal separator, so 12.5 may become "12,5:" followed by
            // KursSpecjalny; a null KursSpecjalny gives "12,5:" with nothing after the colon.
            return (Rabat.ToString() + ":" + this.KursSpecjalny);
        }

    }
}
