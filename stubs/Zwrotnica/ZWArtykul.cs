// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using SelroTro.Ogolne;

namespace SelroTro.Zwrotnica
{
    public class ZWArtykul
    {
        private static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        /// <summary>
        /// Articles: one column per "Column=value" entry that CLArtykul.ZapiszArtykul and
        /// AktualizujArtykul send (names matched without case and '_'), plus the id, the kit-price
        /// flag and the record version.
        /// </summary>
        internal static DataTable Artykuly
        {
            get
            {
                return MagazynDanych.Tabela("Artykuly", "Art_Id:int", "Prefiks", "Indeks", "Prefiks_Indeks", "Nazwa",
                    "Nr_Jednostki_Miary:int", "Podstawowa_Cena_Zbytu:decimal", "Ilosc_Sprzedazna:decimal", "Dostawca_Wiodacy_Id:int",
                    "Dostawca_Wiodacy", "Nr_Oryginalu", "Nr_Dostawcy", "Nr_CyveDor", "Aktywny", "Rotacja", "Waluta_Zbytu:int",
                    "Kod_Kraju", "Rodzaj", "Opis", "PKWIU", "Producent", "Taryfa_Celna", "Kaucja_Kwota:decimal", "Cena_Bazowa:decimal",
                    "Nr_Stawki_Vat:int", "Nr_Grupy_Rabatowej:int", "Ilosc_W_Opakowaniu:decimal", "Uwagi", "Manager_Uzyt_Id:int",
                    "Utworzyl_Uzyt_Id:int", "Id_Zastepnika:int", "Ilosc_Z_Palety:decimal", "Oferowany", "Data_Zalozenia:DateTime",
                    "Nie_Zwracalny", "Waga_J_H:decimal", "Modyfikacja_Ceny_Det", "Automatyczna_aktualizacja", "Wyprzedaz",
                    "Wysylka_Kurier", "Ilosc_W_Opakowaniu_A:decimal", "Link_Strony_Producenta", "Artykul_Niebezpieczny_Flg",
                    "Wyprzedaz_Cena:decimal", "Wyprzedaz_DataOd:DateTime", "Wyprzedaz_DataDo:DateTime", "Wyprzedaz_Stan:int",
                    "Aktualizuj_Detal", "Znacznik_Cen_Zestawu:int", "Record_Update:int", "Zmienil_Uzyt_Id:int");
            }
        }

        internal static DataTable Prefiksy
        {
            get
            {
                return MagazynDanych.Tabela("Prefiksy", "pref_id:int", "prefiks", "aktywny", "przelicznik:decimal", "marza:decimal",
                    "liczba_dni:int", "czas_dostawy:int", "oferowany", "kurier", "kontrola_ceny", "opis", "uzyt_id:int");
            }
        }

        private static DataTable CenySpecjalne { get { return MagazynDanych.Tabela("CenySpecjalne", "art_id:int", "kontr_id:int", "cena:decimal", "data_od:DateTime", "data_do:DateTime", "uzyt_id:int"); } }
        private static DataTable Zestawy { get { return MagazynDanych.Tabela("SkladoweZestawow", "art_id:int", "skl_art_id:int", "ilosc:decimal"); } }
        private static DataTable Zamienniki { get { return MagazynDanych.Tabela("Zamienniki", "art_id:int", "zam_id:int", "typ:int"); } }
        private static DataTable KodyKreskowe { get { return MagazynDanych.Tabela("KodyKreskowe", "kod", "art_id:int", "typ", "glowny"); } }
        private static DataTable Niebezpieczne { get { return MagazynDanych.Tabela("ArtykulyNiebezpieczne", "art_id:int", "waga:int", "rodzaj_odpadu:int", "material_odpadu:int"); } }
        private static DataTable Regeneracje { get { return MagazynDanych.Tabela("MapowaniaRegeneracji", "reg_id:int", "art_id:int", "art_reg_id:int"); } }
        private static DataTable Utracone { get { return MagazynDanych.Tabela("UtraconaSprzedaz", "art_id:int", "data:DateTime", "ilosc:decimal"); } }

