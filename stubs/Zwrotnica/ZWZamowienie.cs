// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Collections.Generic;
using System.Data;

namespace SelroTro.Zwrotnica
{
    public class ZWZamowienie
    {
        public void AktualizujDostNumery(int zam_id, int dostnumery_id)
        {
            Zmien(zam_id, "dostnumery_id", dostnumery_id);
        }

        public void AktualizujDostawceZamowienia(int zam_id, int dostawca_id)
        {
            Zmien(zam_id, "dostawca_id", dostawca_id);
        }

        public void AktualizujKontrZam(int zam_id, int kontr_id_zam)
        {
            Zmien(zam_id, "kontr_id_zam", kontr_id_zam);
        }

        public void AktualizujStatusPozycji(int poz_id, int art_id, int nr_magazynu, int status)
        {
            throw new NotImplementedException();
        }

        public void AktualizujStatusZamowienia(int zam_id, int status, DateTime data)
        {
            lock (MagazynDanych.Blokada)
            {
                if (Zmien(zam_id, "status", status))
                    Zmien(zam_id, "data_statusu", data);
            }
        }

        public bool EdytujPozycjeZamowienia(int art_id, int nr_magazynu, int poz_id, int zam_id, decimal ilosc_zam, decimal ilosc_potw, int status_old, string uwagi)
        {
            throw new NotImplementedException();
        }

        public void EdytujZamowionePozycje(int poz_id, int art_id, int nr_magazynu, int zam_id, decimal cena_zakupu, decimal ilosc_zamowiona, decimal ilosc_zamawiana, int status_old, int ilosc_zamowiona_mp, string uwagi)
        {
            throw new NotImplementedException();
        }

        public void OdblokujZamowienieDoEdycji(int zam_id, int uzyt_id, bool wszystkie)
        {
            lock (MagazynDanych.Blokada)
            {
                foreach (DataRow wiersz in Blokady.Select("zam_id = " + zam_id))
                    Blokady.Rows.Remove(wiersz);
            }
        }

        public bool SprawdzUzycieNumerowDostawcyOnLine(int dostnumery_id)
        {
            lock (MagazynDanych.Blokada)
            {
                return Zamowienia.Select("dostnumery_id = " + dostnumery_id).Length > 0;
            }
        }

        public bool UstawGlowneNumery(int dos_id, int dostnumery_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow[] wiersze = Numery.Select("Dos_ID = " + dos_id);
                if (Array.Find(wiersze, w => (int)w["DostNumery_ID"] == dostnumery_id) == null)
                    return false;
                foreach (DataRow wiersz in wiersze)
                    wiersz["isMain"] = (int)wiersz["DostNumery_ID"] == dostnumery_id ? "1" : "0";
                return true;
            }
        }

