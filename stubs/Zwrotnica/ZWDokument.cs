// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Data;

namespace SelroTro.Zwrotnica
{
    public class ZWDokument
    {
        public int AktualizujTaxFree(int uzyt_id, int tf_id, int filia_id, string numer, int doksp_id, DateTime data, int tf_kontr_id, string[] pozycje, out int[] poz_id_uzyte)
        {
            throw new NotImplementedException();
        }

        public string[] DajPozycjeWybranegoParagonu(int doksp_id)
        {
            throw new NotImplementedException();
        }

        public string[] DajPozycjeWybranegoTaxFree(int tf_id)
        {
            throw new NotImplementedException();
        }

        public bool DefiskalizujDokument(int dok_id, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public bool SprawdzPrzypisanieDoDokSp(int dok_id)
        {
            throw new NotImplementedException();
        }

        public bool UsunKorektePrzygot(int dok_id, int id_powiazanego, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public string UtworzFaktureDlaParagonu(int dok_id, int uzyt_id, string nazwa_komputera)
        {
            throw new NotImplementedException();
        }

        public string WydrukujKorekteZbiorcza(int dok_id, string nazwa_komputera, int uzyt_id, string druk_pdf)
        {
            throw new NotImplementedException();
        }

        public void WydrukujOryginal(int dok_id, string nazwa_komputera, int znacznik, string rodzaj, string rodzaj_wydruku, int uzyt_id, string druk_pdf)
        {
            ZapiszWydruk(dok_id, rodzaj, uzyt_id, nazwa_komputera, rodzaj_wydruku, druk_pdf);
        }

        public string WydrukujUtworzWZ(int dok_id, int uzyt_sprzedazy_id, string nazwa_komputera, string rodzaj_wydruku_wz, int filia_id, bool drukuj_fizycznie_wz, bool obsluga_magazynowa, out int dok_sp)
        {
            throw new NotImplementedException();
        }

        public string ZablokujDokumentDoEdycji(int dok_id, string rodzaj, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow blokada = Blokada(dok_id, rodzaj);
                if (blokada == null)
                {
                    Blokady.Rows.Add(dok_id, rodzaj, uzyt_id);
                    return string.Empty;
                }
                return (int)blokada["uzyt_id"] == uzyt_id ? string.Empty : blokada["uzyt_id"].ToString();
            }
        }

        /// <summary>
        /// The header row by id: a warehouse document's when magazynowy, else a sales document's.
        /// </summary>
        public DataTable ZaladujNaglowekDokumentu(int dok_id, bool magazynowy)
        {
            if (magazynowy)
                throw new NotImplementedException();
            return MagazynDanych.Wybierz(ZWSprzedaz.DokumentySp, r => (int)r["doksp_id"] == dok_id);
        }

        public DataTable ZaladujNaglowekDokumentuPowiazanego(int dok_id, bool magazynowy)
        {
            throw new NotImplementedException();
        }

        public DataTable ZaladujNaglowekDokumentuZbiorcza(int zbiorcza_id)
        {
            throw new NotImplementedException();
        }

        public DataTable ZaladujPzKDlaKorekty(int dok_id)
        {
            throw new NotImplementedException();
        }

        public bool ZapisKontrahentaTaxFree(int tf_kontr_id, string nazwisko, string imie, string panstwo, string kod, string miasto, string ulica, string nr_paszportu, int uzyt_id, ref int nowy_tf_kontr_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow wiersz;
                if (tf_kontr_id == int.MinValue)
                {
                    nowy_tf_kontr_id = MagazynDanych.NastepnyId(KontrahenciTaxFree.TableName);
                    wiersz = KontrahenciTaxFree.Rows.Add(nowy_tf_kontr_id);
                }
                else if ((wiersz = Wiersz(KontrahenciTaxFree, "tf_kontr_id", tf_kontr_id)) == null)
                    return false;
                wiersz.ItemArray = new object[] { wiersz["tf_kontr_id"], nazwisko, imie, panstwo, kod, miasto, ulica, nr_paszportu, uzyt_id };
                return true;
            }
        }

        public bool ZapiszAdnotacjeDokumentu(int doksp_id, bool sprzedaz, int[] adnotacje)
        {
            lock (MagazynDanych.Blokada)
            {
                DataTable adnotacje_dok = MagazynDanych.Tabela("adnotacje_dokumentow", "doksp_id:int", "adnotacja_id:int");
                foreach (DataRow wiersz in adnotacje_dok.Select("doksp_id = " + doksp_id))
                    adnotacje_dok.Rows.Remove(wiersz);
                foreach (int adnotacja in adnotacje)
                    adnotacje_dok.Rows.Add(doksp_id, adnotacja);
                return true;
            }
        }

