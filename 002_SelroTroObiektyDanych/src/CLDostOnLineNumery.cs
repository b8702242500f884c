using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using System;
using System.Collections.Generic;
using System.Data;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Holds one supplier's online number sets (Fiks, Cyvedor, Pin) in memory. Each set has a
    /// unique name, and at most one carries isMain "1".
    /// </summary>
    public class CLDostOnLineNumery
    {
        #region Private Var

        private int Dos_id;
        private DataTable DostNumery;

        #endregion Private Var

        #region Konstruktor

        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        /// <param name="dos_id">ID Dostawcy</param>
        public CLDostOnLineNumery(int dos_id)
        {
            this.Dos_id = dos_id;
            ZWZamowienie zWZamowienie = new ZWZamowienie();
            // The table is loaded once here; later changes are held only in memory until
            // ZapiszNumery writes them.
            this.DostNumery = zWZamowienie.ZwrocNumeryDostawcyOnline(dos_id);
        }

        #endregion Konstruktor

        #region Metody

        /// <summary>
        /// Zwraca Numery Dostawcy
        /// </summary>
        /// <returns> DataTable </returns>
        public DataTable ZwrocWszystkieNumery()
        {
            return this.DostNumery;
        }

        /// <summary>
        /// Zwraca numery dla dostarczonego ID numeru w postaci Fiks / Cyvedor / Pin
        /// </summary>
        /// <param name="dostnumery_id"> ID numeru w tablicy Dos_Numery</param>
        /// <returns> string </returns>
        public string ZwrocNumery(int dostnumery_id)
        {
            // The first row with this ID wins. An ID of 0 hits the first unsaved entry, unlike
            // ZwrocFiks, where 0 means the main entry.
            foreach (DataRow row in this.DostNumery.Rows)
            {
                if (row["DostNumery_ID"].ToInt() == dostnumery_id)
                {
                    // Output is "Fiks / Cyvedor / Pin"; for example 12, 34 and 56 give "12 / 34 /
                    // 56".
                    return row["Fiks"].ToString() + " / " + row["Cyvedor"].ToString() + " / " + row["Pin"].ToString();
                }
            }
            // An empty string means no entry has this ID.
            return string.Empty;
        }

        /// <summary>
        /// Zwraca numer Fiks dla dostarczonego DostNumer_ID
        /// </summary>
        /// <param name="dostnumery_id"> ID numeru w tablicy Dos_Numery</param>
        /// <returns> string </returns>
        public string ZwrocFiks(int dostnumery_id)
        {
            foreach (DataRow row in this.DostNumery.Rows)
            {
                // An ID above zero finds that entry; an ID of exactly zero returns the main entry
                // instead. A negative ID matches nothing and gives an empty string.
                if ((dostnumery_id > 0 && row["DostNumery_ID"].ToInt() == dostnumery_id) ||
                    (dostnumery_id == 0 && row["isMain"].ToString() == "1"))
                {
                    return row["Fiks"].ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Zwraca numer Cyvedor dla dostarczonego DostNumer_ID
        /// </summary>
        /// <param name="dostnumery_id"> ID numeru w tablicy Dos_Numery</param>
        /// <returns> string </returns>
        public string ZwrocCyvedor(int dostnumery_id)
        {
            foreach (DataRow row in this.DostNumery.Rows)
            {
                if ((dostnumery_id > 0 && row["DostNumery_ID"].ToInt() == dostnumery_id) ||
                    (dostnumery_id == 0 && row["isMain"].ToString() == "1"))
                {
                    return row["Cyvedor"].ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Zwraca numer Pin dla dostarczonego DostNumer_ID
        /// </summary>
        /// <param name="dostnumery_id"> ID numeru w tablicy Dos_Numery</param>
        /// <returns> string </returns>
        public string ZwrocPin(int dostnumery_id)
        {
            foreach (DataRow row in this.DostNumery.Rows)
            {
                if ((dostnumery_id > 0 && row["DostNumery_ID"].ToInt() == dostnumery_id) ||
                    (dostnumery_id == 0 && row["isMain"].ToString() == "1"))
                {
                    return row["Pin"].ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Zwraca główne numery w postaci Fiks / Cyvedor / Pin
        /// </summary>
        /// <returns></returns>
        public string ZwrocGlowneNumery()
        {
            foreach (DataRow row in this.DostNumery.Rows)
            {
                // isMain is compared as text, so only the string "1" counts as main.
                if (row["isMain"].ToString() == "1")
                {
                    return row["Fiks"].ToString() + " / " + row["Cyvedor"].ToString() + " / " + row["Pin"].ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Dodaj numery dla dostawcy
        /// </summary>
        /// <param name="fiks">numer fiks</param>
        /// <param name="cyvedor">numer cyvedor</param>
        /// <param name="pin">numer pin</param>
        /// <param name="nazwa">nazwa (musi byc unikalna)</param>
        /// <returns> bool </returns>
        public bool DodajNumery(string fiks, string cyvedor, string pin, string nazwa)
        {
            foreach (DataRow row in this.DostNumery.Rows)
            {
                // Names must be unique within this supplier's list; a duplicate is refused before
                // any row is built, leaving the table unchanged.
                if (row["DostNumery_Nazwa"].ToString() == nazwa)
                {
                    return false;
                }
            }
            DataRow new_row = this.DostNumery.NewRow();

            new_row["Fiks"] = fiks;
            new_row["Cyvedor"] = cyvedor;
            new_row["Pin"] = pin;
            new_row["DostNumery_Nazwa"] = nazwa;
            new_row["Dos_ID"] = this.Dos_id;
            // A new entry is never main; UstawGlowneNumery has to be called for that.
            new_row["isMain"] = "0";
            // Zero marks an entry not yet in the database. Several unsaved entries therefore share
            // ID 0, so lookups by ID cannot reach them and must go by name instead.
            new_row["DostNumery_ID"] = 0;

            this.DostNumery.Rows.Add(new_row);
            // AcceptChanges marks the new row Unchanged, so whatever saves this table cannot tell
            // it apart by RowState; the zero DostNumery_ID is the only sign that it is not yet
            // stored.
            this.DostNumery.AcceptChanges();
            return true;
        }

        /// <summary>
        /// Usun wpis z tabeli
        /// </summary>
        /// <param name="nazwa">nazwa wpisu</param>
        public void UsunNumery(string nazwa)
        {
            DataRow dataRow = null;
            foreach (DataRow row in this.DostNumery.Rows)
            {
                // With no early exit, the last row carrying this name is the one removed; a name
                // not present leaves the table unchanged.
                if (row["DostNumery_Nazwa"].ToString() == nazwa)
                {
                    dataRow = row;
                }
            }
            if (dataRow != null)
            {
                dataRow.Delete();
            }
            // AcceptChanges right after Delete removes the row from Rows for good instead of
            // leaving it marked Deleted, so the later save is passed a table with no trace of the
            // removed entry and no row states to act on.
            this.DostNumery.AcceptChanges();
        }

        /// <summary>
        /// Edytuj numery dla dostawcy
        /// </summary>
        /// <param name="fiks"></param>
        /// <param name="cyvedor"></param>
        /// <param name="pin"></param>
        /// <param name="nazwa_old"></param>
        /// <param name="nazwa_new"></param>
        /// <returns></returns>
        public bool EdytujNumery(string fiks, string cyvedor, string pin, string nazwa_old, string nazwa_new)
        {
            foreach (DataRow row in this.DostNumery.Rows)
            {
                // The new name may not belong to any entry, unless it is the old name unchanged,
                // which lets an entry be edited without renaming it.
                if (row["DostNumery_Nazwa"].ToString() == nazwa_new && nazwa_old != nazwa_new)
                {
                    return false;
                }
            }

            foreach (DataRow row in this.DostNumery.Rows)
            {
                // Every row with the old name is updated. If none has it, nothing changes and true
                // is still returned.
                if (row["DostNumery_Nazwa"].ToString() == nazwa_old)
                {
                    row["Fiks"] = fiks;
                    row["Cyvedor"] = cyvedor;
                    row["Pin"] = pin;
                    row["DostNumery_Nazwa"] = nazwa_new;
                }
            }
            this.DostNumery.AcceptChanges();

            return true;
        }

        /// <summary>
        /// Sprawdza czy numery są obecnie używane czy nie
        /// </summary>
        /// <returns></returns>
        public bool SprawdzUzycieNumerowDostawcyOnLine(int dostnumery_id)
        {
            // An unsaved entry (ID 0) cannot be referenced in the database yet, so it is reported
            // as not in use without a lookup.
            if (dostnumery_id == 0)
            {
                return false;
            }
            ZWZamowienie zWZamowienie = new ZWZamowienie();
            return zWZamowienie.SprawdzUzycieNumerowDostawcyOnLine(dostnumery_id);
        }

        /// <summary>
        /// Zapisz numery w bazie
        /// </summary>
        /// <returns></returns>
        public bool ZapiszNumery()
        {
            ZWZamowienie zWZamowienie = new ZWZamowienie();
            // The whole table is passed to be saved, with the supplier ID alongside.
            return zWZamowienie.ZapiszNumeryDostawcyOnLine(this.Dos_id, DostNumery);
        }

        /// <summary>
        /// Ustaw glówny Numer
        /// </summary>
        /// <param name="dostnumery_id">ID numeru do wyboru (dla istniejacego w bazie)</param>
        /// <param name="nazwa">NAzwa numerów (jeżeli nie z bazy)</param>
        /// <returns></returns>
        public bool UstawGlowneNumery(int dostnumery_id, string nazwa)
        {
            // An entry already stored is made main through the database and the whole table is
            // then reloaded from it; an unsaved entry (ID 0) can only be found by name and is
            // flagged main in memory.
            if (dostnumery_id > 0)
            {
                ZWZamowienie zWZamowienie = new ZWZamowienie();
                if (!zWZamowienie.UstawGlowneNumery(this.Dos_id, dostnumery_id))
                {
                    return false;
                }
                // Reloading replaces the table, so any in-memory additions, edits or removals not
                // yet saved are dropped at this point.
                DostNumery = zWZamowienie.ZwrocNumeryDostawcyOnline(this.Dos_id);
            }
            else
            {
                // Every row is rewritten so that exactly one row ends up main. If no row has this
                // name, all rows are left with isMain "0" and no main entry remains.
                foreach (DataRow row in this.DostNumery.Rows)
                {
                    if (row["DostNumery_Nazwa"].ToString() == nazwa)
                    {
                        row["isMain"] = "1";
                    }
                    else
                    {
                        row["isMain"] = "0";
                    }
                }
                this.DostNumery.AcceptChanges();
            }
            return true;
        }

        /// <summary>
        /// Zwraca list w postaci ID / Nazwa do binding na kontatynej
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, string> ZwrocNazwyDoCombo()
        {
            Dictionary<int, string> dict = new Dictionary<int, string>();
            foreach (DataRow row in this.DostNumery.Rows)
            {
                // Rows with the same ID overwrite each other here: with two unsaved entries, both
                // with ID 0, only the last one's name stays under key 0.
                dict[row["DostNumery_ID"].ToInt()] = row["DostNumery_Nazwa"].ToString();
            }
            return dict;
        }
        /// <summary>
        /// Zwraca nazwę wpisu
        /// </summary>
        /// <param name="dostnumery_id"></param>
        /// <returns></returns>
        public string ZwrocNazwe(int dostnumery_id)
        {
            foreach (DataRow row in this.DostNumery.Rows)
            {
                if (row["DostNumery_ID"].ToInt() == dostnumery_id)
                {
                    return row["DostNumery_Nazwa"].ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Zwraca ID glównego numeru dostawcy
        /// </summary>
        /// <returns></returns>
        public int ZwrocGlownyNumerID()
        {
            foreach (DataRow row in this.DostNumery.Rows)
            {
                if (row["isMain"].ToString() == "1")
                {
                    // The ID is 0 if the main entry has not been saved yet, and the same 0 is
                    // returned when there is no main entry at all.
                    return row["DostNumery_ID"].ToInt();
                }
            }
            return 0;
        }

        /// <summary>
        /// Sprawdza czy dana nazwa juz istnieje
        /// </summary>
        /// <param name="nazwa"></param>
        /// <returns></returns>
        public bool CzyNazwaIstnieje(string nazwa)
        {
            foreach (DataRow row in this.DostNumery.Rows)
            {
                if (row["DostNumery_Nazwa"].ToString() == nazwa)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion Metody
    }

    #region pomocnicze klasy

    /// <summary>
    /// Klasa odwzorowująca pozycje dokumentu wejściowego w formacie EDI (odwzorowanie CLArtykul i CLPozycja z patcha bazy danych Profilu)
    /// </summary>
    public class CLEdiPozycjaArtykul
    {
        #region właściwości pozycji
        
        /// <summary>
        /// CPS7164 Numer odwołania do opakowania (kod CAS)
        /// </summary>
        public int NumerOpakowaniaCps7164
        {
            get;
            set;
        }

        /// <summary>
        /// LIN1082 Numer porządkowy  linii w dokumencie
        /// </summary>
        public int NumerLiniiLin1082
        {
            get;
            set;
        }

        /// <summary>
        /// PIA2213 Numer EAN (Kod EAN)
        /// </summary>
        public string NumerEan
        {
            get;
            set;
        }

        /// <summary>
        /// PIA2127 Numer kody dostanwcy (indeks_dostawcy)
        /// </summary>
        public string NumerDostawcy
        {
            get;
            set;
        }

        /// <summary>
        /// PIA2127 Numer nasz    (usting.Ogolne.Kod lub in_blokada_kod)
        /// </summary>
        public string NaszNumer
        {
            get;
            set;
        }

        /// <summary>
        /// IMD3045 Opis towaru (nazwa)
        /// </summary>
        public string Opis
        {
            get;
            set;
        }

        /// <summary>
        /// QTY6060 Ilość towaru (ilosc)
        /// </summary>
        public decimal Ilosc
        {
            get;
            set;
        }

        /// <summary>
        /// MEA6313 Jednostka miary (jednostka)
        /// </summary>
        public string JednostkaMiary
        {
            get;
            set;
        }

        /// <summary>
        /// RFF1153 Nasz numer dokumentu
        /// </summary>
        public string NumerDokumentuUNas
        {
            get;
            set;
        }

        /// <summary>
        /// RFF1154 Numer dokumentu dostawcy
        /// </summary>
        public string NumerDokumentuUNich
        {
            get;
            set;
        }

        /// <summary>
        /// RFFA2306 Linia pozycji na naszym dokumencie
        /// </summary>
        public int NumerLiniiUNas
        {
            get;
            set;
        }

        /// <summary>
        /// RFFA2306 Linia pozycji na obcym dokumencie
        /// </summary>
        public int NumerLiniiUNich
        {
            get;
            set;
        }

        /// <summary>
        /// DTM04510 Data
        /// </summary>
        public DateTime Data
        {
            get;
            set;
        }

        /// <summary>
        /// PRI5125 Cena
        /// </summary>
        public decimal Cena
        {
            get;
            set;
        }

        /// <summary>
        /// PRI5125 Wartość
        /// </summary>
        public decimal Wartosc
        {
            get;
            set;
        }

        /// <summary>
        /// Prefiks w oryginalnym obiekcie - bedzie wyliczany
        /// </summary>
        public string Prefiks
        {
            get;
            set;
        }

        /// <summary>
        /// Indeks w oryginalnym obiekcie - bedzie wyliczany
        /// </summary>
        public string Indeks
        {
            get;
            set;
        }

        /// <summary>
        /// Obiekt klasy artykul z programu - bedzie wyliczany
        /// </summary>
        public CLArtykul ArtykulPb
        {
            get;
            set;
        }
        #endregion właściwości pozycji  
    }

    /// <summary>
    /// Klasa odwzorowująca dokument wejściowy w formacie EDI (odwzorowanie Dokument z patcha bazy danych Profilu)
    /// </summary>
    public class CLEdiDaneDoPzd
    {
        #region właściwości dokumentu

        /// <summary>
        /// MOARF061 Wartość brutto
        /// </summary>
        public decimal kwotaCalkowita
        {
            get;
            set;
        }

        /// <summary>
        /// MOATV149 Wartość transportu
        /// </summary>
        public decimal kwotaTransport
        {
            get;
            set;
        }

        /// <summary>
        /// MOARF065 Kwota wartości opodatkowanej
        /// </summary>
        public decimal kwotaOpodatkowana
        {
            get;
            set;
        }

        /// <summary>
        /// Kwota podatku
        /// </summary>
        public decimal kwotaPodatku
        {
            get;
            set;
        }

        /// <summary>
        /// MOARF065 Kwota przyjęta a nie zamówiona
        /// </summary>
        public decimal kwotaWiadomosci
        {
            get;
            set;
        }

        /// <summary>
        /// MOARF065 Kwota uznana
        /// </summary>
        public decimal kwotaDlaUpustu
        {
            get;
            set;
        }

        /// <summary>
        /// TAXVAT Stawka vat
        /// </summary>
        public decimal stawkaVat
        {
            get;
            set;
        }

        /// <summary>
        /// TAXVAT Kwota vat
        /// </summary>
        public decimal kwotaVAT
        {
            get;
            set;
        }

        /// <summary>
        /// Kwota vat kwota opodatkowana
        /// </summary>
        public decimal kwotaVatKwotaOpodatkowana
        {
            get;
            set;
        }

        /// <summary>
        /// Waluta
        /// </summary>
        public CLWaluta waluta
        {
            get;
            set;
        }

        /// <summary>
        /// Data płatności
        /// </summary>
        public DateTime dataPlatnosci
        {
            get;
            set;
        }

        /// <summary>
        /// Data faktury
        /// </summary>
        public DateTime dataFaktury
        {
            get;
            set;
        }

        /// <summary>
        /// Tablica z pozycjami
        /// </summary>
        public List<CLEdiPozycjaArtykul> pozycje
        {
            // No initializer is set, so this stays null until the caller assigns a list.
            get;
            set;
        }

        /// <summary>
        /// Kontrahent w formacie programu
        /// </summary>
        public CLKontrahent kontrahent
        {
            get;
            set;
        }

        /// <summary>
        /// Numer dokumentu wejściowego
        /// </summary>
        public string numerDokumentu
        {
            get;
            set;
        }
        #endregion właściwości dokumentu
    }

    #endregion pomocnicze klasy
}
