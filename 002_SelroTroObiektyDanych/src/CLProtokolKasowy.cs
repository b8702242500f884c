using System;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Klasa obsługująca protokoły raportów kasowych
    /// </summary>
    public class CLProtokolKasowy
    {
        /// <summary>
        /// konstruktor wewnętrzny
        /// </summary>
        public CLProtokolKasowy(Int32 kasa_zr_id, Int32 kasa_docel_id, Decimal wartosc)
        {
            // Only the source desk, target desk and value are set here; Prot_id, Data_utworzenia
            // and Uzyt_id stay at their defaults (0 and DateTime.MinValue) until assigned.
            Kasa_zrodlo_id = kasa_zr_id;
            Kasa_docelowa_id = kasa_docel_id;
            Wartosc = wartosc;
        }
        /// <summary>
        /// Fields back the public properties below one to one.
        /// </summary>
        private Int32 _prot_id, _kasa_zrodlo_id, _kasa_docel_id, _uzyt_id;
        private DateTime _data;
        private Decimal _wartosc;
        /// <summary>
        /// Identyfikator protokołu
        /// </summary>
        public Int32 Prot_id
        {
            get { return _prot_id; }
            set { _prot_id = value; }
        }
        /// <summary>
        /// identyfikator kasy źródłowej
        /// </summary>
        public Int32 Kasa_zrodlo_id
        {
            get { return _kasa_zrodlo_id; }
            set { _kasa_zrodlo_id = value; }
        }
        /// <summary>
        /// identyfikator kasy docelowej
        /// </summary>
        public Int32 Kasa_docelowa_id
        {
            get { return _kasa_docel_id; }
            set { _kasa_docel_id = value; }
        }
        /// <summary>
        /// Data utworzenia protokołu
        /// </summary>
        public DateTime Data_utworzenia
        {
            get { return _data; }
            set { _data = value; }
        }
        /// <summary>
        /// identyfikator użytkownika, który utworzył protokół
        /// </summary>
        public Int32 Uzyt_id
        {
            get { return _uzyt_id; }
            set { _uzyt_id = value; }
        }
        /// <summary>
        /// wartość protokołu
        /// </summary>
        public Decimal Wartosc
        {
            get { return _wartosc; }
            set { _wartosc = value; }
        }
        /// <summary>
        /// The body is empty, so calling it writes nothing to the database.
        /// </summary>
        public void Zapisz()
        {
        }

    }
}
