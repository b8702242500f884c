/*
 * Warehouse document type built on CLDokumentBase. It adds warehouse fields that UstawPolaKlasy
 * reads from a DataRow after the base constructor has run on the same row. The static loaders
 * fetch a header through Zw.ZWDokument or Zw.ZWDostawa and wrap the first row, returning null when
 * no row comes back. WystawDokumentWZ and WydajNaMagazynie first pick a print kind for the issue
 * document, asking through FmWydrukWZ when there is a contractor, and then call the data layer.
 * WystawDokumentWZ then repoints the object to the document id that is returned.
 */
using System.Data;
using SelroTro.Ogolne;
using Zw = SelroTro.Zwrotnica;
using System.Collections.Generic;

namespace SelroTro.ObiektyDanych
{
    public class CLDokumentMag : CLDokumentBase
    {
        private string _AktualizacjaPZ;
        private int _NrMagazynu;
        private string _NrZlecenia;
        private string _Docelowo;
        private string _DokSprzedazy;
        /// <summary>
        /// Set to true from the flag bits in UstawPolaKlasy and never reset to false there.
        /// </summary>
        private bool _MaZwrot;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Trasa;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _CzyOdbiorOsobisty;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _TrasaOdbior;

        /// <summary>
        /// Warehouse fields keep their defaults (null strings, 0, false). ZwrocSlownikPoleWartosc
        /// needs AktualizacjaPZ, NrZlecenia, Docelowo and DokSprzedazy set before it is called.
        /// </summary>
        public CLDokumentMag(int filia_id) : base(filia_id) { }

        public CLDokumentMag(DataRow dr) : base(dr)
        {
            UstawPolaKlasy(dr);
        }

        #region Właściwości

        public string AktualizacjaPZ
        {
            get { return _AktualizacjaPZ; }
            set { _AktualizacjaPZ = value; }
        }

        public int NrMagazynu
        {
            get { return _NrMagazynu; }
            set { _NrMagazynu = value; }
        }

        public string NrZlecenia
        {
            get { return _NrZlecenia; }
            set { _NrZlecenia = value; }
        }

        public string Docelowo
        {
            get { return _Docelowo; }
            set { _Docelowo = value; }
        }

        public string DokSprzedazy
        {
            get { return _DokSprzedazy; }
            set { _DokSprzedazy = value; }
        }

        public bool MaZwrot
        {
            get { return _MaZwrot; }
            set { _MaZwrot = value; }
        }

        public string Trasa
        {
            get { return _Trasa; }
            set { _Trasa = value; }
        }

        public bool CzyOdbiorOsobisty
        {
            get { return _CzyOdbiorOsobisty; }
            set { _CzyOdbiorOsobisty = value; }
        }

        public string TrasaOdbior
        {
            get { return _TrasaOdbior; }
            set { _TrasaOdbior = value; }
        }

        #endregion

        #region Metody

        /// <summary>
        /// Runs after base(dr), so it overwrites the inherited _dok_id with the DOCZID column and
        /// _znacznik with ZNACZNIK, where null gives 0. int.Parse throws if DOCZID or NR_MAGAZ is
        /// empty or invalid.
        /// </summary>
        private void UstawPolaKlasy(DataRow dr)
        {
            _dok_id = int.Parse(dr[Tlumaczenie.zwDOCZID].ToString());
            _AktualizacjaPZ = dr[Tlumaczenie.zwAKTUALIZACJA_PZ].ToString();
            _NrMagazynu = int.Parse(dr[Tlumaczenie.zwNR_MAGAZ].ToString());
            _NrZlecenia = dr[Tlumaczenie.zwNR_ZLEC].ToString();
            _Docelowo = dr[Tlumaczenie.zwDOCELOWO].ToString();
            _DokSprzedazy = dr[Tlumaczenie.zwDOK_SPRZEDAZY].ToString();
            _znacznik = dr.IsNull(Tlumaczenie.zwZNACZNIK) ? 0 : int.Parse(dr[Tlumaczenie.zwZNACZNIK].ToString());
            Trasa = dr[Tlumaczenie.zwTRASA_DO_DOSTAWY].ToString();


            // Bit 256 is tested directly and bit 512 through the base SprawdzZnacznik. For
            // example, _znacznik 768 (256+512) sets MaZwrot, while 512 alone leaves MaZwrot false.
            if ((_znacznik & 256) == 256)
                MaZwrot = true;

            if (SprawdzZnacznik(512))
                CzyOdbiorOsobisty = true;

            // A null route column gives an empty string, unlike Trasa, which is read without a
            // null check.
            TrasaOdbior = dr.IsNull(Tlumaczenie.ZwTRASA_ODBIOR) ? string.Empty : dr[Tlumaczenie.ZwTRASA_ODBIOR].ToString();
        }