        /// <summary>
        /// Column of each field of the record that CLArtykul(string[]) parses; null = worked out
        /// (prices, rates, special price, kit, regeneration) or not stored ("" or a fixed default).
        /// </summary>
        private static readonly string[] PolaRekordu =
        {
            "Art_Id", "Prefiks", "Indeks", "Prefiks_Indeks", "Nazwa", "Nr_Jednostki_Miary", "Podstawowa_Cena_Zbytu",
            "Ilosc_Sprzedazna", "Dostawca_Wiodacy", "Nr_Oryginalu", "Nr_Dostawcy", "Nr_CyveDor", "Aktywny", "Rotacja",
            null, null, null, "Kod_Kraju", "Rodzaj", "Opis", "PKWIU", "Producent", null, "Taryfa_Celna", "Kaucja_Kwota",
            "Cena_Bazowa", null, "Nr_Stawki_Vat", "Nr_Grupy_Rabatowej", "Ilosc_W_Opakowaniu", null, null, "Uwagi",
            "Manager_Uzyt_Id", "Id_Zastepnika", "Ilosc_Z_Palety", "Oferowany", "Waluta_Zbytu", "Dostawca_Wiodacy_Id", null,
            null, "Nie_Zwracalny", null, "Znacznik_Cen_Zestawu", null, "Record_Update", null, null, "Waga_J_H", null, null,
            null, "Modyfikacja_Ceny_Det", "Ilosc_W_Opakowaniu_A", null, "Automatyczna_aktualizacja", null, "Wyprzedaz", null,
            "Wysylka_Kurier", null, null, "Link_Strony_Producenta", "Artykul_Niebezpieczny_Flg", "Wyprzedaz_Cena",
            "Wyprzedaz_DataOd", "Wyprzedaz_DataDo", "Wyprzedaz_Stan", null, null, "Aktualizuj_Detal"
        };

        /// <summary>
        /// Column of each field of the short record that CLArtykul(int) parses (fields 14, 28, 29
        /// are skipped there; 18 and 20 are not stored).
        /// </summary>
        private static readonly string[] PolaKrotkie =
        {
            "Art_Id", "Aktywny", "Rodzaj", "Prefiks", "Indeks", "Prefiks_Indeks", "Nr_Oryginalu", "Nr_CyveDor", "Nazwa", "Opis",
            "PKWIU", "Producent", "Taryfa_Celna", "Cena_Bazowa", null, "Nr_Stawki_Vat", "Nr_Grupy_Rabatowej",
            "Nr_Jednostki_Miary", null, "Ilosc_Sprzedazna", null, "Podstawowa_Cena_Zbytu", "Waluta_Zbytu", "Id_Zastepnika",
            "Dostawca_Wiodacy_Id", "Nr_Dostawcy", "Kaucja_Kwota", "Rotacja", null, null, "Uwagi", "Oferowany"
        };

        #region Wpisy "Kolumna=wartosc"

        /// <summary>
        /// Applies "Column=value" entries to the row: the column is matched without case, spaces and
        /// '_'; a quoted value ('...' or N'...', '' = ') is unquoted; after an unquoted value (or an
        /// unclosed quote) anything from the separator on (the old value) is dropped; null is DBNull.
        /// Entries naming no column are skipped.
        /// </summary>
        internal static void ZastosujWpisy(DataRow wiersz, IEnumerable<string> wpisy, string separator)
        {
            foreach (string wpis in wpisy)
            {
                int i = wpis.IndexOf('=');
                if (i < 0)
                    continue;
                string nazwa = Normalizuj(wpis.Substring(0, i));
                DataColumn kolumna = wiersz.Table.Columns.Cast<DataColumn>().FirstOrDefault(k => Normalizuj(k.ColumnName) == nazwa);
                if (kolumna != null)
                    wiersz[kolumna] = Konwertuj(Wartosc(wpis.Substring(i + 1), separator), kolumna.DataType);
            }
        }

        private static string Normalizuj(string nazwa)
        {
            return nazwa.Replace("_", "").Replace(" ", "").ToLowerInvariant();
        }

