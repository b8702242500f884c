// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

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
            ZmienPozycje(poz_id, "status", status);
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
            lock (MagazynDanych.Blokada)
            {
                return ZmienPozycje(poz_id, "ilosc_zamawiana", ilosc_zam) && ZmienPozycje(poz_id, "ilosc_zamowiona", ilosc_potw) && ZmienPozycje(poz_id, "uwagi", uwagi);
            }
        }

        public void EdytujZamowionePozycje(int poz_id, int art_id, int nr_magazynu, int zam_id, decimal cena_zakupu, decimal ilosc_zamowiona, decimal ilosc_zamawiana, int status_old, int ilosc_zamowiona_mp, string uwagi)
        {
            lock (MagazynDanych.Blokada)
            {
                if (ZmienPozycje(poz_id, "cena_zakupu", cena_zakupu) && ZmienPozycje(poz_id, "ilosc_zamowiona", ilosc_zamowiona))
                {
                    ZmienPozycje(poz_id, "ilosc_zamawiana", ilosc_zamawiana);
                    ZmienPozycje(poz_id, "ilosc_zamowiona_mp", (decimal)ilosc_zamowiona_mp);
                    ZmienPozycje(poz_id, "uwagi", uwagi);
                }
            }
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
            lock (MagazynDanych.Blokada)
            {
                DataRow zam = Zamowienia.Select("zam_id = " + zam_id).FirstOrDefault();
                if (zam == null)
                    return false;
                // What was not ordered goes; an ordered line keeps what the supplier took. With
                // czy_nowe_zam the rest goes to a new unsent order for the same supplier.
                int nowe_id = 0;
                foreach (DataRow p in PozycjeZam.Select("zam_id = " + zam_id))
                {
                    decimal reszta = (int)p["status"] == 0 ? (decimal)p["ilosc_zamawiana"] - (decimal)p["ilosc_zamowiona"] : (decimal)p["ilosc_zamawiana"];
                    if (reszta > 0 && czy_nowe_zam)
                    {
                        string numer = null;
                        if (nowe_id == 0)
                            nowe_id = ZapiszZamowienie((int)zam["dostawca_id"], DateTime.Now, uzyt_id, Guid.NewGuid().ToString(), 0, (bool)zam["specjalne"], (int)zam["kontr_id_zam"], ref numer);
                        ZapiszPozycjeZamowienia((int)p["art_id"], (int)p["nr_magazynu"], nowe_id, reszta, (decimal)p["cena"], 1, (string)p["zrodlo"], uzyt_id, (string)p["uwagi"], (int)p["uzyt_id_rzo"]);
                    }
                    if ((int)p["status"] == 0)
                        p["ilosc_zamawiana"] = p["ilosc_zamowiona"];
                    else
                        PozycjeZam.Rows.Remove(p);
                }
                return true;
            }
        }

        public bool UsunPozycjeZamowienia(int art_id, int nr_magazynu, int poz_id, int zam_id, decimal ilosc_zamawiana, decimal cena)
        {
            return MagazynDanych.Usun(PozycjeZam, r => (int)r["poz_id"] == poz_id && (int)r["zam_id"] == zam_id) > 0;
        }

        public bool UsunZamowienie(int zam_id, int magazyn_glowny)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow[] wiersze = Zamowienia.Select("zam_id = " + zam_id);
                foreach (DataRow wiersz in wiersze)
                    Zamowienia.Rows.Remove(wiersz);
                MagazynDanych.Usun(PozycjeZam, r => (int)r["zam_id"] == zam_id);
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
            lock (MagazynDanych.Blokada)
            {
                if (Zamowienia.Select("zam_id = " + zam_id).Length == 0 || ZWArtykul.Artykuly.Select("Art_Id = " + art_id).Length == 0)
                    return false;
                PozycjeZam.Rows.Add(MagazynDanych.NastepnyId(PozycjeZam.TableName), zam_id, art_id, nr_magazynu, ilosc_zamawiana, cena, 0m, 0m, 0m, 0m,
                    status, zrodlo ?? string.Empty, uzyt_id, uwagi ?? string.Empty, uzyt_id_rzo, 0);
                return true;
            }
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
                // The order belongs to the branch the client works in.
                Zamowienia.Rows.Add(zam_id, numer, dostawca_id, data_utworzenia, uzyt_id, guid, status, zamowienie_specjalne, kontr_id_zam, 0, string.Empty, data_utworzenia, Ogolne.CLOgolne.AktualnieWybranaFilia);
                return zam_id;
            }
        }

        public void ZapiszZastepnikArtykulNaPozycji(int art_id, int poz_id)
        {
            ZmienPozycje(poz_id, "zast_art_id", art_id);
        }

        public DataTable ZwrocDaneDostawcyOnline(int dost_id, int filia_id)
        {
            return ZFlagamiDostawcy(MagazynDanych.Wybierz(DostawcyOnline, w => (int)w["AktNaz_aktyw_id"] == dost_id && (int)w["filia_id"] == filia_id));
        }

        public DataTable ZwrocDostawceMPF(int filia_id)
        {
            return DostawcyMPF(w => (int)w["filia_id"] == filia_id);
        }

        public DataTable ZwrocDostawceMPFGlownaFilia()
        {
            lock (MagazynDanych.Blokada)
            {
                int[] glowne = UserService.Filie().Rows.Cast<DataRow>().Where(f => f["centrala"] as string == "T" || f["centrala"] as string == "TAK").Select(f => (int)f["filia_id"]).ToArray();
                return DostawcyMPF(w => glowne.Contains((int)w["filia_id"]));
            }
        }

        public DataTable ZwrocListeOczekujacychDoZamowienia()
        {
            lock (MagazynDanych.Blokada)
            {
                // Lines not yet ordered, of orders not yet sent.
                int[] niewyslane = Zamowienia.Select("status = 0").Select(z => (int)z["zam_id"]).ToArray();
                return Pozycje(p => (int)p["status"] == 1 && niewyslane.Contains((int)p["zam_id"]));
            }
        }

        public string[] ZwrocListeZamowien(char status, bool specjalne, object id_od_ktorego_zaczac, bool kierunek_sort_gora, string kolumna_sort, int wskaznik_od, int wskaznik_do, int zam_id)
        {
            lock (MagazynDanych.Blokada)
            {
                // Orders of that realisation status (' ' = any) and kind, or the one order zam_id,
                // numbered in zam_id order (descending unless kierunek_sort_gora); the page is
                // rows wskaznik_od..wskaznik_do.
                IEnumerable<DataRow> zamowienia = Zamowienia.Rows.Cast<DataRow>().Where(z => zam_id > 0 ? (int)z["zam_id"] == zam_id
                    : (bool)z["specjalne"] == specjalne && (status == ' ' || StatusRealizacji((int)z["zam_id"]) == status));
                zamowienia = kierunek_sort_gora ? zamowienia.OrderBy(z => (int)z["zam_id"]) : zamowienia.OrderByDescending(z => (int)z["zam_id"]);
                return zamowienia.Select((z, i) => Rekord(z, i + 1)).Where((r, i) => i + 1 >= wskaznik_od && i + 1 <= wskaznik_do).ToArray();
            }
        }

        public DataTable ZwrocNumeryDostawcyOnline(int dos_id)
        {
            return MagazynDanych.Wybierz(Numery, w => (int)w["Dos_ID"] == dos_id);
        }

        public DataTable ZwrocPozycjeZamowienia(int zam_id)
        {
            return Pozycje(p => (int)p["zam_id"] == zam_id);
        }

        public string[] ZwrocZamowienie(int zam_id, string guid)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow z = Zamowienia.Select("zam_id = " + zam_id).FirstOrDefault();
                return z == null ? null : Rekord(z, 1).Split('|');
            }
        }

        private static DataTable Zamowienia
        {
            get { return MagazynDanych.Tabela("zamowienia", "zam_id:int", "numer", "dostawca_id:int", "data_utworzenia:DateTime", "uzyt_id:int", "guid", "status:int", "specjalne:bool", "kontr_id_zam:int", "dostnumery_id:int", "uwagi", "data_statusu:DateTime", "filia_id:int"); }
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

        /// <summary>
        /// Order lines; status as CLPozycjaZamowienia.STATUS (0 ordered, 1 not ordered, 2 not offered).
        /// </summary>
        private static DataTable PozycjeZam
        {
            get
            {
                return MagazynDanych.Tabela("pozycje_zamowien", "poz_id:int", "zam_id:int", "art_id:int", "nr_magazynu:int", "ilosc_zamawiana:decimal", "cena:decimal",
                    "ilosc_zamowiona:decimal", "ilosc_zamowiona_mp:decimal", "cena_zakupu:decimal", "ilosc_zrealizowana:decimal", "status:int", "zrodlo", "uzyt_id:int",
                    "uwagi", "uzyt_id_rzo:int", "zast_art_id:int");
            }
        }

        private static bool ZmienPozycje(int poz_id, string kolumna, object wartosc)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow[] wiersze = PozycjeZam.Select("poz_id = " + poz_id);
                foreach (DataRow wiersz in wiersze)
                    wiersz[kolumna] = wartosc;
                return wiersze.Length > 0;
            }
        }

        /// <summary>
        /// Order lines with their article (and substitute), in the columns CLPozycjaZamowienia(DataRow) reads.
        /// </summary>
        private static DataTable Pozycje(Func<DataRow, bool> warunek)
        {
            lock (MagazynDanych.Blokada)
            {
                DataTable wynik = new DataTable();
                foreach (string k in ("PozID ZamID ArtID PrefiksKatalog IndksProdu NazwaPrys NumeryCentr IlosZama Cena IlosMag IlosZam IlosZamMpf CenaZakupSkonto " +
                    "StatusRek ZastArtKodId ZastPrefiksKatalog ZastIndksProdu UwagiPozZan UzytIdRZO UzytNazwaRZO IlosSprze").Split(' '))
                    wynik.Columns.Add(k, typeof(object));
                foreach (DataRow p in PozycjeZam.Rows.Cast<DataRow>().Where(warunek).OrderBy(p => (int)p["poz_id"]))
                {
                    DataRow a = ZWArtykul.Artykuly.Select("Art_Id = " + p["art_id"])[0];
                    DataRow z = ZWArtykul.Artykuly.Select("Art_Id = " + p["zast_art_id"]).FirstOrDefault();
                    DataRow u = UserService.Uzytkownicy().Select("Uzyt_id = " + p["uzyt_id_rzo"]).FirstOrDefault();
                    wynik.Rows.Add(p["poz_id"], p["zam_id"], p["art_id"], a["Prefiks"], a["Indeks"], a["Nazwa"], a["Nr_Dostawcy"], p["ilosc_zamawiana"], p["cena"],
                        p["ilosc_zrealizowana"], p["ilosc_zamowiona"], p["ilosc_zamowiona_mp"], p["cena_zakupu"], p["status"], z == null ? DBNull.Value : z["Art_Id"],
                        z == null ? DBNull.Value : z["Prefiks"], z == null ? DBNull.Value : z["Indeks"], p["uwagi"], p["uzyt_id_rzo"],
                        u == null ? DBNull.Value : u["NazwiskoImie"], a.IsNull("Ilosc_Sprzedazna") ? 0m : a["Ilosc_Sprzedazna"]);
                }
                return wynik;
            }
        }

        /// <summary>
        /// 'N' nothing delivered, 'C' part, 'Z' all that was ordered.
        /// </summary>
        private static char StatusRealizacji(int zam_id)
        {
            DataRow[] p = PozycjeZam.Select("zam_id = " + zam_id);
            decimal zamowiono = p.Sum(x => (decimal)x["ilosc_zamowiona"]), zrealizowano = p.Sum(x => (decimal)x["ilosc_zrealizowana"]);
            return zrealizowano == 0 ? 'N' : zrealizowano < zamowiono ? 'C' : 'Z';
        }

        /// <summary>
        /// The order's "|" record in the field order CLZamowienie(string[]) reads (dates as ticks).
        /// </summary>
        private static string Rekord(DataRow z, int rownum)
        {
            int zam_id = (int)z["zam_id"];
            DataRow[] p = PozycjeZam.Select("zam_id = " + zam_id);
            decimal netto = p.Sum(x => (decimal)x["ilosc_zamawiana"] * (decimal)x["cena"]), wartosc = p.Sum(x => (decimal)x["ilosc_zamowiona"] * (decimal)x["cena_zakupu"]);
            decimal zamowiono = p.Sum(x => (decimal)x["ilosc_zamowiona"]), zrealizowano = p.Sum(x => (decimal)x["ilosc_zrealizowana"]);
            DataRow dostawca = ZWKontrahent.Kontrahent((int)z["dostawca_id"]), kontr = ZWKontrahent.Kontrahent((int)z["kontr_id_zam"]);
            DataRow u = UserService.Uzytkownicy().Select("Uzyt_id = " + z["uzyt_id"]).FirstOrDefault();
            Func<decimal, string> liczba = d => d.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return string.Join("|", zam_id, z["numer"], ((DateTime)z["data_utworzenia"]).Ticks, liczba(netto), liczba(zamowiono == 0 ? 0 : zrealizowano * 100 / zamowiono),
                (int)z["status"] == 0 ? "0" : ((DateTime)z["data_statusu"]).Ticks.ToString(), StatusRealizacji(zam_id), z["status"], liczba(wartosc), string.Empty, z["guid"],
                z["dostawca_id"], dostawca == null ? string.Empty : dostawca["SKROT"], u == null ? string.Empty : u["NazwiskoImie"], z["uzyt_id"], z["filia_id"],
                (bool)z["specjalne"] ? "T" : "N", z["kontr_id_zam"], kontr == null ? string.Empty : kontr["SKROT"], z["dostnumery_id"], z["uwagi"], rownum);
        }

        /// <summary>
        /// MPF and GP of an online supplier are those of its customer record.
        /// </summary>
        private static DataTable ZFlagamiDostawcy(DataTable dostawcy)
        {
            foreach (DataRow w in dostawcy.Rows)
            {
                DataRow k = ZWKontrahent.Kontrahent((int)w["AktNaz_aktyw_id"]);
                w["DostOln_MPF"] = k == null ? DBNull.Value : k["MPF"];
                w["DostOln_GP"] = k == null ? DBNull.Value : k["GAZETA_PROMOCJI"];
            }
            return dostawcy;
        }

        private static DataTable DostawcyMPF(Func<DataRow, bool> warunek)
        {
            lock (MagazynDanych.Blokada)
            {
                DataTable wynik = ZFlagamiDostawcy(MagazynDanych.Wybierz(DostawcyOnline, warunek));
                foreach (DataRow w in wynik.Select("DostOln_MPF IS NULL OR DostOln_MPF <> 'TAK'"))
                    wynik.Rows.Remove(w);
                return wynik;
            }
        }
    }
}
