/*
 * Holds one warehouse's data for an article: stock quantities, three purchase prices, location,
 * min/max levels and per-warehouse quantities. An instance is built from a positional string
 * array, from a warehouse number alone, or from explicit values. Read-only properties compute
 * available stock from the total minus reservations and WZ. AktualizujDaneMagazynowe sends the
 * current values to ZWMagazyn with the current user's id, and ZwrocSlownikPoleWartosc exports a
 * subset as name/value strings.
 */
using System;
using System.Collections.Generic;
using SelroTro.Zwrotnica;
using SelroTro.Ogolne;
using SelroTro.UslugiZewnetrzne;

namespace SelroTro.ObiektyDanych
{
    public class CLDaneMagazynowe
    {
        #region Deklaracje
        private string _lokalizacja = "";
        private int _mag_id;
        /// <summary>
        /// Available quantity: total 10, WZ 2 and reservations 3 gives 5; nothing clamps it, so it
        /// can go negative.
        /// </summary>
        public decimal StanMinusRezerwy { get { return _StanCalkowity - _StanWZ - _StanRezerwacji; } }
        public string StanTekst
        {
            // The formula depends on the global CLOgolne.TypStanu. With a non-total type, total
            // 10, reservations 3 and WZ 2 gives "5", while total 4 with reservations 4 gives " -
            // ", because zero and negative results both show as " - ".
            get
            { 
                decimal s = 0;                
                //robimy to po to zeby unikac problemow z typem stanu magazynowego
                if(CLOgolne.TypStanu == TypStanuArtykulu.Calkowity)
                {
                    s = _StanCalkowity;//ilosc fizycznie zalegajaca na magazynie
                }
                else
                {
                    s = _StanCalkowity - _StanRezerwacji - _StanWZ;//fizyczna ilosc na magazynie minus rezerwacje i WZ
                }

                if (s > 0)                
                    return s.ToString();                
                else                
                    return " - ";                
            }
        }