        /// <summary>
        /// The base fills the dictionary first, and the warehouse keys are written after it, so
        /// they replace any base values with the same key. Trasa is stored as is and may be null.
        /// </summary>
        public Dictionary<string, string> ZwrocSlownikPoleWartosc()
        {
            Dictionary<string, string> wartosci = new Dictionary<string, string>();
            WypelnijSlownikPoleWartosc(wartosci);

            wartosci[Tlumaczenie.zwDOCZID] = DokId.ToString();
            wartosci[Tlumaczenie.zwAKTUALIZACJA_PZ] = AktualizacjaPZ.ToString();
            wartosci[Tlumaczenie.zwNR_MAGAZ] = NrMagazynu.ToString();
            wartosci[Tlumaczenie.zwNR_ZLEC] = NrZlecenia.ToString();
            wartosci[Tlumaczenie.zwDOCELOWO] = Docelowo.ToString();
            wartosci[Tlumaczenie.zwDOK_SPRZEDAZY] = DokSprzedazy.ToString();
            wartosci[Tlumaczenie.zwTRASA_DO_DOSTAWY] = Trasa;
            return wartosci;
        }

        public bool SprawdzPrzypisanieDoDokSp()
        {
            Zw.ZWDokument zWDokument = new Zw.ZWDokument();
            return zWDokument.SprawdzPrzypisanieDoDokSp(DokId);
        }

        public static CLDokumentMag ZwrocDokumentMag(int dokmag_id)
        {
            Zw.ZWDokument zWDokument = new Zw.ZWDokument();
            DataTable _DtDokument = zWDokument.ZaladujNaglowekDokumentu(dokmag_id, true);
            // An empty table gives null rather than an exception. The same pattern is used by the
            // next three loaders.
            return _DtDokument.Rows.Count > 0 ? new CLDokumentMag(_DtDokument.Rows[0]) : null;
        }

        public static CLDokumentMag ZwrocDokumentMagPowiazany(int doksp_id)
        {
            Zw.ZWDokument zWDokument = new Zw.ZWDokument();
            DataTable _DtDokument = zWDokument.ZaladujNaglowekDokumentuPowiazanego(doksp_id, true);
            return _DtDokument.Rows.Count > 0 ? new CLDokumentMag(_DtDokument.Rows[0]) : null;
        }

        /// <summary>
        /// Zaladuj PZkor dla podanego dokumentu, który jest PZ
        /// </summary>
        public static CLDokumentMag ZaladujPzKDlaKorekty(int dok_id)
        {
            Zw.ZWDokument zWDokument = new Zw.ZWDokument();
            DataTable _DtDokument = zWDokument.ZaladujPzKDlaKorekty(dok_id);
            return _DtDokument.Rows.Count > 0 ? new CLDokumentMag(_DtDokument.Rows[0]) : null;
        }

        /// <summary>
        /// Each out value is set on its own and stays null if its table is missing or empty, if ds
        /// is null, or if the row fails to parse, because every exception inside the try blocks is
        /// swallowed.
        /// </summary>
        public static void ZwrocDokumentyPzMWz_DlaMM(int doksp_id, out CLDokumentMag pzm, out CLDokumentMag wz)
        {
            Zw.ZWDokument zWDokument = new Zw.ZWDokument();
            DataSet ds = zWDokument.ZwrocDokumentyPzMWz_DlaMM(doksp_id);
            pzm = null;
            wz = null;
            try
            {
                pzm = new CLDokumentMag(ds.Tables[Tlumaczenie.zwTABELA + Tlumaczenie.zwPZ_PRZYJECIE_WEWNETRZNE].Rows[0]);
            }
            catch
            {
                //do nothing
            }
            try
            {
                wz = new CLDokumentMag(ds.Tables[Tlumaczenie.zwTABELA + Tlumaczenie.zwWZ_WYDANIE_WEWNETRZNE].Rows[0]);
            }
            catch
            {
                //do nothing
            }
        }

        public static CLDokumentMag ZwrocDokumentBrakow(int doksp_id)
        {
            Zw.ZWDostawa zWDostawa = new Zw.ZWDostawa();
            DataTable _DtBraki = zWDostawa.ZaladujBrakiWDostwaie(doksp_id);
            return _DtBraki.Rows.Count > 0 ? new CLDokumentMag(_DtBraki.Rows[0]) : null;
        }

