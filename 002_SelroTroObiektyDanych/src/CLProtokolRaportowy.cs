using SelroTro.Zwrotnica;
using System;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Klasa obsługująca protokoły kasowe
    /// </summary>
    public class CLProtokolRaportowy
    {
        /// <summary>
        /// konstruktor wewnętrzny
        /// </summary>
        public CLProtokolRaportowy(Int32 raport_zr_id, Int32 raport_docel_id, Decimal wartosc)
        {
            // Protocol id, creation date and user stay at default values here; they are not needed
            // by Zapisz, which passes only the two report ids, the current user and the value.
            Raport_zrodlo_id = raport_zr_id;
            Raport_docelowy_id = raport_docel_id;
            Wartosc = wartosc;
        }
        private Int32 _prot_id, _raport_zrodlo_id, _raport_docelowy_id, _uzyt_id;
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
        /// identyfikator raportu źródłowego
        /// </summary>
        public Int32 Raport_zrodlo_id
        {
            get { return _raport_zrodlo_id; }
            set { _raport_zrodlo_id = value; }
        }
        /// <summary>
        /// identyfikator raportu docelowego
        /// </summary>
        public Int32 Raport_docelowy_id
        {
            get { return _raport_docelowy_id; }
            set { _raport_docelowy_id = value; }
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
        /// Zapisuje protokół w bazie danych
        /// </summary>
        public void Zapisz()
        {
            ZWKasa zw_kasa = new ZWKasa();
            // The user id comes from User.CurrentUser at save time, not from Uzyt_id, so any value
            // set on that property is not stored.
            zw_kasa.ZapiszProtokolRaportowy(Raport_zrodlo_id, Raport_docelowy_id, User.CurrentUser.Uzyt_id, Wartosc);

        }
    }
}