        private static string Wartosc(string tekst, string separator)
        {
            tekst = tekst.TrimStart('=', ' ');
            if (tekst.StartsWith("N'"))
                tekst = tekst.Substring(1);
            bool cytat = tekst.StartsWith("'");
            if (cytat)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 1; i < tekst.Length; i++)
                {
                    if (tekst[i] != '\'')
                        sb.Append(tekst[i]);
                    else if (i + 1 < tekst.Length && tekst[i + 1] == '\'')
                        sb.Append(tekst[++i]);
                    else
                        return sb.ToString();
                }
                tekst = tekst.Substring(1);
            }
            int k = separator == null ? -1 : tekst.IndexOf(separator, StringComparison.Ordinal);
            string w = (k < 0 ? tekst : tekst.Substring(0, k)).Trim();
            return !cytat && w == "null" ? null : w;
        }

        private static object Konwertuj(string w, Type typ)
        {
            if (w == null || (w == string.Empty && typ != typeof(string)))
                return DBNull.Value;
            if (typ == typeof(int))
                return int.Parse(w, inv);
            if (typ == typeof(decimal))
                return Liczba(w);
            if (typ == typeof(char))
                return w[0];
            if (typ == typeof(DateTime))
            {
                DateTime d;
                if (!DateTime.TryParse(w, out d))
                    d = DateTime.Parse(w, inv);
                return d;
            }
            return w;
        }

        /// <summary>
        /// A number written with '.' or ',' as decimal separator.
        /// </summary>
        internal static decimal Liczba(string w)
        {
            return decimal.Parse(w.Trim().Replace(',', '.'), NumberStyles.Number, inv);
        }

        #endregion

        #region Artykul

        public char ZapiszArtykul(List<string> string_list, string PrefiksIndeks, decimal CenaSpecjalna, DateTime CenaSpecDataOd, DateTime CenaSpecDataDo, int kontr_id, int uzyt_id, ref int art_id)
        {
            lock (MagazynDanych.Blokada)
            {
                if (Znajdz(PrefiksIndeks) != null)
                    return 'b';
                DataRow a = Artykuly.NewRow();
                try
                {
                    ZastosujWpisy(a, string_list, null);
                }
                catch (FormatException)
                {
                    return 'b';
                }
                a["Art_Id"] = MagazynDanych.NastepnyId("Artykuly");
                a["Prefiks_Indeks"] = PrefiksIndeks;
                a["Record_Update"] = 1;
                Artykuly.Rows.Add(a);
                art_id = (int)a["Art_Id"];
                ZapiszCeneSpecjalna(art_id, kontr_id, CenaSpecjalna, CenaSpecDataOd, CenaSpecDataDo, uzyt_id);
                return 's';
            }
        }

        /// <summary>
        /// 'a' = saved; 'i' = no such article, the record changed since it was read
        /// (RecordUpdate), the new prefix-index belongs to another article, or a value is not valid.
        /// </summary>
        public char AktualizujArtykul(List<string> l, string PrefiksIndeks, bool check_prefiks, int art_id, int record_update, decimal CenaSpecjalna, DateTime CenaSpecDataOd, DateTime CenaSpecDataDo, int Kontr_id, int uzyt_id, decimal staraCenaSpecjalna)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow a = Wiersz(art_id);
                if (a == null || Pole(a, "Record_Update") != record_update)
                    return 'i';
                DataRow inny = check_prefiks ? Znajdz(PrefiksIndeks) : null;
                if (inny != null && inny != a)
                    return 'i';
                object[] przed = a.ItemArray;
                try
                {
                    ZastosujWpisy(a, l, "|");
                }
                catch (FormatException)
                {
                    a.ItemArray = przed;
                    return 'i';
                }
                a["Record_Update"] = record_update + 1;
                a["Zmienil_Uzyt_Id"] = uzyt_id;
                ZapiszCeneSpecjalna(art_id, Kontr_id, CenaSpecjalna, CenaSpecDataOd, CenaSpecDataDo, uzyt_id);
                return 'a';
            }
        }

        /// <summary>
        /// Deletes the article with its stock rows, special prices, barcodes, kit, substitute links,
        /// hazard data and regeneration mappings; false when there is none or it has movements
        /// (SprawdzRuchNaArtykule).
        /// </summary>
        public bool UsunArtykul(int art_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow a = Wiersz(art_id);
                if (a == null || SprawdzRuchNaArtykule(art_id))
                    return false;
                Artykuly.Rows.Remove(a);
                Usun(ZWMagazyn.Stany, r => (int)r["art_id"] == art_id);
                Usun(CenySpecjalne, r => (int)r["art_id"] == art_id);
                Usun(KodyKreskowe, r => (int)r["art_id"] == art_id);
                Usun(Zestawy, r => (int)r["art_id"] == art_id || (int)r["skl_art_id"] == art_id);
                Usun(Zamienniki, r => (int)r["art_id"] == art_id || (int)r["zam_id"] == art_id);
                Usun(Niebezpieczne, r => (int)r["art_id"] == art_id);
                Usun(Regeneracje, r => (int)r["art_id"] == art_id || (int)r["art_reg_id"] == art_id);
                return true;
            }
        }

        /// <summary>
        /// True when a stock row of the article holds any quantity or purchase price.
        /// </summary>
        public bool SprawdzRuchNaArtykule(int art_id)
        {
            lock (MagazynDanych.Blokada)
            {
                return ZWMagazyn.Stany.Rows.Cast<DataRow>().Any(r => (int)r["art_id"] == art_id
                    && ZWMagazyn.KolumnyRuchu.Any(k => !r.IsNull(k) && (decimal)r[k] != 0));
            }
        }

        /// <summary>
        /// Records a sale lost for want of stock (the quantity asked for), read back by UtraconaSprzedaz.
        /// </summary>
        internal void ZapiszUtraconaSprzedaz(int art_id, DateTime data, decimal ilosc)
        {
            lock (MagazynDanych.Blokada)
                Utracone.Rows.Add(art_id, data, ilosc);
        }

        /// <summary>
        /// Sum of the lost-sale quantities recorded for the article from dataOd to dataDo (days).
        /// </summary>
        public decimal UtraconaSprzedaz(int Art_id, DateTime dataOd, DateTime dataDo)
        {
            lock (MagazynDanych.Blokada)
            {
                return Utracone.Rows.Cast<DataRow>().Where(r => (int)r["art_id"] == Art_id
                    && ((DateTime)r["data"]).Date >= dataOd.Date && ((DateTime)r["data"]).Date <= dataDo.Date).Sum(r => (decimal)r["ilosc"]);
            }
        }

        /// <summary>
        /// Ids of the articles whose replacement (Id_Zastepnika) is this article.
        /// </summary>
        public int[] ZwrocArtykulyZastepowane(int art_id)
        {
            lock (MagazynDanych.Blokada)
            {
                return Artykuly.Rows.Cast<DataRow>().Where(r => Pole(r, "Id_Zastepnika") == art_id).Select(r => (int)r["Art_Id"]).ToArray();
            }
        }

        /// <summary>
        /// The given prefix+index keys that no article has.
        /// </summary>
        public string[] WeryfikujListeArtykulow(string[] prefiksyIndeksy)
        {
            lock (MagazynDanych.Blokada)
                return prefiksyIndeksy.Where(p => Znajdz(p) == null).ToArray();
        }

        /// <summary>
        /// Short record "|"-joined in the order CLArtykul(int) reads; "" when there is no such article.
        /// </summary>
        public string DajArtykul(int idArtykulu)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow a = Wiersz(idArtykulu);
                if (a == null)
                    return string.Empty;
                return string.Join("|", PolaKrotkie.Select(k => k == null ? string.Empty : Tekst(a, k, CultureInfo.CurrentCulture)));
            }
        }

        public string ZwrocArtykul(string prefiks_indeks, int kontr_Id, int waluta, bool zaladuj_ceny, int nrMagazynu, bool galvavex)
        {
            lock (MagazynDanych.Blokada)
                return Rekord(Znajdz(prefiks_indeks), kontr_Id, waluta, zaladuj_ceny, nrMagazynu);
        }

        public string ZwrocArtykul(int art_id, int kontr_Id, int waluta, bool zaladuj_ceny, int nrMagazynu, bool galvavex)
        {
            lock (MagazynDanych.Blokada)
                return Rekord(Wiersz(art_id), kontr_Id, waluta, zaladuj_ceny, nrMagazynu);
        }

        /// <summary>
        /// The regenerated (core) article that the mapping reg_id pairs with an article.
        /// </summary>
        public string ZwrocArtykulRegenerowany(int reg_id, int kontrId, int waluta, bool zaladuj_ceny, int nr_magazynu, bool galvavex)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow m = Regeneracje.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["reg_id"] == reg_id);
                return Rekord(m == null ? null : Wiersz((int)m["art_reg_id"]), kontrId, waluta, zaladuj_ceny, nr_magazynu);
            }
        }

        /// <summary>
        /// Entries "local art_id#art_id of the regenerated (core) article"; each gets a mapping id.
        /// </summary>
        public bool ZapiszMapowanieRegeneracji(string[] mapowanie)
        {
            lock (MagazynDanych.Blokada)
            {
                foreach (string m in mapowanie)
                {
                    string[] p = m.Split('#');
                    int art, reg;
                    if (p.Length < 2 || !int.TryParse(p[0], out art) || !int.TryParse(p[1], out reg) || Wiersz(art) == null || Wiersz(reg) == null)
                        return false;
                    Usun(Regeneracje, r => (int)r["art_id"] == art);
                    Regeneracje.Rows.Add(MagazynDanych.NastepnyId("MapowaniaRegeneracji"), art, reg);
                }
                return true;
            }
        }

        #endregion

        #region Zestawy i zamienniki

        /// <summary>
        /// Replaces the kit's components ("artId|quantity") and stores its kit-price flag.
        /// </summary>
        public bool ZapiszArtykulZestaw(int Art_id, int Znacznik_cen_zestawu, string[] skladowe)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow a = Wiersz(Art_id);
                if (a == null)
                    return false;
                List<object[]> nowe = new List<object[]>();
                foreach (string s in skladowe)
                {
                    string[] p = s.Split('|');
                    int skl;
                    if (!int.TryParse(p[0], out skl) || Wiersz(skl) == null || skl == Art_id)
                        return false;
                    nowe.Add(new object[] { Art_id, skl, Liczba(p[1]) });
                }
                Usun(Zestawy, r => (int)r["art_id"] == Art_id);
                foreach (object[] n in nowe)
                    Zestawy.Rows.Add(n);
                a["Znacznik_Cen_Zestawu"] = Znacznik_cen_zestawu;
                return true;
            }
        }

        /// <summary>
        /// Kit components as "quantity$article record$stock record", priced as ZwrocArtykul does.
        /// </summary>
        public string[] ZwrocListeSkladowychZestawu(int Art_id, int waluta, int walutaDomyslna, int nrMagazynu, Dictionary<string, decimal> przeliczniki,
            Dictionary<decimal, decimal> kursyExportowe, Dictionary<decimal, decimal> kursyDetaliczne, bool galvavex)
        {
            lock (MagazynDanych.Blokada)
            {
                return Zestawy.Rows.Cast<DataRow>().Where(r => (int)r["art_id"] == Art_id).Select(r => ((decimal)r["ilosc"]).ToString(inv) + "$"
                    + Rekord(Wiersz((int)r["skl_art_id"]), 0, waluta, walutaDomyslna, true, nrMagazynu, przeliczniki, kursyExportowe, kursyDetaliczne, true)).ToArray();
            }
        }

        /// <summary>
        /// Links zam_id as a substitute of Art_id; typ as CLZamiennik.TypZamiennika (2 = both ways).
        /// False when the link exists already or an article is missing.
        /// </summary>
        public bool ZapiszZamiennik(int Art_id, int zam_id, int typ_zamiennika)
        {
            lock (MagazynDanych.Blokada)
            {
                if (Art_id == zam_id || Wiersz(Art_id) == null || Wiersz(zam_id) == null || Polaczenia(Art_id, zam_id).Any())
                    return false;
                Zamienniki.Rows.Add(Art_id, zam_id, typ_zamiennika);
                return true;
            }
        }

        public bool UsunZamiennik(int Art_id, int zam_id, int typ_zamiennika)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow[] wiersze = Polaczenia(Art_id, zam_id).Where(r => (int)r["typ"] == typ_zamiennika).ToArray();
                foreach (DataRow r in wiersze)
                    Zamienniki.Rows.Remove(r);
                return wiersze.Length > 0;
            }
        }

        public bool EdytujZamiennik(int art_id, int zam_id, int typZam)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow[] wiersze = Polaczenia(art_id, zam_id).ToArray();
                foreach (DataRow r in wiersze)
                    r["typ"] = typZam;
                return wiersze.Length > 0;
            }
        }

        /// <summary>
        /// Substitutes as "type$article record$stock record": the links made from Art_id, and the
        /// two-way links made to it. Prices for the customer as ZwrocArtykul; a negative customer
        /// discount counts only with ujemny_rabat 'T'.
        /// </summary>
        public string[] ZwrocListeZamiennikow(int Art_id, int kontr_id, char ujemny_rabat, int waluta, int walutaDomyslna, bool zaladuj_ceny, int nr_Magazynu,
            Dictionary<string, decimal> przeliczniki, Dictionary<decimal, decimal> kursyExportowe, Dictionary<decimal, decimal> kursyDetaliczne, bool galvavex)
        {
            lock (MagazynDanych.Blokada)
            {
                return Zamienniki.Rows.Cast<DataRow>().Where(r => (int)r["art_id"] == Art_id || ((int)r["zam_id"] == Art_id && (int)r["typ"] == 2))
                    .Select(r => r["typ"] + "$" + Rekord(Wiersz((int)r[(int)r["art_id"] == Art_id ? "zam_id" : "art_id"]), kontr_id, waluta, walutaDomyslna,
                        zaladuj_ceny, nr_Magazynu, przeliczniki, kursyExportowe, kursyDetaliczne, ujemny_rabat == 'T')).ToArray();
            }
        }

        private static IEnumerable<DataRow> Polaczenia(int a, int b)
        {
            return Zamienniki.Rows.Cast<DataRow>().Where(r => ((int)r["art_id"] == a && (int)r["zam_id"] == b) || ((int)r["art_id"] == b && (int)r["zam_id"] == a));
        }

        #endregion

        #region Artykul niebezpieczny

        /// <summary>
        /// Sets the article's hazard flag; its data are kept while the flag is on.
        /// </summary>
        public void ZapiszDaneArtykuluNiebezpiecznego(bool artykulNiebezpieczny, int ArtId, int Waga, int RodzajOdpadu, int MaterialOdpadu)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow a = Wiersz(ArtId);
                if (a == null)
                    return;
                a["Artykul_Niebezpieczny_Flg"] = artykulNiebezpieczny ? "T" : "N";
                Usun(Niebezpieczne, r => (int)r["art_id"] == ArtId);
                if (artykulNiebezpieczny)
                    Niebezpieczne.Rows.Add(ArtId, Waga, RodzajOdpadu, MaterialOdpadu);
            }
        }

        /// <summary>
        /// "weight|waste kind|waste material", or "" when none is stored.
        /// </summary>
        public string ZwrocDaneArtykuluNiebezpiecznego(int art_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow n = Niebezpieczne.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["art_id"] == art_id);
                return n == null ? string.Empty : n["waga"] + "|" + n["rodzaj_odpadu"] + "|" + n["material_odpadu"];
            }
        }

        #endregion

        #region Kody kreskowe

        /// <summary>
        /// zapisz: adds the code; otherwise the article's code of that type is changed to it (added
        /// when it has none). typ "T" = own code, "N" = outside code. An article's first code is its
        /// main one. A code that another article has is not taken.
        /// </summary>
        public void ZapiszEdytujKodKreskowy(string kod, int Art_id, bool zapisz, string typ)
        {
            lock (MagazynDanych.Blokada)
            {
                if (Wiersz(Art_id) == null || KodyKreskowe.Rows.Cast<DataRow>().Any(r => (string)r["kod"] == kod))
                    return;
                DataRow k = zapisz ? null : KodyKreskowe.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["art_id"] == Art_id && (string)r["typ"] == typ);
                if (k != null)
                    k["kod"] = kod;
                else
                    KodyKreskowe.Rows.Add(kod, Art_id, typ, KodyKreskowe.Rows.Cast<DataRow>().Any(r => (int)r["art_id"] == Art_id) ? "N" : "T");
            }
        }

        /// <summary>
        /// "code|type|main" rows of the article.
        /// </summary>
        public IEnumerable<string> ZwrocListeKodowKreskowych(int Art_id)
        {
            lock (MagazynDanych.Blokada)
            {
                return KodyKreskowe.Rows.Cast<DataRow>().Where(r => (int)r["art_id"] == Art_id)
                    .Select(r => r["kod"] + "|" + r["typ"] + "|" + r["glowny"]).ToList();
            }
        }

        /// <summary>
        /// Article id of the barcode, -1 when no article has it.
        /// </summary>
        public int ZwrocArtId(string kodKreskowy)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow k = KodyKreskowe.Rows.Cast<DataRow>().FirstOrDefault(r => (string)r["kod"] == kodKreskowy);
                return k == null ? -1 : (int)k["art_id"];
            }
        }

        /// <summary>
        /// Running number of the own barcodes made for the prefix.
        /// </summary>
        public int ZwrocNumerKoduKreskowego(string prefiks)
        {
            return MagazynDanych.NastepnyId("KodyKreskowe/" + prefiks);
        }

        /// <summary>
        /// Of the "prefix|index[|code]" rows, the articles that have no barcode yet, as
        /// "prefix|index|art_id|code".
        /// </summary>
        public IEnumerable<string> ZwrocListeArtykulowBezKoduImport(string[] artykuly)
        {
            lock (MagazynDanych.Blokada)
            {
                List<string> wynik = new List<string>();
                foreach (string s in artykuly)
                {
                    string[] p = s.Split('|');
                    DataRow a = Artykuly.Rows.Cast<DataRow>().FirstOrDefault(r => r["Prefiks"] as string == p[0] && r["Indeks"] as string == p[1]);
                    if (a != null && !KodyKreskowe.Rows.Cast<DataRow>().Any(r => (int)r["art_id"] == (int)a["Art_Id"]))
                        wynik.Add(p[0] + "|" + p[1] + "|" + a["Art_Id"] + "|" + (p.Length > 2 ? p[2] : string.Empty));
                }
                return wynik;
            }
        }

        /// <summary>
        /// Saves "art_id|code|type|prefix|index" rows; returns the rows not saved (no such article,
        /// empty code, or a code already in use).
        /// </summary>
        public string[] ZapiszListeKodowImport(string[] kody)
        {
            lock (MagazynDanych.Blokada)
            {
                List<string> odrzucone = new List<string>();
                foreach (string s in kody)
                {
                    string[] p = s.Split('|');
                    int art;
                    if (!int.TryParse(p[0], out art) || Wiersz(art) == null || p[1] == string.Empty || ZwrocArtId(p[1]) >= 0)
                    {
                        odrzucone.Add(s);
                        continue;
                    }
                    ZapiszEdytujKodKreskowy(p[1], art, true, p[2]);
                }
                return odrzucone.ToArray();
            }
        }

        #endregion

        #region Prefiksy

        /// <summary>
        /// 's' = saved; 'b' = the prefix exists already.
        /// </summary>
        public char ZapiszPrefiks(List<string> listaParametrow, string Prefiks, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                if (Prefiksy.Rows.Cast<DataRow>().Any(r => r["prefiks"] as string == Prefiks))
                    return 'b';
                DataRow p = Prefiksy.NewRow();
                ZastosujWpisy(p, listaParametrow, null);
                p["pref_id"] = MagazynDanych.NastepnyId("Prefiksy");
                p["prefiks"] = Prefiks;
                p["uzyt_id"] = uzyt_id;
                Prefiksy.Rows.Add(p);
                return 's';
            }
        }

        /// <summary>
        /// Applies "column=new%old" entries; 's' = saved, 'b' = no such prefix.
        /// </summary>
        public char AktualizujPrefiks(List<string> listaEdytowanychWartosci, string Prefiks, int uzyt_id, int pref_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow p = Prefiksy.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["pref_id"] == pref_id);
                if (p == null)
                    return 'b';
                ZastosujWpisy(p, listaEdytowanychWartosci, "%");
                p["uzyt_id"] = uzyt_id;
                return 's';
            }
        }

        public DataTable ZwrocTabelePrefiks()
        {
            return MagazynDanych.Wybierz(Prefiksy, r => true);
        }

        #endregion

        #region Pomocnicze

        private static DataRow Wiersz(int art_id)
        {
            return Artykuly.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["Art_Id"] == art_id);
        }

        private static DataRow Znajdz(string prefiksIndeks)
        {
            return Artykuly.Rows.Cast<DataRow>().FirstOrDefault(r => r["Prefiks_Indeks"] as string == prefiksIndeks);
        }

        private static int Pole(DataRow r, string kolumna)
        {
            return r.IsNull(kolumna) ? 0 : (int)r[kolumna];
        }

        internal static void Usun(DataTable tabela, Func<DataRow, bool> warunek)
        {
            foreach (DataRow r in tabela.Rows.Cast<DataRow>().Where(warunek).ToList())
                tabela.Rows.Remove(r);
        }

        private static void ZapiszCeneSpecjalna(int art_id, int kontr_id, decimal cena, DateTime od, DateTime @do, int uzyt_id)
        {
            Usun(CenySpecjalne, r => (int)r["art_id"] == art_id && (int)r["kontr_id"] == kontr_id);
            CenySpecjalne.Rows.Add(art_id, kontr_id, cena, od, @do, uzyt_id);
        }

        /// <summary>
        /// ZwrocArtykul's record for today's retail and export rate tables, the prefix multipliers
        /// and the default currency of CLOgolne.
        /// </summary>
        private static string Rekord(DataRow a, int kontrId, int waluta, bool zaladujCeny, int nrMagazynu)
        {
            return Rekord(a, kontrId, waluta, CLOgolne.WalutaDomyslna, zaladujCeny, nrMagazynu, new ZWSlowniki().ZwrocPrzelicznikPrefiks(),
                ZWCeny.Kursy(ZWCeny.RodzajExportowy, DateTime.Today), ZWCeny.Kursy(ZWCeny.RodzajDetaliczny, DateTime.Today), true);
        }

        /// <summary>
        /// "article record$stock record" ("" without an article). Prices: the sale price (in the
        /// article's sale currency; times the prefix multiplier when that is not the default
        /// currency) times the retail rate of the sale currency gives the default-currency price,
        /// divided by the export rate of the asked currency (field 14; fields 15, 16 = those two
        /// rates). During a clearance (flag, price and dates) its price stands instead, field 68
        /// keeping the usual one. Field 39, the customer's price: his valid special price
        /// converted the same way, else field 14 less his discount for the article's discount
        /// group (ZWKontrahent.ZwrocRabatyKontrahenta). Without zaladujCeny the prices are 0.
        /// </summary>
        private static string Rekord(DataRow a, int kontrId, int waluta, int walutaDomyslna, bool zaladujCeny, int nrMagazynu, Dictionary<string, decimal> przeliczniki,
            Dictionary<decimal, decimal> kursyExportowe, Dictionary<decimal, decimal> kursyDetaliczne, bool ujemnyRabat)
        {
            if (a == null)
                return string.Empty;
            int artId = (int)a["Art_Id"];
            DateTime dzis = DateTime.Today;
            string[] p = new string[PolaRekordu.Length];
            for (int i = 0; i < p.Length; i++)
                p[i] = PolaRekordu[i] == null ? string.Empty : Tekst(a, PolaRekordu[i], inv);

            int walutaZbytu = Pole(a, "Waluta_Zbytu") == 0 ? walutaDomyslna : Pole(a, "Waluta_Zbytu");
            decimal przelicznik;
            if (walutaZbytu == walutaDomyslna || !przeliczniki.TryGetValue(a["Prefiks"] as string ?? string.Empty, out przelicznik))
                przelicznik = 1;
            decimal kursDet = Kurs(kursyDetaliczne, walutaZbytu, walutaDomyslna), kursExp = Kurs(kursyExportowe, waluta, walutaDomyslna);
            Func<decimal, decimal> przelicz = c => Math.Round(c * przelicznik * kursDet / kursExp, 2, MidpointRounding.AwayFromZero);

            decimal cena = 0, cenaKontr = 0, cenaBezWyprzedazy = 0;
            DataRow spec = CenySpecjalne.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["art_id"] == artId && (int)r["kontr_id"] == kontrId);
            if (zaladujCeny)
            {
                cena = przelicz(Dziesietna(a, "Podstawowa_Cena_Zbytu"));
                if (a["Wyprzedaz"] as string == "T" && Dziesietna(a, "Wyprzedaz_Cena") > 0
                    && (a.IsNull("Wyprzedaz_DataOd") || ((DateTime)a["Wyprzedaz_DataOd"]).Date <= dzis)
                    && (a.IsNull("Wyprzedaz_DataDo") || ((DateTime)a["Wyprzedaz_DataDo"]).Date >= dzis))
                {
                    cenaBezWyprzedazy = cena;
                    cena = przelicz(Dziesietna(a, "Wyprzedaz_Cena"));
                }
                cenaKontr = cena;
                if (kontrId > 0 && spec != null && (decimal)spec["cena"] > 0 && ((DateTime)spec["data_od"]).Date <= dzis && ((DateTime)spec["data_do"]).Date >= dzis)
                    cenaKontr = przelicz((decimal)spec["cena"]);
                else if (kontrId > 0)
                {
                    decimal rabat = RabatKontrahenta(kontrId, Pole(a, "Nr_Grupy_Rabatowej"));
                    if (rabat > 0 || ujemnyRabat)
                        cenaKontr = Math.Round(cena * (1 - rabat / 100), 2, MidpointRounding.AwayFromZero);
                }
            }
            p[14] = cena.ToString(inv);
            p[15] = kursExp.ToString(inv);
            p[16] = kursDet.ToString(inv);
            p[31] = a.IsNull("Data_Zalozenia") ? string.Empty : ((DateTime)a["Data_Zalozenia"]).ToString();
            p[39] = cenaKontr.ToString(inv);
            p[40] = spec == null ? "0" : ((decimal)spec["cena"]).ToString(inv);
            p[44] = Zestawy.Rows.Cast<DataRow>().Any(r => (int)r["art_id"] == artId) ? artId.ToString() : "0";
            p[46] = (spec == null ? dzis : (DateTime)spec["data_od"]).Ticks.ToString();
            p[47] = (spec == null ? DateTime.MaxValue : (DateTime)spec["data_do"]).Ticks.ToString();
            DataRow reg = Regeneracje.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["art_id"] == artId);
            p[49] = reg == null ? "0" : reg["reg_id"].ToString();
            p[51] = p[54] = "0";
            p[60] = p[61] = "N";
            if (a.IsNull("Wyprzedaz_Stan"))
                p[67] = "-1";
            p[68] = cenaBezWyprzedazy.ToString(inv);
            return string.Join("|", p) + "$" + ZWMagazyn.RekordStanu(artId, nrMagazynu);
        }

        /// <summary>
        /// The field as the records carry it: numbers in the given culture, dates as ticks, null as
        /// "" (text) or 0.
        /// </summary>
        private static string Tekst(DataRow a, string kolumna, CultureInfo kultura)
        {
            Type typ = a.Table.Columns[kolumna].DataType;
            if (a.IsNull(kolumna))
                return typ == typeof(string) ? string.Empty : "0";
            if (typ == typeof(DateTime))
                return ((DateTime)a[kolumna]).Ticks.ToString();
            return Convert.ToString(a[kolumna], kultura);
        }

        private static decimal Dziesietna(DataRow a, string kolumna)
        {
            return a.IsNull(kolumna) ? 0 : (decimal)a[kolumna];
        }

        private static decimal Kurs(Dictionary<decimal, decimal> kursy, int waluta, int walutaDomyslna)
        {
            decimal kurs;
            return waluta == walutaDomyslna || kursy == null || !kursy.TryGetValue(waluta, out kurs) || kurs == 0 ? 1 : kurs;
        }

        private static decimal RabatKontrahenta(int kontrId, int grupa)
        {
            foreach (string r in new ZWKontrahent().ZwrocRabatyKontrahenta(kontrId, 1, false))
            {
                string[] p = r.Split('|');
                if (p[0] == grupa.ToString())
                    return Liczba(p[1]);
            }
            return 0;
        }

        #endregion
    }
}