        /// <summary>
        /// Returns an empty string whenever nothing is issued: no right, no print kind chosen, an
        /// empty reply from the data layer, or Blokada. Otherwise it returns the data layer's
        /// message.
        /// </summary>
        public string WystawDokumentWZ(CLKontrahent _kontrahent)
        {
            CLKomunikaty komunikat = new CLKomunikaty();
            if (!MenuAction.SprawdzPrawo(_kod_upr_tworzenie))
            {
                komunikat.BrakUprawnien();
                return string.Empty;
            }

            //rodzaj wydruku wz
            bool _cofnij = false;
            // pDBG is the print kind used when nothing asks the user.
            string _rodzajWydrukuWZ = Tlumaczenie.pDBG;

            var _kontr = _kontrahent;
            // A contractor passed in is used as is. One is loaded only when none is given and
            // KontrId is positive.
            if (_kontrahent == null && KontrId > 0)
                _kontr = CLKontrahent.ZaladujKontrahenta(KontrId);

            if (KontrId > 0)
            {
                _rodzajWydrukuWZ = FmWydrukWZ.ZwrocRodzajWydrukuWZ(_kontr.Rodzaj_wydruku_wz, Tlumaczenie.wNadawca, ref _cofnij);
                // A choice flagged through _cofnij is saved back to the contractor, so it becomes
                // that contractor's stored kind.
                if (_cofnij && _rodzajWydrukuWZ != string.Empty) _kontr.ZapiszRodzajWydrukuWZ(_rodzajWydrukuWZ);
            }
            else
                if (CLOgolne.PytajRodzajLZDetal)
                    _rodzajWydrukuWZ = FmWydrukWZ.ZwrocRodzajWydrukuWZ(Tlumaczenie.wPytanie, Tlumaczenie.wNadawca, ref _cofnij);

            // Stored even when empty, so a cancelled choice is kept in the field.
            _rodzaj_wydruku_wz = _rodzajWydrukuWZ;

            if (_rodzajWydrukuWZ == string.Empty) return string.Empty;

            int _dok_sp = 0;
            Zw.ZWDokument dokument = new Zw.ZWDokument();

            string komunikat_blad = dokument.WydrukujUtworzWZ(DokId, CLOgolne.UzytkownikSprzedazyId, CLOgolne.NazwaKomputera, _rodzajWydrukuWZ, FiliaId, CLOgolne.DrukujFizycznieWZ, CLOgolne.ObslugaMagazynowa, out _dok_sp);

            // An empty reply is treated as failure and shows message 594. Blokada stops silently,
            // and any other text counts as success.
            if (komunikat_blad == string.Empty)
            {
                komunikat.Blad(594);
                return string.Empty;
            }

            if (komunikat_blad == Tlumaczenie.Blokada)
                return string.Empty;

            // After success the object represents the document the data layer created, and that id
            // came back through _dok_sp.
            DokId = _dok_sp;
            Rodzaj = Tlumaczenie.dokSPRZEDAZ_INTERNETOWA;
            return komunikat_blad;
        }

        public void AnalizujCzyOdbiorOsobisty()
        {
            CzyOdbiorOsobisty = SprawdzZnacznik(512);
        }

        /// <summary>
        /// Status becomes dokZREALIZOWANA only when the data call succeeds. Otherwise message 702
        /// is shown and Status is left as it was.
        /// </summary>
        public void ZamknijRezerwacjeInternetowa()
        {
            Zw.ZWSprzedaz zwSP = new Zw.ZWSprzedaz();
            if (!zwSP.ZamknijRezerwacjeInternetowa(DokId, User.CurrentUser.Uzyt_id))
            {
                CLKomunikaty komunikaty = new CLKomunikaty();
                komunikaty.Blad(702);
                return;
            }
            Status = Tlumaczenie.dokZREALIZOWANA;
        }

        public bool WydajNaMagazynie()
        {
            //sprawdzic czy wydano
            Zw.ZWMagazyn zMag = new Zw.ZWMagazyn();
            // Any result other than -1 or 5 is treated as already issued, so true is returned
            // without printing. For example 0 returns true, while 5 continues to the print.
            int wydano = zMag.SprawdzWydanieDokumentu(DokId);
            if (wydano != -1 && wydano != 5)
                return true;

            // Unlike WystawDokumentWZ, there is no question when no contractor is set; pDBG is
            // used.
            string _rodzajWydrukuWZ = Tlumaczenie.pDBG;

            if (KontrId > 0)
            {
                var _kontr = CLKontrahent.ZaladujKontrahenta(KontrId);
                bool _cofnij = false;
                _rodzajWydrukuWZ = FmWydrukWZ.ZwrocRodzajWydrukuWZ(_kontr.Rodzaj_wydruku_wz, Tlumaczenie.wNadawca, ref _cofnij);

                if (_cofnij && _rodzajWydrukuWZ != string.Empty) _kontr.ZapiszRodzajWydrukuWZ(_rodzajWydrukuWZ);
            }

            if (_rodzajWydrukuWZ == string.Empty) return false;

            // Reached only with a non-empty print kind. The print call's result is not checked, so
            // true is returned once it has been made.
            zMag.WydrukujPonownieDokumentWydania(DokId, 1, _rodzajWydrukuWZ, FiliaId, CLOgolne.NazwaKomputera, CLOgolne.UzytkownikSprzedazyId);
            return true;
        }

        #endregion
    }
}
