// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace SelroTro.Zwrotnica
{
    public class ZWMagazyn
    {
        /// <summary>
        /// Warehouses, with the columns CLMagazyn(DataRow) reads; mag_id_domyslny is the number.
        /// </summary>
        private static DataTable Magazyny
        {
            get
            {
                return MagazynDanych.Tabela("Magazyny", "mag_id_domyslny:int", "mag_aktywny", "mag_nazwa", "mag_zakupy", "mag_sprzedaz",
                    "mag_sprzedaz_online", "mag_czas_dostawy:int", "mag_bierzacy_remanent", "mag_opis", "Filia_id:int",
                    "mag_glowny_dla_filii", "mag_mag_rozchod_wew");
            }
        }

        /// <summary>
        /// Stock of an article in a warehouse: one row per article and warehouse number, mag_id
        /// being the row's own id (CLDaneMagazynowe.Mag_id).
        /// </summary>
        internal static DataTable Stany
        {
            get
            {
                return MagazynDanych.Tabela("StanyMagazynowe", "mag_id:int", "art_id:int", "nr_magazynu:int", "cena_zakupu_ostatnia:decimal",
                    "cena_zakupu_fifo:decimal", "cena_zakupu_srednia:decimal", "stan_calkowity:decimal", "stan_rezerwacji:decimal",
                    "stan_wz:decimal", "lokalizacja", "stan_min:decimal", "stan_max:decimal", "stan_zamawiany:decimal",
                    "stan_zamowiony:decimal", "stan_dostawy:decimal", "stan_komis:decimal", "uzyt_id:int");
            }
        }

        /// <summary>
        /// Stock columns in the order of the record CLDaneMagazynowe(string[]) parses (fields 0-14).
        /// </summary>
        private static readonly string[] PolaStanu =
        {
            "nr_magazynu", "cena_zakupu_ostatnia", "cena_zakupu_fifo", "cena_zakupu_srednia", "stan_calkowity", "stan_rezerwacji",
            "stan_wz", "lokalizacja", "stan_min", "stan_max", "mag_id", "stan_zamawiany", "stan_zamowiony", "stan_dostawy", "stan_komis"
        };

        /// <summary>
        /// Columns that show the article has been moved or bought.
        /// </summary>
        internal static readonly string[] KolumnyRuchu =
        {
            "cena_zakupu_ostatnia", "cena_zakupu_fifo", "cena_zakupu_srednia", "stan_calkowity", "stan_rezerwacji", "stan_wz",
            "stan_zamawiany", "stan_zamowiony", "stan_dostawy", "stan_komis"
        };

        /// <summary>
        /// Release (picking) documents made for documents: state 0 when made, prints counted.
        /// </summary>
        private static DataTable Wydania
        {
            get
            {
                return MagazynDanych.Tabela("DokumentyWydania", "dok_id:int", "stan:int", "kopie:int", "rodzaj_wydruku", "filia_id:int",
                    "komputer", "uzyt_id:int", "wydrukow:int");
            }
        }

        public char ZapiszMagazyn(List<string> listaParam)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow m = Magazyny.NewRow();
                try
                {
                    ZWArtykul.ZastosujWpisy(m, listaParam, null);
                }
                catch (FormatException)
                {
                    return 'b';
                }
                m["mag_id_domyslny"] = MagazynDanych.NastepnyId("Magazyny");
                Magazyny.Rows.Add(m);
                return 's';
            }
        }

        /// <summary>
        /// Applies "column=new where column=old" entries; 's' = saved, 'b' = no such warehouse.
        /// </summary>
        public char AktualizujMagazyn(List<string> listaParam, int nrMagazynu)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow m = Magazyny.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["mag_id_domyslny"] == nrMagazynu);
                if (m == null)
                    return 'b';
                ZWArtykul.ZastosujWpisy(m, listaParam, " where ");
                return 's';
            }
        }

        /// <summary>
        /// Warehouses of the branch (filia_id 0 = all) that serve the kind of right: Zakupy =
        /// purchases, Sprzedaz = sales, RW = internal issue, Pelne = all. The store keeps no
        /// per-user rights, so the user does not narrow the list.
        /// </summary>
        public DataTable ZwrocDaneMagazynow(int uzyt_id, int filia_id, bool do_edycji, string uprawnienie)
        {
            string flaga = uprawnienie == "Zakupy" ? "mag_zakupy" : uprawnienie == "Sprzedaz" ? "mag_sprzedaz" : uprawnienie == "RW" ? "mag_mag_rozchod_wew" : null;
            return MagazynDanych.Wybierz(Magazyny, r => (filia_id == 0 || (!r.IsNull("Filia_id") && (int)r["Filia_id"] == filia_id))
                && (flaga == null || r[flaga] as string == "T"));
        }

        /// <summary>
        /// All warehouses: the store keeps no per-user rights.
        /// </summary>
        public DataTable ZwrocMagazynyDlaUzytkownika(int uzyt_id)
        {
            return MagazynDanych.Wybierz(Magazyny, r => true);
        }

        public DataTable ZwrocMagazynyFilii(int filia_id)
        {
            return MagazynDanych.Wybierz(Magazyny, r => !r.IsNull("Filia_id") && (int)r["Filia_id"] == filia_id);
        }

        /// <summary>
        /// Sets the stock row mag_id; 's' = saved, 'b' = no such row. The two zeros the caller
        /// sends are not used.
        /// </summary>
        public char AktualizujDaneMagazynoweZestawu(decimal CenaZakupuFIFO, decimal CenaZakupuOstatnia, decimal CenaZakupuSrednia, decimal StanCalkowity,
            decimal StanRezerwacji, decimal StanWZ, decimal StanMax, decimal StanMin, string Lokalizacja, int zero1, int zero2, int mag_id, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow s = Stany.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["mag_id"] == mag_id);
                if (s == null)
                    return 'b';
                s["cena_zakupu_fifo"] = CenaZakupuFIFO;
                s["cena_zakupu_ostatnia"] = CenaZakupuOstatnia;
                s["cena_zakupu_srednia"] = CenaZakupuSrednia;
                s["stan_calkowity"] = StanCalkowity;
                s["stan_rezerwacji"] = StanRezerwacji;
                s["stan_wz"] = StanWZ;
                s["stan_max"] = StanMax;
                s["stan_min"] = StanMin;
                s["lokalizacja"] = Lokalizacja ?? string.Empty;
                s["uzyt_id"] = uzyt_id;
                return 's';
            }
        }

        /// <summary>
        /// State of the document's release: -1 when none has been made.
        /// </summary>
        public int SprawdzWydanieDokumentu(int DokId)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow w = Wydanie(DokId);
                return w == null ? -1 : (int)w["stan"];
            }
        }

        public void UtworzDokumentDoWydania(int DokId, int kopie)
        {
            lock (MagazynDanych.Blokada)
            {
                if (Wydanie(DokId) == null)
                    Wydania.Rows.Add(DokId, 0, kopie, string.Empty, 0, string.Empty, 0, 0);
            }
        }

        /// <summary>
        /// Records the print request of the release (made if missing); the server prints.
        /// </summary>
        public void WydrukujPonownieDokumentWydania(int DokId, int kopie, string rodzajWydruku, int FiliaId, string NazwaKomputera, int UzytkownikId)
        {
            lock (MagazynDanych.Blokada)
            {
                UtworzDokumentDoWydania(DokId, kopie);
                DataRow w = Wydanie(DokId);
                w["kopie"] = kopie;
                w["rodzaj_wydruku"] = rodzajWydruku;
                w["filia_id"] = FiliaId;
                w["komputer"] = NazwaKomputera;
                w["uzyt_id"] = UzytkownikId;
                w["wydrukow"] = (int)w["wydrukow"] + 1;
            }
        }

        private static DataRow Wydanie(int dokId)
        {
            return Wydania.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["dok_id"] == dokId);
        }

        /// <summary>
        /// The article's stock in the warehouse as CLDaneMagazynowe(string[]) parses it, "|"-joined,
        /// then "number^total stock" for each warehouse the article has stock rows in. The row is
        /// made (empty) on first use.
        /// </summary>
        internal static string RekordStanu(int artId, int nrMagazynu)
        {
            DataRow s = Stany.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["art_id"] == artId && (int)r["nr_magazynu"] == nrMagazynu);
            if (s == null)
                s = Stany.Rows.Add(MagazynDanych.NastepnyId("StanyMagazynowe"), artId, nrMagazynu, 0m, 0m, 0m, 0m, 0m, 0m, string.Empty, 0m, 0m, 0m, 0m, 0m, 0m, 0);
            IEnumerable<string> pola = PolaStanu.Select(k => s.IsNull(k) ? (s.Table.Columns[k].DataType == typeof(string) ? string.Empty : "0") : Convert.ToString(s[k], CultureInfo.InvariantCulture));
            IEnumerable<string> magazyny = Stany.Rows.Cast<DataRow>().Where(r => (int)r["art_id"] == artId)
                .Select(r => r["nr_magazynu"] + "^" + (r.IsNull("stan_calkowity") ? 0m : (decimal)r["stan_calkowity"]).ToString(CultureInfo.InvariantCulture));
            return string.Join("|", pola.Concat(magazyny));
        }
    }
}
