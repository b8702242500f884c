/*
 * Loads the payment methods from the database once through ZWKontrahent and keeps them in a shared
 * instance that is created on first use. The constructor sorts the methods by their 'T'/'F' flags
 * into name dictionaries. Every static Zwroc... accessor creates that instance if it is still null
 * and then returns one of its dictionaries directly, so all callers share the same modifiable
 * objects. Odswiez rebuilds everything from the database. The constructor also sets the static
 * GotowkaID and PolcardID as a side effect, so both hold 0 until an accessor or Odswiez has run.
 */
using System.Collections.Generic;
using System.Data;
using SelroTro.Zwrotnica;
namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Klasa przechowujaca informacje o  sposobach płatności wprowadzonych do bazy danych
    /// </summary>
    public class SposobPlatnosci
    {
        /// <summary>
        /// Name of every loaded payment method keyed by its number; it gets the single pair 0 →
        /// empty string only when the database returned no rows.
        /// </summary>
        private Dictionary<int, string> _sposoby; //key - sposob platnosci
        /// <summary>
        /// Holds the same names as the main dictionary plus entry 0 with message text 993; that
        /// entry is set before the rows, so a row numbered 0 would overwrite it.
        /// </summary>
        private Dictionary<int, string> _k2;
        private Ogolne.CLKomunikaty teksty = new Ogolne.CLKomunikaty();
        /// <summary>
        /// Full CLSposobPlatnosci record for each payment method number, for lookups that need more
        /// than the name.
        /// </summary>
        private Dictionary<int, CLSposobPlatnosci> _slownikDetali;
        /// <summary>
        /// Filled from rows whose Rozliczenia flag is 'F', while the other filtered dictionaries
        /// test for 'T'.
        /// </summary>
        private Dictionary<int, string> _slownikPosrednikiSP;
        private Dictionary<int, string> _slownikOdblokowanyGotowka;
        private Dictionary<int, string> _slownikFaktura;
        private Dictionary<int, string> _slownikParagon;
        private Dictionary<int, string> _slownikKorektaFA;
        private Dictionary<int, string> _slownikKorektaPG;
        /// <summary>
        /// Union of cash methods (Gotowka 'T') and card methods (KartaPlatnicza 'T'); a row with
        /// both flags still appears once, because both writes use the same key.
        /// </summary>
        private Dictionary<int, string> _slownikKarty_Gotowka;
        /// <summary>
        /// Number of the last loaded row with KartaPlatnicza 'T'; Odswiez does not reset it, so
        /// after a reload without such a row it keeps the earlier number.
        /// </summary>
        public static int PolcardID = 0;
        /// <summary>
        /// Number of the last loaded row with Gotowka 'T'; like the card number, a reload does not
        /// reset it.
        /// </summary>
        public static int GotowkaID = 0;
        /// <summary>
        /// Private, so instances come only from the static accessors and Odswiez; each construction
        /// queries the database once.
        /// </summary>
        private SposobPlatnosci()
        {
            this._sposoby = new Dictionary<int, string>();
            this._k2 = new Dictionary<int, string>();
            this._slownikDetali = new Dictionary<int, CLSposobPlatnosci>();
            this._slownikPosrednikiSP = new Dictionary<int, string>();
            this._slownikOdblokowanyGotowka = new Dictionary<int, string>();
            this._slownikFaktura = new Dictionary<int, string>();
            this._slownikParagon = new Dictionary<int, string>();
            this._slownikKorektaFA = new Dictionary<int, string>();
            this._slownikKorektaPG = new Dictionary<int, string>();

            this._k2[0] = teksty.ZwrocTekst(993);
            this._slownikKarty_Gotowka = new Dictionary<int, string>();
            ZWKontrahent z = new ZWKontrahent();
            // Rows are processed in table order, and every dictionary is written through the
            // indexer, so a repeated number replaces the earlier entry instead of throwing.
            foreach (DataRow r in z.ZaladujSlownikSposobPlatnosci().Rows)
            {
                CLSposobPlatnosci sp = new CLSposobPlatnosci(r);
                this._sposoby[sp.NrSposobuPlatnosci] = sp.Nazwa;
                this._k2[sp.NrSposobuPlatnosci] = sp.Nazwa;
                if (sp.Gotowka == 'T')
                {
                    // Overwritten by each cash row, so with cash methods 2 and 5 loaded in that
                    // order, GotowkaID ends as 5.
                    SposobPlatnosci.GotowkaID = sp.NrSposobuPlatnosci;
                    this._slownikKarty_Gotowka[sp.NrSposobuPlatnosci] = sp.Nazwa;
                }
                if (sp.Rozliczenia == 'F') this._slownikPosrednikiSP[sp.NrSposobuPlatnosci] = sp.Nazwa;
                if (sp.KartaPlatnicza == 'T')
                {
                    SposobPlatnosci.PolcardID = sp.NrSposobuPlatnosci;
                    this._slownikKarty_Gotowka[sp.NrSposobuPlatnosci] = sp.Nazwa;
                }
                if (sp.Faktura == 'T') this._slownikFaktura[sp.NrSposobuPlatnosci] = sp.Nazwa;
                if (sp.Paragon == 'T') this._slownikParagon[sp.NrSposobuPlatnosci] = sp.Nazwa;
                if (sp.KorektaFA == 'T') this._slownikKorektaFA[sp.NrSposobuPlatnosci] = sp.Nazwa;
                if (sp.KorektaPG == 'T') this._slownikKorektaPG[sp.NrSposobuPlatnosci] = sp.Nazwa;
                if (sp.OdblokowanyGotowka == 'T') this._slownikOdblokowanyGotowka[sp.NrSposobuPlatnosci] = sp.Nazwa;
                //detale
                this._slownikDetali[sp.NrSposobuPlatnosci] = sp;
            }

            // With an empty table the name dictionary becomes {0: ""} while every filtered
            // dictionary stays empty.
            if (this._sposoby.Count == 0) this._sposoby.Add(0, string.Empty); 
        }

        /// <summary>
        /// Shared cached instance; it is null until the first accessor call and is replaced whole
        /// by Odswiez.
        /// </summary>
        private static SposobPlatnosci _this = null;

        /// <summary>
        /// Zwraca slownik sposobpow pletnosci: key - nr sp, value- opis
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, string> ZwrocNazwySposobyPlatnosci()
        {
            if (_this == null) _this = new SposobPlatnosci();
            return _this._sposoby;
        }


        public static Dictionary<int, string> ZwrocSposobyPlatnosciRozliczenia()
        {
            if (_this == null) _this = new SposobPlatnosci();
            return _this._k2;
        }


        public static Dictionary<int, CLSposobPlatnosci> ZwrocSposobPlatnosci()
        {
            if (_this == null) _this = new SposobPlatnosci();
            return _this._slownikDetali;
        }


        public static Dictionary<int, string> ZwrocSlownikPosrednik()
        {
            if (_this == null) _this = new SposobPlatnosci();
            return _this._slownikPosrednikiSP;
        }

        public static Dictionary<int, string> ZwrocOdblokowanyGotowka()
        {
            if (_this == null) _this = new SposobPlatnosci();
            return _this._slownikOdblokowanyGotowka;
        }


        public static Dictionary<int, string> ZwrocSlownikFaktura()
        {
            if (_this == null) _this = new SposobPlatnosci();
            return _this._slownikFaktura;
        }

        public static Dictionary<int, string> ZwrocSlownikParagon()
        {
            if (_this == null) _this = new SposobPlatnosci();
            return _this._slownikParagon;
        }

        public static Dictionary<int, string> ZwrocSlownikKorektaFA()
        {
            if (_this == null) _this = new SposobPlatnosci();
            return _this._slownikKorektaFA;
        }

        public static Dictionary<int, string> ZwrocSlownikKorektaPG()
        {
            if (_this == null) _this = new SposobPlatnosci();
            return _this._slownikKorektaPG;
        }


        public static Dictionary<int, string> ZwrocSlownikKartyGotowka()
        {
            if (_this == null) _this = new SposobPlatnosci();
            return _this._slownikKarty_Gotowka;
        }


        /// <summary>
        /// Swaps in a freshly loaded instance; dictionaries returned before this call still belong
        /// to the old instance and keep its contents.
        /// </summary>
        public static void Odswiez()
        {
            _this = new SposobPlatnosci();
        }
    }
}
