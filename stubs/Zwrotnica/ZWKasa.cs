// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SelroTro.ObiektyDanych;

namespace SelroTro.Zwrotnica
{
    public class ZWKasa
    {
        public void AktualizujKontrahentaKasa(int dok_id, int kontr_id, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow d = Dokument(dok_id);
                if (d != null)
                    d[Tlumaczenie.zwKONTR_ID] = kontr_id;
            }
        }

        public bool AktualizujUwagiDokKasowy(int dok_id, string uwagi, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow d = Dokument(dok_id);
                if (d == null)
                    return false;
                d[Tlumaczenie.zwUWAGI] = uwagi;
                return true;
            }
        }

        public void DrukujRaportKasowy(int rap_id, int uzyt_id)
        {
            ZapiszWydruk(rap_id, 'R', uzyt_id, string.Empty, false);
        }

        public bool EdytujPozycjeDokumentuKasowego(int dok_id, int poz_id, string opis, decimal wartosc, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow[] wiersze = Pozycje.Select("POZid = " + poz_id + " AND pkp_dkp_id = " + dok_id);
                foreach (DataRow wiersz in wiersze)
                {
                    wiersz["pkp_opis"] = opis;
                    wiersz["pkp_wartosc"] = wartosc;
                    wiersz["uzyt_id"] = uzyt_id;
                }
                return wiersze.Length > 0;
            }
        }

        /// <summary>
        /// Opens a till report under the main report, numbered per till; null when the till
        /// already has an open one.
        /// </summary>
        public DataTable OtworzNowyRaportKasowy(int rapwew_id, int uzyt_id, int kasawew_id, int rapgl_id)
        {
            lock (MagazynDanych.Blokada)
            {
                if (ZwrocOtwartyRaportKasowyWew(kasawew_id) != null)
                    return null;
                int id = MagazynDanych.NastepnyId(RaportyWew.TableName);
                RaportyWew.Rows.Add(id, rapgl_id, DateTime.Now, DBNull.Value, 0m, 0m, "O", MagazynDanych.NastepnyId(RaportyWew.TableName + "_" + kasawew_id).ToString(), kasawew_id, uzyt_id);
                return MagazynDanych.Wybierz(RaportyWew, r => (int)r["RAPKWEW_id"] == id);
            }
        }

        /// <summary>
        /// Deletes the cash document with its lines.
        /// </summary>
        public void UsunDokumentKasowy(int dok_id, int uzyt_id, string uwagi)
        {
            MagazynDanych.Usun(Dokumenty, r => (int)r[Tlumaczenie.zwDOK_ID] == dok_id);
            MagazynDanych.Usun(Pozycje, r => (int)r["pkp_dkp_id"] == dok_id);
        }

        public bool UsunPozycjeDokumentuKasowego(int poz_id, int dok_id, int uzyt_id, bool usun)
        {
            return MagazynDanych.Usun(Pozycje, r => (int)r["POZid"] == poz_id && (int)r["pkp_dkp_id"] == dok_id) > 0;
        }

        public bool WydrukujDokumentKasowy(int dok_id, char rodzaj, int uzyt_id, string nazwa_komputera, bool pdf)
        {
            ZapiszWydruk(dok_id, rodzaj, uzyt_id, nazwa_komputera, pdf);
            lock (MagazynDanych.Blokada)
            {
                DataRow d = Dokument(dok_id);
                if (d != null)
                    d[Tlumaczenie.zwSTAN_WYDRUKU] = 'T';
            }
            return true;
        }

        /// <summary>
        /// Closes an open report: closing value = opening value plus its confirmed ('W') cash-in
        /// ('P') less cash-out.
        /// </summary>
        public bool ZamknijRaportKasowy(int rap_id, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow r = Raporty.Rows.Cast<DataRow>().FirstOrDefault(w => (int)w["rap_id"] == rap_id && (string)w["rap_status"] == "O");
                if (r == null)
                    return false;
                r["rap_wart_zam"] = (decimal)r["rap_wart_otw"] + ZwrocDokumentyKasowe(rap_id, 0, 0).Rows.Cast<DataRow>().Where(d => (char)d[Tlumaczenie.zwSTATUS] == 'W')
                    .Sum(d => (char)d[Tlumaczenie.zwRODZAJ] == 'P' ? (decimal)d[Tlumaczenie.zwWARTOSC] : -(decimal)d[Tlumaczenie.zwWARTOSC]);
                r["rap_data_zamkniecia"] = DateTime.Now;
                r["rap_status"] = "Z";
                return true;
            }
        }

        /// <summary>
        /// Saves a cash document (dok_id 0: a new one, numbered per kind: KP for 'P', KW else)
        /// in an open report; false when the report is not open or the document unknown.
        /// </summary>
        public bool ZapiszDokumentKasowy(int rap_id, DateTime data_wystawienia, int kontr_id, int uzyt_id, char rodzaj, bool przygotowanie, int dok_id, int rapwew_id, char status, int filia_id, string uwagi, out int dok_id_nowy, out string numer)
        {
            lock (MagazynDanych.Blokada)
            {
                dok_id_nowy = dok_id;
                numer = null;
                DataRow d = dok_id == 0 ? Dokumenty.NewRow() : Dokument(dok_id);
                if (d == null || !Raporty.Rows.Cast<DataRow>().Any(r => (int)r["rap_id"] == rap_id && (string)r["rap_status"] == "O"))
                    return false;
                if (dok_id == 0)
                {
                    d[Tlumaczenie.zwDOK_ID] = dok_id_nowy = MagazynDanych.NastepnyId(Dokumenty.TableName);
                    d[Tlumaczenie.zwNUMER] = (rodzaj == 'P' ? "KP/" : "KW/") + MagazynDanych.NastepnyId(Dokumenty.TableName + "_" + rodzaj);
                    d[Tlumaczenie.zwSTAN_WYDRUKU] = 'N';
                    Dokumenty.Rows.Add(d);
                }
                d[Tlumaczenie.zwRAP_ID] = rap_id;
                d[Tlumaczenie.zwDATA_WYST] = data_wystawienia;
                d[Tlumaczenie.zwKONTR_ID] = kontr_id;
                d[Tlumaczenie.zwUZYT_ID] = uzyt_id;
                d[Tlumaczenie.zwRODZAJ] = rodzaj;
                d[Tlumaczenie.zwRAPWEW_ID] = rapwew_id;
                d[Tlumaczenie.zwSTATUS] = status;
                d["filia_id"] = filia_id;
                d[Tlumaczenie.zwUWAGI] = uwagi;
                numer = (string)d[Tlumaczenie.zwNUMER];
                return true;
            }
        }

        public bool ZapiszPozycjeDokumenuKasowego(int dok_id, int doksp_id, string opis, decimal wartosc, int uzyt_id, out int poz_id, out int poz_nr)
        {
            lock (MagazynDanych.Blokada)
            {
                poz_id = MagazynDanych.NastepnyId(Pozycje.TableName);
                poz_nr = Pozycje.Select("pkp_dkp_id = " + dok_id).Length + 1;
                Pozycje.Rows.Add(poz_id, poz_nr, dok_id, doksp_id, opis, string.Empty, wartosc, uzyt_id);
                return true;
            }
        }

        public void ZapiszProtokolRaportowy(int raport_zrodlo_id, int raport_docelowy_id, int uzyt_id, decimal wartosc)
        {
            lock (MagazynDanych.Blokada)
            {
                MagazynDanych.Tabela("protokoly_raportowe", "protokol_id:int", "raport_zrodlo_id:int", "raport_docelowy_id:int", "uzyt_id:int", "wartosc:decimal", "data:DateTime")
                    .Rows.Add(MagazynDanych.NastepnyId("protokoly_raportowe"), raport_zrodlo_id, raport_docelowy_id, uzyt_id, wartosc, DateTime.Now);
            }
        }

        /// <summary>
        /// Cash documents of the report (of the till report too when rapwew_id is given), with
        /// the customer's and user's names, the value (sum of lines), the first line's text and
        /// the number of sales documents paid.
        /// </summary>
        public DataTable ZwrocDokumentyKasowe(int rap_id, int kasawew_id, int rapwew_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataTable wynik = MagazynDanych.Wybierz(Dokumenty, d => (int)d[Tlumaczenie.zwRAP_ID] == rap_id && (rapwew_id == 0 || (int)d[Tlumaczenie.zwRAPWEW_ID] == rapwew_id));
                foreach (string kolumna in new[] { Tlumaczenie.zwKONTR, Tlumaczenie.zwUZYT, Tlumaczenie.zwOPIS })
                    wynik.Columns.Add(kolumna);
                wynik.Columns.Add(Tlumaczenie.zwWARTOSC, typeof(decimal));
                wynik.Columns.Add(Tlumaczenie.zwIL_DOKUM, typeof(int));
                foreach (DataRow d in wynik.Rows)
                {
                    List<DataRow> linie = Pozycje.Rows.Cast<DataRow>().Where(p => (int)p["pkp_dkp_id"] == (int)d[Tlumaczenie.zwDOK_ID]).ToList();
                    DataRow k = ZWKontrahent.Kontrahent((int)d[Tlumaczenie.zwKONTR_ID]);
                    DataRow u = UserService.Uzytkownicy().Rows.Cast<DataRow>().FirstOrDefault(r => r["Uzyt_id"].Equals(d[Tlumaczenie.zwUZYT_ID]));
                    d[Tlumaczenie.zwKONTR] = k?["SKROT"] ?? string.Empty;
                    d[Tlumaczenie.zwUZYT] = u?["NazwiskoImie"] ?? string.Empty;
                    d[Tlumaczenie.zwOPIS] = linie.Select(p => p["pkp_opis"]).FirstOrDefault() ?? string.Empty;
                    d[Tlumaczenie.zwWARTOSC] = linie.Sum(p => (decimal)p["pkp_wartosc"]);
                    d[Tlumaczenie.zwIL_DOKUM] = linie.Select(p => p["DOKSP_ID"]).Distinct().Count();
                }
                return wynik;
            }
        }

        public DataTable ZwrocDostepneKasyWewFilii(int filia_id)
        {
            return MagazynDanych.Wybierz(KasyWew, w => (int)w["FiliaId"] == filia_id);
        }

        /// <summary>
        /// The till of this PC; null when there is none.
        /// </summary>
        public DataTable ZwrocKaseDlaPC(string kasapc_id)
        {
            DataTable wynik = MagazynDanych.Wybierz(KasyWew, w => (string)w["KasaPCID"] == kasapc_id);
            return wynik.Rows.Count == 0 ? null : wynik;
        }

        /// <summary>
        /// The last cash document of the report for the customer, the user, the kind, the till report
        /// and the status; null when there is none.
        /// </summary>
        public DataTable ZwrocOstatniDokumentKasowy(int rap_id, int kontr_id, int uzyt_id, char rodzaj, int rapwew_id, char status)
        {
            lock (MagazynDanych.Blokada)
            {
                DataTable wynik = ZwrocDokumentyKasowe(rap_id, 0, 0);
                DataRow ostatni = wynik.Rows.Cast<DataRow>().Where(d => (int)d[Tlumaczenie.zwKONTR_ID] == kontr_id && (int)d[Tlumaczenie.zwUZYT_ID] == uzyt_id
                    && (char)d[Tlumaczenie.zwRODZAJ] == rodzaj && (int)d[Tlumaczenie.zwRAPWEW_ID] == rapwew_id && (char)d[Tlumaczenie.zwSTATUS] == status)
                    .OrderBy(d => (int)d[Tlumaczenie.zwDOK_ID]).LastOrDefault();
                if (ostatni == null)
                    return null;
                MagazynDanych.Usun(wynik, d => d != ostatni);
                return wynik;
            }
        }

        /// <summary>
        /// The open report of the cash register; with otworz_nowy one is opened when there is
        /// none (numbered per register, opening value = the last closing value); else null.
        /// </summary>
        public DataTable ZwrocOtwartyLubNowyRaport(int nr_kasy, int uzyt_id, bool otworz_nowy)
        {
            lock (MagazynDanych.Blokada)
            {
                Func<DataRow, bool> otwarty = r => (int)r["kasa_id"] == nr_kasy && (string)r["rap_status"] == "O";
                if (!Raporty.Rows.Cast<DataRow>().Any(otwarty))
                {
                    if (!otworz_nowy)
                        return null;
                    DataRow ostatni = Raporty.Rows.Cast<DataRow>().Where(r => (int)r["kasa_id"] == nr_kasy).OrderBy(r => (int)r["rap_id"]).LastOrDefault();
                    Raporty.Rows.Add(MagazynDanych.NastepnyId(Raporty.TableName), MagazynDanych.NastepnyId(Raporty.TableName + "_" + nr_kasy).ToString(), DateTime.Now,
                        DBNull.Value, ostatni == null ? 0m : ostatni["rap_wart_zam"], 0m, "O", nr_kasy, uzyt_id);
                }
                return MagazynDanych.Wybierz(Raporty, otwarty);
            }
        }

        public DataTable ZwrocOtwartyRaportKasowyUzytkownika(int uzyt_id)
        {
            return RaportWew(r => (int)r["uzyt_id"] == uzyt_id && (string)r["RAPKWEW_status"] == "O");
        }

        public DataTable ZwrocOtwartyRaportKasowyWew(int kasa_id)
        {
            return RaportWew(r => (int)r["RAPKWEW_KASAWEW_id"] == kasa_id && (string)r["RAPKWEW_status"] == "O");
        }

        public DataTable ZwrocPozycjeDokumentuKasowego(int dok_id)
        {
            return MagazynDanych.Wybierz(Pozycje, w => (int)w["pkp_dkp_id"] == dok_id);
        }

        public DataTable ZwrocRaportKasowyWew(int kasa_id, int raport_gl_id, bool tylko_otwarte)
        {
            return RaportWew(r => (int)r["RAPKWEW_KASAWEW_id"] == kasa_id && (int)r["rap_id"] == raport_gl_id && (!tylko_otwarte || (string)r["RAPKWEW_status"] == "O"));
        }

        /// <summary>
        /// The reports of the cash register, oldest first.
        /// </summary>
        public DataTable ZwrocRaportyKasowe(char rodzaj, int nr_kasy)
        {
            return MagazynDanych.Wybierz(Raporty, r => (int)r["kasa_id"] == nr_kasy);
        }

        /// <summary>
        /// The confirmed ('W') cash documents of the register's reports (rap_id 0: all of them)
        /// dated on the days of the period, each with its report, customer and value (the sum of
        /// its lines), in the columns of the Optima v3 and v2 and the CDN Klasyka exports. Cash-in
        /// (KP) is type "1" (v3), "F" (v2), "w" (CDN); cash-out "2", "W", "r".
        /// </summary>
        public DataTable ZwrocRaportyKasoweEksport(int rap_id, int kasa_id, DateTime data_od, DateTime data_do)
        {
            DataTable wynik = new DataTable("RAPORTY_KASOWE");
            foreach (string k in ("ID_KONTR|ID_RAPORTOW KASOWYCH|ID_ZAPISU|TYP|DATA_DOK|NUMER_ZAPISU|wartZaplaty|PLANNUMER|DATA_OTWARCIA|DATA_ZAMKNIECIA|NUMER|" +
                "KONTRID|rkb_id|KB_Id|Typ|Data|Numer|Kwota|Obcy|Od|Do|Rejestr|" +
                "DataKarta|tk_Gotowka|Opis|UzytkDod|tk_s_id|tk_u_id|tk_Rodzaj|NrRaportu|NrKontrahenta|NazwaKontrahenta").Split('|'))
                wynik.Columns.Add(k, typeof(object));
            lock (MagazynDanych.Blokada)
            {
                foreach (DataRow r in Raporty.Rows.Cast<DataRow>().Where(r => (int)r["kasa_id"] == kasa_id && (rap_id == 0 || (int)r["rap_id"] == rap_id)).OrderBy(r => (int)r["rap_id"]))
                {
                    foreach (DataRow d in ZwrocDokumentyKasowe((int)r["rap_id"], 0, 0).Rows.Cast<DataRow>().Where(d => (char)d[Tlumaczenie.zwSTATUS] == 'W'
                        && ((DateTime)d[Tlumaczenie.zwDATA_WYST]).Date >= data_od.Date && ((DateTime)d[Tlumaczenie.zwDATA_WYST]).Date <= data_do.Date).OrderBy(d => (int)d[Tlumaczenie.zwDOK_ID]))
                    {
                        bool kp = (char)d[Tlumaczenie.zwRODZAJ] == 'P';
                        int kontr_id = (int)d[Tlumaczenie.zwKONTR_ID];
                        DataRow k = ZWKontrahent.Kontrahent(kontr_id);
                        object kontrahent = kontr_id == 0 ? (object)string.Empty : kontr_id;
                        object zamkniecie = r["rap_data_zamkniecia"] == DBNull.Value ? string.Empty : r["rap_data_zamkniecia"];
                        wynik.Rows.Add(kontrahent, r["rap_id"], d[Tlumaczenie.zwDOK_ID], kp ? "1" : "2", d[Tlumaczenie.zwDATA_WYST], d[Tlumaczenie.zwNUMER],
                            d[Tlumaczenie.zwWARTOSC], d[Tlumaczenie.zwUWAGI], r["rap_data_otwarcia"], zamkniecie, r["Rap_nr"],
                            kontrahent, r["rap_id"], d[Tlumaczenie.zwDOK_ID], kp ? "F" : "W", d[Tlumaczenie.zwDATA_WYST], d[Tlumaczenie.zwNUMER],
                            d[Tlumaczenie.zwWARTOSC], d[Tlumaczenie.zwUWAGI], r["rap_data_otwarcia"], zamkniecie, r["Rap_nr"],
                            d[Tlumaczenie.zwDATA_WYST], d[Tlumaczenie.zwWARTOSC], d[Tlumaczenie.zwNUMER], d[Tlumaczenie.zwUZYT_ID], d[Tlumaczenie.zwDOK_ID],
                            r["rap_id"], kp ? "w" : "r", r["Rap_nr"], k == null ? string.Empty : k["SKROT"], k == null ? string.Empty : k["NAZWA"]);
                    }
                }
            }
            return wynik;
        }

        internal static DataTable Pozycje
        {
            get { return MagazynDanych.Tabela("pozycje_kasowe", "POZid:int", "pkp_nr:int", "pkp_dkp_id:int", "DOKSP_ID:int", "pkp_opis", "pkp_status", "pkp_wartosc:decimal", "uzyt_id:int"); }
        }

        private static DataTable KasyWew
        {
            get { return MagazynDanych.Tabela("kasy_wew", "KasaWew_id:int", "Nazwa", "KasaPCID", "KasaGlowna_id:int", "FiliaId:int"); }
        }

        /// <summary>
        /// Fill-in for the tests (no caller writes tills): a till of the branch for this PC id.
        /// </summary>
        internal static int DodajKaseWew(string nazwa, string kasapc_id, int kasa_glowna_id, int filia_id)
        {
            lock (MagazynDanych.Blokada)
                return (int)KasyWew.Rows.Add(MagazynDanych.NastepnyId(KasyWew.TableName), nazwa, kasapc_id, kasa_glowna_id, filia_id)["KasaWew_id"];
        }

        /// <summary>
        /// Cash reports of a register ('O' open, 'Z' closed).
        /// </summary>
        internal static DataTable Raporty
        {
            get
            {
                return MagazynDanych.Tabela("raporty_kasowe", "rap_id:int", "Rap_nr", "rap_data_otwarcia:DateTime", "rap_data_zamkniecia:DateTime",
                    "rap_wart_otw:decimal", "rap_wart_zam:decimal", "rap_status", "kasa_id:int", "uzyt_id:int");
            }
        }

        /// <summary>
        /// Till (workstation) reports under a main report ('O' open).
        /// </summary>
        internal static DataTable RaportyWew
        {
            get
            {
                return MagazynDanych.Tabela("raporty_kasowe_wew", "RAPKWEW_id:int", "rap_id:int", "RAPKWEW_data_otwarcia:DateTime", "RAPKWEW_data_zamkniecia:DateTime",
                    "RAPKWEW_wart_otw:decimal", "RAPKWEW_wart_zam:decimal", "RAPKWEW_status", "RAPKWEW_nr", "RAPKWEW_KASAWEW_id:int", "uzyt_id:int");
            }
        }

        /// <summary>
        /// Cash documents (KP 'P' / KW 'W'); their value is the sum of their lines (Pozycje).
        /// </summary>
        internal static DataTable Dokumenty
        {
            get
            {
                return MagazynDanych.Tabela("dokumenty_kasowe", Tlumaczenie.zwDOK_ID + ":int", Tlumaczenie.zwRAP_ID + ":int", Tlumaczenie.zwNUMER,
                    Tlumaczenie.zwDATA_WYST + ":DateTime", Tlumaczenie.zwKONTR_ID + ":int", Tlumaczenie.zwRODZAJ + ":char", Tlumaczenie.zwUZYT_ID + ":int",
                    Tlumaczenie.zwSTAN_WYDRUKU + ":char", Tlumaczenie.zwSTATUS + ":char", Tlumaczenie.zwRAPWEW_ID + ":int", Tlumaczenie.zwUWAGI, "filia_id:int");
            }
        }

        private static DataRow Dokument(int dok_id)
        {
            return Dokumenty.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r[Tlumaczenie.zwDOK_ID] == dok_id);
        }

        private static DataTable RaportWew(Func<DataRow, bool> warunek)
        {
            DataTable wynik = MagazynDanych.Wybierz(RaportyWew, warunek);
            return wynik.Rows.Count == 0 ? null : wynik;
        }

        /// <summary>
        /// The server prints; here the print request is only recorded.
        /// </summary>
        private static void ZapiszWydruk(int id, char rodzaj, int uzyt_id, string nazwa_komputera, bool pdf)
        {
            lock (MagazynDanych.Blokada)
            {
                MagazynDanych.Tabela("wydruki_kasowe", "id:int", "rodzaj:char", "uzyt_id:int", "komputer", "pdf:bool", "data:DateTime")
                    .Rows.Add(id, rodzaj, uzyt_id, nazwa_komputera, pdf, DateTime.Now);
            }
        }
    }
}