        /// <summary>
        /// Maps warehouse number to quantity. Only the string-array constructor creates it, so it
        /// stays null after the other constructors.
        /// </summary>
        public Dictionary<int, decimal> StanyMagazynow;
        #endregion
        #region Konstruktory
        public CLDaneMagazynowe()
        { }
        /// <summary>
        /// Expects at least 15 entries in a fixed order, indices 0 to 14. Int32.Parse on dane[0]
        /// throws on non-numeric text. The decimal fields use TryParse, which leaves 0 when the
        /// text does not parse.
        /// </summary>
        public CLDaneMagazynowe(string[] dane)
        {            
            System.Globalization.NumberFormatInfo nfi = null;
            // The UI culture's format is cloned before the separator is changed, because a
            // culture's NumberFormat can be read-only. With '.' as separator, "12.50" parses the
            // same on every machine.
            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InstalledUICulture;
            nfi = (System.Globalization.NumberFormatInfo)ci.NumberFormat.Clone();
            nfi.NumberDecimalSeparator = ".";
                        
            _NrMagazynu = Int32.Parse(dane[0]);
            _CenaZakupuOstatnia = 0;
            decimal.TryParse(dane[1], System.Globalization.NumberStyles.Number, nfi, out _CenaZakupuOstatnia);
            _CenaZakupuFIFO = 0;
            decimal.TryParse(dane[2], System.Globalization.NumberStyles.Number, nfi, out _CenaZakupuFIFO);
            _CenaZakupuSrednia = 0;
            decimal.TryParse(dane[3], System.Globalization.NumberStyles.Number, nfi, out _CenaZakupuSrednia);
            _StanCalkowity = 0;
            decimal.TryParse(dane[4], System.Globalization.NumberStyles.Number, nfi, out _StanCalkowity);
            _StanRezerwacji = 0;
            decimal.TryParse(dane[5], System.Globalization.NumberStyles.Number, nfi, out _StanRezerwacji);
            _StanWZ = 0;
            decimal.TryParse(dane[6], System.Globalization.NumberStyles.Number, nfi, out _StanWZ);
            _Lokalizacja = dane[7];
            _StanMin = 0;
            decimal.TryParse(dane[8], System.Globalization.NumberStyles.Number, nfi, out _StanMin);
            _StanMax = 0;
            decimal.TryParse(dane[9], System.Globalization.NumberStyles.Number, nfi, out _StanMax);
            _mag_id = 0;
            // An empty entry leaves mag_id at 0 and skips the ToInt extension.
            if (dane[10] != string.Empty)
            {
                _mag_id = dane[10].ToInt();
            }
            _Stan_zamawiany = 0;
            decimal.TryParse(dane[11], System.Globalization.NumberStyles.Number, nfi, out _Stan_zamawiany);
            _Stan_zamowiony = 0;
            decimal.TryParse(dane[12], System.Globalization.NumberStyles.Number, nfi, out _Stan_zamowiony);
            _StanDostawy = 0;
            decimal.TryParse(dane[13], System.Globalization.NumberStyles.Number, nfi, out _StanDostawy);
            _StanKomis = 0;
            // As with mag_id, an empty entry keeps consignment stock at 0 rather than passing the
            // text to ToDecimal.
            if (dane[14] != string.Empty)
            {
                _StanKomis = dane[14].ToDecimal();
            }


            StanyMagazynow = new Dictionary<int,decimal>();
            // Entries after index 14 are "key^value" pairs. For example, "3^12.5" sets
            // StanyMagazynow[3] to 12.5. A repeated key overwrites the earlier value, and an entry
            // with no '^' makes parts[1] throw.
            if (dane.Length > 15)
            {
                for (int i = 15; i < dane.Length; i++ )
                {
                    string[] parts = dane[i].Split('^');
                    StanyMagazynow[parts[0].ToInt()] = parts[1].ToDecimal();
                }
            }


        }
        /// <summary>
        /// Only the prices, core stock and location are set here. Min/max, ordered, delivery and
        /// consignment stay 0, Mag_id stays 0 and StanyMagazynow stays null.
        /// </summary>
        public CLDaneMagazynowe(int nrMag)
        {
            _CenaZakupuOstatnia = 0;
            _CenaZakupuFIFO = 0;
            _CenaZakupuSrednia = 0;
            _StanCalkowity = 0;
            _StanRezerwacji = 0;
            _StanWZ = 0;
            _Lokalizacja = string.Empty;
            _NrMagazynu = nrMag;                         
        }
        /// <summary>
        /// The parameters named like the private fields hide them, so each value is assigned
        /// through the matching property. Stan_zamawiany, Stan_zamowiony, StanDostawy and StanKomis
        /// stay 0.
        /// </summary>
        public CLDaneMagazynowe(int mag_id, int nrMag, decimal _CenaZakupuFIFO, decimal _CenaZakupuOst, decimal _CenaZakupuSr, decimal _StanCalkowity, decimal _StanRezerwacji, decimal _StanWZ, decimal _StanCalkowityMin, decimal _StanCalkowityMax, string _Lokalizacja)
        {
            Mag_id = mag_id;
            NrMagazynu = nrMag;
            CenaZakupuFIFO = _CenaZakupuFIFO;
            CenaZakupuOstatnia = _CenaZakupuOst;
            CenaZakupuSrednia = _CenaZakupuSr;
            StanCalkowity = _StanCalkowity;
            StanRezerwacji = _StanRezerwacji;
            StanWZ = _StanWZ;
            StanMin = _StanCalkowityMin;
            StanMax = _StanCalkowityMax;
            Lokalizacja = _Lokalizacja;            
        }
        #endregion
        #region Propercje
        public int Mag_id
        {
            get { return _mag_id; }
            set { _mag_id = value; }
        }
        public int NrMagazynu
        {
            get { return _NrMagazynu; }
            set { _NrMagazynu = value; }
        }
        public decimal StanCalkowity
        {
            get { return _StanCalkowity; }
            set { _StanCalkowity = value; }
        }
        public decimal StanRezerwacji
        {
            get { return _StanRezerwacji; }
            set { _StanRezerwacji = value; }
        }
        public decimal StanWZ
        {
            get { return _StanWZ; }
            set { _StanWZ = value; }
        }
        public decimal CenaZakupuOstatnia
        {
            get { return _CenaZakupuOstatnia; }
            set { _CenaZakupuOstatnia = value; }
        }
        public decimal CenaZakupuFIFO
        {
            get { return _CenaZakupuFIFO; }
            set { _CenaZakupuFIFO = value; }
        }
        public decimal CenaZakupuSrednia
        {
            get { return _CenaZakupuSrednia; }
            set { _CenaZakupuSrednia = value; }
        }
        public string Lokalizacja
        {
            get { return _Lokalizacja; }
            set { _Lokalizacja = value; }
        }
        public decimal StanMax
        {
            get { return _StanMax; }
            set { _StanMax = value; }
        }
        public decimal StanMin
        {
            get { return _StanMin; }
            set { _StanMin = value; }
        }
        public decimal Stan_zamawiany
        {
            get { return _Stan_zamawiany; }
            set { _Stan_zamawiany = value; }
        }
        public decimal Stan_zamowiony
        {
            get { return _Stan_zamowiony; }
            set { _Stan_zamowiony = value; }
        }
        public decimal StanDostawy
        {
            get { return _StanDostawy; }
            set { _StanDostawy = value; }
        }
        public decimal StanKomis
        {
            get { return _StanKomis; }
            set { _StanKomis = value; }
        }
        #endregion
        #region Dodatkowe metody
        /// <summary>
        /// Uses the mag_id argument, not the Mag_id property, and passes zeros for the two
        /// arguments after Lokalizacja. It returns the char from ZWMagazyn unchanged.
        /// User.CurrentUser must be set before the call.
        /// </summary>
        public char AktualizujDaneMagazynowe(int mag_id)
        {
            ZWMagazyn zwmag = new ZWMagazyn();

            return zwmag.AktualizujDaneMagazynoweZestawu(CenaZakupuFIFO, CenaZakupuOstatnia, CenaZakupuSrednia, StanCalkowity, StanRezerwacji, StanWZ, StanMax, StanMin, Lokalizacja, 0, 0, mag_id, User.CurrentUser.Uzyt_id);
        }
        /// <summary>
        /// Backing fields for the public properties above. They are declared here but filled by the
        /// constructors.
        /// </summary>
        private decimal _StanCalkowity;
        private decimal _StanRezerwacji;
        private decimal _StanWZ;
        private decimal _CenaZakupuOstatnia;
        private decimal _CenaZakupuFIFO;
        private decimal _CenaZakupuSrednia;
        private string _Lokalizacja;
        private decimal _StanMax;
        private decimal _StanMin;
        private decimal _Stan_zamawiany;
        private decimal _Stan_zamowiony;
        private int _NrMagazynu;
        private decimal _StanDostawy;
        private decimal _StanKomis;

        /// <summary>
        /// Exports nine fields under their property names. The decimals use the current culture's
        /// ToString, so the separator can differ from the '.' the array constructor expects.
        /// </summary>
        public Dictionary<string,string> ZwrocSlownikPoleWartosc()
        {
            Dictionary<string, string> pw = new Dictionary<string, string>();    
            pw["CenaZakupuFIFO"] = CenaZakupuFIFO.ToString();
            pw["CenaZakupuOstatnia"] = CenaZakupuOstatnia.ToString();
            pw["CenaZakupuSrednia"] = CenaZakupuSrednia.ToString();
            pw["StanCalkowity"] = StanCalkowity.ToString();
            pw["StanRezerwacji"] = StanRezerwacji.ToString();
            pw["StanWZ"] = StanWZ.ToString();
            pw["StanMin"] = StanMin.ToString();
            pw["StanMax"] = StanMax.ToString();
            pw["Lokalizacja"] = Lokalizacja;            
            return pw;
        }

        #endregion
    }
}