        public void ZapiszDodatkowaFormePlatnosci(int doksp_id, int nr_sposobu_platnosci, decimal wartosc)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow wiersz = Wiersz(DodatkowePlatnosci, "doksp_id", doksp_id);
                if (wiersz == null)
                    DodatkowePlatnosci.Rows.Add(doksp_id, nr_sposobu_platnosci, wartosc);
                else
                {
                    wiersz["nr_sposobu_plat"] = nr_sposobu_platnosci;
                    wiersz["wartosc"] = wartosc;
                }
            }
        }

        public bool ZapiszUwagi(int dok_id, string uwagi)
        {
            throw new NotImplementedException();
        }

        public bool ZmienKontrahentaDokumentu(int dok_id, string rodzaj, bool przelicz_ceny, int kontr_id, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public bool ZmienKontrahentaDokumentuPZ(int dok_id, int kontr_id, string skrot, string fiks, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public string ZmienStanWydrukuDok(int dok_id, bool mag_sp, bool drukuj, int uzyt_id, string nazwa_komputera, string sposob_wydruku, string rodzaj_wydruku, int filia_id, string druk_pdf)
        {
            throw new NotImplementedException();
        }

        public void ZwolnijDokumentDoEdycji(int dok_id, string rodzaj, bool zaloguj, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow blokada = Blokada(dok_id, rodzaj);
                if (blokada != null && (int)blokada["uzyt_id"] == uzyt_id)
                    Blokady.Rows.Remove(blokada);
            }
        }

        public string ZwrocDodatkowaSposobPlatnosci(int doksp_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow wiersz = Wiersz(DodatkowePlatnosci, "doksp_id", doksp_id);
                return wiersz == null ? null : wiersz["nr_sposobu_plat"] + "|" + wiersz["wartosc"];
            }
        }

        public DataSet ZwrocDokumentyPzMWz_DlaMM(int doksp_id)
        {
            throw new NotImplementedException();
        }

        public string ZwrocWybranyDokumentTaxFree(int tf_id)
        {
            throw new NotImplementedException();
        }

        private static DataTable Blokady
        {
            get { return MagazynDanych.Tabela("blokady_dokumentow", "dok_id:int", "rodzaj", "uzyt_id:int"); }
        }

        private static DataTable Wydruki
        {
            get { return MagazynDanych.Tabela("wydruki_dokumentow", "dok_id:int", "rodzaj", "uzyt_id:int", "komputer", "rodzaj_wydruku", "druk_pdf", "data:DateTime"); }
        }

        private static DataTable DodatkowePlatnosci
        {
            get { return MagazynDanych.Tabela("dodatkowe_platnosci", "doksp_id:int", "nr_sposobu_plat:int", "wartosc:decimal"); }
        }

        private static DataTable KontrahenciTaxFree
        {
            get { return MagazynDanych.Tabela("kontrahenci_taxfree", "tf_kontr_id:int", "nazwisko", "imie", "panstwo", "kod", "miasto", "ulica", "nr_paszportu", "uzyt_id:int"); }
        }

        private static DataRow Blokada(int dok_id, string rodzaj)
        {
            foreach (DataRow wiersz in Blokady.Rows)
            {
                if ((int)wiersz["dok_id"] == dok_id && (string)wiersz["rodzaj"] == rodzaj)
                    return wiersz;
            }
            return null;
        }

        private static DataRow Wiersz(DataTable tabela, string kolumna, int id)
        {
            foreach (DataRow wiersz in tabela.Rows)
            {
                if ((int)wiersz[kolumna] == id)
                    return wiersz;
            }
            return null;
        }

        /// <summary>
        /// The server prints; here the print request is only recorded.
        /// </summary>
        private static void ZapiszWydruk(int dok_id, string rodzaj, int uzyt_id, string nazwa_komputera, string rodzaj_wydruku, string druk_pdf)
        {
            lock (MagazynDanych.Blokada)
            {
                Wydruki.Rows.Add(dok_id, rodzaj, uzyt_id, nazwa_komputera, rodzaj_wydruku, druk_pdf, DateTime.Now);
            }
        }

        // Export members (Optima, CDN Klasyka, RAKS). Document lines and source data: the store has no
        // tables for them yet.

        private static DataTable Numeracje
        {
            get { return MagazynDanych.Tabela("NUMERACJE_DOKUMENTOW", "Id_rejestruNumeracji:int", "RodzajDokumentu", "Format", "ZerowanieNumeracji"); }
        }

        /// <summary>
        /// Fill-in (no caller writes numbering): the number format of a kind of document in a
        /// numbering register, e.g. "FV/{n}/{rrrr}".
        /// </summary>
        internal static void DodajNumeracje(int rejnum_id, char rodzaj, string format, string zerowanie)
        {
            lock (MagazynDanych.Blokada)
                Numeracje.Rows.Add(rejnum_id, rodzaj.ToString(), format, zerowanie);
        }

        /// <summary>
        /// Every numbering register row, under the column names of the v3 export and of the v2 one
        /// (Rejnum_id, EdRej, EdShort, Zerowanie).
        /// </summary>
        public DataTable ZwrocNumeracjeDokumenty()
        {
            DataTable wynik = MagazynDanych.Wybierz(Numeracje, r => true);
            wynik.Columns.Add("Rejnum_id", typeof(int), "Id_rejestruNumeracji");
            wynik.Columns.Add("EdRej", typeof(string), "RodzajDokumentu");
            wynik.Columns.Add("EdShort", typeof(string), "Format");
            wynik.Columns.Add("Zerowanie", typeof(string), "ZerowanieNumeracji");
            return wynik;
        }

        public DataTable ZaladujPozycjeDokumentu(int dok_id, string rodzaj, string tryb)
        {
            throw new NotImplementedException();
        }

        public string[] ZwrocDaneZrodloweDokumentuZD(int dok_id)
        {
            throw new NotImplementedException();
        }
    }
}