        public int UsunDostawceOnline(int dos_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow[] wiersze = DostawcyOnline.Select("Dost_id = " + dos_id);
                foreach (DataRow wiersz in wiersze)
                    DostawcyOnline.Rows.Remove(wiersz);
                return wiersze.Length;
            }
        }

        public bool UsunNiezrealizowanaCzescZamownienia(int zam_id, bool czy_nowe_zam, int magazyn_glowny, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public bool UsunPozycjeZamowienia(int art_id, int nr_magazynu, int poz_id, int zam_id, decimal ilosc_zamawiana, decimal cena)
        {
            throw new NotImplementedException();
        }

        public bool UsunZamowienie(int zam_id, int magazyn_glowny)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow[] wiersze = Zamowienia.Select("zam_id = " + zam_id);
                foreach (DataRow wiersz in wiersze)
                    Zamowienia.Rows.Remove(wiersz);
                return wiersze.Length > 0;
            }
        }

        public string ZablokujZamowienieDoEdycji(int zam_id, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow[] wiersze = Blokady.Select("zam_id = " + zam_id);
                if (wiersze.Length == 0)
                {
                    Blokady.Rows.Add(zam_id, uzyt_id);
                    return string.Empty;
                }
                return (int)wiersze[0]["uzyt_id"] == uzyt_id ? string.Empty : wiersze[0]["uzyt_id"].ToString();
            }
        }

        public bool ZapiszDostawceOnline(int kontr_id, string ws1, string ws2, char aktywny, char pobierz_dok, int filia_id, string edi_mp_ref, string edi_std, char sprawdzaj_stan_cene, string komis_fiks, string komis_cyvedor, string komis_pin)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow wiersz = Dostawca(kontr_id, filia_id);
                if (wiersz == null)
                {
                    wiersz = DostawcyOnline.NewRow();
                    wiersz["Dost_id"] = MagazynDanych.NastepnyId(DostawcyOnline.TableName);
                    wiersz["AktNaz_aktyw_id"] = kontr_id;
                    wiersz["filia_id"] = filia_id;
                    DostawcyOnline.Rows.Add(wiersz);
                }
                wiersz["Dost_Aktywny"] = aktywny;
                wiersz["Dost_PobierzDok"] = pobierz_dok;
                wiersz["DostOln_WS1"] = ws1;
                wiersz["DostOln_WS2"] = ws2;
                wiersz["DostOln_EdiMpRef"] = edi_mp_ref;
                wiersz["DostOln_EdiStd"] = edi_std;
                wiersz["DostOln_SprawdzajStanCene"] = sprawdzaj_stan_cene.ToString();
                wiersz["DostOln_KomisFiks"] = komis_fiks;
                wiersz["DostOln_KomisMt"] = komis_cyvedor;
                wiersz["DostOln_KomisPin"] = komis_pin;
                return true;
            }
        }

        public bool ZapiszNumeryDostawcyOnLine(int dos_id, DataTable dost_numery)
        {
            lock (MagazynDanych.Blokada)
            {
                foreach (DataRow wiersz in Numery.Select("Dos_ID = " + dos_id))
                    Numery.Rows.Remove(wiersz);
                foreach (DataRow wiersz in dost_numery.Rows)
                {
                    if (wiersz.RowState == DataRowState.Deleted)
                        continue;
                    DataRow nowy = Numery.NewRow();
                    foreach (DataColumn kolumna in Numery.Columns)
                    {
                        if (dost_numery.Columns.Contains(kolumna.ColumnName) && !wiersz.IsNull(kolumna.ColumnName))
                            nowy[kolumna] = Convert.ChangeType(wiersz[kolumna.ColumnName], kolumna.DataType);
                    }
                    if (nowy.IsNull("DostNumery_ID") || (int)nowy["DostNumery_ID"] == 0)
                        nowy["DostNumery_ID"] = MagazynDanych.NastepnyId(Numery.TableName);
                    nowy["Dos_ID"] = dos_id;
                    Numery.Rows.Add(nowy);
                }
                return true;
            }
        }

        public bool ZapiszPozycjeZamowienia(int art_id, int nr_magazynu, int zam_id, decimal ilosc_zamawiana, decimal cena, int status, string zrodlo, int uzyt_id, string uwagi, int uzyt_id_rzo)
        {
            throw new NotImplementedException();
        }

        public bool ZapiszUwagiZamowienia(int zam_id, string uwagi)
        {
            return Zmien(zam_id, "uwagi", uwagi);
        }

        public int ZapiszZamowienie(int dostawca_id, DateTime data_utworzenia, int uzyt_id, string guid, int status, bool zamowienie_specjalne, int kontr_id_zam, ref string numer)
        {
            lock (MagazynDanych.Blokada)
            {
                int zam_id = MagazynDanych.NastepnyId(Zamowienia.TableName);
                if (string.IsNullOrEmpty(numer))
                    numer = MagazynDanych.NastepnyId("numery_zamowien").ToString();
                Zamowienia.Rows.Add(zam_id, numer, dostawca_id, data_utworzenia, uzyt_id, guid, status, zamowienie_specjalne, kontr_id_zam, 0, string.Empty, data_utworzenia);
                return zam_id;
            }
        }

        public void ZapiszZastepnikArtykulNaPozycji(int art_id, int poz_id)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocDaneDostawcyOnline(int dost_id, int filia_id)
        {
            return MagazynDanych.Wybierz(DostawcyOnline, w => (int)w["AktNaz_aktyw_id"] == dost_id && (int)w["filia_id"] == filia_id);
        }

        public DataTable ZwrocDostawceMPF(int filia_id)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocDostawceMPFGlownaFilia()
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocListeOczekujacychDoZamowienia()
        {
            throw new NotImplementedException();
        }

        public string[] ZwrocListeZamowien(char status, bool specjalne, object id_od_ktorego_zaczac, bool kierunek_sort_gora, string kolumna_sort, int wskaznik_od, int wskaznik_do, int zam_id)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocNumeryDostawcyOnline(int dos_id)
        {
            return MagazynDanych.Wybierz(Numery, w => (int)w["Dos_ID"] == dos_id);
        }

        public DataTable ZwrocPozycjeZamowienia(int zam_id)
        {
            throw new NotImplementedException();
        }

        public string[] ZwrocZamowienie(int zam_id, string guid)
        {
            throw new NotImplementedException();
        }

        private static DataTable Zamowienia
        {
            get { return MagazynDanych.Tabela("zamowienia", "zam_id:int", "numer", "dostawca_id:int", "data_utworzenia:DateTime", "uzyt_id:int", "guid", "status:int", "specjalne:bool", "kontr_id_zam:int", "dostnumery_id:int", "uwagi", "data_statusu:DateTime"); }
        }

        private static DataTable Blokady
        {
            get { return MagazynDanych.Tabela("blokady_zamowien", "zam_id:int", "uzyt_id:int"); }
        }

        private static DataTable Numery
        {
            get { return MagazynDanych.Tabela("numery_dostawcow_online", "DostNumery_ID:int", "Fiks", "Cyvedor", "Pin", "isMain", "DostNumery_Nazwa", "Dos_ID:int", "login_ws", "haslo_ws", "numer"); }
        }

        internal static DataTable DostawcyOnline
        {
            get
            {
                return MagazynDanych.Tabela("dostawcy_online", "Dost_id:int", "Dost_Aktywny:char", "Dost_PobierzDok:char", "DostOln_WS1", "DostOln_WS2", "DostOln_MPF", "DostOln_GP",
                    "AktNaz_aktyw_id:int", "DostOln_EdiMpRef", "DostOln_EdiStd", "DostOln_KomisFiks", "DostOln_KomisMt", "DostOln_KomisPin", "DostOln_SprawdzajStanCene", "filia_id:int");
            }
        }

        private static DataRow Dostawca(int kontr_id, int filia_id)
        {
            foreach (DataRow wiersz in DostawcyOnline.Rows)
            {
                if ((int)wiersz["AktNaz_aktyw_id"] == kontr_id && (int)wiersz["filia_id"] == filia_id)
                    return wiersz;
            }
            return null;
        }

        /// <summary>
        /// Sets one column of the stored order; false when there is no such order.
        /// </summary>
        private static bool Zmien(int zam_id, string kolumna, object wartosc)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow[] wiersze = Zamowienia.Select("zam_id = " + zam_id);
                foreach (DataRow wiersz in wiersze)
                    wiersz[kolumna] = wartosc;
                return wiersze.Length > 0;
            }
        }
    }
}
