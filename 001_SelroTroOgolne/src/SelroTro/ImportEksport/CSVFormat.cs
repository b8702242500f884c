/*
 * Checks CSV import files against a field layout read from an XML configuration and turns each
 * accepted line into a '|'-joined record. The constructors load the field descriptions. Callers
 * then register lookup dictionaries, optional auto-create dictionaries, allowed-value lists and a
 * creation delegate, and call SprawdzFormatCSV for a full import or WczytajCSVAktualizacja for an
 * update. Both read the header first, which reorders and narrows the field list to the file's
 * columns. They then validate every line, replace dictionary texts with IDs and reject repeated
 * keys. Messages go to ListaWynikowa and ListaZdublowanych and accepted lines to ListaRekordow and
 * ListaOryginalnychRekordow, and all this state stays on the instance between calls.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data;
using System.IO;

namespace SelroTro.ImportEksport
{
    /// <summary>
    /// One instance holds one field layout. A second load clears the result lists except the
    /// duplicate list, and it works on the field list as narrowed by the previous header.
    /// </summary>
    public class CSVFormat
    {
        #region Pola i Właściwości

        /// <summary>
        /// Maps a field's nazwa to its dictionary from text value to ID. SprawdzSlowniki requires
        /// an entry here for each field with slownik equal to 1 before any line is read.
        /// </summary>
        private Dictionary<string, Dictionary<string, int>> slowniki;
        /// <summary>
        /// Names of dictionaries whose missing values may be created through the registered
        /// delegate during SprawdzFormatCSV instead of being reported as errors.
        /// </summary>
        private List<string> _slownikiOpcjonalne;
        /// <summary>
        /// Overall result of the last load. It is set to true when line reading starts and cleared
        /// by any error, but a repeated key does not clear it.
        /// </summary>
        private bool czyPoprawnaCalosc;
        /// <summary>
        /// Allowed values per field, keyed by the field's nazwaDB. The field text as read must
        /// match one entry exactly, case included.
        /// </summary>
        private Dictionary<string, List<string>> check_lista;

        /// <summary>
        /// Error messages of the last load in file order, one per problem found, plus a final
        /// message when the error limit is passed.
        /// </summary>
        private List<string> listaWynikowa;
        public List<string> ListaWynikowa
        {
            get { return listaWynikowa; }
        }
        /// <summary>
        /// Messages about lines skipped for a repeated key. Only Init creates this list and neither
        /// load method clears it, so on one instance it keeps the messages of every earlier call.
        /// </summary>
        private List<string> listaZdublowanych;
        /// <summary>
        /// Accepted records with dictionary values replaced by their IDs, fields joined with '|'.
        /// </summary>
        private List<string> listaRekordow;
        public List<string> ListaRekordow
        {
            get { return listaRekordow; }
        }
        public List<string> ListaZdublowanych
        {
            get { return listaZdublowanych; }
        }
        /// <summary>
        /// Accepted records in the same order as ListaRekordow, but holding the matched dictionary
        /// text instead of the ID. Entry n of both lists describes the same line.
        /// </summary>
        private List<string> listaOryginalnychRekordow;
        public List<string> ListaOryginalnychRekordow
        {
            get { return listaOryginalnychRekordow; }
        }
        /// <summary>
        /// Called with the field text of a value missing from an optional dictionary. It returns
        /// the new ID, or -1 when no entry could be made.
        /// </summary>
        public delegate int DTworzenieSlownika(string nazwa);
        private DTworzenieSlownika _tworzenieSlownika;
        /// <summary>
        /// Registering replaces any earlier delegate. Without one, values missing from optional
        /// dictionaries are reported as errors in the same way as for required ones.
        /// </summary>
        public void RejestrujMetodeTworzeniaSlownika(DTworzenieSlownika delTworzenieSlownika)
        {
            _tworzenieSlownika = delTworzenieSlownika;
        }

        /// <summary>
        /// Field descriptions in configuration order. After a header is analysed, this is replaced
        /// by the header's columns in file order, so an index here matches a record position.
        /// </summary>
        private List<CSVTypDanych> listaTypow = new List<CSVTypDanych>();
        private List<string> plikRaw = new List<string>();
        private string nazwaPlikuFormatu = String.Empty;

        /// <summary>
        /// Default values keyed by the text in the first column of a configuration row. They are
        /// attached to the field descriptions while the configuration is read.
        /// </summary>
        private Dictionary<string, string> wartosciDomyslne = new Dictionary<string, string>();

        /// <summary>
        /// Konstruktor klasy CSVFormat
        /// </summary>
        /// <param name="plikFormatu">Plik zawierający opis formatu danych</param>
        public CSVFormat(string plikFormatu)
        {
            // The defaults must exist before the configuration is read, because each loaded row
            // looks up its default here.
            InicjalizujWartosciDomyslne();
            WczytajKonfiguracje(plikFormatu);
            // Init runs last and creates the dictionary, check-list and result containers empty,
            // so dictionaries and check lists can only be added after construction.
            Init();
        }

        /// <summary>
        /// Konstruktor klasy CSVFormat
        /// </summary>
        /// <param name="doc">Dowolny Xml</param>
        public CSVFormat(XmlDocument doc)
        {
            InicjalizujWartosciDomyslne();
            WczytajKonfiguracje(doc);
            Init();
        }
        #endregion
        #region Metody Publiczne
        /// <summary>
        /// Metoda dodaje nowy słownik
        /// </summary>
        /// <param name="nazwa">Klucz pola konfiguracji słownika</param>
        /// <param name="slownik">Słownik dla metody</param>
        public void DodajSlownik(string nazwa, Dictionary<string, int> slownik)
        {
            // Dictionary.Add throws ArgumentException when a dictionary with the same name was
            // already added.
            slowniki.Add(nazwa, slownik);
        }
        public void DodajSlownikAutomatyczneTworzenie(string nazwa, Dictionary<string, int> slownik)
        {
            // Gives the same lookup as DodajSlownik, but the name is also marked optional, so
            // SprawdzFormatCSV can create missing values through the registered delegate.
            slowniki.Add(nazwa, slownik);
            _slownikiOpcjonalne.Add(nazwa);
        }
        /// <summary>
        /// Metoda dodaje listę dla sprawdzenia zawartości pola
        /// </summary>
        /// <param name="nazwa">Nazwa kwalifikatora z konfiguracji</param>
        /// <param name="lista">Lista dozwolonych (jednodwnych z pola) wartości pola</param>
        public void DodajCheckListe(string nazwa, List<string> lista)
        {
            // The name is compared with a field's nazwaDB, not its label. Adding the same name
            // twice throws.
            check_lista.Add(nazwa, lista);
        }
        #endregion
        /// <summary>
        /// Creates empty result lists, dictionaries, optional-dictionary names and check lists. The
        /// field descriptions and defaults are not touched.
        /// </summary>
        private void Init()
        {
            listaWynikowa = new List<string>();
            listaRekordow = new List<string>();
            listaZdublowanych = new List<string>();


            slowniki = new Dictionary<string, Dictionary<string, int>>();
            _slownikiOpcjonalne = new List<string>();
            check_lista = new Dictionary<string, List<string>>();
            listaOryginalnychRekordow = new List<string>();
        }

        private void InicjalizujWartosciDomyslne()
        {
            //Lista pól, które maja zadeklarowaną wartość domyślną 
            wartosciDomyslne.Add("Stawka VAT", "23%");
            wartosciDomyslne.Add("Kaucja", "0");
            wartosciDomyslne.Add("Ilość sprzedażna", "0");
            wartosciDomyslne.Add("Ilość w opakowaniu", "0");
        }
        /// <summary>
        /// Returns null for a field with no default. For example, "Kaucja" gives "0" and an unknown
        /// name gives null.
        /// </summary>
        public string DajWartoscDomyslna(string iNazwaPola)
        {
            if (!wartosciDomyslne.ContainsKey(iNazwaPola))
                return null;
            return wartosciDomyslne[iNazwaPola];
        }
        /// <summary>
        /// Makes a separate list, so that later ID substitution in dane does not change the copy. A
        /// null input, as at end of file, gives an empty list, which is why this runs safely before
        /// the null check.
        /// </summary>
        private List<string> SkopiujListe(IEnumerable<string> iDoSkopiowania)
        {
            List<string> ret = new List<string>();
            if (iDoSkopiowania == null)
                return ret;
            foreach (string s in iDoSkopiowania)
                ret.Add(s);
            return ret;
        }
        /// <summary>
        /// Metoda sprawdza poprawność importowanego pliku
        /// </summary>
        /// <param name="sciezka">zawierający pełną ścieżkę do pliku importowanego</param>
        /// <param name="bledy">maksymalna ilość błędów, po przekroczeniu zostanie przerwany import</param>
        /// <param name="srednikKonczacy">oznacza że w pliku CSV jest dodany znak ';' na końcu naglowka i kazdej lini</param>
        public bool SprawdzFormatCSV(string sciezka, int bledy, bool srednikKonczacy, string co)
        {
            // Full import. The header is checked first, then the dictionaries, then each line is
            // validated and, if accepted, stored in both record lists. The method returns false at
            // once on a header or dictionary problem or when the error limit is passed; otherwise
            // it returns whether every line passed. co selects the key rules for the header, e.g.
            // "Artykuly" or "Kontrahent".
            ListaWynikowa.Clear();
            ListaRekordow.Clear();
            ListaOryginalnychRekordow.Clear();
            // Sorted set of the keys already seen in this call. Membership is tested by binary
            // search.
            SortLista<string> klucz_caly = new SortLista<string>();
            // Labels of the key fields in configuration order, e.g. "[Prefiks][Indeks]", shown in
            // duplicate messages.
            string nazwaKolumnyDlaLogow = "";
            foreach (CSVTypDanych typy in listaTypow)
            {
                if (typy.klucz == 1)
                    nazwaKolumnyDlaLogow += String.Format("[{0}]", typy.etykieta);
            }

            // The reader uses the system default encoding unless a byte order mark says otherwise,
            // and it is disposed on every return path.
            using (TextReader tr = new StreamReader(sciezka, System.Text.Encoding.Default, true))
            {
                // The first line must be the header. An empty file gives null here, and the
                // Replace call in the header analysis then throws. On success listaTypow is
                // narrowed to the header's columns.
                string result = AnalizujNaglowek(tr.ReadLine(), co);
                if (result != "OK")
                {
                    // A BRAKOBOW result carries the missing column after a '|'. For example,
                    // "BRAKOBOW|KAUCJA" gives a message naming "KAUCJA".
                    if (result.IndexOf("BRAKOBOW") != -1)
                    {
                        listaWynikowa.Add("Brak obowiązkowej kolumny: " + result.Substring(result.IndexOf('|') + 1));
                        return false;
                    }
                    if (result == "BRAKKLUCZA")
                    {
                        // For values of co other than these two, a missing key adds no message,
                        // but false is still returned.
                        if (co == "Artykuly")
                        {
                            listaWynikowa.Add("Pierwsze dwie kolumny powinny zawierać: prefiks;indeks");
                        }
                        if (co == "Kontrahent")
                        {
                            listaWynikowa.Add("Pierwsza kolumna powinna zawierać: skrót");
                        }
                    }
                    else
                    {
                        listaWynikowa.Add("Nierozpoznana nazwa kolumny: " + result);
                    }
                    return false;
                }
                // This runs after the header analysis, so only dictionaries for columns present in
                // this file are required.
                if (!SprawdzSlowniki())
                {
                    ListaWynikowa.Add("Brak słownika");
                    return false;
                }
                // With no field descriptions, no line is read and the method returns
                // czyPoprawnaCalosc as left by an earlier call, which is false on a new instance.
                if (listaTypow.Count > 0)
                {
                    czyPoprawnaCalosc = true;
                    // The reader continues from the line after the header, because ReadLine has
                    // already consumed it.
                    CSVReader csv = new CSVReader(tr);
                    bool czytaj = true;
                    // These are worked out on the narrowed list. poz_GTU is the record position of
                    // the PodlegaGTU column, or -1 when there is none, and it is only used when
                    // czy_GTU is true.
                    bool czy_GTU = listaTypow.Any(x => x.etykieta.ToUpper() == "PODLEGAGTU");
                    bool czy_KodGTU = listaTypow.Any(x => x.etykieta.ToUpper() == "KOD GTU");
                    int poz_GTU = listaTypow.FindIndex(x => x.etykieta.ToUpper() == "PODLEGAGTU");
                    while (czytaj)
                    {
                        bool zawieraNull = false;
                        // DajRekord returns null at end of file, which ends the loop. csv.Linia
                        // gives the line number used in every message.
                        List<string> dane = csv.DajRekord(srednikKonczacy, out zawieraNull);
                        //żródłowa lista danych, potrzebna z tego powodu że
                        //po porównaniach wartości w oryginalnej liście są podstawiane
                        //pod ID ze słownika
                        List<string> daneSrc = SkopiujListe(dane);
                        if (dane == null)
                        {
                            czytaj = false;
                        }
                        else
                        {
                            bool flaga = true;
                            // zawieraNull is set by the reader for a record it reports as containing NULL
                            // values; the record is rejected but its fields are not validated, so
                            // no further messages for that line.
                            if (zawieraNull)
                            {
                                listaWynikowa.Add(String.Format("Linia:{0} - Rekord zawiera wartości NULL. Aby wyczyścić pole użyj #-1", csv.Linia));
                                czyPoprawnaCalosc = false;
                                flaga = false;
                            }
                            //Czy liczba pol w wierszu zgadza sie
                            if (listaTypow.Count > dane.Count)
                            {
                                listaWynikowa.Add(String.Format("Linia:{0} - Zbyt Mała liczba pól w rekordzie.\n Zgodnie z deklaracją w pliku:{1} powinno być: {2} ",
                                     csv.Linia, nazwaPlikuFormatu, listaTypow.Count));
                                czyPoprawnaCalosc = false;
                                flaga = false;
                            }
                            if (listaTypow.Count < dane.Count)
                            {
                                listaWynikowa.Add(String.Format("Linia:{0} - Zbyt Duża liczba pól w rekordzie.\n Zgodnie z deklaracją w pliku:{1} powinno być: {2} ",
                                    csv.Linia, nazwaPlikuFormatu, listaTypow.Count));
                                czyPoprawnaCalosc = false;
                                flaga = false;
                            }
                            // A record of the wrong length, or one flagged for NULL values, gets
                            // no field checks and no key check, because listaTypow is indexed by
                            // position below.
                            if (flaga)
                            {
                                string klucz = "";
                                // The loop only runs when the lengths match, so i indexes both
                                // dane and listaTypow.
                                for (int i = 0; i < dane.Count; i++)
                                {
                                    string temp = dane[i];
                                    //wartosci do klucza
                                    if (listaTypow[i].klucz == 1)
                                    {
                                        // Key parts are concatenated in column order from the text
                                        // as read. For example, prefix "AB" and index "123" give
                                        // "AB123".
                                        klucz += dane[i];
                                    }
                                    if (i < listaTypow.Count)
                                    {
                                        // Validation uses the text as read. SprawdzFormatPola adds
                                        // its own message when it fails.
                                        bool wyn = SprawdzFormatPola(temp, listaTypow[i], csv.Linia);
                                        if (listaTypow[i].typ == "int" || listaTypow[i].typ == "decimal")
                                        {
                                            // After validation, decimal commas become dots in both
                                            // outputs; e.g. "12,5" is stored as "12.5". daneSrc
                                            // takes the converted value from dane.
                                            dane[i] = dane[i].Replace(',', '.');
                                            daneSrc[i] = dane[i].Replace(',', '.');
                                        }
                                        if (!wyn)
                                        {
                                            czyPoprawnaCalosc = false;
                                            flaga = false;
                                        }
                                        else
                                        {
                                            // An empty field with a default gets that default in
                                            // both outputs; e.g. an empty "Stawka VAT" becomes
                                            // "23%". temp stays empty, so the dictionary lookup
                                            // below is skipped for it.
                                            if (String.IsNullOrEmpty(temp) && !String.IsNullOrEmpty(listaTypow[i].wartoscDomyslna))
                                            {
                                                dane[i] = listaTypow[i].wartoscDomyslna;
                                                daneSrc[i] = listaTypow[i].wartoscDomyslna;
                                            }
                                            // Empty text and the word NULL in any case are left as
                                            // they are and not looked up.
                                            if (listaTypow[i].slownik == 1 && temp != "" && temp.ToUpper() != "NULL")
                                            {
                                                int ID = 0;
                                                // This is true unless the dictionary was added
                                                // through DodajSlownikAutomatyczneTworzenie.
                                                bool czy_musi_istniec = !_slownikiOpcjonalne.Contains(listaTypow[i].nazwa);
                                                // The exact text is tried first. dane gets the ID,
                                                // while daneSrc keeps the matched text.
                                                if (slowniki[listaTypow[i].nazwa].TryGetValue(temp, out ID))
                                                {
                                                    dane[i] = ID.ToString();
                                                    daneSrc[i] = temp;
                                                    // For Kod GTU the ID is replaced again. The code
                                                    // text stays when this record's PodlegaGTU value is
                                                    // "T" and otherwise becomes "NULL". Without a
                                                    // PodlegaGTU column the field becomes empty.
                                                    if (listaTypow[i].nazwa == "Kod GTU")
                                                    {
                                                        if (czy_GTU)
                                                        {
                                                            dane[i] = dane[poz_GTU] == "T" ? temp : "NULL";
                                                        }
                                                        else
                                                        {
                                                            dane[i] = "";
                                                        }
                                                    }
                                                }
                                                else if (slowniki[listaTypow[i].nazwa].TryGetValue(temp.ToUpper(), out ID))
                                                {
                                                    // This is reached when only the upper-case form is
                                                    // in the dictionary. For example, "abc" matching key
                                                    // "ABC" with ID 7 gives "7" in dane and "ABC" in
                                                    // daneSrc.
                                                    dane[i] = ID.ToString();
                                                    daneSrc[i] = temp.ToUpper();
                                                    if (listaTypow[i].nazwa == "Kod GTU")
                                                    {
                                                        if (czy_GTU)
                                                        {
                                                            dane[i] = dane[poz_GTU] == "T" ? temp : "NULL";
                                                        }
                                                        else
                                                        {
                                                            dane[i] = "";
                                                        }
                                                    }
                                                }
                                                else if (czy_musi_istniec || _tworzenieSlownika == null)
                                                {
                                                    // Used for a value missing from a required
                                                    // dictionary, or from an optional one when no
                                                    // delegate is registered.
                                                    listaWynikowa.Add(String.Format("Linia:{0}, Pole:{1} - Pozycja \"{2}\" nie występuje w słowniku.",
                                                       csv.Linia, listaTypow[i].etykieta, temp));
                                                    czyPoprawnaCalosc = false;
                                                    flaga = false;
                                                }
                                                else
                                                {
                                                    // The delegate gets the text as read, not
                                                    // upper-cased, while daneSrc stores the upper-cased
                                                    // form.
                                                    ID = _tworzenieSlownika == null ? -1 : _tworzenieSlownika.Invoke(temp);
                                                    // -1 is the delegate's failure signal. Any other
                                                    // value is taken as the new ID.
                                                    if (ID == -1)
                                                    {
                                                        listaWynikowa.Add(String.Format("Linia:{0}, Pole:{1} - Pozycja \"{2}\" - nie udało się stworzyć wpisu do słownika.",
                                                       csv.Linia, listaTypow[i].etykieta, temp));
                                                        czyPoprawnaCalosc = false;
                                                        flaga = false;
                                                    }
                                                    else
                                                    {
                                                        dane[i] = ID.ToString();
                                                        daneSrc[i] = temp.ToUpper();
                                                    }
                                                }
                                            }
                                            // A "T" in PodlegaGTU is only accepted when the file
                                            // also has a Kod GTU column.
                                            if (listaTypow[i].etykieta.ToUpper() == "PODLEGAGTU" && temp == "T" && !czy_KodGTU)
                                            {
                                                listaWynikowa.Add(
                                                    String.Format("Linia:{0}, Pole:{1} - Wartość \"{2}\" wymaga kolumny \"Kod GTU\".",
                                                    csv.Linia, listaTypow[i].etykieta, temp));
                                                czyPoprawnaCalosc = false;
                                                flaga = false;
                                            }
                                            List<string> tmpLista;
                                            // The check compares temp, the text as read, so a
                                            // field filled from its default is still checked as
                                            // empty. A value that is not exactly in the list, case
                                            // included, is an error.
                                            if (check_lista.TryGetValue(listaTypow[i].nazwaDB, out tmpLista))
                                            {
                                                if (!tmpLista.Contains(temp))
                                                {
                                                    listaWynikowa.Add(String.Format("Linia:{0}, Pole:{1} - Pozycja \"{2}\" ma błędną wartość.", csv.Linia,
                                                            listaTypow[i].etykieta, temp));
                                                    czyPoprawnaCalosc = false;
                                                    flaga = false;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Records without key fields are never checked for duplicates.
                                if (klucz != "")
                                {
                                    // A repeated key is reported in listaZdublowanych, not
                                    // listaWynikowa. It neither clears czyPoprawnaCalosc nor
                                    // counts toward the error limit, and the first line with that
                                    // key stays accepted.
                                    if (klucz_caly.Zawiera(klucz))
                                    {
                                        listaZdublowanych.Add(
                                            String.Format("Linia:{0} - Rekord oznaczony {1}-{2} nie jest unikalny i został pominięty przy imporcie",
                                            csv.Linia, nazwaKolumnyDlaLogow, klucz));
                                        flaga = false;
                                    }
                                    else
                                    {
                                        klucz_caly.Add(klucz);
                                    }
                                }
                            }
                            //Dodanie rekordu do importu
                            if (flaga)
                            {
                                // Only lines with no error get here. Both lists get one entry, so
                                // their indexes stay aligned; e.g. dane ["AB","123","7"] gives
                                // "AB|123|7".
                                listaRekordow.Add(FormatujRekord(dane));
                                listaOryginalnychRekordow.Add(FormatujRekord(daneSrc));
                            }
                        }
                        //Przerwanie walidacji
                        if (bledy > 0)
                        {
                            // A limit of zero or less means no limit. Otherwise, e.g. with bledy
                            // 10, reading stops once the list holds 11 messages, after the current
                            // line is fully processed.
                            if (listaWynikowa.Count > bledy)
                            {
                                listaWynikowa.Add("Liczba błedów przekroczyła:" + bledy + ".....");
                                return false;
                            }
                        }
                    }
                }
            }
            return czyPoprawnaCalosc;
        }
        /// <summary>
        /// Update load that rejects lines with a repeated key.
        /// </summary>
        public bool WczytajCSVAktualizacja(string sciezka, int bledy, bool srednikKonczacy, string co)
        {
            return WczytajCSVAktualizacja(sciezka, bledy, srednikKonczacy, co, false);
        }
        /// <summary>
        /// Update load. Dictionaries are checked first, then the header, whose key columns must
        /// come first, and then lines are validated as in SprawdzFormatCSV. Unlike a full import,
        /// it requires no mandatory columns, applies no defaults and creates no dictionary entries.
        /// With pozwolWczytacLinieOTymSamymKluczu set, it accepts repeated keys.
        /// </summary>
        public bool WczytajCSVAktualizacja(string sciezka, int bledy, bool srednikKonczacy, string co, bool pozwolWczytacLinieOTymSamymKluczu)
        {
            // listaZdublowanych is not cleared here, as in the full import.
            ListaWynikowa.Clear();
            ListaRekordow.Clear();
            ListaOryginalnychRekordow.Clear();
            SortLista<string> klucz_caly = new SortLista<string>();
            string nazwaKolumnyDlaLogow = "";
            foreach (CSVTypDanych typy in listaTypow)
            {
                if (typy.klucz == 1)
                    nazwaKolumnyDlaLogow += String.Format("[{0}]", typy.etykieta);
            }
            // This runs before the header narrows listaTypow, so a dictionary is required for each
            // configured dictionary field, even one whose column is absent from the file.
            if (!SprawdzSlowniki())
            {
                ListaWynikowa.Add("Brak słownika");
                return false;
            }
            // The reader is disposed when the method returns, on any path.
            using (TextReader tr = new StreamReader(sciezka, System.Text.Encoding.Default, true))
            {

            // An empty file gives a null header line, and the header analysis then throws.
            string result = AnalizujNaglowekAktualizacja(tr.ReadLine(), co);
            if (result != "OK")
            {
                // For Kontrahent a missing key adds no message, but false is returned in every
                // case other than OK.
                if (result == "BRAKKLUCZA")
                {
                    if (co == "Artykuly")
                    {
                        listaWynikowa.Add("Pierwsze dwie kolumny powinny zawierać: prefiks;indeks");
                    }
                }
                else if (result == "BRAKDANYCH")
                {
                    // BRAKDANYCH means the header holds only the key columns, so there is nothing
                    // to update.
                    listaWynikowa.Add("Brak danych do aktualizacji");
                }
                else
                {
                    listaWynikowa.Add("Nierozpoznana nazwa kolumny: " + result);
                }
                return false;

            }
            if (listaTypow.Count > 0)
            {
                czyPoprawnaCalosc = true;
                CSVReader csv = new CSVReader(tr);
                bool czytaj = true;
                // As in the full import, these are computed on the narrowed list, so poz_GTU is a
                // record position.
                bool czy_GTU = listaTypow.Any(x => x.etykieta.ToUpper() == "PODLEGAGTU");
                bool czy_KodGTU = listaTypow.Any(x => x.etykieta.ToUpper() == "KOD GTU");
                int poz_GTU = listaTypow.FindIndex(x => x.etykieta.ToUpper() == "PODLEGAGTU");
                while (czytaj)
                {
                    bool zawieraNull = false;
                    List<string> dane = csv.DajRekord(srednikKonczacy, out zawieraNull);
                    //źródłowa lista danych, potrzebna z tego powodu że
                    //po porównaniach wartości w oryginalnej liście są podstawiane
                    //pod ID ze słownika
                    List<string> daneSrc = SkopiujListe(dane);
                    if (dane == null)
                    {
                        czytaj = false;
                    }
                    else
                    {
                        bool flaga = true;
                        if (zawieraNull)
                        {
                            listaWynikowa.Add(String.Format("Linia:{0} - Rekord zawiera wartości NULL. Aby wyczyścić pole użyj #-1", csv.Linia));
                            czyPoprawnaCalosc = false;
                            flaga = false;
                        }
                        //Czy liczba pol w wierszu zgadza sie
                        if (listaTypow.Count > dane.Count)
                        {
                            listaWynikowa.Add(String.Format("Linia:{0} - Zbyt Mała liczba pól w rekordzie.\n powinno być: {1} ",
                                 csv.Linia, listaTypow.Count));
                            czyPoprawnaCalosc = false;
                            flaga = false;
                        }
                        if (listaTypow.Count < dane.Count)
                        {
                            listaWynikowa.Add(String.Format("Linia:{0} - Zbyt Duża liczba pól w rekordzie.\n powinno być: {1} ",
                                csv.Linia, listaTypow.Count));
                            czyPoprawnaCalosc = false;
                            flaga = false;
                        }
                        if (flaga)
                        {
                            string klucz = "";
                            for (int i = 0; i < dane.Count; i++)
                            {
                                string temp = dane[i];
                                //wartosci do klucza
                                if (listaTypow[i].klucz == 1)
                                {
                                    klucz += dane[i];
                                }
                                if (i < listaTypow.Count)
                                {
                                    bool wyn = SprawdzFormatPola(temp, listaTypow[i], csv.Linia);
                                    if (listaTypow[i].typ == "int" || listaTypow[i].typ == "decimal")
                                    {
                                        dane[i] = dane[i].Replace(',', '.');
                                        daneSrc[i] = dane[i].Replace(',', '.');
                                    }
                                    if (!wyn)
                                    {
                                        czyPoprawnaCalosc = false;
                                        flaga = false;
                                    }
                                    else
                                    {
                                        // Dictionary fields use the same exact-then-upper-case
                                        // lookup as the full import, but a value missing from the
                                        // dictionary is always an error here.
                                        if (listaTypow[i].slownik == 1)
                                        {
                                            int ID = 0;
                                            if (temp != "" && temp.ToUpper() != "NULL")
                                            {
                                                if (slowniki[listaTypow[i].nazwa].TryGetValue(temp, out ID))
                                                {
                                                    dane[i] = ID.ToString();
                                                    daneSrc[i] = temp;
                                                    if (listaTypow[i].nazwa == "Kod GTU")
                                                    {
                                                        if (czy_GTU)
                                                        {
                                                            dane[i] = dane[poz_GTU] == "T" ? temp : "NULL";
                                                        }
                                                        else
                                                        {
                                                            dane[i] = "";
                                                        }
                                                    }
                                                }
                                                else if (slowniki[listaTypow[i].nazwa].TryGetValue(temp.ToUpper(), out ID))
                                                {
                                                    dane[i] = ID.ToString();
                                                    daneSrc[i] = temp.ToUpper();
                                                    if (listaTypow[i].nazwa == "Kod GTU")
                                                    {
                                                        if (czy_GTU)
                                                        {
                                                            dane[i] = dane[poz_GTU] == "T" ? temp : "NULL";
                                                        }
                                                        else
                                                        {
                                                            dane[i] = "";
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    listaWynikowa.Add(String.Format("Linia:{0}, Pole:{1} - Pozycja \"{2}\" nie występuje w słowniku.",
                                                        csv.Linia, listaTypow[i].etykieta, temp));
                                                    czyPoprawnaCalosc = false;
                                                    flaga = false;
                                                }
                                            }
                                        }
                                        // Turning "0" into "NULL" only changes temp, which the
                                        // check-list test below uses. dane and daneSrc keep "0".
                                        if (listaTypow[i].etykieta.ToUpper() == "ARTYKULKOLOR" && temp == "0")
                                        {
                                            temp = "NULL";
                                        }
                                        if (listaTypow[i].etykieta.ToUpper() == "PODLEGAGTU" && temp == "T" && !czy_KodGTU)
                                        {
                                            listaWynikowa.Add(
                                                String.Format("Linia:{0}, Pole:{1} - Wartość \"{2}\" wymaga kolumny \"Kod GTU\".",
                                                csv.Linia, listaTypow[i].etykieta, temp));
                                            czyPoprawnaCalosc = false;
                                            flaga = false;
                                        }
                                        List<string> tmpLista;
                                        if (check_lista.TryGetValue(listaTypow[i].nazwaDB, out tmpLista))
                                        {
                                            if (!tmpLista.Contains(temp))
                                            {
                                                listaWynikowa.Add(String.Format("Linia:{0}, Pole:{1} - Pozycja \"{2}\" ma błędną wartość.", csv.Linia,
                                                        listaTypow[i].etykieta, temp));
                                                czyPoprawnaCalosc = false;
                                                flaga = false;
                                            }
                                        }
                                    }
                                }
                            }
                            if (klucz != "")
                            {
                                // With repeats allowed, Add finds the key already present and
                                // leaves the set unchanged, and the line is accepted.
                                if (klucz_caly.Zawiera(klucz) && !pozwolWczytacLinieOTymSamymKluczu)
                                {
                                    listaZdublowanych.Add(
                                        String.Format("Linia:{0} - Rekord oznaczony {1}-{2} nie jest unikalny i został pominięty przy imporcie",
                                        csv.Linia, nazwaKolumnyDlaLogow, klucz));
                                    flaga = false;
                                }
                                else
                                {
                                    klucz_caly.Add(klucz);
                                }
                            }
                        }
                        //Dodanie rekordu do importu
                        if (flaga)
                        {
                            listaRekordow.Add(FormatujRekord(dane));
                            listaOryginalnychRekordow.Add(FormatujRekord(daneSrc));
                        }
                    }
                    //Przerwanie walidacji
                    if (bledy > 0)
                    {
                        if (listaWynikowa.Count > bledy)
                        {
                            listaWynikowa.Add("Liczba błedów przekroczyła:" + bledy + ".....");
                            return false;
                        }
                    }
                }
            }
            return czyPoprawnaCalosc;
            }
        }

        /// <summary>
        /// Maps each header column to a field by label, ignoring case through ToUpper, and returns
        /// the first column with no matching field. The field list is then replaced by the matched
        /// fields in header order. The leading key columns are checked last: Artykuly needs Prefiks
        /// and Indeks first plus at least one more column, and Kontrahent needs Skrót or Fiks first
        /// plus at least one more.
        /// </summary>
        private string AnalizujNaglowekAktualizacja(string naglowek, string co)
        {
            // Double quotes are removed and the line is split on ';'. Each resulting name must
            // match a field label.
            string[] polaNaglowka = naglowek.Replace("\"", "").Split(new char[] { ';' });
            List<CSVTypDanych> poleTyp = new List<CSVTypDanych>();
            foreach (string biezacePole in polaNaglowka)
            {
                bool naglowekZnaleziony = false;
                foreach (CSVTypDanych a in listaTypow)
                {
                    if (a.etykieta.ToUpper() == biezacePole.ToUpper())
                    {
                        poleTyp.Add(a);
                        naglowekZnaleziony = true;
                        break;
                    }
                }
                if (!naglowekZnaleziony)
                {
                    return biezacePole;
                }
            }
            // From here on, indexes into listaTypow follow the file's column order. For example, a
            // header "Indeks;Prefiks;Nazwa" puts Indeks at 0 and fails the key check.
            listaTypow = poleTyp;
            if (co == "Artykuly")
            {
                // Two or fewer columns means only the key is present.
                if (listaTypow.Count <= 2)
                {
                    return "BRAKDANYCH";
                }
                if (listaTypow[0].etykieta.ToUpper() != "PREFIKS" || listaTypow[1].etykieta.ToUpper() != "INDEKS")
                {
                    return "BRAKKLUCZA";
                }
            }
            if (co == "Kontrahent")
            {
                if (listaTypow.Count <= 1)
                {
                    return "BRAKDANYCH";
                }
                if (listaTypow[0].etykieta.ToUpper() != "SKRÓT" && listaTypow[0].etykieta.ToUpper() != "FIKS")
                {
                    return "BRAKKLUCZA";
                }
            }
            return "OK";
        }
        /// <summary>
        /// Metoda analizuje nagłówek i sprawdza czy wszystkie kolumny nagłówka zgadzają się z konfiguracją
        /// </summary>
        /// <param name="naglowek">Wiersz z nagłówkiem</param>
        /// <returns>String "OK" w przypadku zgodności lub Kolumna na której wystąpiła nieznana wartość</returns>
        private string AnalizujNaglowek(string naglowek, string co)
        {
            // Parses the header as in the update version, but labels are matched with
            // InvariantCultureIgnoreCase. A column named twice maps to the same field twice.
            string[] polaNaglowka = naglowek.Replace("\"", "").Split(new char[] { ';' });
            List<CSVTypDanych> poleTyp = new List<CSVTypDanych>();
            foreach (string biezacePole in polaNaglowka)
            {
                bool naglowekZnaleziony = false;
                foreach (CSVTypDanych a in listaTypow)
                {
                    if (a.etykieta.Equals(biezacePole, StringComparison.InvariantCultureIgnoreCase))
                    {
                        poleTyp.Add(a);
                        naglowekZnaleziony = true;
                        break;
                    }
                }
                if (!naglowekZnaleziony)
                {
                    return biezacePole;
                }
            }
            // Every mandatory field must appear in the header, compared case-insensitively. The
            // first one missing is returned as "BRAKOBOW|" plus its upper-cased label.
            foreach (CSVTypDanych a in listaTypow)
            {
                if (a.obow == 0)
                    continue;
                bool czy_jest = false;
                foreach (string naglowkowe in polaNaglowka)
                    if (a.etykieta.ToUpper() == naglowkowe.ToUpper())
                    {
                        czy_jest = true;
                        break;
                    }
                if (!czy_jest)
                    return "BRAKOBOW|" + a.etykieta.ToUpper();
            }
            // The narrowing happens only after the mandatory check has passed, because that check
            // walks the full list.
            listaTypow = poleTyp;
            if (co == "Artykuly" ||
                co == "Zamienniki" ||
                co == "Lokalizacje" ||
                co == "ArtykulBaseLinker")
            {
                // These file types need Prefiks and Indeks as the first two columns.
                if (listaTypow[0].etykieta.ToUpper() != "PREFIKS" || listaTypow[1].etykieta.ToUpper() != "INDEKS")
                {
                    return "BRAKKLUCZA";
                }
            }
            if (co == "Kontrahent")
            {
                // Kontrahent needs Skrót first here, while the update version also accepts Fiks.
                if (listaTypow[0].etykieta.ToUpper() != "SKRÓT")
                {
                    return "BRAKKLUCZA";
                }
            }
            return "OK";
        }

        /// <summary>
        /// Metoda zwraca nazwy etykiet pól
        /// </summary>
        /// <returns>Nazwy pól kolumn</returns>
        public string[] DajNaglowki()
        {
            // Returns null rather than an empty array when no fields are known. After a load, the
            // labels follow the file's header order.
            if (listaTypow == null || listaTypow.Count == 0)
                return null;
            List<string> ret = new List<string>();
            foreach (CSVTypDanych a in listaTypow)
            {
                ret.Add(a.etykieta);
            }
            return ret.ToArray();
        }
        /// <summary>
        /// Metoda zamienia nazwy pól bazy danych na nazwy etykiet pól
        /// </summary>
        /// <param name="pole">Nazwa pola bazy danych</param>
        /// <returns>Etykieta pola</returns>
        public string PrzemapujPoleBazyNaEtykiete(string pole)
        {
            // Matches nazwaDB ignoring case through ToUpper and returns the label of the first
            // matching field. A name with no field comes back unchanged.
            foreach (CSVTypDanych dane in listaTypow)
            {
                if (dane.nazwaDB.ToUpper() == pole.ToUpper())
                    return dane.etykieta;
            }
            return pole;
        }
        /// <summary>
        /// Metoda zwraca nazwy pól, tylko do aktualizacji
        /// </summary>
        /// <returns>Nazwy pól kolumn</returns>
        public string[] ZwrocPolaDoAktualizacji()
        {
            // Key fields are left out. The order matches ZwrocTypyPol, so entry n of both arrays
            // describes the same column.
            List<string> ret = new List<string>();
            foreach (CSVTypDanych a in listaTypow)
            {
                if (a.klucz != 1)
                {
                    ret.Add(a.nazwaDB);
                }
            }
            return ret.ToArray();
        }
        /// <summary>
        /// Metoda zwraca typy pól, tylko do aktualizacji
        /// </summary>
        /// <returns>Typy pól kolumn</returns>
        public string[] ZwrocTypyPol()
        {
            // Uses the same filter and order as ZwrocPolaDoAktualizacji, so names and types pair
            // up by index.
            List<string> ret = new List<string>();
            foreach (CSVTypDanych a in listaTypow)
            {
                if (a.klucz != 1)
                {
                    ret.Add(a.typ);
                }
            }
            return ret.ToArray();
        }
        /// <summary>
        /// Metoda zwraca informacje o poglach w formacie CSV (oddzielonych średnikiem)
        /// </summary>
        /// <returns>lista pól i ich informacji</returns>
        public string[] ZwrocInfoOPolach()
        {
            // The first entry is a fixed header row. Each field then adds a line such as
            // "Kaucja;X;" for a mandatory field that is not a dictionary field.
            List<string> ret = new List<string>();
            ret.Add("NAZWA POLA;OBOWIĄZKOWE;SŁOWNIKOWE");
            foreach (CSVTypDanych a in listaTypow)
            {
                ret.Add(a.etykieta + ";" + (a.obow == 1 ? "X" : "") + ";" + (a.slownik == 1 ? "X" : ""));
            }
            return ret.ToArray();
        }
        /// <summary>
        /// Metoda wczytuje konfigurację pól dla importu
        /// </summary>
        private void WczytajKonfiguracje(string plikFormatu)
        {
            // Reads the first table of the XML as field rows of eight columns, the last four
            // parsed as integers. Any failure, including a missing file, is rethrown as one
            // Exception carrying the file name and the inner message.
            try
            {
                if (!File.Exists(plikFormatu))
                    throw new Exception("Brak pliku: " + plikFormatu);
                DataSet ds = new DataSet();
                FileStream file = new FileStream(plikFormatu, System.IO.FileMode.Open);
                ds.ReadXml(file);
                foreach (DataRow d in ds.Tables[0].Rows)
                {
                    string polenaz = (string)d[0];
                    // The first column is the key for the default value, so only fields named
                    // exactly as in wartosciDomyslne get one.
                    string wartDom = this.wartosciDomyslne.ContainsKey(polenaz) ? wartosciDomyslne[polenaz] : null;
                    listaTypow.Add(new CSVTypDanych(d[0].ToString(), d[1].ToString(), d[2].ToString(), d[3].ToString(),
                        int.Parse(d[4].ToString()), int.Parse(d[5].ToString()), int.Parse(d[6].ToString()), int.Parse(d[7].ToString()),
                        wartDom));
                }
                file.Close();
            }
            catch (Exception e)
            {
                throw new Exception("Wystapił problem z odczytem z pliku:" + plikFormatu + Environment.NewLine + e.Message);
            }
            // The loaded values are checked after reading: obow and klucz must be 0 or 1, and typ
            // must be int, decimal or string. Otherwise construction fails.
            foreach (CSVTypDanych a in listaTypow)
            {
                if (a.obow != 0 && a.obow != 1)
                    throw new Exception("Plik:" + plikFormatu + " zawiera niewłaściwą deklarację obligatoryjności pola");
                if (a.typ != "int" && a.typ != "decimal" && a.typ != "string")
                    throw new Exception("Plik:" + plikFormatu + " zawiera niewłaściwą deklarację typu");
                if (a.klucz != 0 && a.klucz != 1)
                    throw new Exception("Plik:" + plikFormatu + " zawiera niewłaściwą deklarację unikalnosci (pole klucz)");
            }
        }

        /// <summary>
        /// Uses the same row mapping as the file version, read through an XmlNodeReader. Afterwards
        /// obow and typ are checked, but klucz is not.
        /// </summary>
        private void WczytajKonfiguracje(XmlDocument xmlDoc)
        {
            try
            {
                DataSet ds = new DataSet();
                XmlNodeReader doc = new XmlNodeReader(xmlDoc);
                ds.ReadXml(doc);
                foreach (DataRow d in ds.Tables[0].Rows)
                {
                    string polenaz = (string)d[0];
                    string wartDom = this.wartosciDomyslne.ContainsKey(polenaz) ? wartosciDomyslne[polenaz] : null;
                    listaTypow.Add(new CSVTypDanych(d[0].ToString(), d[1].ToString(), d[2].ToString(), d[3].ToString(),
                        int.Parse(d[4].ToString()), int.Parse(d[5].ToString()), int.Parse(d[6].ToString()), int.Parse(d[7].ToString()),
                        wartDom));
                }
            }
            catch (Exception e)
            {
                throw new Exception("Wystapił problem z odczytem konfiguracji." + Environment.NewLine + e.Message);
            }
            foreach (CSVTypDanych a in listaTypow)
            {
                if (a.obow != 0 && a.obow != 1)
                    throw new Exception("Plik zawiera niewłaściwą deklarację obligatoryjności pola");
                if (a.typ != "int" && a.typ != "decimal" && a.typ != "string")
                    throw new Exception("Plik zawiera niewłaściwą deklarację typu");
            }
        }
        /// <summary>
        /// Metoda sprawdzająca poprawność formatu pola
        /// </summary>
        /// <param name="pole">Wartośc pola</param>
        /// <param name="typDanych">obiekt z danymi o polu (typDanych, klucz, ...)</param>
        /// <param name="pozLinia">Pozycja w pliku </param>
        /// <returns>true/false</returns>
        private bool SprawdzFormatPola(string pole, CSVTypDanych typDanych, int pozLinia)
        {
            // Checks one field's text. An empty mandatory field without a default fails, and an
            // empty field with a default is checked as that default. The value must then fit its
            // declared type. Each failure adds one message and returns false.
            string typ = typDanych.typ;
            if (typDanych.obow == 1 && pole.Length == 0 && String.IsNullOrEmpty(typDanych.wartoscDomyslna))
            {
                listaWynikowa.Add(String.Format("Linia:{0} Pole:{1} - Pole nie może być puste", pozLinia, typDanych.etykieta));
                return false;
            }
            // pole is a local copy, so the default used here does not reach the caller's record.
            if (!String.IsNullOrEmpty(typDanych.wartoscDomyslna) && String.IsNullOrEmpty(pole))
                pole = typDanych.wartoscDomyslna;

            switch (typ)
            {
                case "string":
                    // Only string fields have a length limit. For example, with znaki 10 an
                    // 11-character value fails.
                    if (pole.Length > typDanych.znaki)
                    {
                        listaWynikowa.Add(String.Format("Linia:{0} Pole:{1} - Zbyt duża ilość znaków w polu", pozLinia, typDanych.etykieta));
                        return false;
                    }
                    break;
                case "int":
                    // An int field fails when it has text, or is mandatory, and does not parse as
                    // Int32. Dictionary fields skip this test, because their text is replaced by
                    // an ID later.
                    if (((pole != "" || typDanych.obow == 1) && !CzyInt(pole)) && typDanych.slownik == 0)
                    {
                        listaWynikowa.Add(String.Format("Linia:{0} Pole:{1} - Typ danych niezgodny z deklaracją(int)", pozLinia, typDanych.etykieta));
                        return false;
                    }
                    break;
                case "decimal":
                    // An empty optional field passes. Otherwise the value must parse as decimal in
                    // the current culture, before the caller turns commas into dots.
                    if (pole != "" || typDanych.obow == 1)
                    {
                        if (!CzyDecimal(pole))
                        {
                            listaWynikowa.Add(String.Format("Linia:{0} Pole:{1} - Typ danych niezgodny z deklaracją(decimal)", pozLinia, typDanych.etykieta));
                            return false;
                        }
                    }
                    break;
            }
            return true;
        }
        /// <summary>
        /// The single-argument TryParse accepts surrounding white space and a sign, uses the
        /// current culture, and fails on null or on values outside the Int32 range.
        /// </summary>
        private bool CzyInt(string val)
        {
            int temp;
            return Int32.TryParse(val, out temp);
        }
        /// <summary>
        /// Uses the single-argument Decimal.TryParse, so the current culture decides the decimal
        /// and group separators.
        /// </summary>
        private bool CzyDecimal(string val)
        {
            decimal temp;
            return Decimal.TryParse(val, out temp);
        }

        /// <summary>
        /// Joins the fields with '|' without escaping. For example, ["AB","123"] gives "AB|123".
        /// </summary>
        private string FormatujRekord(List<string> listaPol)
        {
            return String.Join("|", listaPol.ToArray());
        }
        /// <summary>
        /// Returns true when every dictionary field in the current list has a registered dictionary
        /// under its nazwa. A list without dictionary fields always passes.
        /// </summary>
        private bool SprawdzSlowniki()
        {
            foreach (CSVTypDanych c in listaTypow)
            {
                if (c.slownik == 1)
                {
                    if (!slowniki.ContainsKey(c.nazwa))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// List kept in ascending order by the default comparer and used as a set of keys with
        /// binary-search lookups.
        /// </summary>
        private class SortLista<T> : List<T>
        {
            /// <summary>
            /// Hides List.Add. A missing item is inserted at the complement of the BinarySearch
            /// result to keep the order, and an item already present is not added again. It returns
            /// the search result, which is negative when the item was inserted; e.g. adding "B" to
            /// ["A","C"] returns ~1, that is -2, and inserts at 1.
            /// </summary>
            public new int Add(T item)
            {
                int i = BinarySearch(item);
                if (i < 0) Insert(~i, item);
                return i;
            }
            /// <summary>
            /// This is a binary search, so the result is only correct while the list stays sorted,
            /// which Add maintains.
            /// </summary>
            public bool Zawiera(T item)
            {
                if (BinarySearch(item) >= 0)
                    return true;
                else
                    return false;
            }
            public SortLista() { }
        }
    }

}
