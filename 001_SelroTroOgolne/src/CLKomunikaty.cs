/*
 * Holds the program's numbered interface texts and shows them in Windows Forms message boxes and
 * file dialogs. The constructor registers three 10000-slot arrays in wersje under the keys "pl",
 * "en" and "cs", then fills the Polish one with fixed texts keyed by index. ZwrocTekst picks an
 * array from the current thread's UI culture, falls back to the Polish slot when the chosen one is
 * null or empty, and can cut characters off the end. Each message-box helper takes its caption
 * from indices 112 to 115, raises the open form named FmMain before and after the box, and returns
 * the button the user pressed where the box asks a question. The logger and file-path members
 * route their work through these same helpers and the common open and save dialogs.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics.Eventing.Reader;
using System.Runtime.CompilerServices;
 using System.Threading;
using SelroTro.Ogolne.Abstractions;
using SelroTro.Ogolne.Abstractions.Files;
using SelroTro.Ogolne.Exceptions.Files;
using SelroTro.Ogolne.Interfaces;

namespace SelroTro.Ogolne
{
    /// <summary>
    /// One object serves text lookup, message boxes, logging and file-path choice. Its only state
    /// is the culture table with its three arrays and the open-forms collection, so the box helpers
    /// rely on a form named FmMain being open whenever they are called.
    /// </summary>
    public class CLKomunikaty : ILogger, IPathToFileManager, ICLKomunikaty
    {
        #region Komunikaty
        /// <summary>
        /// Maps a culture key to its string array. ZwrocTekst casts each value to string[], so
        /// storing anything else under "pl", "en" or "cs" makes every lookup for that culture throw
        /// InvalidCastException. The field is public, so code outside the class can read or swap
        /// the arrays.
        /// </summary>
        public Hashtable wersje;
        /// <summary>
        /// Polish texts by index. The highest index assigned is 2326, so most of the 10000 slots
        /// stay null; ZwrocTekst returns string.Empty for a null slot, and an id of 10000 or more,
        /// or a negative id, throws IndexOutOfRangeException.
        /// </summary>
        private readonly string[] polski = new string[10000];
        /// <summary>
        /// Nothing in this class writes to the English array, so any slot left null or empty here
        /// makes ZwrocTekst fall back to the Polish slot with the same index. It has the same size
        /// as polski, so any id that is valid for Polish also reaches the fallback here instead of
        /// throwing first.
        /// </summary>
        private readonly string[] english = new string[10000];
        /// <summary>
        /// Same rules as the English array: nothing here writes to it, and each empty or null slot
        /// falls back to the Polish text with the same index.
        /// </summary>
        private readonly string[] czeski = new string[10000];

        /// <summary>
        /// Assigns the Polish texts by index. The constructor runs it once, after the arrays are
        /// already registered in wersje. The indices are not contiguous. A few indices are assigned
        /// twice, and because the statements run top to bottom, the later text is the one kept.
        /// Apart from those repeats, the order of the statements does not matter.
        /// </summary>
        private void WypelnijKomunikaty()
        {
            // Indices 0 to 24 hold the fields of a new-contractor form: tabs, name, address,
            // contact and remarks, plus Save and Cancel. Several labels end in a colon.
            // ZwrocTekst(13, 1) turns "Powiat:" (7 characters) into "Powiat" (6), which reuses a
            // label without its colon.
            polski[0] = "Nowy kontrahent";
            polski[1] = "Ogólne";
            polski[2] = "Obsługa";
            polski[3] = "Dane podstawowe";
            polski[4] = "Adres";
            polski[5] = "Kontakt";
            polski[6] = "Kontrahent aktywny";
            polski[7] = "Skrót nazwy";
            polski[8] = "Nazwa";
            polski[9] = "Pośrednik";
            polski[10] = "Miejscowość";
            polski[11] = "Ulica nr";
            polski[12] = "Kod pocztowy";
            polski[13] = "Powiat:";
            polski[14] = "Województwo:";
            polski[15] = "Państwo:";
            polski[16] = "Telefony:";
            polski[17] = "Kierunkowy:";
            polski[18] = "Fax:";
            polski[19] = "E-mail 1:";
            polski[20] = "E-mail 2:";
            polski[21] = "Uwagi";
            polski[22] = "Uwagi umieszczone na LZ";
            polski[23] = "Zapisz";
            polski[24] = "Anuluj";

            // Indices 25 to 28 are a heading and three contractor kinds: domestic, EU and non-EU.
            // Code refers to each one by its index, so moving a text to another slot changes what
            // every caller of that index shows.
            polski[25] = "Rodzaj kontrahenta";
            polski[26] = "Krajowy";
            polski[27] = "Unijny";
            polski[28] = "Nieunijny";

            // Indices 29 to 34 label currency, the cyvedor number, the customer prefix, handling,
            // factor and delivery confirmation. 30 to 32 end in a colon, so they can be trimmed
            // with the second ZwrocTekst argument.
            polski[29] = "Waluta";
            polski[30] = "Numer cyvedor:";
            polski[31] = "Prefiks klientów:";
            polski[32] = "Obsługa:";
            polski[33] = "Faktor";
            polski[34] = "Potwierdzanie dostaw";

            // Indices 35 to 38 hold priority, route, region and potential. The word at 35 appears
            // again at 290 and 497 as separate slots, so changing one leaves the others as they
            // are.
            polski[35] = "Priorytet";
            polski[36] = "Trasa";
            polski[37] = "Region";
            polski[38] = "Potencjał:";

            // Indices 39 to 42 are yes/no options about sharing electronic invoices, selling
            // prefixes that are not offered, and e-mailing invoices or LZ documents.
            polski[39] = "Udostępnianie faktur elektronicznych";
            polski[40] = "Sprzedaż prefiksów nieoferowanych";
            polski[41] = "Wysyłanie e-maili z fakturami";
            polski[42] = "Wysyłanie e-maili z dokumentami LZ";

            // Index 43 labels the send format. Indices 44 to 47 name the base for computing a
            // negative discount: FIFO purchase price, base price or retail price.
            polski[43] = "Format wysyłania:";
            polski[44] = "Wyliczanie ujemnego rabatu";
            polski[45] = "Względem ceny zakupu FIFO";
            polski[46] = "Względem ceny bazowej";
            polski[47] = "Względem ceny detalicznej";

            // Indices 48 to 52 list the block modes: always unblocked, always blocked, by the
            // given settings, and blocked by tax number.
            polski[48] = "Rodzaj blokady";
            polski[49] = "Odblokowany bezwzględnie";
            polski[50] = "Zablokowany bezwzględnie";
            polski[51] = "Zgodnie z podanymi ustawieniami";
            polski[52] = "Blokada względem NIP";

            // Indices 53 to 58 cover credit checks: allowed and current invoice overdue time and
            // unpaid gross amount. Index 56 is the bare unit "dni" (days) that sits next to the
            // overdue fields.
            polski[53] = "Ważna LZ jako wierzytelność";
            polski[54] = "Dopuszczalne przeterminowanie faktury:";
            polski[55] = "Dopuszczalna kwota niespłacona brutto:";
            polski[56] = "dni";
            polski[57] = "Aktualne przeterminowanie faktury:";
            polski[58] = "Aktualna kwota niespłacona brutto:";

            // Indices 59 to 65 are the temporary-unblock choices: none, one day for cash, until a
            // date, until an invoice, plus two short identifiers.
            polski[59] = "Odblokowanie czasowe";
            polski[60] = "Brak";
            polski[61] = "Jednodniowe na gotówkę";
            polski[62] = "Terminowe do:";
            polski[63] = "Do faktury";
            polski[64] = "FIKS";
            polski[65] = "Pin";

            // Indices 66 to 69 label company data: firm, tax number, statistical number and the
            // accounting account.
            polski[66] = "Firma";
            polski[67] = "NIP";
            polski[68] = "REGON:";
            polski[69] = "Konto FK:";

            polski[70] = "Posiadanie dokumentów";
            polski[71] = "Płatności";
            polski[72] = "Uwagi umieszczone na fakturze";

            // Indices 73 to 79 describe payment terms: method, deferral days, fixed date, month
            // and day of payment, and cash discount. Indices 78 and 79 end in "%:", so
            // ZwrocTekst(78, 2) leaves "Skonto " with its trailing space.
            polski[73] = "Sposób płatności";
            polski[74] = "Płatność odroczona o:";
            polski[75] = "Płatność na datę:";
            polski[76] = "Miesiąc płatności (od daty wystawienia):";
            polski[77] = "Dzień miesiąca, kiedy płatność:";
            polski[78] = "Skonto %:";
            polski[79] = "+ dla gotówki %:";

            // Indices 80 to 82 belong to the delivery-confirmation duty: the switch, its start
            // date and the number of days allowed to confirm.
            polski[80] = "Kontrahent ma obowiązek potwierdzania dostaw";
            polski[81] = "Data początkowa potwierdzania:";
            polski[82] = "Ilość dni na potwierdzenie dostawy:";

            // Indices 83 to 85 offer the ordering modes: the catalogue orders everything, or it
            // orders only the quantities the partner gives.
            polski[83] = "Tryb zamawiania klientów";
            polski[84] = "Katalog zamawia wszystko";
            polski[85] = "Katalog zamawia ilości podane przez partnera";

            // Indices 86 to 90 are the parameters tab and the insurance kinds: insured with a
            // limit, not subject to insurance, and insured without a name.
            polski[86] = "Parametry";
            polski[87] = "Rodzaj ubezpieczenia";
            polski[88] = "Ubezpieczony z limitem";
            polski[89] = "Niepodlegający ubezpieczeniu";
            polski[90] = "Ubezpieczony nienazwany";

            // Indices 91 to 96 are validation and save errors for the contractor form. The wording
            // "Wystąpił błąd podczas zapisu ... Skontaktuj się z administratorem." at 96 returns
            // for many other entities further down, each in its own slot.
            polski[91] = "Pole 'Skrót nazwy' nie może być puste";
            polski[92] = "Podany 'Skrót nazwy' już istnieje.";
            polski[93] = "Błędna wartość w polach 'Skonto'";
            polski[94] = "Błędna wartość w polu 'Dopuszczalne przeterminowanie faktury'";
            polski[95] = "Błędna wartość w polu 'Dopuszczalna kwota niespłacona brutto'";
            polski[96] = "Wystąpił błąd podczas zapisu kontrahenta. Skontaktuj się z administratorem.";

            polski[97] = "Dodaj";
            polski[98] = "Edytuj / Przeglądaj";
            polski[99] = "Usuń";
            // Index 100 holds a {0} placeholder and has to be formatted before it is shown:
            // PrzygotujKomunikat(ZwrocTekst(100), "ABC") gives "Czy chcesz usunąć kontrahenta
            // ABC?". Passing the raw text to Pytanie would show a literal {0}.
            polski[100] = "Czy chcesz usunąć kontrahenta {0}?";
            polski[101] = "Wystąpił błąd podczas usuwania kontrahenta. Skontaktuj się z administratorem.";
            polski[102] = "Data utworzenia";

            // Asks whether to reload current data after another user changed the contractor.
            // Indices 127 and 226 ask the same for a discount and an article.
            polski[103] = "Kontrahent został zmodyfikowany przez innego użytkownika. Czy chcesz odczytać aktualne dane?";

            // Indices 104 to 111 are list filters (all, active only, contractors' customers) and
            // the labels of a contractor picker with its close and choose buttons.
            polski[104] = "Wszyscy";
            polski[105] = "Tylko aktywni";
            polski[106] = "Klienci kontrahentów";
            polski[107] = "Kontrahent";
            polski[108] = "Wybór kontrahentów";
            polski[109] = "Zamknij";
            polski[110] = "Wybierz";
            polski[111] = "Kontrahenci";

            //PYTANIE,START
            polski[112] = "Pytanie";
            // Indices 112 to 115 are the captions of every message box this class shows: 112 for
            // questions, 113 for information, 114 for errors and 115 for warnings. Changing or
            // moving them changes the title bar of all those dialogs.
            polski[113] = "Informacja";
            polski[114] = "Błąd";
            polski[115] = "Uwaga";
            //PYTANIE,STOP

            polski[116] = "Edycja kontrahenta";
            // Indices 116 and 117 are window titles for editing a contractor and a customer.
            polski[117] = "Edycja klienta";

            // Indices 119 to 121 are status banners in capitals for unblocked, blocked and
            // temporarily unblocked contractors. Index 1093 adds a cash-unblocked banner in the
            // same style.
            polski[118] = "Aktualnie niepotwierdzone w terminie dostawy (dokumenty WZ):";
            polski[119] = "KONTRAHENT ODBLOKOWANY";
            polski[120] = "KONTRAHENT ZABLOKOWANY";
            polski[121] = "KONTRAHENT ODBLOKOWANY CZASOWO";

            // Indices 122 to 128 cover discounts: the tab, group, value, edit title, save error,
            // concurrent-change question and special rate for the markup.
            polski[122] = "Rabaty";
            polski[123] = "Grupa rabatowa";
            polski[124] = "Rabat";
            polski[125] = "Edytuj rabat";
            polski[126] = "Wystąpił błąd podczas zapisu rabatu. Skontaktuj się z administratorem.";

            polski[127] = "Rabat został zmodyfikowany przez innego użytkownika. Czy chcesz odczytać aktualne dane?";
            polski[128] = "Kurs specjalny dla narzutu";

            // Indices 129 and 130 are the import and export discounts commands.
            polski[129] = "Importuj rabaty";
            polski[130] = "Eksportuj rabaty";

            // Indices 131 to 137 head a change-log view: details, change date, user, log title,
            // field name, new value and previous value.
            polski[131] = "Szczegóły";
            polski[132] = "Data zmiany";
            polski[133] = "Użytkownik";
            polski[134] = "Dziennik zmian";
            polski[135] = "Nazwa pola";
            polski[136] = "Wartość";
            polski[137] = "Poprzednio";

            // Indices 138 to 167 label the fields of an article card. Index 161 repeats the text
            // of 123 and 170 repeats 157; each is its own slot, so callers keep their index even
            // when the words match.
            polski[138] = "Kod";
            polski[139] = "Nazwa szczegółowa";
            polski[140] = "Prefiks";
            polski[141] = "Indeks";
            polski[142] = "Nr oryginału";
            polski[143] = "Nr dostawcy";
            polski[144] = "Nr cyvedor";
            polski[145] = "Producent";
            polski[146] = "Dostawca";
            polski[147] = "Oferowany";
            polski[148] = "Aktywny";
            polski[149] = "Inne";
            polski[150] = "Jednostka miary";
            polski[151] = "PKWiU";
            polski[152] = "Rotacja";
            polski[153] = "Taryfa celna";
            polski[154] = "Nr Hbase";
            polski[155] = "Stany magazynowe";
            polski[156] = "Dane księgowe";
            polski[157] = "Kaucja";
            polski[158] = "Przelicznik dla EUR";
            polski[159] = "Cena bazowa";
            polski[160] = "Stawka Vat";
            polski[161] = "Grupa rabatowa";
            polski[162] = "Marża";
            polski[163] = "Podstawowa cena zbytu";
            polski[164] = "Bank zastawu";
            polski[165] = "Kod kreskowy";
            polski[166] = "Zastąpiony";
            polski[167] = "Uwagi";

            // Indices 168 to 174 name the article types: transport, deposit, advertising, storage,
            // service and ordinary goods.
            polski[168] = "Typ towaru";
            polski[169] = "Transport";
            polski[170] = "Kaucja";
            polski[171] = "Reklamowy";
            polski[172] = "Przechowalnia";
            polski[173] = "Usługa";
            polski[174] = "Zwykły towar";

            // Indices 175 to 183 cover extra article data: additional numbers, description,
            // pallet, ordered, sale and package quantities, keeper, warehouse locations and
            // country code.
            polski[175] = "Dodatkowe numery";
            polski[176] = "Opis";
            polski[177] = "Ilość z palety";
            polski[178] = "Ilość zamówiona";
            polski[179] = "Ilość sprzedażna";
            polski[180] = "Ilość w opakowaniu";
            polski[181] = "Opiekun";
            polski[182] = "Lokalizacje magazynowe";
            polski[183] = "Kod kraju";

            // Indices 184 to 204 serve a document register: columns for number, dates, amounts and
            // status, the document kinds, switching into and out of a user's context, and the
            // status values valid, deleted, in preparation, not printed, original and copy.
            polski[184] = "Dokumenty";
            polski[185] = "Kartoteka dokumentów";
            polski[186] = "Numer księgowy";
            polski[187] = "Data wystawienia";
            polski[188] = "Skrót kontrahenta";
            polski[189] = "Netto";
            polski[190] = "Brutto";
            polski[191] = "Termin płatności";
            polski[192] = "Status";
            polski[193] = "Wydrukowany";
            polski[194] = "Faktury";
            polski[195] = "LZ";
            polski[196] = "PZ";
            polski[197] = "Przejdź w kontekst użytkownika";
            polski[198] = "Wyłącz kontekst użytkownika";
            polski[199] = "Ważny";
            polski[200] = "Skasowany";
            polski[201] = "W przygotowaniu";
            polski[202] = "Niewydrukowany";
            polski[203] = "Oryginał";
            polski[204] = "Kopia";

            // Indices 205 to 219 label an article list: symbol, active, default, last and FIFO
            // prices, detail and purchase price, stock columns and the unit abbreviation.
            polski[205] = "Artykuly";
            polski[206] = "Lista Artykułów";
            polski[207] = "Symbol";
            polski[208] = "Aktywna";
            polski[209] = "Domyślna";
            polski[210] = "Ostatnia";
            polski[211] = "Fifo";
            polski[212] = "Prefiks_Indeks";
            polski[213] = "Detal";
            polski[214] = "Cena zakupu";
            polski[215] = "Stan całk.";
            polski[216] = "Stan-Rez.";
            polski[217] = "Depozyt";
            polski[218] = "Zamówione";
            polski[219] = "jm.";

            // Index 220 has no trailing space, so a caller that appends a name has to add its own
            // separator. Index 221 holds a {0} placeholder for the article.
            polski[220] = "Brak dokumentów dla";
            polski[221] = "Czy chcesz usunąć artykuł {0}";
            polski[222] = "Artykuł jest powiązany z dokumentami w bazie danych, nie można go usunąć.";
            polski[223] = "Edycja artykułu";
            polski[224] = "Kopia artykułu";
            polski[225] = "Podany Prefiks Indeks już istnieje";
            
            // Indices 226 and 227 are the concurrent-change question and the save error for an
            // article.
            polski[226] = "Artykuł został zmodyfikowany przez innego użytkownika. Czy chcesz odczytać aktualne dane?";
            polski[227] = "Wystąpił błąd podczas zapisu artykułu. Skontaktuj się z administratorem.";

            // Indices 228 to 242 are columns of a documents view: numbers, source and target LZ,
            // date and time, quantity, remaining, currency, rate and PLN amounts.
            polski[228] = "Dokumenty dla";
            polski[229] = "Nr dokumentu";
            polski[230] = "LZ źródłowy";
            polski[231] = "Nr faktury";
            polski[232] = "Data";
            polski[233] = "Czas";
            polski[234] = "Ilość";
            polski[235] = "Pozostało";
            polski[236] = "Waluta";
            polski[237] = "Kurs";
            polski[238] = "LZ docelowy";
            polski[239] = "Netto PLN";
            polski[240] = "Podstawa";
            polski[241] = "Vat PLN";
            polski[242] = "Brutto PLN";
            
            // Indices 243 and 244 are the net price and net value columns.
            polski[243] = "Cena Netto";
            polski[244] = "Wart. Netto";

            // Indices 245 to 251 cover substitutes and date ranges. Index 246 asks with {0}
            // whether to add a substitute, and 251 reports that no documents were found for the
            // chosen date.
            polski[245] = "Zamienniki dla";
            polski[246] = "Brak zmienników {0}. Czy chcesz dodac zamiennnik ?";
            polski[247] = "Cena po rabacie"; 
            polski[248] = "Kopiuj";
            polski[249] = "Zamienniki";
            polski[250] = "Wybierz zakres dat";
            polski[251] = "Nie znaleziono dokumentów na wybraną datę.";

            // Indices 252 to 255 are edit, import, export and edit profiles. Indices 256 to 265
            // are not assigned here, so ZwrocTekst returns string.Empty for them.
            polski[252] = "Edytuj";
            polski[253] = "Importuj";
            polski[254] = "Eksportuj";
            polski[255] = "Edytuj profile";            
            
            // Indices 266 to 270 handle discount groups. Index 268 asks with {0} whether to open
            // an existing group, and 269 asks whether to delete it; both need PrzygotujKomunikat.
            polski[266] = "Wystąpił błąd podczas zapisu grupy rabatowej. Skontaktuj się z administratorem.";
            polski[267] = "Wystąpił błąd podczas edycji grupy rabatowej. Skontaktuj się z administratorem.";
            polski[268] = "Grupa rabatowa {0} juz istnieje czy chcesz przejsc do edycji";
            polski[269] = "Czy chcesz usunąć grupe rabatową {0}";
            polski[270] = "Wystąpił błąd podczas usuwania grupy rabatowej. Skontaktuj się z administratorem.";

            // Indices 271 to 277 handle factors. Indices 273 and 274 take the factor name as {0},
            // and 277 explains that a factor still linked to a contractor or document cannot be
            // deleted.
            polski[271] = "Nazwa faktora";
            polski[272] = "Zewnętrzny";
            polski[273] = "Faktor {0} juz istnieje czy chcesz przejsc do edycji";
            polski[274] = "Czy chcesz usunąć faktora {0}";
            polski[275] = "Wystąpił błąd podczas zapisu faktora. Skontaktuj się z administratorem.";
            polski[276] = "Wystąpił błąd podczas edycji faktora. Skontaktuj się z administratorem.";
            polski[277] = "Nie można usunąć faktora. Faktor jest przypisany do kontrahenta lub dokumentu.";

            // Indices 278 to 289 cover exchange-rate tables: the kinds of rates, the table number,
            // special rates, and edit, save and delete errors. Index 288 takes the table name as
            // {0}, and 287 and 289 report a missing or a current table.
            polski[278] = "Kursy NBP";
            polski[279] = "Kursy dla eksportu";
            polski[280] = "Kursy dla detalu";
            polski[281] = "Numer tabeli";
            polski[282] = "Kursy specjalne";

            polski[283] = "Wystapił błąd podczas edycji kursu. Skontaktuj się z administratorem.";
            polski[284] = "Wystąpił błąd podczas edycji tabeli kursów. Skontaktuj sie z administratorem";
            polski[285] = "Wystąpił błąd podczas zapisu tabeli kursów. Skontaktuj sie z administratorem";
            polski[286] = "Wystąpił błąd podczas usuwania tabeli kursów. Skontaktuj sie z administratorem";

            polski[287] = "Brak aktualnej tabeli NBP";
            polski[288] = "Czy chcesz usunąć tabele kursów {0}";
            polski[289] = "Tabela kursów NBP jest aktualna";

            polski[290] = "Priorytet";

            // Indices 291 to 295 are the errors for editing a discount and for adding, deleting
            // and editing a discount profile.
            polski[291] = "Wystąpił błąd podczas edycji rabatu. Skontaktuj się z administratorem.";
            polski[292] = "Profil rabatowy";
            polski[293] = "Wystąpił błąd podczas dodawania profilu. Skontaktuj się z administratorem.";
            polski[294] = "Wystąpił błąd podczas usuwania profilu. Skontaktuj się z administratorem.";
            polski[295] = "Wystąpił błąd podczas edycji profilu. Skontaktuj się z administratorem.";

            // Indices 296 to 298 are warehouse, warehouse data and selling price.
            polski[296] = "Magazyn";
            polski[297] = "Dane magazynowe";

            polski[298] = "Cena zbytu";

            // 299,300 - Edycja faktora  
            polski[299] = "Edycja faktora";
            polski[300] = "Edycja grupy rabatowej";
            polski[301] = "Edycja jednostki miary";
            polski[302] = "Edycja kursu";
            polski[303] = "Edycja profliu";
            polski[304] = "Edycja tabeli kursów";
            polski[305] = "Faktorzy";
            polski[306] = "Grupy rabatowe";
            polski[307] = "Jednostki miar";
            polski[308] = "Profile rabatów";
            polski[309] = "Tabele kursów"; 

            // Indices 310 and 311 are a profile-import command and the corrected-number label.
            polski[310] = "Importuj pofil";
            polski[311] = "Numer korygowanej";

            // Indices 312 to 319 are corrections, return days, sales document kinds (invoice and
            // fitting) and an overwrite question. Index 317 keeps a space before its question
            // mark, and that space is part of the returned text.
            polski[312] = "Korekty";
            polski[313] = "Zwrot do (dni)";

            polski[314] = "Dokument sprzedaży";
            polski[315] = "Faktura";
            polski[316] = "Przymiarka";

            polski[317] = "Czy chcesz nadpisać istniejące rabaty ?";
            polski[318] = "Odbiorca";
            polski[319] = "Typ kontrahenta";

            // Indices 320 to 325 are receipts and short document-kind codes, plus surplus and
            // shortage abbreviations at 324 and 325.
            polski[320] = "Paragony";

            polski[321] = "RW";

            polski[322] = "Korekty do paragonów";

            polski[323] = "ZD";

            polski[324] = "Nadw. R";
            polski[325] = "Nied. R";

            // Indices 326 to 344 belong to user management: person data, login fields, profile,
            // access lock, the permission areas and window titles.
            polski[326] = "Zarządzanie użytkownikami";
            polski[327] = "Imię i Nazwisko";
            polski[328] = "Skrót";
            polski[329] = "Profil";
            polski[330] = "Email";
            polski[331] = "Telefon";
            polski[332] = "UŻYTKOWNIK ZABLOKOWANY";
            polski[333] = "Login";
            polski[334] = "Hasło";
            polski[335] = "WinLogin";
            polski[336] = "Profil użytkownika";
            polski[337] = "Blokada dostępu";
            polski[338] = "Administrator";
            polski[339] = "Obsługa kontrahenta";
            polski[340] = "Obsługa artykułu";
            polski[341] = "Uprawnienia";
            polski[342] = "Uzytkownicy";
            polski[343] = "Obsługa użytkowników";
            polski[344] = "Edycja użytkownika";

            // Indices 345 to 348 are the duplicate-login error, a save error, the refusal to
            // delete a user who has created documents, and the delete question with {0}.
            polski[345] = "Użytkownik o podanej parze login, hasło już istnieje.";
            polski[346] = "Wystąpił błąd podczas zapisu użytkownika. Skontaktuj się z administratorem.";
            polski[347] = "Użytkownik utworzył dokumenty. Nie można go skasować.";
            polski[348] = "Czy chcesz usunąć użytkownika {0}?";

            // Indices 349 to 354 are article, retail price, price list, discount calculator, wrong
            // password and access data.
            polski[349] = "Artykuł";
            polski[350] = "Cena detaliczna";
            polski[351] = "Cennik";
            polski[352] = "Kalkulator rabatów";

            polski[353] = "Błędne hasło";
            polski[354] = "Dane dostępowe";

            // Indices 355 to 367 cover stock transfer, gross price, deviation, item counts, linked
            // document, deliveries, returns, transfers, cash discount with and without it, and
            // annotations.
            polski[355] = "MM"; 
            polski[356] = "Cena Brutto";
            polski[357] = "Odchylenie";

            polski[358] = "Liczba pozycji";
            polski[359] = "Pozycje na dokumencie";

            polski[360] = "Dokument powiązany";

            polski[361] = "Dostawy";
            polski[362] = "Zwroty";
            polski[363] = "Przesunięcia";
            polski[364] = "Skonto";
            polski[365] = "ze skontem";
            polski[366] = "bez skonta";
            polski[367] = "Adnotacje";
  
            // Indices 368 to 378 are document detail labels: transaction and rate dates, rate
            // table, printing remarks, append, text, order number, correction and its title.
            polski[368] = "Dane";
            polski[369] = "Szczegóły dokumentu";
            polski[370] = "Data transakcji";
            polski[371] = "Data kursu";
            polski[372] = "Tabela NBP";
            polski[373] = "Drukowanie uwag";
            polski[374] = "Dopisz";
            polski[375] = "Tekst";
            polski[376] = "Numer zlecenia";
            polski[377] = "Korekta"; 
            polski[378] = "Tytuł korekty";

            // Indices 379 to 384 handle discount profiles. Indices 379 to 381 repeat the wording
            // of 293 to 295 in separate slots, and 384 takes the profile name as {0}.
            polski[379] = "Wystąpił błąd podczas zapisu profilu. Skontaktuj się z administratorem.";
            polski[380] = "Wystąpił błąd podczas edycji profilu. Skontaktuj się z administratorem.";
            polski[381] = "Wystąpił błąd podczas usuwania profilu. Skontaktuj się z administratorem.";
            polski[382] = "Dodaj/Edytuj Profil";
            polski[383] = "Nazwa grupy";
            polski[384] = "Czy chcesz usunąć profil {0} ?";

            // Index 385 reports a failed permission save. Indices 386 and 387 take a name as {0};
            // in 387 the placeholder sits between spaces inside quotes, so the formatted text
            // reads "' name '".
            polski[385] = "Wystapił bład podczas zapisu uprawnien. Skontaktuj się z administratorem";
            polski[386] = "Analiza kontrahenta {0}";
            polski[387] = "Uprawnienia dla profilu ' {0} ' zostały zapisane";

            // Indices 388 and 389 are the quantity and net price before a correction.
            polski[388] = "Ilość przed";
            polski[389] = "Cena netto przed";

            // Indices 390 to 402 cover analyses, receipts, prefixes with their duplicate, save and
            // delete messages (395 takes {0}), and the prefix fields for converter, margin,
            // delivery time and days of stock.
            polski[390] = "Analizy";
            polski[391] = "Paragon";

            polski[392] = "Rozchody";
            polski[393] = "Podany Prefiks już istnieje";
            polski[394] = "Wystąpił błąd podczas zapisu prefiksu. Skontaktuj się z administratorem.";
            polski[395] = "Czy chcesz usunąć prefiks {0} ?";
            polski[396] = "Wystąpił błąd podczas usuwania prefiksu. Skontaktuj się z administratorem.";

            polski[397] = "Przelicznik";
            polski[398] = "Marza";
            polski[399] = "Czas dostawy";   
            polski[400] = "Liczba dni zapasu";
            polski[401] = "Prefiksy";
            polski[402] = "Edycja Prefiksu";

            //Magazyn
            polski[403] = "Numer magazynu";
            // Indices 403 to 414 belong to warehouse setup: number, whether it counts for
            // purchases, sales, online sales and stock-taking, central or branch, and the delete
            // question with {0} at 411.
            polski[404] = "Uwzglądnij przy zakupach";
            polski[405] = "Uwzględnij przy sprzedaży";
            polski[406] = "Uwzględnij przy sprzedaży online";
            polski[407] = "Uwzglednij przy remanencie";
            polski[408] = "Magazyn centralny";
            polski[409] = "Filia";
            polski[410] = "Nr magazynu";

            polski[411] = "Czy chcesz usunąć magazyn {0} ?";
            polski[412] = "Wystąpił błąd podczas usuwania magazynu. Skontaktuj się z administratorem.";
            polski[413] = "Wystąpił błąd podczas zapisu magazynu. Skontaktuj się z administratorem.";
            polski[414] = "Obsługa magazynów";


            //Raport Sprzedazy            
            polski[415] = "PLN";
            // Indices 415 to 417 are the currency code, the sales report title and the author
            // column.
            polski[416] = "Raport sprzedaży";
            polski[417] = "Utworzył";

            // Indices 418 to 420 are the rotation-analysis exclusion flag and two invoice columns.
            // Index 421 asks with {0} whether to save changes to a group.
            polski[418] = "Pomijany w analizie rotacji";
            polski[419] = "Numer faktury";
            polski[420] = "Wartość faktury";
           
            polski[421] = "Dokonano zmian w grupie {0} . Czy zapisać zmiany ?";

            // Uprawnienia
            polski[422] = "Uprawnienia użytkownika {0} zostały zapisane";
            // Indices 422 and 423 confirm that a user's permissions were saved, with the user's
            // name as {0}.
            polski[423] = "Uprawnienia dodatkowe użytkownika {0} zostały zapisane";

            // Zamienniki
            polski[424] = "Brak zmienników {0}";  

            // Indices 424 and 425 are the no-substitutes notice with {0} and the items tab.
            polski[425] = "Pozycje";
            
            // Indices 426 to 434 cover target, sales document, all and in-preparation filters,
            // orders, and the order destinations: invoice, fitting, mixed and unspecified.
            polski[426] = "Docelowo";
            polski[427] = "Dok. sprzedaży";

            polski[428] = "Wszystkie";
            polski[429] = "W przygotowaniu";

            polski[430] = "Zamówienia"; 

            polski[431] = "Na fakturę";
            polski[432] = "Na przymiarkę";
            polski[433] = "Mieszane";
            polski[434] = "Nieokreślone";

            //Stany Magazynowe "Widok PZ"
            polski[435] = "Numer PZ";
            // Indices 435 to 444 label a goods-received view: receipt numbers and dates, source
            // and target warehouse numbers, LZ numbers and dates, and delivery. Index 436 repeats
            // the text of 196 in its own slot.
            polski[436] = "PZ";
            polski[437] = "Data faktury";
            polski[438] = "Data wystawienia PZ";
            polski[439] = "Nr magazynu źródłowego";
            polski[440] = "Nr magazynu docelowego";
            polski[441] = "Data wystawienia LZ";
            polski[442] = "Numer LZ";
            polski[443] = "MM";

            polski[444] = "Dostawa";
    
            //Widok rejstru "Widok zamowien"
            polski[445] = "Zrealizowane";
            // Indices 445 to 450 are order filters (fulfilled, unfulfilled, deleted, mine only),
            // the delete question with {0} and a delete error.
            polski[446] = "Niezrealizowane";
            polski[447] = "Skasowane";
            polski[448] = "Tylko moje";
            polski[449] = "Czy chcesz usunąć zamówienie {0}";
            polski[450] = "Wystąpił błąd podczas usuwania zamówienia. Skontaktuj się z administratorem.";

            //Edycja zamowienia
            polski[451] = "Nr zamówienia";
            // Indices 451 to 462 belong to order editing. Index 458 takes two values in order,
            // item then order: PrzygotujKomunikat(ZwrocTekst(458), 3, "Z1") fills "pozycji 3
            // zamówienia Z1". Indices 460 and 462 take only the item as {0}.
            polski[452] = "Realizacja";
            polski[453] = "Data wysłania";
            polski[454] = "Ilość zrealizowana";
            polski[455] = "Stan magazynowy";
            polski[456] = "Pozycje zamówienia";
            polski[457] = "Wartość zamówienia";
            polski[458] = "Wystąpił błąd podczas zapisu pozycji {0} zamówienia {1}. Skontaktuj się z administratorem.";
            polski[459] = "Wystąpił błąd podczas zapisu zamówienia. Skontaktuj się z administratorem.";
            polski[460] = "Wystąpił błąd podczas edycji pozycji {0}. Skontaktuj się z administratorem.";
            polski[461] = "Tylko niezrealizowane";
            polski[462] = "Wystąpił błąd podczas usuwania pozycji {0}. Skontaktuj się z administratorem.";

            //Rejestr sprzedazy
            polski[463] = "Faktura lub przymiarka";
            // Indices 463 and 464 filter the sales register by invoice or fitting, or by invoice
            // only.
            polski[464] = "Tylko faktura";

            // Indices 465 to 468 are the settlement states: paid, unpaid and partly paid.
            polski[465] = "Rozliczenie";
            polski[466] = "Zapłacony";
            polski[467] = "Niezapłacony";
            polski[468] = "Zapłacony częściowo";

            // Index 469 is the extra percentage for internet orders; like 78 and 79 it ends in
            // "%:".
            polski[469] = "+ dla zamówień internetowych %:";

            // Indices 470 to 472 are the source and target document labels and a question about
            // discarding changes.
            polski[470] = "Dokument źródłowy";
            polski[471] = "Dokument docelowy";

            polski[472] = "Czy na pewno chcesz utracić wprowadzone zmiany?";

            // Indices 473 to 482 are dictionary menu entries and their descriptions, ending with
            // corrections for a document and the new-article title.
            polski[473] = "Słowniki";
            polski[474] = "Edycja adnotacji na dokumentach";
            polski[475] = "Edycja grup i profili rabatowych";
            polski[476] = "Edycja jednostek miar artykułów";
            polski[477] = "Rejestr numeracji";
            polski[478] = "Edycja sposobów numeracji dokumentów";
            polski[479] = "Tabela kursów";
            polski[480] = "Tabele kursów walut";
            polski[481] = "Korekty dla dokumentu";
            polski[482] = "Nowy Artykuł";

            // Indices 483 to 487 are currencies, supported currencies, the pro forma invoice
            // printout, special price and a non-returnable flag.
            polski[483] = "Waluty";
            polski[484] = "Obsługiwane waluty";

            polski[485] = "Wydruk faktury proforma";
            polski[486] = "Cena specjalna";
            polski[487] = "Nie podlega zwrotowi";

            // Indices 488 to 492 are warehouse-data save and edit errors, an empty-index check, a
            // not-in-offer notice with {0}, and a non-unique format error.
            polski[488] = "Wystąpił błąd podczas zapisu danych magazynowych. Skontaktuj się z administratorem.";
            polski[489] = "Wystąpił błąd podczas edycji danych magazynowych. Skontaktuj się z administratorem.";

            polski[490] = "Pole 'Indeks' nie może być puste";
            polski[491] = "Brak artykułu {0} w ofercie";
            polski[492] = "Wybrany format nie jest unikalny";

            // Indices 493 and 494 are a short code and the confirmed quantity column.
            polski[493] = "NZW";
            polski[494] = "Ilość potwierdzona";

            //Rejestr zamówień
            polski[495] = "Nazwa dostawy";
            // Indices 495 to 509 belong to the order register. Index 504 asks with {0} whether to
            // update an article already on the order, 505 asks whether to remove an item, and 507
            // asks whether to export an empty order.
            polski[496] = "Numer trasy";
            polski[497] = "Priorytet";
            polski[498] = "Komentarz";
            polski[499] = "Godzina";
            polski[500] = "Lista zamówień";
            polski[501] = "Eksport";
            polski[502] = "Wyślij";
            polski[503] = "Potwierdź";
            polski[504] = "Artykuł {0} jest już w zamówieniu. Czy zaktualizować ilość zamawianą ?";
            polski[505] = "Czy na pewno chcesz usunąć pozycje {0} z zamówienia ?";
            polski[506] = "Ukryj wysłane";
            polski[507] = "Brak pozycji zamówienia. Czy chcesz wyeksportować puste zamówienie ?";
            polski[508] = "Brak pozycji w zamówieniu";
            polski[509] = "Brak danych cyvedor i fiks dostawcy";

            // Indices 510 to 515 hold supplier connection fields, two web service address labels
            // and online orders. Index 513 takes a contractor name as {0}.
            polski[510] = "Numer fiks";
            polski[511] = "Adres WebService 1";
            polski[512] = "Adres WebService 2"; 
            polski[513] = "{0} nie jest dostawcą internetowym";
            polski[514] = "Adresy serwerów";
            polski[515] = "Zamówienia OnLine";

            //Edycja dostawy
            polski[516] = "Nowa dostawa"; 
            // Indices 516 to 525 cover editing deliveries: titles, save and delete errors, and the
            // checks for route, delivery kind, duplicate kind and conflicting own and courier
            // delivery.
            polski[517] = "Edytuj dostawę";
            polski[518] = "Wystapił błąd podczas zapisu danych konfiguracyjnych dla zamówien internetowych. Skontaktuj się z administratorem.";
            polski[519] = "Wystąpił błąd podczas zapisu dostawy.";
            polski[520] = "Usuń dostawę";
            polski[521] = "Czy chcesz usunąć wybraną dostawę?";
            polski[522] = "Proszę wybrać numer trasy.";
            polski[523] = "Proszę wybrać rodzaj dostawy.";
            polski[524] = "Wybrany rodzaj dostawy jest już zdefiniowany dla kontrahenta.";
            polski[525] = "Nie można równocześnie wybrać dostawy własnej i kuriera.";

            //Rozliczenia
            polski[526] = "Zwłoka";
            // Indices 526 to 535 cover settlements (delay, paid, repayment date, arrears) and the
            // basket commands.
            polski[527] = "Wpłacono";
            polski[528] = "Data spłaty";
            polski[529] = "Zaległość";
            polski[530] = "Rozliczenia";
            polski[531] = "Obsługa rozliczeń";

            polski[532] = "Wystąpił błąd podczas zapisu spłaty wierzytelności. Skontaktuj się z administratorem.";
            polski[533] = "Koszyk";
            polski[534] = "Opróżnij koszyk";
            polski[535] = "Usuń z koszyka";

            //Wczytaj zamowienie w txt
            polski[536] = "Zamówienie dla kontrahenta";
            // Indices 536 to 541 are order import and export labels and a question about
            // cancelling changes.
            polski[537] = "Nowa pozycja";
            polski[538] = "Eksport zamówienia do pliku";
            polski[539] = "Właściwości pozycji";
            polski[540] = "Import zamówienia z pliku";
            polski[541] = "Czy chcesz anulować wprowadzone zmiany?";

            // Indices 542 to 553 are receivable filters and amounts, two delete questions, fixed
            // price and a wrong-value message.
            polski[542] = "Niespłacone";
            polski[543] = "Spłacone";
            polski[544] = "Tylko przeterminowane";
            polski[545] = "Wartość wierzytelności";
            polski[546] = "Nadpłata";
            polski[547] = "Do spłaty";
            polski[548] = "Wpłacona kwota";
            polski[549] = "Zobowiązania";

            polski[550] = "Czy chcesz usunąć wybrane pozycje?";
            polski[551] = "Czy chcesz usunąć wszystkie pozycje z koszyka?";
            polski[552] = "Sztywna cena";
            polski[553] = "Błędna wartość";

            // Index 554 is the fitting-only filter.
            polski[554] = "Tylko przymiarka";

            // Rezerwacje
            polski[555] = "Katalog kontrahentów";
            polski[556] = "Wybór kontrahenta";

            polski[557] = "Stan bieżący";

            // Indices 558 to 571 handle out-of-stock sales. Indices 559 and 560 are the two
            // choices, a pending order or a lost sale, and 561 to 566 report the result for each
            // choice when stock is missing or only partly there.
            polski[558] = "W przypadku braku na stanie";
            polski[559] = "Zamówienie oczekujące";
            polski[560] = "Sprzedaż utracona";
            polski[561] = "Brak artykułu na stanie. Zarejestrowano utraconą sprzedaż";
            polski[562] = "Brak artykułu na stanie. Złożono zamówienie oczekujące.";
            polski[563] = "Brak wystarczającej ilości artykułu na stanie. Złożono zamówienie oczekujące na brakuącą ilość";
            polski[564] = "Brak wystarczającej ilości artykułu na stanie. Zarejestrowano utraconą sprzedaż na brakuącą ilość";
            polski[565] = "Brak artykułu na stanie.";
            polski[566] = "Brak wystarczającej ilości artykułu na stanie. Zamówiono możliwą ilość.";
            polski[567] = "Bez akcji";
            polski[568] = "Czy chcesz zmienić kontrahenta, dla którego przygotowywane jest zamówienie?";
            polski[569] = "Wystąpił błąd podczas rezerwacji towaru. Skontaktuj się z administratorem.";
            polski[570] = "Wystąpił błąd podczas zwalniania rezerwacji towaru. Stany magazynowe mogą być zafałszowane. Skontaktuj się z administratorem.";
            polski[571] = "Bez zmain";

            //Raporty kasowe
            polski[572] = "Kasa";
            // Indices 572 to 581 label cash reports. Indices 582, 583 and 585 are yes/no questions
            // about opening a report or closing the one still open, so they suit Pytanie(int).
            polski[573] = "Za co";
            polski[574] = "Wpłata";
            polski[575] = "Wystawił";
            polski[576] = "Wypłata";

            polski[577] = "Nr raportu";
            polski[578] = "Data otwarcia";
            polski[579] = "Data zamknięcia";
            polski[580] = "Wartość początkowa";
            polski[581] = "Wartość końcowa";

            polski[582] = "Brak otwartego raportu kasowego. Czy otworzyć raport ?";
            polski[583] = "Istnieje otwarty raport kasowy, przed otwarciem nowego nalezy zamknąć poprzedni. Czy zamknąć teraz ?";
            polski[584] = "Brak otwartego raportu";
            polski[585] = "Brak otwartego raportu. Czy chcesz otworzyć nowy raport ?";

            // Rejestr dokumentów wewnętrznych
            polski[586] = "Czy chcesz usunąć dokument {0} ?";
            // Index 586 asks about deleting a document with {0}, and 587 splits reservations by
            // target.
            polski[587] = "Rozdziel rezerwacje (docelowo)";

            //Koszyk sprzedaży
            polski[588] = "Utwórz fakturę / paragon";
            // Indices 588 to 598 cover the sales basket: create invoice or receipt, print,
            // properties, counts, save, print and set errors, and taking the cash discount from
            // the contractor card.
            polski[589] = "Drukuj";
            polski[590] = "Właściwości";
            polski[591] = "Wystąpił błąd podczas zapisu koszyka. Skontaktuj się z administratorem.";
            polski[592] = "Ilość elementów";
            polski[593] = "Ilość sztuk";
            polski[594] = "Wystąpił błąd podczas wydruku dokumenu. Skontaktuj się z administratorem.";
            polski[595] = "Wystapił błąd przy zapisie zestawu. Skontaktuj się z administratorem.";
            polski[596] = "Pobierz";
            polski[597] = "Pobierz skonto z karty kontrahenta";
            polski[598] = "Czy chcesz pobrać wartość skonta z karty kontrahenta?";

            //Rejestr dokumentów sprzedaży
            polski[599] = "Pokaż ze skontem";
            // Indices 599 to 604 are the sales-register toggles for showing amounts with or
            // without the cash discount, sales, an invoice-only note, and two waiting-status
            // forms.
            polski[600] = "Pokaż bez skonta";
            polski[601] = "Sprzedaż";
            polski[602] = "(tylko dla faktury)";
            polski[603] = "Oczekujący";
            polski[604] = "Oczekujące";

            //Rejestr dokumentów zakupu
            polski[605] = "Dokument zakupu";
            // Indices 605 to 611 label purchase documents: number, delivery date, closing a
            // receipt, updating stock, and quantities on the document and in the delivery.
            polski[606] = "Numer dokumentu";
            polski[607] = "Data dostawy";
            polski[608] = "Zakończ dokument PZ";
            polski[609] = "Aktualizuj stany";
            polski[610] = "Ilość na dok.";
            polski[611] = "Ilość w dost.";

            //Pozycja LZ
            polski[612] = "Przesunięcie MM";
            // Indices 612 to 616 are the target actions of an LZ item: stock transfer, internal
            // issue, return to supplier, reservation only, and issuing the document.
            polski[613] = "Rozchód wewnętrzny";
            polski[614] = "Zwrot do dostawcy";
            polski[615] = "Tylko rezerwacja";
            polski[616] = "Wystaw/Wydrukuj dokument";

            //Blokowanie dokumentu
            polski[617] = "Dokument jest zablokowany przez użytkownika: ";
            // Index 617 ends in ": ", so a user name can be appended straight away:
            // ZwrocTekst(617) + "JK" gives "...przez użytkownika: JK". Indices 621, 649, 698 and
            // 707 have the same shape.
            polski[618] = "Dokument jest zablokowany przez innego użytkownika.";
            polski[619] = "Dokument musi zostać zatwierdzony z powodu wprowadzonych zmian na pozycjach.";

            //Kasowanie dokumentu
            polski[620] = "Usuń dokument";
            // Indices 620 to 623 belong to deleting a document. Index 621 ends in ": " for the
            // document number, and 622 is a capitalised reservation marker.
            polski[621] = "Czy chcesz usunąć dokument: ";
            polski[622] = "REZERWACJA";
            polski[623] = "Wystąpił błąd podczas usuwania dokumentu. Skontaktuj się z administratorem.";

            //Rotacja
            polski[624] = "Rotacja";
            // Indices 624 to 626 are the rotation analysis title and the fetch-documents command.
            polski[625] = "Analiza rotacji towarów";
            polski[626] = "Pobierz dokumenty";

            //Dostawy
            polski[627] = "Dostawy - Zwroty";
            // Indices 627 to 631 cover deliveries and returns: a missing contractor, a value
            // mismatch, a missing rate table with a fallback rate, and a sales document error.
            polski[628] = "Brak wybranego kontrahenta. Czy chcesz wybrać ?";
            polski[629] = "Wartość faktury jest różna od wartości dokumentu dostawy. Czy chcesz kontynuować ?";
            polski[630] = "Brak tabeli kursów dla wybranej waluty. Dokument zostanie przyjęty z kursem = 1. Czy chcesz kontynuować ?";
            polski[631] = "Wystąpił błąd podczas tworzenia dokumentu sprzedaży. Skontaktuj się z administratorem.";

            //Pobieranie dokumentow
            polski[632] = "Stan";
            // Indices 632 to 640 report a fetch in progress. Index 637 ends in ": " and 638 starts
            // with a space, so ZwrocTekst(637) + 12 + ZwrocTekst(638) reads "Czas wykonania
            // zapytania: 12 sek".
            polski[633] = "Oczekiwanie na odpowiedź... ";
            polski[634] = "Artykuł niedostępny w ofercie dostawcy.";
            polski[635] = "Wybrany artykuł jest nieaktywny. Proszę zaktualizować ofertę.";
            polski[636] = "Błąd autoryzacji użytkownika. Niepoprawne numery Moto-Net.";
            polski[637] = "Czas wykonania zapytania: ";
            polski[638] = " sek";
            polski[639] = "ponad 25";
            polski[640] = "Pobierz dokumenty";

            //DokumenyWydruki
            polski[641] = "Dokument";

            //TworzenieDokumentow
            polski[642] = "Nowy dokument sprzedaży: FAKTURA VAT";
            // Indices 642 and 643 are new sales document titles for an invoice and a receipt.
            polski[643] = "Nowy dokument sprzedaży: PARAGON";

            //Edytowanie dokumentu
            polski[644] = "Wystąpił błąd podczas edycji dokumentu. Skontaktuj się z administratorem.";

            //Pozycja
            polski[645] = "Zaznacz widoczne pozycje";
            // Indices 645 to 649 are select and deselect visible items, two edit errors with
            // identical wording, and a delete question ending in ": ".
            polski[646] = "Odznacz widoczne pozycje";
            polski[647] = "Wystąpił błąd podczas edycji pozycji. Skontaktuj się z administratorem.";
            polski[648] = "Wystąpił błąd podczas edycji pozycji. Skontaktuj się z administratorem.";
            polski[649] = "Czy chcesz usunąć pozycję: ";

            //LZ Pozycja 
            polski[650] = "Akcja docelowa pozycji LZ";
            // Indices 650 to 652 are the LZ item target action, no change, and copy to clipboard.
            polski[651] = "Bez zmian";
            polski[652] = "Kopiuj do schowka";

            //Korekta
            polski[653] = "Korekta dokumentu zakupu";
            //Kartoteki
            polski[655] = "Lp.";

            //DokumentyKsiegowe
            polski[656] = "Tworzenie dokumentów księgowych";
            // Index 654 is not assigned here, so ZwrocTekst returns string.Empty for it. Indices
            // 656 to 658 belong to creating accounting documents.
            polski[657] = "Wybierz rodzaj";
            polski[658] = "Liczba Zakładek nie moze być wieksza";

            //Usuwanie Pozycji
            polski[659] = "Usuń pozycje";
            // Indices 659 to 661 belong to deleting items. Index 661 repeats the text of 550 in
            // its own slot.
            polski[660] = "Nieokreślone";
            polski[661] = "Czy chcesz usunąć wybrane pozycje?";

            //DostawyZwroty
            //  PZ
            polski[662] = "Nowy dokument";

            //Kartoteka artykułów
            polski[663] = "Ilość na stanie";

            // Indices 662 to 666 are a new document, quantity in stock, receipt number, shipment
            // without amount, and shortages.
            polski[664] = "Numer PZ";
            polski[665] = "Wysyłka towaru bez kwoty";
            polski[666] = "Braki";

            //Dostawa\Zwrot
            polski[667] = "Obsługa dostaw i zwrotów";
            // Indices 667 to 671 cover deliveries and returns: the handling title, delivery
            // correction, printing LZ, accepted-by with a trailing colon, and the acceptance date.
            polski[668] = "Korekta dokumentu dostawy";
            polski[669] = "Drukuj dokument LZ";
            polski[670] = "Dostawa przyjęta dokumentem :";
            polski[671] = "Data przyjęcia";

            //Dokument braków
            polski[672] = "Dokument braków";

            //Korekta dostawy\zwrotu
            polski[673] = "Zwrot wydany dokumentem :";
            // Indices 673 to 682 cover return corrections. Index 678 takes two documents, {0} then
            // {1}, and its \n splits the box text into two lines. Index 679 also takes two values;
            // 677, 680 and 681 take one.
            polski[674] = "Data wydania";
            polski[675] = "Ilość dostępna";
            polski[676] = "Niektóre towary są zarezerwowane, nie można zwrócić ilości z dokumentu PZ";
            polski[677] = "Nie można utworzyć dokumentu ZD na podstawie {0}";
            polski[678] = "Z dokumentem {0} jest pozwiązany dokument {1}\nCzy uwzględnić dokument braków do zwrotu ?";
            polski[679] = "Import z dokumentu {0} - {1}";
            polski[680] = "Brak dostępnej ilości na dokumencie {0}";
            polski[681] = "Usuwanie artykułu {0}";
            polski[682] = "Dokument jest pusty czy chcesz go usunąć ?";

            //Dostawa
            polski[683] = "Przyjęcie towaru (F2)";
            // Indices 683 to 686 name delivery actions with a function key in brackets; the key
            // names are only text and bind no key here.
            polski[684] = "Zwrot artykułów do dostawcy (F3)";
            polski[685] = "Zwrot na podstawie dokumentu (F4)";
            polski[686] = "Brak artykułu w dostawach wybranego kontrahenta";

            //Import z lz/pz
            polski[687] = "Lokalizacja";
            // Indices 687 to 693 label the import from LZ or receipt: location, net and gross
            // selling price, VAT, and delivery, article and item values.
            polski[688] = "Cena zbytu netto";
            polski[689] = "Cena zbytu brutto";
            polski[690] = "Vat";
            polski[691] = "Dane dostawy";
            polski[692] = "Dane artykułu";
            polski[693] = "Wartość dostawy dla pozycji";

            //Dostawa przeniesienie pozycji
            polski[694] = "Dokument dostawy";

            //Pozycja zwrotu
            polski[695] = "Ilość zwracana";
            // Indices 695 and 696 are the returned quantity and the return value for an item.
            polski[696] = "Wartość zwrotu dla pozycji";

            //DostawyZwroty
            polski[697] = "Wystaw (drukuj) dokument sprzedaży";
            // Indices 697 to 706 cover issuing and printing sales documents and the item add,
            // edit, delete, save and create errors. Index 704 takes {0}, and 705 and 706 carry an
            // F7 hint as text.
            polski[698] = "Czy chcesz wydrukować dokument: ";
            polski[699] = "Wystąpił błąd podczas dodawania pozycji. Skontaktuj się z administratorem.";
            polski[700] = "Wystąpił błąd podczas edycji pozycji. Skontaktuj się z administratorem.";
            polski[701] = "Wystąpił błąd podczas usuwania pozycji. Skontaktuj się z administratorem.";
            polski[702] = "Wystąpił błąd podczas zapisu dokumentu. Skontaktuj się z administratorem.";
            polski[703] = "Wystąpił błąd podczas tworzenia dokumentu. Skontaktuj się z administratorem.";
            polski[704] = "Czy na pewno chcesz usunąć dokument {0} i przenieść wszystkie pozycje na dokument zwrotu ?";
            polski[705] = "Przenieś zaznaczone LZ na wybrany dokument (F7)";
            polski[706] = "Przenieś zaznaczone pozycje na wybrany dokument (F7)";

            //DostawyZwroty\nowy na RW magazynowy
            polski[707] = "Kontrahent jest zablokowany przez użytkownika: ";
            // Indices 708 and 709 are the internal-issue target and its new-document title.
            polski[708] = "Na RW";
            polski[709] = "Nowy dokument: RW";

            //DostawyZwroty\edycja pozycji
            polski[710] = "Edytuj pozycję";

            //DostawyZwroty\Zmiana magazynu
            polski[711] = "Magazyn zódłowy i docelowy są identyczne";

            //Dane PW
            polski[712] = "Średnia";
            // Indices 712 to 718 are stock columns: average, reservation, total, LZ, reserved,
            // minimum and maximum.
            polski[713] = "Rezerwacja";
            polski[714] = "Stan całkowity";
            polski[715] = "Stan LZ";
            polski[716] = "Stan rezerwacji";
            polski[717] = "Stan Min.";
            polski[718] = "Stan Max.";

            //Zwroty do klientów
            polski[719] = "Korekta dokumentu";
            // Indices 719 to 726 belong to customer return corrections: correction kind, goods
            // return, price change, prices and quantities before and after, and issuing the
            // correction.
            polski[720] = "Zwrot towaru";
            polski[721] = "Zmiana ceny";
            polski[722] = "Prefiks indeks";
            polski[723] = "Cena przed";
            polski[724] = "Cena po";
            polski[725] = "Ilość po";
            polski[726] = "Wystaw korektę dokumentu";

            //Optymalizacja zapasów
            polski[727] = "W polu \"Okres\" powinna być liczba.";
            // Indices 727 to 729 are number checks for three optimisation fields. Each \" puts a
            // literal quote character into the text around the field name.
            polski[728] = "W polu \"Zapas\" powinna być liczba";
            polski[729] = "W polu \"Czas dostawy\" powinna byc liczba";

            //Zapas
            polski[730] = "Numer pozycji";
            // Indices 730 to 752 are stock-optimisation columns and commands. The period columns
            // run backwards, with "Okres 3" at 735 and "Okres 1" at 737, so callers depend on the
            // index and not on the order of the labels.
            polski[731] = "Cena zakupu";
            polski[732] = "Stan magazynu";
            polski[733] = "Stan zamowiony";
            polski[734] = "Zamowić";
            polski[735] = "Okres 3";
            polski[736] = "Okres 2";
            polski[737] = "Okres 1";
            polski[738] = "Średnia";
            polski[739] = "Sprzedaż Max";
            polski[740] = "Stan minimalny";
            polski[741] = "Okres";
            polski[742] = "Czas dostawy";
            polski[743] = "Zapas w dniach";
            polski[744] = "Dostawca";
            polski[745] = "Opiekun";
            polski[746] = "Magazyn";
            polski[747] = "Rezerwacje oczekujące";
            polski[748] = "Wyklucz rotacje (oddzielane przecinkami)";
            polski[749] = "Dodaj analizę"; 
            polski[750] = "Zamknij";
            polski[751] = "Zamówienie";
            polski[752] = "Eksport do CSV";

            //Pozycja korekty
            polski[753] = "Wybrana pozycja jest już dodana do korekty.";
            // Indices 753 to 755 are correction checks: item already added, quantity unchanged and
            // price unchanged.
            polski[754] = "Ilość po korekcie nie może być równa ilości przed korektą.";
            polski[755] = "Cena po korekcie nie może być równa cenie przed korektą.";


            //Wierzytelnosci
            polski[756] = "Wierzytelności";
            // Indices 756 to 759 are receivables, invoice for a receipt, change contractor, and
            // the created invoice number with a trailing ": ".
            polski[757] = "Utwórz fakturę do paragonu";
            polski[758] = "Zmień kontrahenta";
            polski[759] = "Utworzono fakturę nr: ";

            //blokada dokumentu
            polski[760] = "Usuń wszystkie";
            // Indices 760 to 764 manage document blocks: delete all, the single and all delete
            // questions, the blocking user, and a contractor-change error.
            polski[761] = "Czy chcesz usunąć blokadę dokumentu?";
            polski[762] = "Czy chcesz usunąć wszystkie blokady?";
            polski[763] = "Użytkownik blokujący";
            polski[764] = "Wystąpił błąd podczas zmiany kontrahenta. Skontaktuj się z administratorem.";

            //czy wydrukować fakture
            polski[765] = "Czy chcesz wydrukować fakturę?";

            //czy wydrukować paragon
            polski[766] = "Czy chcesz wystawić paragon?";

            polski[767] = "Czy chcesz zafiskalizować dokument?";
            // Indices 765 to 768 are questions about printing an invoice, issuing a receipt and
            // fiscalising, plus the fiscal label. Index 769 and 770 repeat the words of 176 and
            // 167.
            polski[768] = "Fiskalny";

            polski[769] = "Opis";
            polski[770] = "Uwagi";

            //Utracona sprzedaż
            polski[771] = "Utracona Sprzedaż";

            //Historia zamówień
            polski[772] = "Historia zamówień";

            //Blokowanie dokumentów
            polski[773] = "Zarządzanie blokadami";
            // Indices 773 to 776 manage blocks: the title, contractor name, removing a contractor
            // block, and opening documents.
            polski[774] = "Nazwa kontrahenta";
            polski[775] = "Czy chcesz usunąć blokadę kontrahenta?";
            polski[776] = "Otwórz dokumenty";

            // Indices 777 to 783 are moving LZ to a new document (with an F8 hint), shortage
            // quantity, online reservation commands, a sent-status question and two order-copy
            // modes.
            polski[777] = "Przenieś zaznaczone LZ na nowy dokument (F8)";
            polski[778] = "Ilość braków";

            polski[779] = "Zamknij rezerwację internetową";
            polski[780] = "Analizuj rezerwacje oczekujące";
            polski[781] = "Czy zmienić status zamówienia na wysłane ?";
            polski[782] = "Kopiuj całe zamowienie"; 
            polski[783] = "Kopiuj nie zamówione ilości";
            
            //Dane zakonczenia importu dokumentow
            polski[784] = "Zakończono import dokumentów.";

            // Indices 784 and 785 are the end-of-import notice and the fiscalise command.
            polski[785] = "Fiskalizuj dokument";

            //Ceny detaliczne
            polski[786] = "Ceny netto";
            // Indices 786 and 787 switch retail prices between net and gross.
            polski[787] = "Ceny brutto";

            //Pozycja faktury proformy
            polski[788] = "Pokaż wszystkie pozycje";
            // Indices 788 to 791 cover pro forma items: show all, move to a new document, and
            // removing selected items from a sales document.
            polski[789] = "Przenieś zaznaczone pozycje na nowy dokument (F8)";
            polski[790] = "Usuń zaznaczone pozycje z dokumentu sprzedaży";
            polski[791] = "Czy chcesz usunąć zaznaczone pozycje z dokumentu sprzedaży?";

            //Grupa profili użytkownika
            polski[792] = "LZ Zwrot";
            // Indices 792 to 794 are user profile group names.
            polski[793] = "Rezerwacje";
            polski[794] = "Dokumenty sprzedaży";

            //Rezerwacje internetowe
            polski[795] = "Złożone";
            // Indices 795 to 802 cover online reservations and internal documents: placed,
            // waiting, unassigned filters and LZ return.
            polski[796] = "Oczekujące";

            //Obsługa zwrotów do Dostawcy
            polski[797] = "Obsługa zwrotów do Dostawcy";

            //Nowy dokument korekty         
            polski[798] = "Numer korekty";

            //Rejestr dokumentow internetowych
            polski[799] = "Tylko nieprzypisane";

            polski[800] = "Dokumenty wewnętrzne";
            polski[801] = "LZ zwrot";
            polski[802] = "Tylko nie przypisane do ZD";

            polski[803] = "Uprawnienie";
            // Indices 803 to 809 are permission labels, card payment confirmation, printouts,
            // print control, and the access levels full and read.
            polski[804] = "Domyślna";

            polski[805] = "Czy chcesz potwierdzić wpłate kartą płatniczą?";

            polski[806] = "Wydruki";
            polski[807] = "Kontrola wydruków";
            polski[808] = "Pełne";
            polski[809] = "Odczyt";

            polski[810] = "Czy chcesz usunąć wybraną filię z uprawnień użytkownika?";
            // Indices 810 to 812 handle a user's branches. Index 812 states the rule that a user
            // keeps at least one branch.
            polski[811] = "Wystąpił błąd podczas zapisu filii dla użytkownika. Skontaktuj się z administratorem.";
            polski[812] = "Użytkownik musi być przypisany do przynajmniej jednej filii.";

            // Indices 813 and 814 are the messages about ordering from waiting reservations.
            polski[813] = "Brak rezerwacji oczekujących do zamówienia";
            polski[814] = "Trwa tworzenie zamówień z rezerwacji oczekujacych";

            polski[815] = "Ulica";
            // Indices 815 to 826 cover branches and sets: street, head office, branches, deleting
            // a branch, main for branch (twice, at 819 and 823), delivery shortages, set quantity,
            // branch stock and a zero-quantity check.
            polski[816] = "Centrala";
            polski[817] = "Filie";
            polski[818] = "Czy chcesz usunąć wybraną filię?";
            polski[819] = "Główny dla filii";
            polski[820] = "ProfiBiznes";

            polski[821] = "Dostawa przyjęta dokumentem"; 
            polski[822] = "Braki w dostawie";
            polski[823] = "Główny dla filii";
            polski[824] = "Ilość w zestawie";
            polski[825] = "Stany magazynowe filii";
            polski[826] = "Ilość nie może być zerem.";    
            
            // Index 827 warns that the chosen quantity does not match the sale quantity, and 828
            // says that corrections print only in date order.
            polski[827] = "Wybrana ilość nie zgadza się z ilością sprzedażną. Czy chcesz kontynuować?";

            polski[828] = "Korekty można drukować wyłącznie w porządku chronologicznym.";
            
            // Indices 829 to 833 are the LZ print modes: no prices, discounted prices, retail
            // prices and remember choice.
            polski[829] = "Rodzaj wydruku LZ";
            polski[830] = "Bez cen";
            polski[831] = "Ceny z rabatem";
            polski[832] = "Ceny detaliczne";
            polski[833] = "Zapamiętaj wybór";

            // Indices 834 to 836 are supplier invoice, import delivery and a wrong-data-format
            // message.
            polski[834] = "Faktura dostawcy";
            polski[835] = "Dostawa importowa";

            // Blad pliku
            polski[836] = "Błędny format danych";
            
            // Niezidentyfikowany
            polski[837] = "Wartość nieprzypisanych pozycji";
            // Indices 837 and 838 are the unassigned-items value and the sum.
            polski[838] = "Suma";

            //Anulowanie paragonu
            polski[839] = "Anulowanie dokumentu nr:";
            // Indices 839 to 843 cover cancelling a receipt. Index 839 ends in a colon with no
            // space, while 841 ends in ": ", so callers joining a number treat them differently.
            polski[840] = "Anulować można tylko niezafiskalizowany paragon (bez korekt).";
            polski[841] = "Czy chcesz defiskalizować dokument: ";
            polski[842] = "Anulowane";
            polski[843] = "Data anulowania";

            // Fiskalny paragon niezakonczony
            polski[844] = "Płatność";

            // Blokada kredytu
            polski[845] = "Kontrahent jest zablokowany ze względu na niezapłacone w terminie dokumenty.";

            //Blokady użytkowników
            polski[846] = "Nazwa komputera";
            // Indices 846 and 847 label a computer name and ask about removing a user block.
            polski[847] = "Czy chcesz usunąć blokadę użytkownika?";
            
            // Aktualizacja modelu
            polski[848] = "Nowe artykuły";
            // Indices 848 to 850 report new articles added during a document import and ask for
            // them to be checked.
            polski[849] = "Nowe artykuły dodane podczas importu dokumentów";
            polski[850] = "Proszę zweryfikować i uzupełnić dane artykułów (Enter lub podwójny klik - edycja artykułu)";

            //Import 
            polski[851] = "Pokaż niezidentyfikowane";

            //Stan bez LZ
            polski[852] = "Stan bez LZ";
            
            // Nr grupy rabatowej
            polski[853] = "Nr grupy rab.";
            
            //logowanie użytkowników do systemu
            polski[854] = "Pole 'Login' nie może być puste";

            // Zamówienia online
            polski[855] = "Uwzględnij ilość w opakowaniu";
            // Indices 855 to 862 are online-order options, analysis and creation commands, missing
            // supplier or articles, and a no-permission message.
            polski[856] = "Zamów do poziomu stanów maksymalnych";
            polski[857] = "Uwzględnij ilości zamówione";
            polski[858] = "Analizuj";
            polski[859] = "Stwórz zamówienie";
            polski[860] = "Brak dostawcy";
            polski[861] = "Brak artykułów do zamówienia";
            polski[862] = "Nie masz uprawnień do wykonania czynności.";

            // OC online
            polski[863] = "+ godzinowe %:";

            // Status dokumentu
            polski[864] = "Wersja robocza"; 
            // Indices 864 to 870 are document status words: draft, printed, accepted, rejected,
            // deleted, registered and under review.
            polski[865] = "Wydrukowana";    
            polski[866] = "Zaakceptowana";      
            polski[867] = "Odrzucona";      
            polski[868] = "Skasowana";

            polski[869] = "Zarejestrowana";
            polski[870] = "W ekspertyzie";

            // Rodzaj 
            polski[871] = "Wszystkie";

            //Raport stanów magazynowych przez strefy i moto-strefy
            polski[872] = "Strefa";

            //Adres dostawy innej filii
            polski[873] = "Adres dostawy";

            //Sprawdzenie filii kotrahenta, kiedy ma filie inne niż aktualna
            polski[874] = "Kontrahent jest przypisany do innej filii niż obecnie aktywna. Czy chcesz przełączyć kontekst pracy programu do filii kontrahenta?";

            // Dostawa reklmowa
            polski[875] = "Dostawa reklamowa";
            // Indices 875 to 882 cover advertising deliveries and issues, including the rule that
            // a document does not mix advertising and other articles, and that a reservation stays
            // within one warehouse.
            polski[876] = "Dokument nie może zawierać zarówno artykułów reklamowych jak i innych.";
            polski[877] = "Reklamowe";

            polski[878] = "Reklama";
            polski[879] = "Na RW reklamowe";
            polski[880] = "Nowy dokument: RW reklamowe";
            polski[881] = "Artykuł reklamowy można dodać tylko w kontekście kontrahenta.";
            polski[882] = "Rezerwacja może być dokonana w ramach jednego magazynu.";

            //Rabaty na pozycji sprzedaży
            polski[883] = "Stan detaliczny";

            //Duperele
            polski[884] = "Informacje kontrahenta";
            // Indices 884 to 889 are contractor info, current debt, target warehouse, export list,
            // run, and article import finished.
            polski[885] = "Aktualne zadłużenie";
            polski[886] = "Magazyn docelowy";
            polski[887] = "Eksportuj listę";
            polski[888] = "Wykonaj";
            polski[889] = "Zakończono import artykułów";

            // Indices 890 to 896 are a question about reopening a basket, gross discount, pro
            // forma labels, export success, stock-taking and the counted stock.
            polski[890] = "Czy otworzyć koszyk z pozycjami z anulowanego dokumentu?";

            polski[891] = "Rabat brutto";

            polski[892] = "Proforma";
            polski[893] = "Faktura proforma";

            polski[894] = "Eksport zakończony pomyślnie.";

            polski[895] = "Remanent";
            polski[896] = "Stan stwierdzony";

            polski[897] = "";

            // Indices 898 and 899 are the connectives "Lub" (or) and "I" (and).
            polski[898] = "Lub";
            polski[899] = "I";

            //Bledy w trakcie odczytu/zapisu artykulow
            polski[900] = "Zbyt ogólny filtr w polu 'Lokalizacja'";
            polski[901] = "Zbyt ogólny filtr w polu 'Prefiks'";
            polski[902] = "Zbyt ogólny filtr w polu 'Nazwa'";
            polski[903] = "Wystąpił błąd podczas odczytu artykułów. Sprawdź wprowadzone filtry.";
            polski[904] = "Wystąpił błąd podczas zapisu artykułów. Skontaktuj się z administratorem.";

            //Komunikaty przy zapamietywaniu/usunieciu
            polski[905] = "Bieżące stany magazynowe zostały zapamiętane.";
            // Indices 905 to 913 handle remembered stock: save and delete it, confirmations,
            // article choice, counted quantity and stock minus reserves.
            polski[906] = "Zapamiętaj bieżący stan magazynu.";
            polski[907] = "Wystąpił błąd podczas usuwania artykułów. Skontaktuj się z administratorem.";
            polski[908] = "Zapamiętany stan magazynu został usunięty.";
            polski[909] = "Czy chcesz usunąć artykuły z zapamiętanych stanów magazynowych?";
            polski[910] = "Usuń zapamiętane stany magazynowe.";
            polski[911] = "Wybierz artykuł";
            polski[912] = "Ilość stwierdzona";
            polski[913] = "Stan-Rezerwy";

            //Radiobuttony do wyboru co eksportowac
            polski[914] = "Czy chcesz utworzyć dokumenty remanentowe?";
            
            //Temat
            polski[915] = "Dokumenty remanentowe zostały wygenerowane.";
            // Indices 914 to 916 cover creating stock-taking documents and loading data.
            polski[916] = "Załaduj";

            // Remanent - obsluga okna magazynow
            polski[917] = "Utwórz dokumenty remanentowe";
            // Indices 917 to 919 are the create stock-taking documents command and the net and
            // gross purchase price.
            polski[918] = "Cena zakupu netto";
            polski[919] = "Cena zakupu brutto";

            // Remanent - generowanie dokumentow remanentowych
            polski[920] = "Dokument remanentowy";
            // Indices 920 to 925 are the stock-taking document title, its acceptance, a stock
            // update notice, an annotation edit error, a duplicate annotation and a discount group
            // still holding articles.
            polski[921] = "Zaakceptuj dokument remanentowy";
            polski[922] = "Stan magazynu został zaktualizowany.";

            polski[923] = "Wystąpił błąd podczas edycji adnotacji. Skontaktuj się z administratorem.";
            polski[924] = "Podany nazwa adnotacji już istnieje";

            polski[925] = "W grupie rabatowej istnieją artykuły. Nie można usunąć grupy rabatowej.";

            // Remanent - nowy dokument remanentowy
            polski[926] = "Nowy dokument remanentowy";

            //Remanent - edycja ilosci stwierdzonej
            polski[927] = "Wybierz rejestr numeracji dla filii";

            //Edycja rejestrow numeracji
            polski[928] = "Skrot dla oferty";
            // Indices 928 to 933 cover numbering and import. Index 931 ends in ": " so the list of
            // required headers can follow it.
            polski[929] = "Zamknij remanent";
            polski[930] = "Czy chcesz zakończyć remanent i skorygować stany magazynowe?";
            polski[931] = "Plik musi zawierać następujące nagłówki (Kolejność dowolna): ";
            polski[932] = "Wystąpił błąd podczas importu. Skontaktuj się z administratorem.";
            polski[933] = "Import";

            // Index 934 reports a contractor blocked because deliveries were not confirmed.
            polski[934] = "Kontrahent jest zablokowany ze względu na braki w potwierdzaniu dostaw.";

            // Remanent - zmiana stanu wlasciwego dla remanentu
            polski[935] = "Zamknij dokument";
            // Indices 935 to 937 close a stock-taking document and report imported stock.
            polski[936] = "Czy chcesz zamknąć dokument i sokrygować stany magazynowe?";
            polski[937] = "Stany zostały zaimportowane. Odśwież widok.";

            // Numeracja
            polski[938] = "Czy chcesz utworzyć nowy rejestr numeracji?";
            // Indices 938 to 940 ask about creating and deleting numbering registers and report a
            // create error.
            polski[939] = "Wystąpił błąd podczas tworzenia rejestru. Skontaktuj się z administratorem.";
            polski[940] = "Czy chcesz usunąć wybrany rejestr numeracji?";

            //wydruki przelewow
            polski[941] = "Bank";
            // Indices 941 to 944 label bank transfers: bank, account number, difference, and a
            // note that * stands for any run of characters.
            polski[942] = "Numer konta";
            polski[943] = "Różnica";
            polski[944] = "(* - zastępuje ciąg znaków)";

            // Indices 945 to 947 load or delete all remembered stock and confirm the delete for a
            // warehouse.
            polski[945] = "Załaduj wszystkie zapamiętane stany";
            polski[946] = "Usuń wszystkie zapamiętane stany";
            polski[947] = "Czy chcesz usunąć wszystkie zapamiętane stany dla wybranego magazynu?";
            
            //Stawki VAT 
            polski[948] = "Stawki VAT";
            // Indices 948 to 955 are VAT rate fields: marking, percent, the letter and digit codes
            // on a fiscal printer, and the entry date.
            polski[949] = "Oznaczenie";
            polski[950] = "Procent";
            polski[951] = "Fisk Znak";
            polski[952] = "Fisk Cyfra";
            polski[953] = "Oznaczenie znakowe na drukarce fiskalnej";
            polski[954] = "Oznaczenie cyfrowe na drukarce fiskalnej";

            polski[955] = "Data wpisu";

            //Raport remanentowy
            polski[956] = "Podsumowanie";
            // Indices 956 to 964 are the stock-taking report: summary, surplus, shortage, and the
            // export range choices.
            polski[957] = "Nadwyżka";
            polski[958] = "Niedobór";

            polski[959] = "Co eksportować";
            polski[960] = "Zakres danych";
            polski[961] = "Całość";
            polski[962] = "Tylko różnice";

            polski[963] = "Wszystko";
            polski[964] = "Bieżący widok";
            
            // Indices 965 to 972 are a close-basket question, price recalculation, date range
            // labels with their error, non-fiscal, deleting a reservation and the substitute type.
            polski[965] = "Czy chcesz zamknąć koszyk?";

            polski[966] = "Czy przeliczyć ceny dla kontrahenta?";

            //Okres w dokumentach
            polski[967] = "Data od";
            polski[968] = "Data do";
            polski[969] = "Błędny zakres dat.";

            polski[970] = "Niefiskalne";

            polski[971] = "Czy chcesz usunąć aktualną rezerwację?";

            polski[972] = "Typ zamiennika";


            // Indices 973 to 975 are no-permission messages for selling below minimum margin or
            // purchase price, and a recalculation question.
            polski[973] = "Nie masz uprawnień do sprzedaży poniżej minimalnej marży.";

            polski[974] = "Nie masz uprawnień do sprzedaży poniżej ceny zakupu.";

            polski[975] = "Czy chcesz przeliczyć ceny wg siatki rabatowej kontrahenta?";


            // Indices 976 to 983 are document and reservation commands, markup, ordered quantity,
            // a document permission message, a configuration file note and new document.
            polski[976] = "Utwórz dokumenty";
            polski[977] = "Zapisz rezerwację";
            polski[978] = "Fiskalizuj";
            polski[979] = "Narzut";  

            polski[980] = "Ilość zamawiana";

            polski[981] = "Nie masz uprawnień do tworzenia dokumentów.";

            polski[982] = "Plik z konfiguracją używany jest tylko podczas automatycznego tworzenia baz danych";

            polski[983] = "Utwórz nowy dokument";
            // Indices 984 and 985 take a company name as {0}. Index 986 ends in a colon before a
            // list of contractors.
            polski[984] = "Dostawca jest firmą {0}";
            polski[985] = "Upewnij się, że tylko jeden z kontrahentów jest firmą {0}. W przypadku braku, automatyczne zamównienia nie będą działały.";

            polski[986] = "Kontrahenci, którzy mają aktywny znacznik SelroTro:";

            // Indices 987 to 990 switch a document between invoice and receipt. Index 989 takes
            // the current contractor, and 990 takes a number kind as {0} and a list as {1}.
            polski[987] = "Zmień na fakturę";
            polski[988] = "Zmień na paragon";
            polski[989] = "Obecny kontrahent to: {0}. Czy chcesz zmienić kontrahenta?";
            polski[990] = "Lista kontrahentów, którzy mają ten sam numer {0}: {1}";

            // Indices 991 to 998 are cancel, defiscalise and print-original commands, a
            // payment-change warning, an issue question with {0}, splitting with {0}, and a
            // no-permission message for blocked contractors.
            polski[991] = "Anuluj dokument";
            polski[992] = "Defiskalizuj";
            polski[993] = "Drukuj oryginał";

            polski[994] = "Nastąpiła zmiana sposobu płatności. Proszę usunąć odpowiednie dokumenty z kasy lub uporządkować rozliczenia!";

            polski[995] = "Czy chcesz wystawić dokument: {0}?";
            
            polski[996] = "Rozdziel";
            polski[997] = "Czy chcesz rozdzielić pozycję w ilościach {0} ?";

            polski[998] = "Nie masz uprawnień do sprzedaży zablokowanemu kontrahentowi";

            // Indices 999 to 1003 handle units of measure. Index 999 puts {0} inside single
            // quotes, so the formatted name appears quoted.
            polski[999] = "Czy chcesz usunąć jednostke miary '{0}'";
            polski[1000] = "Wystąpił błąd podczas zapisu jednostki miary. Skontaktuj się z administratorem.";
            polski[1001] = "Wystąpił błąd podczas edycji jednostki miary. Skontaktuj się z administratorem.";
            polski[1002] = "Wystąpił błąd podczas usuwania jednostki miary. Skontaktuj się z administratorem.";
            polski[1003] = "Pole 'Nazwa' nie może być puste.";

            // Index 1004 asks with {0} whether to change the VAT rate.
            polski[1004] = "Czy chcesz zmienić stawkę VAT na {0} ?";

            // Indices 1005 and 1006 validate the short offer name: no forbidden characters, and
            // the first character has to be a letter.
            polski[1005] = "Niedozwolony znak w polu 'Skrót dla oferty'";
            polski[1006] = "Pierwszym znakiem w polu 'Skrót dla oferty' musi być litera.";

            //Usuwanie prefiksow
            polski[1007] = "Nie można usunąć prefiksu.";
            
            //Rabaty
            polski[1008] = "Cena jest poniżej ceny zakupu / minimalnej marży";
            // Index 1008 warns about a price below purchase or minimum margin, and 1009 is the
            // confirm button.
            polski[1009] = "Zatwierdź";

            //Cena zbytu minimalna
            polski[1010] = "Cena minimalna";
        
            //Uwagi do artykulu
            polski[1011] = "Niedozwolony znak w polu 'Uwagi'.";

            //Dodawanie spozapodstawowego artykułu
            polski[1012] = "Artykuł {0} nie istnieje w bazie danych. Czy chcesz dodać artykuł do bazy?";

            // Indices 1013 and 1014 are multi-paragraph texts. Each \r\n\r\n is a Windows line
            // break twice, which leaves a blank line between paragraphs in a message box.
            polski[1013] = "Przepraszamy, ale ze względu na znaczne przeterminowanie Państwa należności lub przekroczenie uzgodnionego limitu kredytu kupieckiego nie możemy przyjąć Państwa zamówienia.\r\n\r\nJednocześnie informujemy, że nadal istnieje możliwość realizowania Państwa zamówień za pomocą wysyłki spedycją za pobraniem należności. Aby skorzystać z tej usługi prosimy o kontakt z Działem Obsługi Klienta,\r\ntel. +48 12 345 67 89";
            polski[1014] = "!! MASZ NIEPOTWIERDZONE DOSTAWY !!\r\nPrzepraszamy, z powodu niepotwierdzonych dostaw, zamówienie nie może zostać zrealizowane.\r\n\r\nProsimy o potwierdzenie dostarczenia towaru przez platformę \"e-serwis\" i wysłanie zamówienia ponownie.\r\nW razie wątpliwości prosimy o kontakt z Działem Obsługi Klienta, tel. +48 12 345 67 89";

            //Zgodnosci z XSD
            polski[1015] = "Procent VAT";
            // Indices 1015 to 1023 are VAT percent, linked, cancellation, a block reason, a
            // forbidden-character check, weight, a document kind, VAT value and preparation.
            polski[1016] = "Powiązany";
            polski[1017] = "Anulowanie dokumentu";
            polski[1018] = "Blokada (niepotwierdzone dostawy)";

            polski[1019] = "Niedozwolony znak w polu 'Skrót'.";
            polski[1020] = "Waga";
            polski[1021] = "Dokument ZD";
            polski[1022] = "Wartość VAT";
            polski[1023] = "Przygotowanie";

            polski[1024] = "Aktualna wartość LZ brutto:";

            // Index 1026 is the body that BrakUprawnien shows, so editing it changes that warning
            // for every caller of BrakUprawnien.
            polski[1025] = "Filtr nazwy";
            polski[1026] = "Brak uprawnień";

            // Indices 1024 to 1028 also cover the gross LZ value, the name filter, documents from
            // all branches and a saved-report notice.
            polski[1027] = "Dokumenty z wszystkich filii";

            polski[1028] = "Raport został zapisany.";

            //Weryfikacja katalogu
            polski[1029] = "Katalog eksportu nie istnieje. Czy chcesz go utworzyć?";

            // Index 1029 offers to create a missing export folder. Indices 1030 to 1033 are online
            // service switches on the contractor card.
            polski[1030] = "Udostępnienie ekoFaktury";
            polski[1031] = "Aktywne eZwroty";
            polski[1032] = "Aktywne eReklamacje";
            polski[1033] = "Moto-Części online";

            //raport zgodnosci
            polski[1034] = "Pokaż info o promocjach";
            // Indices 1034 to 1040 are a compliance report's options and statuses; 1039 and 1040
            // repeat the words at 60 and 428.
            polski[1035] = "Pokaż nierozliczone";
            polski[1036] = "Oczekujący";
            polski[1037] = "Ważny";
            polski[1038] = "Zamknięty";
            polski[1039] = "Brak";
            polski[1040] = "Wszystkie";

            //CzynnosciRozliczen
            polski[1041] = "Aktualizuj depozyty";
            // Indices 1041 to 1044 are the deposit update command and notice, the report of items
            // removed from LZ, and the include-LZ option.
            polski[1042] = "Zakończono aktualizację depozytów";
            polski[1043] = "Raport usuniętych pozycji z LZ";
            polski[1044] = "Uwzględnij LZ";

            //Opis uwag przy ekoFakturach           
            polski[1045] = "Tekst domyślnie dołączony do nowego dokumentu LZ";
            // Index 1045 describes the text added by default to a new LZ, and 1046 is the
            // annotation save error.
            polski[1046] = "Wystąpił błąd podczas zapisu adnotacji";

            // Indices 1047 to 1050 are the without-invoiced filter, print to warehouse, and the
            // collective corrections commands.
            polski[1047] = "Bez zafakturowanych";
            polski[1048] = "Wydrukuj na magazyn";
            polski[1049] = "Utwórz korekty zbiorcze";
            polski[1050] = "Korekty zbiorcze";

            // Indices 1051 to 1067 are the route dictionary: day, kind, own and courier delivery,
            // the weekdays Monday to Saturday at 1058 to 1063, and the shift names. Index 1066
            // repeats the text of 1064.
            polski[1051] = "Dzień";
            polski[1052] = "Rodzaj";
            polski[1053] = "Trasy i dostawy";
            polski[1054] = "Własna";
            polski[1055] = "Kurier";

            polski[1056] = "Słownik tras";
            polski[1057] = "Słownik dostaw";

            polski[1058] = "Poniedziałek";
            polski[1059] = "Wtorek";
            polski[1060] = "Środa";
            polski[1061] = "Czwartek";
            polski[1062] = "Piątek";
            polski[1063] = "Sobota";
            polski[1064] = "Dzienna";
            polski[1065] = "Nocna";
            polski[1066] = "Dzienna";
            polski[1067] = "Eksportowa";

            //Korekty zbiorcze
            polski[1068] = "Czy chcesz wygenerować korekty zbiorcze?";
            // Indices 1068 to 1071 generate collective corrections. Index 1070 ends in ": " so a
            // progress value can follow it.
            polski[1069] = "Brak korekt do utworzenia zbiorczych";
            polski[1070] = "Trwa generowanie korekt zbiorczych: ";
            polski[1071] = "Wystaw korekty zbiorcze";

            //Drukowanie korekt zbiorczych
            polski[1072] = "Nie znaleziono danych do wydruku";
            polski[1073] = "Trwa wydruk korekt...";

            // Przelicz blokady sprzedazy
            polski[1075] = "Przelicz blokady sprzedaży";
            // Index 1074 is not assigned here. Index 1076 is a verbatim string: the @ turns off
            // escape processing, and the file name inside it is only message text.
            polski[1076] = @"Niektóre ceny zostały ustawione na poziomie minimalnej marży. Zajrzyj do pliku cena_marza_minimalna.txt";
            // Indices 1077 to 1082 cover ordering and deposits: order, to order, the create-order
            // question, deposit quantity, deposit return and to return.
            polski[1077] = "Zamów"; 
            polski[1078] = "Do zamówienia";
            polski[1079] = "Czy chcesz utworzyć zamówienie z zaznaczonych artykułów?";
            polski[1080] = "Ilość kaucji";
            polski[1081] = "Zwrot kaucji";
            polski[1082] = "Do zwrotu";

            //Noty księgowe
            polski[1083] = "Noty księgowe";
            // Indices 1083 to 1093 are accounting notes: numbers, settled flag, debit and credit
            // notes, items, the create command, amount, the create question, deposit note details
            // and the cash-unblocked banner.
            polski[1084] = "Numer noty";
            polski[1085] = "Rozliczony";
            polski[1086] = "Nota obciążeniowa";
            polski[1087] = "Nota uznaniowa";
            polski[1088] = "Pozycje noty księgowej";
            polski[1089] = "Utwórz NKU";
            polski[1090] = "Kwota";

            polski[1091] = "Czy chcesz utworzyć notę uznaniową z zaznaczonych pozycji?";
            polski[1092] = "Szczegóły noty kaucyjnej";
            polski[1093] = "KONTRAHENT ODBLOKOWANY GOTÓWKA";

            // Indices 1094 to 1100 are a no-items notice, a print question, minimum amount
            // handling, special, goods exchange and bulk packing.
            polski[1094] = "Nie wybrano pozycji do zamówienia";

            polski[1095]="Czy chcesz wydrukować zaznaczone rezerwacje?";
            polski[1096] = "Do obsługi (kwota minimalna)";
            polski[1097] = "Specjalna";
            polski[1098] = "Zamiana towarowa";
            polski[1099] = "Pakowanie zbiorcze";

            polski[1100] = "Specjalne";

            // Indices 1101 to 1107 are select and deselect all, supplier note number, customer and
            // supplier notes, and printouts.
            polski[1101] = "Zaznacz wszystkie";
            polski[1102] = "Odznacz wszystkie";
            polski[1103] = "Numer noty dostawcy";
            polski[1104] = "Noty klientów";
            polski[1105] = "Noty dostawcy";

            polski[1106] = "Wydruk";
            polski[1107] = "Wydruki zbiorcze";

            // Indices 1108 to 1116 are input checks and printing limits. Index 1114 is not
            // assigned here, so ZwrocTekst returns string.Empty for it.
            polski[1108] = "Proszę wpisać co najmniej 3 znaki";
            polski[1109] = "Proszę wpisać uwagi.";

            polski[1110] = "Nie można drukować dokumentów starszych od zaznaczonej daty!";
            polski[1111] = "Nie wybrano kontrahenta!";
            polski[1112] = "Proszę wybrać ścieżkę do ekportu faktur!";
            polski[1113] = "Dodruk dokumentów";
            polski[1115] = "Nie można sprzedać samego wkładu regeneracyjnego.";
            polski[1116] = "Pobieranie LZ";

            //Zamowienia OnLine
            polski[1117] = "Potwierdzenia zamówień mail'em";
            // Indices 1117 to 1121 are order e-mail confirmations, the e-mail label, recalculate,
            // a pointer to the first e-mail field written with escaped quotes, and days.
            polski[1118] = "E-mail:";
            polski[1119] = "Przelicz";
            polski[1120] = "Pole \"E-mail 1\" w zakładce \"Ogólne\"";
            polski[1121] = "Dni";

            //Korekty ilosciowo - wartosciowe
            polski[1122] = "Rodzaj korekty";
            // Indices 1122 to 1130 cover quantity and value corrections, issuing invoices,
            // deleting items, warehouse printing, an absolute block and sale cost.
            polski[1123] = "Wystaw faktury";
            polski[1124] = "Wystaw";
            polski[1125] = "Brak faktur do wystawienia";
            polski[1126] = "Do wydruku";
            polski[1127] = "Nie można skasować pozycji, ponieważ jest wystawiona następna korekta.";
            polski[1128] = "Odznaczenie WZ specjalnej spowoduje wydruk na magazynie.";
            polski[1129] = "Kontrahent bezwzględnie zablokowany.";
            polski[1130] = "Koszt sprzedaży";


            //Widok wydrukow
            polski[1131] = "Wydruki obsługiwane są z modułu wydruków.";
            polski[1132] = "Data PZ";
            polski[1133] = "Następny";
            polski[1134] = "Poprzedni";
            polski[1135] = "Numer RZ";

            polski[1136] = "Czy wyeksportować dokument z cenami?";
            polski[1137] = "Brak wpisanego prefiksu.";
            polski[1138] = "Nic nie rób";

            //Pole Sygnatura kartoteki dostawcy
            polski[1139] = "Aktualna";

            //Podgląd artykułu z RPS
            polski[1140] = @"Data";
            // Indices 1140 to 1152 are columns for an article sales view. The @ strings have no
            // backslashes, so they hold the same text as ordinary literals.
            polski[1141] = @"Numer dokumentu";
            polski[1142] = @"Prefiks";
            polski[1143] = @"Indeks";
            polski[1144] = @"Ilość";
            polski[1145] = @"Cena sprzedaży netto PLN";
            polski[1146] = @"Wartość sprzedaży netto PLN";
            polski[1147] = @"Średnia cena zakupu PLN";
            polski[1148] = "Kontrahent";
            polski[1149] = "Obsługa";
            polski[1150] = "Nazwa artykułu";
            polski[1151] = @"Waluta";
            polski[1152] = "Cena sprzedaży w walucie";

            //Kopiowanie kontrahenta
            polski[1153] = @"Powiązania kontrahenta";
            // Indices 1153 to 1161 are contractor links, checks for selecting exactly one
            // document, a printed question, special reservation, and the contractor copy title,
            // question, error and in-progress notice.
            polski[1154] = "Zaznaczony jest wiecej niż jeden dokument. Proszę zaznaczyć tylko jeden dokument!";
            polski[1155] = @"Czy dokument został wydrukowany?";
            polski[1156] = "Zaznaczony dokument nie został znaleziony!";
            polski[1157] = "Rezerwacja specjalna";
            polski[1158] = "Kopia kartoteki klienta";
            polski[1159] = "Czy chcesz utworzyć kopię kontrahenta: ";
            polski[1160] = "Wystąpił błąd podczas kopiowania kontrahenta. Nie kopiuj kontrahenta ponownie. Skontaktuj się z działem IT.";
            polski[1161] = "Kontrahent jest właśnie kopiowany.";

            //Kasowanie pozycji
            polski[1162] = "Data skasowania";
            // Indices 1162 and 1163 are the deletion date and deleted-by columns for items.
            polski[1163] = "Skasował";
            
            //Cena zakupu kontr. indywidualni
            polski[1164] = "% marży";
            // Indices 1164 and 1165 are margin percent and margin value in PLN.
            polski[1165] = "Wartość marży [PLN]";

            // Indices 1166 to 1173 are no-documents and generated-document notices, supplier
            // invoice and receipt numbers, special, ordered special, a minimum search length
            // message, and full return.
            polski[1166] = "Nie znaleziono dokumentów WzR w wybranym zakresie czasu.";
            polski[1167] = "Dokument RwR został wygenerowany.";

            polski[1168] = "Nr faktury dostawcy";
            polski[1169] = "Nr dokumentu PZ";

            polski[1170] = "Specjalne";

            polski[1171] = "Zamówione specjalne";

            polski[1172] = "Szukane wyrażenia nie mogą być krótsze niż 3 znaki (litery lub cyfry)";

            polski[1173] = "Zwrot całości";

            //eksport transakcji sprzedazy
            polski[1174] = "Proces eksportu sprzedaży nie został jeszcze zakończony.";
            // Indices 1174 to 1176 report the sales export as still running, finished, or finished
            // with errors.
            polski[1175] = "Eksport sprzedaży zakończony pomyślnie.";
            polski[1176] = "Eksport sprzedaży zakończony z błędami.";

            //Analiza zamowien
            polski[1177] = "Data";
            // Indices 1177 to 1197 are order analysis columns; units sit in square brackets, such
            // as [PLN] and [%], inside the returned text.
            polski[1178] = "Ilość ref. zam.";
            polski[1179] = "Ilość różnych ref. zam.";
            polski[1180] = "Ilość linii zam.";
            polski[1181] = "Ilość zamawiających";
            polski[1182] = "Koszt zam.[PLN]";
            polski[1183] = "Wartość zam. [PLN]";
            polski[1184] = "Marża z zam. [PLN]";
            polski[1185] = "Marża z zam. [%]";
            polski[1186] = "Udział zam. przekierowanych [%]";
            polski[1187] = "Udział zam. internet [%]";
            polski[1188] = "OrderFill ilość [%]";
            polski[1189] = "OrderFill wartość [%]";
            polski[1190] = "Ilość ref. WZ";
            polski[1191] = "Ilość poz. WZ";
            polski[1192] = "Koszt WZ [PLN]";
            polski[1193] = "Wartość WZ [PLN]";
            polski[1194] = "Dok. w przygot.[PLN]";
            polski[1195] = "Paragony [PLN]";
            polski[1196] = "Faktury [PLN]";
            polski[1197] = "Sprzedaż [PLN]";

            // Indices 1198 to 1202 are a missing picture folder, two checks that stop a user's
            // handling from being switched off, a deleted waiting reservation, and a missing
            // export path.
            polski[1198] = "Podany katalog nie istnieje. Proszę wybrać katalog zawierający zdjęcia artykułów.";

            polski[1199] = "Użytkownik jest opiekunem produktów. Nie można wyłączyć obsługi artykułów.";
            polski[1200] = "Użytkownik jest obsługującym kontrahentów. Nie można wyłączyć obsługi kontrahentów.";

            polski[1201] = "Nie można edytować rezerwacji oczekującej. Rezerwacja została usunięta przez innego użytkownika.";

            polski[1202] = "Nie została ustawiona ścieżka do ekportu wydruków/raportów. Skontaktuj się z administratorem.";

            // Indices 1203 to 1214 are backorder, acceptance start, a document filter by tax
            // number, history, and contractor address fields.
            polski[1203] = "BackOrder";
            polski[1204] = "Start akceptacji";
            polski[1205] = "WZ z wszystkich oddziałów po NIP";
            polski[1206] = "Historia";
            polski[1207] = "Data do";

            polski[1208] = "Nazwa";
            polski[1209] = "Miejscowość";
            polski[1210] = "Kod pocztowy";
            polski[1211] = "Ulica";
            polski[1212] = "Państwo";
            polski[1213] = "NIP";
            polski[1214] = "Fiks";

            // Index 1215 is a history delete error. Index 1216 takes the date as {0} and the
            // contractor as {1}, in that order.
            polski[1215] = "Podczas usuwania wpisu z historii zmian kontrahenta wystąpił wyjątek. Skontaktuj się z administratorem.";
            polski[1216] = "Czy na pewno usunąć wpis z historii z dnia {0} dla kontrahenta {1} ?";

            // Indices 1217 to 1221 are issues, copy index, a discount group still linked to a
            // contractor, PLN value and overdue days.
            polski[1217] = "Rozchody";
            polski[1218] = "Kopiuj Indeks do schowka";
            polski[1219] = "Nie można usunąć grupy rabatowej. Jest przypisana do kontrahenta.";

            polski[1220] = "Wartość PLN";
            polski[1221] = "Przeterminowane dni";

            //Stany WzR
            polski[1222] = "Podana ilość jest większa, niż na dokumencie zakupu";

            //Rejestracja Reklamacji
            polski[1223] = "Dokonano zmian, czy na pewno chcesz zamknąć formularz?";
            polski[1224] = "Numer reklamacji jest wymagany";
            polski[1225] = "Wydrukować protokół reklamacyjny ?";
            polski[1226] = "Reklamacja została poprawnie zapisana w kolejce wydruku.";
            polski[1227] = "Podczas wstawiania reklamacji do klejki wydruku wystąpił wyjątek. Skontaktuj się z administratorem.";
            polski[1228] = "Nie została wybrana pozycja dokumentu LZ.";
            polski[1229] = "Temot FAM";
            polski[1230] = "Temot CAT";
            polski[1231] = "Obsługa podstawowa";
            polski[1232] = "Ilość reklamowana nie może być większa niż możliwa ilość do reklamacji !";


            //Raport rozdanych indywidualnych
            polski[1233] = "Filtruj";
            // Indices 1233 to 1237 are filter, calculate, unassigned documents, include
            // corrections and search in remarks.
            polski[1234] = "Oblicz";
            polski[1235] = "WZ nieprzypisane";

            //Raport rozdanych indywidualnych
            polski[1236] = "Uwzględnij korekty";
            polski[1237] = "Wyszukiwanie frazy w polu Uwagi";

            //Raport obrotow pracownikow
            polski[1238] = "Raport obroty pracowników";
            // Indices 1238 to 1244 belong to an employee turnover report and a bulk discount
            // change; 1243 takes the group as {0}.
            polski[1239] = "Korekty wystawione do zwrotów";
            polski[1240] = "Wszystkie korekty ilościowe";
            polski[1241] = "Filtrowanie wg uwag";
            polski[1242] = "Zmień rabat u wszystkich kontrahentów";
            polski[1243] = "Czy chcesz zmienić rabat dla grupy {0} u wszystkich kontrahentów?";
            polski[1244] = "Rabaty zostałe zmienione.";

            //Modyfikacja cen detalicznych
            polski[1245] = "Modyfikacja cen detalicznych";
            // Indices 1245 to 1252 cover changing retail prices: margin to purchase price, percent
            // change, range, the run question and the auto-update flag.
            polski[1246] = "Marża do ceny zakupu";
            polski[1247] = "Zmiana procentowa";
            polski[1248] = "Zakres zmian";
            polski[1249] = "Modyfikacja";
            polski[1250] = "Procent marży";
            polski[1251] = "Czy jesteś pewien, że chcesz zaktualizować ceny detaliczne wg zadanych kryteriów?";
            polski[1252] = "Podlega automatycznej modyfikacji ceny detalicznej";

            //Koszyk
            polski[1253] = "Dodaj pozycje z dokumentu LZ, RZ";
            // Indices 1253 and 1254 add items from LZ or RZ and allow only one of the two.
            polski[1254] = "Można wybrać tylko LZ lub RZ";

            //Wynik przeliczenia ceny
            polski[1255] = "Wartość pozycji";
            // Indices 1255 to 1257 are item value, selected and sales source.
            polski[1256] = "Zaznaczone";

            //Źródło sprzedaży
            polski[1257] = "Źródło sprzedaży";

            //Decyzja co zrobić gdy wyliczona cena jest poniżej minimalnej marży
            polski[1258] = "Gdy wyliczona cena jest poniżej minimalnej marży";
            // Indices 1258 to 1263 are the choices when a computed price falls below minimum
            // margin. Index 1263 ends in ": " for the prefix being updated.
            polski[1259] = "Nie zmieniaj ceny";
            polski[1260] = "Ustaw minimalną marżę";
            polski[1261] = "Przypisz wyliczoną cenę";
            polski[1262] = "Nie aktualizuj cen regeneracji";
            polski[1263] = "Aktualizacja cen dla prefiksu: ";

            //Procent narzutu
            polski[1264] = "Procent narzutu";
            // Index 1264 is markup percent. Index 1265 ends in ": " before the error file name,
            // and 1266 reports success.
            polski[1265] = "Podczas importu wystąpiły błędy. Lista błędów zapisana w pliku: ";
            polski[1266] = "Import zakończony pomyślnie.";

            //Import pliku z pozycjami zamowienia
            polski[1267] = "Import pozycji z pliku";
            // Indices 1267 to 1270 are item import, target branch, warehouse choice and
            // reservation cancel.
            polski[1268] = "Filia docelowa";

            //Rezerwacje
            polski[1269] = "Wybór magazynu";
            polski[1270] = "Anulowanie rezerwacji";

            //Potwierdzenie zamowienia
            polski[1271] = "Zapisz potwierdzenie zamówienia";

            // Indices 1271 to 1286 belong to complaints: saved changes, quantity checks against
            // sale quantity and stock, kinds of complaint, linking checks, a missing
            // return-or-exchange choice, and no documents found.
            polski[1272] = "Zmiany zostały zapisane";
            polski[1273] = "Ilość reklamowana nie jest wielokrotnością ilości sprzedażnej. Kontynować ?";
            polski[1274] = "Ilość reklamowana jest większa niż dostępna ilość na stanie. Kontynować ?";
            polski[1275] = "Brak wybranego artykułu na stanie. Artykuł nie został dodany do reklamacji.";
            polski[1276] = "Czy zmienić rodzaj reklamacji na reklamację elementów zestawu ?";
            polski[1277] = "Reklamacja SelroTro";
            polski[1278] = "Reklamacja klienta";

            polski[1279] = "Ponowienie reklamacji";
            polski[1280] = "Reklamacja elementu zestawu";
            polski[1281] = "Reklamowana ilość nie została powiązana z pozycjami dokumentów";

            polski[1282] = "Pozycje przewidziane do reklamacji zostały skorygowane. Ilość reklamowana jest większa niż możliwa ilość z pozycji dokumentu sprzedaży.";
            polski[1283] = "Podczas zapisu wystąpiły błędy. Skontaktuj się z administratorem.";
            polski[1284] = "Nie wybrano opcji reklamacji. Należy zaznaczyć czy towar ma być zwrócony czy wymieniony";
            polski[1285] = "Czy usunąć wybrany element zestawu ?";
            polski[1286] = "Nie znaleziono dokumentów o wskazanych kryteriach";

            // Indices 1287 to 1290 are a service label, skip complaints, a quantity-above-sale
            // warning and create RZ.
            polski[1287] = "eSerwis";
            polski[1288] = "Pomiń reklamacje";

            polski[1289] = "Ilość reklamowana jest większa niż ilość z dokumentu sprzedaży. ";
            polski[1290] = "Utwórz RZ";

            // Rezerwacje
            polski[1291] = "Rezerwacja została utworzona.";
            polski[1292] = "Rezerwacja z faktury proforma";
            polski[1293] = "Czy chcesz utworzyć rezerwację?";
            
            //Tax-Free
            polski[1294] = "Wydrukować dokument tax free ?";
            // Indices 1294 to 1336 cover tax-free documents: print queue, traveller and item
            // fields, and save and delete. The limits written into 1314 and 1315 exist here only
            // as wording; nothing in this class checks them.
            polski[1295] = "Dokument tax free został poprawnie zapisany w kolejce wydruku.";
            polski[1296] = "Podczas wstawiania dokumentu tax free do klejki wydruku wystąpił wyjątek. Skontaktuj się z administratorem.";
            polski[1297] = "Numer dokumentu tax free";
            polski[1298] = "Numer paragonu";
            polski[1299] = "Nazwisko";
            polski[1300] = "Imię";
            polski[1301] = "Kod";
            polski[1302] = "Miasto";
            polski[1303] = "Ulica";
            polski[1304] = "Można wybrać jedynie paragon.";
            polski[1305] = "L.p";
            polski[1306] = "Nazwa towaru";
            polski[1307] = "Symbol statystyczny towaru";
            polski[1308] = "J.m";
            polski[1309] = "Cena jednostkowa bez podatku";
            polski[1310] = "Wartość towaru bez podatku";
            polski[1311] = "Stawka podatku";
            polski[1312] = "Kwota podatku w zł";
            polski[1313] = "Wartość towaru z podatkiem VAT";
            polski[1314] = "Maksymalna ilość pozycji dla dokumentu tax free to 7.";
            polski[1315] = "Minimalna wartość pozycji dla dokumentu tax free to 200 zł.";
            polski[1316] = "Usunąć pozycję paragonu z dokumentu tax free ?";
            polski[1317] = "Numer paszportu";
            polski[1318] = "Państwo";
            polski[1319] = "Nie został wybrany kontrahent. Proszę wybrać kontrahenta.";
            polski[1320] = "Nie zostały uzupełnione wszystkie dane. Zapis nie jest możliwy.";
            polski[1321] = "Wartość wymagana";
            polski[1322] = "Nie udało się zapisać zmian. Skontaktuj się z administratorem.";
            polski[1323] = "Podczas zapisu wystąpiły błędy. Dokument tax free nie został zapisany.";
            polski[1324] = "Paragon został już powiązany z innym dokumentem tax free.";
            polski[1325] = "Dokument tax free został zapisany";
            polski[1326] = "Data wydruku";
            polski[1327] = "Dokument ten został już wydrukowany. Ponowić wydruk ?";

            // Menu 
            polski[1328] = "Czy wystawić dokument LZ?";
            // Indices 1328 and 1329 ask whether to issue and print an LZ, 1330 wants an amount
            // above zero, and 1331 reports no matching contractors.
            polski[1329] = "Czy wydrukować dokument LZ?";

            // Koszyk
            polski[1330] = "Podaj kwotę wiekszą od 0";

            // Rabaty u wszystkich kontrahentów
            polski[1331] = "Brak kontrahentów spełniających podane kryteria";

            polski[1332] = "Usunąć pozycję z backorderu ?";

            polski[1333] = "Data wystawienia";
            polski[1334] = "Dokument tax free został usunięty.";
            polski[1335] = "Podczas usuwania dokumentu tax free wystąpił błąd. Skontaktuj się z administratorem.";
            polski[1336] = "Czy chcesz usunąć wybrany dokument tax free?";

            // Realizacja backordera
            polski[1337] = "Realizacja backorderu spowoduje założenie rezerwacji na ilość dostępną \r\nnatomiast na ilość brakującą zostanie założona rezerwacja oczekująca.";
            polski[1338] = "Utworzyć zamówienie do dostawcy oraz rezerwację ?";
            polski[1339] = "Utworzyć rezerwację ?";
            polski[1340] = "Backorder został pomyślnie wysłany do realizacji.";
            polski[1341] = "Podczas wysyłania backorderu do realizacji wystąpił wyjątek. Skontaktuj się z administratorem.";
            polski[1342] = "Zarządzanie rezerwacjami";
            polski[1343] = "Czy usunąć aktualnie wybrany backorder";

            polski[1344] = "Czy wydrukować jeszcze jedną naklejkę ?";
            polski[1345] = "Nie została zdefiniowana drukarka do wydruku naklejek. Skontaktuj się z administratorem.";

            //Koszyki
            polski[1346] = "Nie została określona ilość realizowana. Proszę wpisać ilość do realizacji i spróbować ponownie.";
            // Indices 1346 to 1348 are a missing fulfilment quantity, the editable flag, and the
            // order log title.
            polski[1347] = "Edytowalny";
            //Dziennik zmian cen zamówienia
            polski[1348] = "Log zamówień";

            // K_Artykuly\TabelaArtykulow.cs
            polski[1349] = "W polu 'Indeks' nie może być podwójnych spacji, spacji na początku czy na koncu.";

            // Indices 1349 to 1354 are the index spacing check, stock minus LZ, transfer, a
            // time-window restriction, edit through a new snapshot, and automatic.
            polski[1350] = "Stan-LZ";
            polski[1351] = "MM";
            polski[1352] = "Nie można wprowadzać zmian pomiędzy godzinami 7-20";

            polski[1353] = "Pozycję można edytować tylko poprzez edycję różnic (nowa migawka).";
            polski[1354] = "Automat";


            // Indices 1355 to 1361 are a missing return counterpart, detaching LZ with {0} at
            // 1357, including regenerations, a kind label, auto update, and copy net to clipboard.
            polski[1355] = "Nie można znaleźć pozycji do zwrotu. Prawdopodobnie szukana pozycja z faktury/WZ GP nie ma odpowiednika na fakturze MP.";
            polski[1356] = "Odepnij LZ od FA PRZYGOTOWANIE";
            polski[1357] = "Czy chcesz odpiąć {0} od FA PRZYGOTOWANIE?";
            polski[1358] = "Uwzględnij regeneracje";
            polski[1359] = "Zd dla Pz";

            polski[1360] = "Automatyczna aktualizacja";
            polski[1361] = "Kopiuj netto do schowka";

            //TecComDokument 
            polski[1362] = "Utworzyć zamówienie TecCom ?";
            // Indices 1362 to 1375 are results of sending an order query to an outside web
            // service: success, errors of different kinds, a warning, a rejection, a send
            // question, and order save messages.
            polski[1363] = "Zapytanie zostało poprawnie przetworzone";
            polski[1364] = "Podczas przetwarzania zapytania wystąpił błąd. Skontaktuj się z administratorem.";
            polski[1365] = "Podczas przetwarzania zapytania wystąpił błąd krytyczny. Skontaktuj się z administratorem.";
            polski[1366] = "Podczas przetwarzania zapytania wystąpiły artykuły, których nie dotyczyło zapytanie. Skontaktuj się z administratorem.";
            polski[1367] = "Otrzymano niepoprawną odpowiedź z webserwisu TecCom. Skontaktuj się z administratorem.";
            polski[1368] = "Podczas przetwarzania zapytania wystąpił błąd składni pytania. Skontaktuj się z administratorem.";
            polski[1369] = "Przetwarzanie zapytania zakończono z ostrzeżeniem. Skontaktuj się z administratorem.";
            polski[1370] = "Zapytanie zostało odrzucone. Szczegóły w pozycjach.";
            polski[1371] = "WebSerwis TecCom zwrócił nieobsługiwaną odpowiedź. Skontaktuj się z administratorem.";
            polski[1372] = "Czy na pewno wysłać zapytanie do TecCom ?";
            polski[1373] = "Zamówienie nie zostało poprawnie uzupełnione.";
            polski[1374] = "Zamówienie TecCom zostało poprawnie zapisane.";
            polski[1375] = "Podczas zapisu zamówienia wystąpiły błędy. Zamówienie nie zostało zapisane. Skontaktuj się z administratorem.";
       
            //TecComRejestr
            polski[1376] = "Nieobsłużone";
            // Indices 1376 to 1400 are columns and labels for a register of those outside orders:
            // addresses, dates, buyer, supplier data, shipping mode, full delivery, reservation
            // and notifications.
            polski[1377] = "Adres";
            polski[1378] = "Data dostawy";
            polski[1379] = "Data zam.";
            polski[1380] = "Zamawiający";
            polski[1381] = "Nazwa";
            polski[1382] = "Info o dostawie";
            polski[1383] = "Informacja";
            polski[1384] = "Kod promocji";
            polski[1385] = "Magazyn";
            polski[1386] = "tel. dostawcy";
            polski[1387] = "Waluta";
            polski[1388] = "Nr zam. dostawcy";
            polski[1389] = "Nr zam. MP";
            polski[1390] = "Pracownik";
            polski[1391] = "Tekst wolny";
           
            polski[1392] = "Tryb wysyłki";
            polski[1393] = "Dostawca";
            polski[1394] = "Zamówienie";   
            polski[1395] = "Pełna dostawa";
            polski[1396] = "Zam. z rezerwacją";
            polski[1397] = "Odpowiedź";
            polski[1398] = "Powiadomienia";
            polski[1399] = "Pozycje zamówienia";
            polski[1400] = "Twórz zam. TecCom";
            
            //Licencja
            polski[1401] = "Twoja licencja wygasła. Skontaktuj się z firmą SelroTro w celu odnowienia licencji.";
            // Indices 1401 to 1403 are licence messages: expired, too many logged-in users, and a
            // session blocked by the administrator.
            polski[1402] = "Przekroczono dozwoloną ilość zalogowanych użytkowników.";
            polski[1403] = "Twoja sesja została zablokowana przez Administratora. Nastąpi zamknięcie aplikacji.";

            // Stany magazynowe
            polski[1404] = "Stan aktualny";
            polski[1405] = "Brak prefiksów";
            
            // Pozycja promocyjna
            polski[1406] = "Pozycja promocyjna";
            polski[1407] = "Wyprzedaż towaru";

            //Rabaty
            polski[1408] = "WZ zafakturowane";

            polski[1409] = "FA przelewowe zapłacone";

            //Rejestr zamowien
            polski[1410] = "Nie masz uprawnień do tworzenia zamówień.";

            // Index 1411 puts {0} on a second line after its \n, so the formatted reason appears
            // below the first sentence.
            polski[1411] = "Nie można utworzyć dokumentu gotówkowego.\n{0}";

            //Profile
            polski[1412] = "Rabat indywidualny";

            // Indices 1412 to 1418 cover individual discounts and profile import and export. Index
            // 1415 ends in a space so the value can follow it.
            polski[1413] = "Importuj rabaty do profilu";
            polski[1414] = "Eksportuj rabaty z profilu";
            polski[1415] = "Czy chcesz zaimportować wartość do profilu ";
            polski[1416] = "Wystąpił błąd podczas importu profilu rabatowego";
            polski[1417] = "Nie wszystkie rabaty zostały zaimportowane. Wygenerowano plik z błędami";
            polski[1418] = "Rabaty zostały zaimportowane.";

            // Kalkulator rabatow
            polski[1419] = "Usuń indywidualne";
            // Indices 1419 to 1421 remove individual discounts and warn about zero-price items
            // before issuing.
            polski[1420] = "Czy chcesz usunąć raby indywidualne dla klienta?";

            // Dane sprzedaży
            polski[1421] = "Na dokumencie istnieją pozycje z ceną równą 0. Czy na pewno chcesz wystawić dokument?";

            //Rabaty kontrahenta
            polski[1422] = "Zapisz rabaty";
            polski[1423] = "Rabat wg profilu";

            polski[1424] = "Czy chcesz zapisać rabaty kontrahenta?";
            polski[1425] = "Wystąpił błąd podczas zapisu rabatów.";
            polski[1426] = "Rabaty zostały zapisane.";
            polski[1427] = "Rabaty kontrahenta uległy zmianie! Zapisz rabarty.";

            polski[1428] = "Pozycja jest aktualnie zwracana, nie można jej usunąć.";
            polski[1429] = "Pozycja jest aktualnie zwracana w ilości {0}. Nie można zmienić ilości na niższą.";

            // Indices 1430 to 1435 are import finished with {0}, create and issue a stock
            // transfer, hide deleted, gross remaining and partial repayments.
            polski[1430] = "Import zakończony. {0}";
            polski[1431] = "Utwórz MM";
            polski[1432] = "Czy chcesz wystawić dokument MM?";
            
            polski[1433] = "Ukryj skasowane";
            polski[1434] = "Pozostało brutto";
            polski[1435] = "Pokaż spłaty częściowe";

            //Log
            polski[1436] = "IP tworzącego";
            polski[1437] = "Użytkownik tworzący";
            polski[1438] = "Kontrahent tworzący";
            polski[1439] = "Oczekująca -> Złożona";
            polski[1440] = "Data potwierdzenia";
            polski[1441] = "IP potwierdzającego";
            polski[1442] = "Pochodzenie";
            polski[1443] = "Historia pozycji";

            //Przelewy faktur RPS
            polski[1444] = "Odśwież";

            // Indices 1444 to 1446 are refresh, a snapshot re-save question and go to article;
            // 1453 repeats 1446.
            polski[1445] = "Czy chcesz ponownie zapisać migawkę wybranej pozycji?";
            polski[1446] = "Przejdź do artykułu";

            // Moto serwis
            polski[1447] = "Dopuszczalne przeterminowanie LZ:";
            polski[1448] = "Aktualnie przeterminowane LZ (dni):";

            //Rejestr internetowych dokumentow LZ
            polski[1449] = "Numer przewozowy";

            // Stamp
            polski[1450] = "Wystaw/Wydrukuj dokument do PDF";

            //Rozliczenie prowizji posrednikow
            polski[1451] = "Czy chcesz potwierdzić wpłate pośrednika?";

            polski[1452] = "Wydr. FA do pdf";
            // Rejestr faktury
            polski[1453] = "Przejdź do artykułu";
            polski[1454] = "Nieprzypisane LZ";


            // Skanowanie artykulow
            polski[1455] = "Skanowanie";
            polski[1456] = "Błąd weryfikacji kodu kreskowego";
            polski[1457] = "Nie znaleziono artykułu o podanym kodzie kreskowym";
            

            // Today 
            polski[1458] = "Do końca licencji pozostało {0} dni. Po tym czasie program zostanie zablokowany.";
            
            // Bufor cen
            polski[1459] = "Do końca licencji pozostał 1 dzień. Po tym czasie program zostanie zablokowany.";
            polski[1460] = "Do końca licencji pozostały {0} dni. Po tym czasie program zostanie zablokowany.";
            // Indices 1461 and 1462 are a stock-and-price query and a missing document number.
            polski[1461] = "Zapytanie o stan i cenę";
            polski[1462] = "Brak dokumentu o podanym numerze";

            //Wydruk Excel
            polski[1463] = "Skoroszyt programu Excel {0}";
            polski[1464] = "Arkusz";
            polski[1465] = "Zapisz jako";

            //Список сохраняемых файлов
            polski[1466] = "Zapisz w";
            polski[1467] = "Nazwa pliku";
            polski[1468] = "Zapisz jako typ";
            polski[1469] = "Miniatury";
            polski[1470] = "Kafelki";
            polski[1471] = "Ikony";
            polski[1472] = "Lista";
            polski[1473] = "Szczegóły";
            polski[1474] = "Wszystkie pliki";
            polski[1475] = "Rozmiar";
            polski[1476] = "Data modyfikacji";
            polski[1477] = "{0} na {1}";
            polski[1478] = "Nowy folder";
            polski[1479] = "W górę";
            polski[1480] = "Widoki";

            //Открыть скачанный файл Excel
            polski[1481] = "Niepoprawne rozszerzenie pliku!";
            polski[1482] = "Otwórz";
            polski[1483] = "Brak dostępu do pliku {0} \nPlik jest aktualnie używany przez inną aplikację";
            polski[1484] = "Czy otworzyć plik w Microsoft Office Excel?";
            polski[1485] = "{0} już istnieje.\nCzy chcesz go zamienić?";

            // Dostawca TecCom
            polski[1486] = "Wysyłka kurierem";
            polski[1487] = "Pole wymagane.";
            polski[1488] = "Zamowienie z rezerwacją";
            polski[1489] = "Wysyłka zwykła";
            polski[1490] = "Złożyć zamówienie u dostawcy ?";
            polski[1491] = "Zamówienie zostało wysłane do dostawcy";
            polski[1492] = "Nie zostały uzupełnione wszystkie wymagane dane. ";
            polski[1493] = "Zmiany zostały zapisane.";
            polski[1494] = "Podczas zapisu zmian wystąpiły błędy. Skontaktuj się z administratorem.";
            polski[1495] = "Kontrahent MP";
            polski[1496] = "Nasz numer";
            polski[1497] = "Nr dostawcy";
            polski[1498] = "Dane dostawcy TecCom";
            polski[1499] = "Użytkownicy";
            polski[1500] = "Usunąć wybranego dostawcę ?";
            polski[1501] = "Dostawca został usunięty.";
            polski[1502] = "Podczas usuwania dostawcy wystąpił błąd. Skontaktuj się z administratorem.";

            // Panel Dostawcy TecCom
            polski[1503] = "Numer pozycji";
            // Indices 1503 to 1561 label a supplier invoice panel: items, prices, VAT codes,
            // discounts, surcharges, payments and export messages. Words such as "Wartość" recur
            // at 1511, 1527 and 1531 as separate slots.
            polski[1504] = "Produkt";
            polski[1505] = "Opis produktu";
            polski[1506] = "Prefiks";
            polski[1507] = "Indeks MP";
            polski[1508] = "Cena jednostkowa";
            polski[1509] = "Ilość";
            polski[1510] = "Jm";
            polski[1511] = "Wartość";
            polski[1512] = "Wartość po rabacie";
            polski[1513] = "Kod podatku VAT";
            polski[1514] = "% VAT";
            polski[1515] = "Wartość VAT";
            polski[1516] = "Zamówienie";
            polski[1517] = "Nr poz. zam";
            polski[1518] = "Nr dostawy";
            polski[1519] = "Nr poz. dost.";
            polski[1520] = "Kod stawki VAT";
            polski[1521] = "% VAT";
            polski[1522] = "Wartość VAT";
            polski[1523] = "Instrukcja płatności";
            polski[1524] = "Kod rabatu";
            polski[1525] = "Opis rabatu";
            polski[1526] = "% rabatu";
            polski[1527] = "Wartość";
            polski[1528] = "Kod dopłaty";
            polski[1529] = "Opis dopłaty";
            polski[1530] = "% dopłaty";
            polski[1531] = "Wartość";
            polski[1532] = "Informacja";
            polski[1533] = "Podczas eksportu pozycji faktury do pliku wystąpił wyjątek. Skontaktuj się z administratorem.";
            polski[1534] = "Zakończono eksport pozycji faktury do pliku.";
            polski[1535] = "Adres";
            polski[1536] = "Data faktury";
            polski[1537] = "Dopłaty";
            polski[1538] = "Dostawca MP";
            polski[1539] = "Nazwa";
            polski[1540] = "Wartość netto";
            polski[1541] = "Nr dostawcy";
            polski[1542] = "Nr faktury";
            polski[1543] = "Przedpłata";
            polski[1544] = "Rabaty";
            polski[1545] = "Naliczanie podatku";
            polski[1546] = "Termin płatności";
            polski[1547] = "Wartość brutto";
            polski[1548] = "Pozostała wartość do zapłaty";
            polski[1549] = "Wartość VAT";
            polski[1550] = "Dodatkowe informacje";
            polski[1551] = "Płatności";
            polski[1552] = "Pozycje";
            polski[1553] = "VAT";
            polski[1554] = "Dostawca";
            polski[1555] = "Faktura";
            polski[1556] = "Podsumowanie";
            polski[1557] = "Nr pozycji zamówienia";
            polski[1558] = "Nr pozycji";
            polski[1559] = "Wartość z rabatem/dopłatą";
            polski[1560] = "Tylko prefiksy";
            polski[1561] = "Podczas eksportu wystąpiły wyjątki. Skontaktuj się z administratorem.";

            // Raport tecommerce
            polski[1562] = "Wystąpił wyjątek podczas generowania raportu zamówień. Skontaktuj się z administratorem.";
            polski[1563] = "Wartość niezrealizowana";
            polski[1564] = "Zamówienia niezrealizowane";
            polski[1565] = "Rodzaj raportu";
            polski[1566] = "Raport zwróconych pozycji";
            polski[1567] = "Podgląd artykułu";
            polski[1568] = "Podstawowe informacje o wybranym artykule. Takie jak dane katalogowe, cena, stan.";
            polski[1569] = "Dane katalogowe";

            // Format zamowienia
            polski[1570] = "Format Profi Biznes";
            polski[1571] = "Format Moto Biznes";

            //Rejestr internetowych dokumentow sprzedazy - Lista LZ
            polski[1572] = "/Numer LZ";
            polski[1573] = "/Data wystawienia LZ";
            polski[1574] = "/Num. dok. sprzedaży";
            polski[1575] = "/Sposób płatności";

            polski[1576] = "Całość do zapł. /do zapł. na LZ";

            //Tworzenie dostaw internetowych
            polski[1577] = "Nie wybrano trasy lub dostawy!";
            polski[1578] = "Nie wybrano trasy lub dostawy!";

            //Panel sterownia Listow przewozowych
            polski[1579] = "Dokument LP został utworzony i wysłany na drukarkę";
            polski[1580] = "Szczegoły niewydane LZ";
            polski[1581] = "Listy przewozowe";
            polski[1582] = "Pokaż niewydane LZ";
            polski[1583] = "Wydrukuj LP";
            polski[1584] = "Brak danych";

            //Powyżej (Rejestracja reklamacji)
            polski[1585] = "Grupa towarowa";

            //Analiza dostawcy
            polski[1586] = "Parametr";
            polski[1587] = "Kryteria";

            //Korekty do korekt dla kilku contrahentow
            polski[1588] = "Numer PESEL";
            // Indices 1588 to 1597 handle personal identification numbers and company status:
            // adding and removing numbers, a status check for domestic customers, the rule that
            // some statuses need a number, and a missing status.
            polski[1589] = "Dodaj PESEL";
            polski[1590] = "Numery PESEL";
            polski[1591] = "Status spólki \"Spółka inna klienci zagraniczni\" nie może zostać wybrany dla klienta krajowego !";
            polski[1592] = "Usunąć wybrany numer PESEL ?";
            polski[1593] = "Wybrany status spółki wymagana uzupełnienia numeru(ów) PESEL. Nie można odroczyć terminu płatności. ";
            polski[1594] = "Wybrany status spółki wymaga podania co najmniej jednego numeru PESEL. Bez uzupełnienia tej informacji nie będzie możliwości zapisania wprowadzonych zmian !!! ";
            polski[1595] = "Klient ProfiAuto";
            polski[1596] = "Status spółki";
            polski[1597] = "Nie uzupełniono statusu spółki.";

            // Excel planowanie urlopow
            polski[1598] = "Cena";

            // Panel serwisowy
            polski[1599] = "Źródło zwrotu";
            polski[1600] = "Strefa magazynowa";
            polski[1601] = "Strefa Tesko";
            polski[1602] = "Generuj";
            
            //TG_SerwisZwrotow
            polski[1603] = "Warsztatowy";

            // Index 1604 takes the user as {0} and the computer as {1}. Index 1605 ends in a
            // space.
            polski[1604] = "Użytkownik {0} jest już zalogowany na komputerze: {1}.";
            polski[1605] = "Dokument XML ";

            // Indices 1606 to 1610 are payment kinds and an e-invoice printout.
            polski[1606] = "Gotówka";
            polski[1607] = "Polcard";
            polski[1608] = "Zadłużający";
            polski[1609] = "Odroczenie";
            polski[1610] = "Wydruk ekofaktury";

            //Rejestr sposobów płatności przy sprzedaży
            polski[1611] = "Sposoby płatności";
            // Indices 1611 to 1619 edit payment methods. Indices 1615 and 1616 take the method
            // name as {0}.
            polski[1612] = "Edycja sposobów płatności";
            polski[1613] = "Ustaw płatność 'Gotówka'";
            polski[1614] = "Ustaw płatność 'Polcard'";
            polski[1615] = "Czy chcesz ustawić płatność {0} jako gotówka?";
            polski[1616] = "Czy chcesz ustawić płatność {0} jako polcard?";
            polski[1617] = "Nowa płatność";
            polski[1618] = "Edycja płatności";
            polski[1619] = "Możliwość zwrotu";

            //PrzyciskiExportu.cs
            polski[1620] = "Pokaż logo";
            polski[1621] = "Wczytaj";
            polski[1622] = "Proszę wskazać logo firmy lub odznaczyć opcję \"Pokaż logo\"";

            //Tworzenie LP
            polski[1623] = "Dokumenty, które nie zostału skorygowane: ";
            polski[1624] = "Wystapił błąd podczas tworzenia dokumentu LP. Skontaktuj się z administratorem";
            polski[1625] = "Numer FA/FK";
            polski[1626] = "Dodaj FA/FK";
            polski[1627] = "Proszę wybrać kontrahenta lub numer dokumetu FA/FK!";
            polski[1628] = "Proszę podać co najmniej 3 znaki!";
            polski[1629] = "Korekta do: ";
            polski[1630] = "Usuń dokument z LP";
            polski[1631] = "Zmiana należności do zapłaty";
            polski[1632] = "Do zapłaty przed";
            polski[1633] = "Do zapłaty";
            polski[1634] = "Nie można wystawic korekty do wybranej pozycji";
            polski[1635] = "Wystąpił błąd. Skontaktuj się z administratorem";
            polski[1636] = "Dokument został wysłany na drukarkę";
            polski[1637] = "Dokument nie został wydrukowany";
            polski[1638] = "Korekta została utworzona poprawnie";
            polski[1639] = "Błąd podczas tworzenia korekty do LP";
            polski[1640] = "Wystaw dokument LP";

            // Optymalizacja zapasow 2
            polski[1641] = "Stan paletowy";
            polski[1642] = "Stan bez WZ";
            polski[1643] = "Stan podręczny";
            polski[1644] = "Sugerowany stan";
            polski[1645] = "Brakująca ilość";
            polski[1646] = "Ilość do pobrania z lokalizacji";
            polski[1647] = "Data do wyznaczenia sugerowanej ilości w magazynie podręcznym musi być wcześniejsza niż dzisiaj.";

            //Raporty skasowanych dokumentow
            polski[1648] = "Odblokowany gotówka";
            polski[1649] = "CSV (rozdzielany przecinkami)";
            polski[1650] = "Dokumenty tekstowe";
            polski[1651] = "Raport skasowanych dokumentów";
            polski[1652] = "Skasowane dokumenty";
            polski[1653] = "Złożono odwołanie";
            polski[1654] = "Odwołanie odrzucone";
            polski[1655] = "Stan na dzień";
            polski[1656] = "Data skasowania";
            polski[1657] = "Status potwierdzenia";
            polski[1658] = "Data utraty";
            polski[1659] = "Niepotwierdzony";
            polski[1660] = "Potwierdzony";
            polski[1661] = "Częściowo potwierdzony";

            //Historia dokumentu
            polski[1662] = "Historia dokumentu";

            //Funkcje interpretowania parametrów 
            polski[1663] = "Tak";
            polski[1664] = "Nie";

            //Statusy ekoFaktur
            polski[1665] = "ekoFaktura";

            //Roznice w karcie kontrahenta - Log-i
            polski[1666] = "Zmiana kontrahenta";

            // Zerowanie stanów / Import
            polski[1667] = "Czy wyzerować stan stwierdzony?";

            //Przycisk Wyczysc
            polski[1668] = "Wyczyść";

            //sekcja usluating gettekstu
            polski[1669] = "Błędny kod kreskowy. Nie znaleziono artykułu";
             

            //Planowanie promocji            
            polski[1670] = "Wartość korekt [PLN]";
            polski[1671] = "Procent korekt [%]";





            //Przycisk Zeruj stan magazynowy
            polski[1672] = "Zerowanie stanów";


            // Remanent - Przycisk zapisz do remanentu
            polski[1673] = "Zapisz do remanentu";
            polski[1674] = "Czy chcesz wprowadzić zeskanowane artykuły do remanentu?";

            // Pozycja LZ - ilosc pozycji
            polski[1675] = "Pozycje LZ";
            polski[1676] = "Ilość pozycji";
            polski[1677] = "Ilość sztuk";

            // Skanowanie - Suma czasu skanowania
            polski[1678] = "Całkowity czas";

            // Remanent - Przycisk Zapisz do remanentu
            polski[1679] = "Artykuły, których nie ma w migawce, nie zostały zapisane do remanentu.";

            // Polecenia ustawiajace rabaty do grup   
            polski[1680]="Przed ustaleniem rabatów proszę najpierw zapisać kontrahenta.";

            // Index 1680 asks for the contractor to be saved before discounts. Indices 1681 to
            // 1685 cover a missing network path, skipped file lines, and fetch failures against a
            // web service.
            polski[1681] = "Podana lokalizacja sieciowa nie istnieje.";
            polski[1682] = "Plik zawiera niepoprawne linie, które zostały pominięte. Proszę zweryfikować i spróbować ponownie.";

            polski[1683] = "Brak dokumentów do pobrania.";
            polski[1684] = "Nie można połączyć się z serwerem WS.";
            polski[1685] = "Błędna odpowiedź z serwera WS.";

            // Pobieranie dokumentow WS
            polski[1686] = "Pobrano następujące dokumenty WZ:\n";

            // Dostawa internetowa
            polski[1687] = "Zamówienie zawiera pozycje bez uzupełnionego nr dostawcy. Zamówienie nie może zostać wysłane.";

            //Usuwanie adresu dostawy
            polski[1688] = "Podczas usuwania adresu dostawy TecCom wystąpiły błędy.";
            polski[1689] = "Domyślny adres SelroTrou nie może zostać usunięty.";

            polski[1690] = "Otwieranie";

            //Korekta i LP
            polski[1691] = "Korekta całego dokumentu LP";
            polski[1692] = "Korekta dokumentów dla wybranego kontrahenta";
            polski[1693] = "Korekta pozycji";
            polski[1694] = "Do zapłaty po";
            polski[1695] = "Trwa usuwanie pozycji...";

            //Rejestr dokumentow PZ
            polski[1696] = "Stan PzD";

            //PZ PzD
            polski[1697] = "Kopiuj numer do schowka";

            // reklamacje od ręki
            polski[1698] = "Wszystkie odrzucone";
            polski[1699] = "Zaznacz wszystkie";
            polski[1700] = "Przyjmij zaznaczone";
            polski[1701] = "Odznacz wszystkie";
            polski[1702] = "Wydrukuj protokół";
            polski[1703] = "PROTOKÓŁ ZWROTU TOWARU";
            polski[1704] = "DLA";
            polski[1705] = "DATA";
            polski[1706] = "LP";
            polski[1707] = "Nr dokumentu zakupu";
            polski[1708] = "Producent i numer referencji";
            polski[1709] = "Ilość";
            polski[1710] = "Towar wydał:................................................................................................";
            polski[1711] = "Potwierdzenie odbioru przez kierowcę:.......................................................................";
            polski[1712] = "ZWROT TOWARU DO 14 DNI OD DATY ZAKUPU!";
            polski[1713] = "ul.";
            polski[1714] = "Strona";
            polski[1715] = "z";

            polski[1716] = "OD";

            // Raport faktur wg form platnosci
            polski[1717] = "Zestawienie faktur wg sposobu płatności";
            polski[1718] = "Kwota pobrania";
            polski[1719] = "Ilość zakupionych szt. (FA+PG)";
            polski[1720] = "Ilość szt. zwrotów (FK+CS)";
            polski[1721] = "Ilość szt. e-zwrotów";
            polski[1722] = "% szt. zwrotów";
            polski[1723] = "Liczba FA";
            polski[1724] = "Liczba PG";
            polski[1725] = "Liczba FK";
            polski[1726] = "Liczba CS";
            polski[1727] = "Ilość skasowanych pozycji z LZ";
            polski[1728] = "Ilość dokumentów zakupu";
            polski[1729] = "Ilość dokumentów zwrotu";
            polski[1730] = "Wartość zakupów (FA+PG)";
            polski[1731] = "Wartość zwrotów (FK+CS)";
            polski[1732] = "% wartości zwrotów";

            // Raport zwrotow osobowych
            polski[1733] = "Raport Kurier";
            polski[1734] = "Analiza";

            // Skanowanie |  Kasowanie pozycji zeskanowanych
            polski[1735] = "Pozycja została już zeskanowana na magazynie. Nie można jej usunąć";

            // EksportCennikaKontrahenta.cs
            polski[1736] = "Grupuj wg kontrahenta";

            // Wyznaczenie domyslnego numeru cyvedor
            polski[1737] = "Wyznacz numer cyvedor";
            polski[1738] = "Nie udało się wyznaczyć numeru cyvedor";

            // Numer cyvedor przypisany do innego kontrahenta
            polski[1739] = "Wybrany numer cyvedor jest przypisany do innego kontrahenta.";

            // Menedżer zdjęć
            polski[1740] = "Menedżer zdjęć";

            // Przycisk nazwa plusa
            polski[1741] = "Eksport cennika dla kontrahenta";

            // Rejestr lokalizacji
            polski[1742] = "Rząd";
            polski[1743] = "Regał";
            polski[1744] = "Poziom";
            polski[1745] = "Przegroda";
            polski[1746] = "Magazyn paletowy";

            // Indices 1747 to 1749 are updated and imported articles and a do-not-show-again
            // option.
            polski[1747] = "Zaktualizowane artykuły";
            polski[1748] = "Zaimportowane artykuły";

            polski[1749] = "Nie pokazuj tego więcej";

            // Przełączenie profilu użytkownika
            polski[1750] = "Zmiana profilu użytkownika";
            polski[1751] = "Nie masz uprawnień do zmiany ilości regeneracji.";
            polski[1752] = "Nie masz uprawnień do kasowania regeneracji.";
            polski[1753] = "Tylko niezerowe stany";

            polski[1754] = "Wprowadzony numer NIP jest nieprawidłowy.";
            polski[1755] = "Błędna grupa rabaotwa.";
            polski[1756] = "Błędny prefiks.";

            //MM
            polski[1757] = "Czy chcesz wystawić dokument MM dla wybranego Wz?";

            //Trasy i dostawy
            polski[1758] = "Przewoźnik";

            //Wydruk CMR api
            polski[1759] = "Wydruk dokumentów CMR";
            polski[1760] = "Numer wydruku CMR";
            
            //Formatowanie tekstu
            polski[1761] = "Wystąpił błąd podczas zapisu trasy skontaktuj sie z Administratorem";
            polski[1762] = "Wystąpił błąd podczas edycji trasy. Skontaktuj się z Administratorem";
            polski[1763] = "Wystąpił błąd podczas zapisu dostawy skontaktuj sie z Administratorem";
            polski[1764] = "Wystąpił błąd podczas edycji dostawy. Skontaktuj się z Administratorem";
            polski[1765] = "Nieprawidłowy znak";
            polski[1766] = "To pole nie może zawierać żadnego z następujących znaków:\n{0}";

            //Korekty
            polski[1767] = "Korekta faktury";
            polski[1768] = "Korekta paragonu";
            polski[1769] = "DK";

            //Import
            polski[1770] = "Zaktualizować ceny teraz ?";

            // Plusy i braki
            polski[1771] = "Wydrukuj dokument CMR";
            polski[1772] = "Kompensacja plusów i braków";
            polski[1773] = "Pozycja została już skorygowana. Nie można korygować ponownie.";
            polski[1774] = "Pozycja została już wysprzedana. Nie można skorygować.";
            polski[1775] = "Nie można skorygować samego wkładu regeneracyjnego.";
            polski[1776] = "Czy chcesz utworzyć nową dostawę z zaznaczonych pozycji plusów?";
            polski[1777] = "Numer promocji";
            polski[1778] = "Czy chcesz usunąć promocję {0}";
            polski[1779] = "Identyfikacja indeksu";
            polski[1780] = "Podczas deaktywacji promocji wystąpił wyjątek. Skontaktuj się z administratorem";
            polski[1781] = "Utworzono dostawę nr: {0}. Czy chcesz otworzyć dostawę?";
            polski[1782] = "Czy chcesz skompensować zaznaczone braki z zaznaczonymi plusami?";
            polski[1783] = "Czy chcesz skompensować te same pozycje po stronie braków i plusów?";
            polski[1784] = "Wybór kolumn";
            polski[1785] = "Usuń brak";
            polski[1786] = "Edytuj brak";
            polski[1787] = "Edytuj plus";
            polski[1788] = "Wybierz kolumny";
            polski[1789] = "Czy chcesz usunąć zaznaczoną pozycję braków?";
            polski[1790] = "Przyjmij plusy";
            polski[1791] = "Ilość plus";
            polski[1792] = "Pozycja {0} jest elementem kompensacji (brak, plus). Nie można edytować.";
            polski[1793] = "Bufor cen";
            polski[1794] = "Definiowanie nowej wiadomości";
            polski[1795] = "Edycja wiadomości {0}";
            polski[1796] = "Podczas zapisu wiadomości wystąpił wyjątek. Skontaktuj się z administratorem.";
            polski[1797] = "Wiadomość wymaga akceptacji";
            polski[1798] = "Brak akceptacji - blokada sprzedaży";
            polski[1799] = "Załącznik";
            polski[1800] = "Wiadomość";
            polski[1801] = "Numer";
            polski[1802] = "Banner";
            polski[1803] = "Indeksy biorące udział w promocji";
            polski[1804] = "Podczas zapisu promocji wystąpił wyjątek. Skontaktuj się z administratorem.";
            polski[1805] = "Kontrola ceny";
            polski[1806] = "Ilość szt. zwrotów (FK+CS+LZ)";
            polski[1807] = "Wartość zwrotów (FK+CS+LZ)";
            polski[1808] = "Data zamówienia";
            polski[1809] = "IP zamawiającego";
            polski[1810] = "Serwer";
            polski[1811] = "Źródło zamówienia";
            polski[1812] = "Zamówiono artykuł";
            polski[1813] = "Zamówiono zastępnik";
            polski[1814] = "Wynik zamówienia";
            polski[1815] = "Wydruk pola Indeks 2";
            polski[1816] = "Wydruk pola Indeks 2 można tylko włączyć dla kontrahentów niekrajowych";
            polski[1817] = "Kompensuj te same artykuły";
            polski[1818] = "Czy chcesz skompensować te same artykuły?";
            polski[1819] = "Wybrane plusy i braki muszą zawierać ten sam artykuł.";
            polski[1820] = "Wiadomość ponaglająca";
            polski[1821] = "Brak/Plus";
            polski[1822] = "Edycja braków";
            polski[1823] = "Edycja plusów";
            polski[1824] = "Te same artykuły";
            polski[1825] = "PLUS";
            polski[1826] = "BRAK";

            //Dostawa przyjeta dokumentami PzD i Zd
            polski[1827] = "Elektroniczny:";
            polski[1828] = "Otwarty";
            polski[1829] = "Zamknięty";
            polski[1830] = "Drukuj oryginał do PDF";
            polski[1831] = "Czy chcesz utworzyć PZ z zaznaczonych pozycji?";
            polski[1832] = "Dostawa przyjęta {0}";
            polski[1833] = "częściowo";
            polski[1834] = "w całości";
            polski[1835] = "Czy wydrukować dokument RW w postaci skróconej?";
            polski[1836] = "Wystąpił błąd podczas tworzenia dokumentu PZ.";
            polski[1837] = "Czy chcesz zamknąć dokument PZ?";
            polski[1838] = "Czy chcesz ustawić dostawę jako sprawdzoną ?";
            polski[1839] = "Wystąpił błąd podczas akceptacji dokumentu.";
            polski[1840] = "Czy chcesz ustawić dostawę jako specjalną ? \n Pozycje dostawy zostaną przeliczona jako zgodna.";
            polski[1841] = "Czy napewno chcesz anulować sprawdzenie dostawy ?";
            polski[1842] = "Dostawa specjalna";

            //Obsługa wewnętrzna
            polski[1843] = "Akceptacja magazynu:";

            //Dostawa przyjeta dokumentami PzD i Zd - Skanowanie
            polski[1844] = "Wystąpił błąd podczas zapisu skanowania.";
            polski[1845] = "Nie znaleziono artykułu o podanym kodzie kreskowym. Czy chcesz wybrać i przypisać ten kod do artykułu?";
            polski[1846] = "Kod kreskowy został dodany do artykułu: ";
            polski[1847] = "Brak artykułu na fakturze dostawcy. Czy chcesz dodać go jako plus";
            polski[1848] = "Artykuł nie posiada zdefiniowanego kodu kreskowego.";
            polski[1849] = "Wystąpił błąd podczas usuwania skanu.";

            //Automatyczne tworzeni Wz
            polski[1850] = "Automatyczne tworzenia Wz";
            polski[1851] = "Automat Wz";
            polski[1852] = "Wyrównanie do ilości sprzedażnej";

            //Rejestr kontrahentow
            polski[1853] = "Nie można usunąć kontrahenta. Kontrahent posiada wystawiony dokument TAX FREE!";
            
            //Logi sesji
            polski[1854] = "Ilość logowań MCOnline PH";
            polski[1855] = "Ilość logowań MCOnline użyt. subdomeny";

            //Kontrola filii kontrahenta w koszyku
            polski[1856] = "Nie masz uprawnień do filii kontrahenta. Czy chcesz utworzyć RZ w bieżącej filii?";


            //Edycja przyjęcia FKZ
            polski[1857] = "Wybierz datę dostawy";

            //Planowanie urlopów RK
            polski[1858] = "Wybierz datę";

            //Stan magazynowy
            polski[1859] = "Stan aktualny";

            // Index 1872 is assigned again further down, and since the method runs in order,
            // ZwrocTekst returns the later text, "Wybór pozycji dokumentów".
            polski[1872] = "Pobieram pozycje sprzedaży";
            // Indices 1860 to 1871 are progress texts for a data export. Indices 1864 and 1865 end
            // in ": " for the cash register name, and 1871 states the export period limit.
            polski[1860] = "Pobieram pozycje zakupów";
            polski[1861] = "Pobieram pozycje raportów kasowych";
            polski[1862] = "Zapis danych do struktury plików";
            polski[1863] = "Zakończono eksport danych";
            polski[1864] = "Pobieram pozycje raportów kasowych kasy: ";
            polski[1865] = "Przetwarzam pozycje raportów kasowych kasy: ";
            polski[1866] = "Przetwarzanie pozycji zakupów";
            polski[1867] = "Przetwarzanie pozycji sprzedaży";
            polski[1868] = "Pobieram kontrahentów";
            polski[1869] = "Inicjalizacja struktury eksportu";
            polski[1870] = "Przetwarzanie kontrahentów";
            polski[1871] = "Eksport możliwy jest za okres maksymalnie 31 dni";

            polski[1872] = "Wybór pozycji dokumentów";

            // Index 1873 is not assigned here. Index 1874 reports that all items are already
            // received.
            polski[1874] = "Wszystkie pozycje są już przyjęte. Nie można wystawić PZ.";

            // Indices 1875 to 1881 issue invoices for chosen contractors; 1877 ends in ": " for
            // the contractor.
            polski[1875] = "Faktury dowolne";
            polski[1876] = "Czy chcesz wystawić faktury dla wybranych kontrahentów?";
            polski[1877] = "Wystąpił błąd podczas wystawiania faktury dla kontrahenta: ";
            polski[1878] = "Faktury zostały wystawione.";
            polski[1879] = "Przypisz artykuł";
            polski[1880] = "Dodaj kontrahenta";
            polski[1881] = "Usuń kontrahenta";

            
            // Indices 1882 and 1883 are a per-contractor no-return flag and court proceedings.
            polski[1882] = "Nie podlega zwrotowi dla kontr.";

            
            polski[1883] = "Postępowanie sądowe";

          
            // Indices 1884 to 1887 are further export progress texts.
            polski[1884] = "Przetwarzanie pozycji innych dokumentów rozchodu";
            polski[1885] = "Pobieranie słowników";
            polski[1886] = "Przetwarzanie płatności";
            polski[1887] = "Pobieranie innych dokumentów rozchodu";

            
            // Index 1888 allows only service articles. Indices 1889 to 1891 manage days off and
            // report a wrong date.
            polski[1888] = "Wybrany artykuł nie jest usługą. Można wybrać tylko usługi.";

            polski[1889] = "Dni wolne od pracy";
            polski[1890] = "Usunąć dzień wolny od pracy ?";
            
            
            polski[1891] = "Wybrana data jest nieprawidłowa  !!!";

           
            // Indices 1892 and 1893 are date added and the not-counted filter.
            polski[1892] = "Data dodania";

            
            polski[1893] = "Tylko niepoliczone";

            
            // Index 1894 ends in ": " so the editing user's name can follow it.
            polski[1894] = "Artykuł jest edytowany przez użytkownika: ";

            // Indices 1895 and 1896 are a scan outside the snapshot and a barcode print question.
            polski[1895] = "Skanowany artykuł nie jest zapisany w migawce.";

          
            polski[1896] = "Czy wydrukować kody kreskowe dla artykułu?"; 
            
            // Indices 1897 to 1903 cover scan details, removing a scan, unblocking an item, and
            // the stock report question.
            polski[1897] = "Szczegóły skanowania";
            polski[1898] = "Data skanowania";
            polski[1899] = "Usuń skan";

            
            polski[1900] = "Odblokuj pozycję";
            polski[1901] = "Czy chcesz odblokować wybrany artykuł?";

            
            polski[1902] = "Raport stanów magazynowych";
            polski[1903] = "Czy chcesz wygenerować raport bieżących stanów magazynowych?";

            
            // Indices 1904 to 1908 are compensation modes, a working-day check, missing
            // counterparts and a quantity rule for compensated items.
            polski[1904] = "Zamiana kompensacja";
            polski[1905] = "Tylko te same";

          
            polski[1906] = "Wybrana data jest dniem wolnym od pracy. Wybierz inną datę.";

            
            polski[1907] = "Nie wszystkie wybrane pozycje mają swój odpowiednik";

            
            polski[1908] = "Pozycja powstała w wyniku kompensacji. Nie można zwiększyć ilości.";

            
            // Indices 1909 and 1910 check the payment date against the invoice date and block
            // deleting a document in compensation.
            polski[1909] = "Termin płatności nie może być mniejszy niż data faktury.";
            polski[1910] = "Jedna z pozycji bierze udział w kompensacje (brak, plus). Nie można skasować dokumentu.";
            
            
            // Indices 1911 to 1913 are order export in a standard message format, source receipts
            // and terminal scanning.
            polski[1911] = "Eksport zamówienia do EDIFACT";
            polski[1912] = "Źródłowe PzD";


            polski[1913] = "Skanowanie terminale";
            
            
            // Indices 1914 to 1918 filter a snapshot and manage WZ and stock-taking documents.
            polski[1914] = "Filtrowanie migawki";
            polski[1915] = "Zastosuj filtr";
            polski[1916] = "Wyłącz filtr";

            
            polski[1917] = "Zarządzanie WZ";
            polski[1918] = "Czy chcesz utworzyć nowy dokument remanentowy?";

            
            // Indices 1919 and 1920 are remaining amount and goods complaint.
            polski[1919] = "Kwota pozostała";

            
            polski[1920] = "Reklamacja towaru";

        
            // Indices 1921 to 1925 cover attachments. Indices 1922 and 1924 hold the same text in
            // two slots.
            polski[1921] = "Brak zainstalowanego odpowiedniego oprogramowania !";
            
            polski[1922] = "Wybrany plik nie istnieje. Skontaktuj się z administratorem.";
            
            polski[1923] = "Wystąpił błąd podczas zapisu pliku !";
            
            polski[1924] = "Wybrany plik nie istnieje. Skontaktuj się z administratorem.";
            
            polski[1925] = "Należy wybrać załącznik !";

          
            // Indices 1926 to 1930 are a sales-documents filter, contractor restrictions, sold
            // quantity and a compensation rule.
            polski[1926] = "Tylko dokumenty sprzedaży";
                
            
            polski[1927] = "Kontrahent z ProfiBiznesem";
            polski[1928] = "Kontrahent może mieć tylko dokument sprzedaży. Proszę otworzyć RZ w koszyku.";

            
            polski[1929] = "Ilość sprzedana";

           
            polski[1930] = "Nie można kompensować tych samych artykułów z dwóch różnych pozycji na jednym dokumencie.";

            
            // Indices 1931 to 1933 guard substitutes: a replaced article cannot be a substitute,
            // nor can an article substitute itself, and editing a substitute moves its
            // replacements.
            polski[1931] = "Artykuł wybrany na zastępnik jest już artykułem zastąpionym. Nie może zostać zastępnikiem !!!";
            
            polski[1932] = "Artykuł nie może stanowić zastępnika sam dla siebie !!!";
           
            polski[1933] = "Edytowany artykuł jest zastępnikiem. Wszystkie artykuły, które zastępuje będą zastąpione przez wybrany artykuł. Kontynuować ?";
            
            // Indices 1934 and 1935 recalculate prices on WZ and report its error.
            polski[1934] = "Przelicz ceny na WZ";
            
            polski[1935] = "Wystąpił błąd podczas przeliczania cen.";


            // Index 1936 ends in a colon so the list of reserved articles can follow it; 1937 is
            // reason.
            polski[1936] = "Nie można wykonać migawki. Lista artykułów z rezerwacją:";
            polski[1937] = "Powód";
           
            
            // Indices 1938 to 1940 cover deleting scanned items, which only a permitted user may
            // do.
            polski[1938] = "Usuń pozycje zeskanowane";
            polski[1939] = "Pozycja została już zeskanowana. Może zostać usunięta jedynie przez uprawnionego użytkownika !";
            polski[1940] = "Pozycje WZ zeskanowane";

            
            // Indices 1941 to 1950 are delivery corrections, shortage counts, logins, scanned
            // quantity, hours and minutes, and receipt, truck and pallet labels.
            polski[1941] = "Korekty dla dostawy";

            
            polski[1942] = "Ilość pozycji braku";
            polski[1943] = "Ilość braku";
            polski[1944] = "Logowania";
            polski[1945] = "Ilość zeskanowana";

           
            polski[1946] = "Godziny";
            polski[1947] = "Minuty";

            
            polski[1948] = "Numer PzD";
            polski[1949] = "Tir";
            polski[1950] = "Paleta";

            
            // Indices 1951 to 1956 are delivery scanning titles, unidentified, and checks for
            // article, date range and employee.
            polski[1951] = "Skanowanie dostaw";

            
            polski[1952] = "Skanowanie dostaw - PzD";
            
            polski[1953] = "Niezidentyfikowany";

            
            polski[1954] = "Należy wybrać artykuł !";
            
            polski[1955] = "Podany zakres dat jest nieprawidłowy !";
            
            polski[1956] = "Należy wybrać pracownika.";

            
            // Indices 1957 to 1960 are WZ count, name and the two ranking columns.
            polski[1957] = "Ilość Wz";
            polski[1958] = "Nazwisko Imię";
            polski[1959] = "Ranking Wz";
            polski[1960] = "Ranking Pozycji";

            
            // Indices 1961 to 1963 split an item; 1962 takes the surplus item as {0}.
            polski[1961] = "Rozdziel pozycję";
            
            polski[1962] = "Czy chcesz rozdzielić pozycję plusa {0}?";
            polski[1963] = "Wystąpił błąd podczas podziału pozycji.";

            
            // Indices 1964 to 1967 create documents imported from a file; 1967 ends in ": " for
            // the file name.
            polski[1964] = "Nowy dokument importowany z pliku";
            polski[1965] = "Czy chcesz utworzyć nowy dokument PlusR importowany z pliku?";
            polski[1966] = "Czy chcesz utworzyć nowy dokument MinR importowany z pliku?";

            
            polski[1967] = "Utworzono plik: ";

           
            // Indices 1968 and 1969 warn that without a filter the snapshot takes in or drops
            // every article.
            polski[1968] = "Nie wybrano filtra. Do migawki zostaną włączone wszystkie artykuły. Czy chcesz kontynuować?";
            polski[1969] = "Nie wybrano filtra. Z migawki zostaną usunięte wszystkie artykuły. Czy chcesz kontynuować?";

            
            // Indices 1970 to 1975 are quantity to edit, per-contractor, per-article and per-item
            // labels, a branch check for receipts, and a question about creating a return from
            // shortages.
            polski[1970] = "Ilość do edycji:";

            
            polski[1971] = "NZW dla kontrahenta";
            
            polski[1972] = "NZW dla artykułu";
            
            polski[1973] = "NZW dla pozycji";

            polski[1974] = "Dostawa jest utworzona na innej filii niż aktualnie aktywna. Nie można zapisać PzD";
            polski[1975] = "Czy chcesz utworzyć dokument ZD z zaznaczonych braków?";

            
            // Indices 1976 to 1983 manage order numbers; 1983 takes the supplier as {0}.
            polski[1976] = "Dodaj/Edytuj numery";
            polski[1977] = "Czy chcesz usunąć wybrane numery?";
            polski[1978] = "Wybrane numery zostały użyte do zamówienia. Nie można usunąć.";
            polski[1979] = "Czy chcesz wybrane numery ustawić jako główne?";
            polski[1980] = "Wszystkie pola muszą być wypełnione.";

           
            polski[1981] = "Wpisana nazwa już istnieje";

          
            polski[1982] = "Nie wybrano głównych numerów do zamówień.";
            
            polski[1983] = "Dla dostawcy {0} nie zdefiniowano numerów do zamówień online.";

           
            // Indices 1984 to 1989 block sales to inactive contractors and delete orders. Index
            // 1986 has a \n, 1988 takes the order as {0} and the user as {1}, and 1989 puts a list
            // in {0}.
            polski[1984] = "Kontrahent jest nieaktywny. Nie można wystawić dokumentu sprzedaży.";
            
            polski[1985] = "Czy chcesz usunąć wybrane zamówienia ?";
            
            polski[1986] = "Z wybranych wysłanych zamówień zostaną usunięte tylko pozycje niezrealizowane.\nCzy chcesz utworzyć dla nich nowe zamówienia ?";
            
            polski[1987] = "Trwa usuwanie wybranych zamówień";
            
            polski[1988] = "Zamówienie numer \"{0}\" blokowane przez {1}";
            
            polski[1989] = "Pośród zamówień do usunięcia występują zamówienia blokowane przez innych użytkowników ! {0}";

            // Index 1990 breaks its text with \r\n into three lines before the closing question.
            polski[1990] = "Uwaga. Wersja bazy nie jest zgodna z wersją uruchamianej aplikacji. \r\nMoże to spowodować niestabilne działanie programu. Zaktualizuj wersję oprogramowania. \r\nKontynuować ?";
            // Indices 1991 and 1992 block zero prices and adding services.
            polski[1991] = "Istnieją pozycje z zerową ceną. Popraw ceny.";
            polski[1992] = "Nie można dodać usługi do dokumentu!";

            // Indices 1993 to 1997 issue a collective correction, approve a delivery, and allow
            // deleting only one's own items.
            polski[1993] = "Wystaw korektę zbiorczą";
            polski[1994] = "Czy chcesz wystawić korektę zbiorczą z zaznaczonych korekt cząstkowych?";
            polski[1995] = "Korekta zbiorcza została wystawiona";
            
            polski[1996] = "Czy chcesz zatwierdzić dostawę? (Akceptacja PM)";
            
            polski[1997] = "Możesz kasować tylko własne pozycje.";

            // Indices 1998 to 2003 are login and logout dates, version, logged out, not existing,
            // and a currency rule for one customer kind.
            polski[1998] = "Data zalogowania";
            polski[1999] = "Data wylogowania";
            polski[2000] = "Wersja PB";
            polski[2001] = "Wylogowany";
            polski[2002] = "Nie istnieje";

            polski[2003] = "Klient Profi Auto może być tylko w walucie PLN";

            //Rejestr kontrahentow
            polski[2004] = "Kontrahent o tym samym numerze fiks jest już ustawiony jako filia główna: {0}";
            polski[2005] = "Państwo {0} nie występuje w słowniku";
            polski[2006] = "Państwo do faktury {0} nie występuje w słowniku";
            polski[2007] = "Państwo do dostawy {0} nie występuje w słowniku";
            polski[2008] = "(Ogólne) Nieprawidłowa para kod pocztowy - miejscowość";
            polski[2009] = "(Do faktury) Nieprawidłowa para kod pocztowy - miejscowość";
            polski[2010] = "(Dostawy) Nieprawidłowa para kod pocztowy - miejscowość";

            
            // Indices 2011 to 2013 cover online catalogue access data, required fields and the
            // personal number check.
            polski[2011] = "Wystąpił błąd podczas zapisu danych dostępowych do katalogu OnLine";
            polski[2012] = "Nie wprowadzono wszystkich wymaganych danych.";
            polski[2013] = "Wprowadzony numer pesel jest niepoprawny.";

            // Indices 2014 to 2019 are no blocking documents, a save question, saved and failed
            // notices, and postal code checks.
            polski[2014] = "Brak blokujących dokumentów";
            polski[2015] = "Czy chcesz zapisać zmiany w bazie Galvavex?";
            polski[2016] = "Dane zostały zapisane";
            polski[2017] = "Wystąpił błąd podczas zapisu.";
            polski[2018] = "Wprowadzony kod pocztowy jest nieprawidłowy";
            polski[2019] = "Proszę najpierw wprowadzić prawidłowy kod pocztowy";

            // Indices 2020 and 2021 mark a customer as no longer existing; 2021 refuses with the
            // contractor as {0}.
            polski[2020] = "Oznaczyć klienta jako nieistniejący ?";
            polski[2021] = "Kontrahent {0} posiada nieuregulowane sprawy. Nie może zostać oznaczony jako nieistniejący !";
            
            //Rozliczenia kontrahenta, kontynuacja
            polski[2022] = "Nierozliczone PLN";

            //Lista cenowa
            polski[2023] = "Wartość wyprzedaży";
            polski[2024] = "Wartość dla kontrahenta";

            //Plusy i braki
            polski[2025] = "Usuń pozycję plusa";
            polski[2026] = "Czy chcesz usunąć pozycję {0}?";
            polski[2027] = "Czy chcesz przyjąć plus {0} z reklamacji?";
            polski[2028] = "Przyjmij pozycję plusa z reklamacji";
            polski[2029] = "Pozycja została przyjęta.";
            polski[2030] = "Pozycja została usunięta.";
            polski[2031] = "Zwrot plusa do dostawcy";
            polski[2032] = "Czy chcesz zwrócić zaznaczone plusy do dostawcy?";
            polski[2033] = "Utworzono dokument: ";

            //Rejestr kontrahentow
            polski[2034] = "Istnieją zamówienia utworzone na tego dostawcę. Nie można wyłączyć dostawcy internetowego.";

            // Indices 2034 to 2041 are supplier and document edit blocks, surplus origins, a
            // payment change warning, an empty WZ question and in progress.
            polski[2035] = "Dokument jest aktualnie edytowany przez innego użytkownika. Nie można edytować.";
            polski[2036] = "Plus na WzD";
            polski[2037] = "Plus z reklamacji";
            polski[2038] = "Plus skasowany";
            polski[2039] = "Nastąpiła zmiana sposobu płatności. Dokument KP pochodzi z zamkniętego raportu kasowego. Nie można go usunąć. Proszę uporządkować rozliczenia.";
            polski[2040] = "Czy chcesz utworzyć pusty dokument WZ?";
            polski[2041] = "W toku";

            //New reclamation           
            polski[2042] = "Żądanie klienta";
            polski[2043] = "Uwagi kontrahenta";
            polski[2044] = "Okoliczności wykrycia wady";
            polski[2045] = "Opis wady";
            polski[2046] = "Data zakupu";
            polski[2047] = "Numer fabryczny";
            polski[2048] = "Uwagi operatora";
            polski[2049] = "Wymiana";
            polski[2050] = "Dodatkowe koszty";
            polski[2051] = "Termin rozpatrzenia";
            polski[2052] = "Czy chcesz zaakceptować reklamację?";
            polski[2053] = "Numer reklamacji";
            polski[2054] = "Czy chcesz odrzucić reklamację?";
            polski[2055] = "Czy chcesz wydrukować protokół reklamacji?";
            polski[2056] = "Kontrola minimalnej marży";
            polski[2057] = "Błędny zakres dat wyprzedaży.";
            polski[2058] = "Protokół jest obsługiwany przez użytkownika : {0}";
            polski[2059] = "Nr listu przewozowego";
            polski[2060] = "Nr opakowania";
            polski[2061] = "Nr kontrolny";
            polski[2062] = "Nowa reklamacja";
            polski[2063] = "Edytuj reklamację";
            polski[2064] = "Do obsłużenia";
            polski[2065] = "Obsłużone";

            //Scan back Articels
            polski[2066] = "Skanowanie zwrotów";
            polski[2067] = "Nazwisko imię";
            polski[2068] = "Ilość przyjętych";
            polski[2069] = "Ilość nieprzyjętych";
            polski[2070] = "Suma";

            //Usuń reklamację
            polski[2071] = "Czy chcesz skasować reklamację?";

            //LP
            polski[2072] = "FA/PG PRZYGOTOWANIE";

            //Pozycje dokumentów na grundzie
            polski[2073] = "Pozycje WzD/Zd";

            // Indices 2074 to 2080 are repayments, commission handling, pickup, default document,
            // a reserved-article check and a retail price update.
            polski[2074] = "Spłaty";
            polski[2075] = "Wartość spłaty";

            //Obsługa Komisowa
            polski[2076] = "Obsługa komisowa";

            //Polecenia menu
            polski[2077] = "Odbiór osobisty";
            polski[2078] = "Dokument domyślny";

            //STR
            polski[2079] = "Skanowany artykuł posiada rezerwacje. Nie można dodać go do remanentu.";

            //Nowe polecenia drukowania z WebSerwisu
            polski[2080] = "Aktualizacja ceny detalicznej";

            //Informacje o dokumencie WZ dodane 28-06-2012
            polski[2081] = "Dokument Wz z przeniesienia ";
            polski[2082] = "Nie wszystkie pozycje powiązane są z dokumentem księgowym ";
            polski[2083] = "Pozycje powiązane z różnymi dok. księgowymi ";
            polski[2084] = "Dokument założony podczas odblokowania na gotówkę ";
            polski[2085] = "Dokument ZT ";
            polski[2086] = "Rezerwacja mailowa ";
            polski[2087] = "Dostawa ze zwrotem do dostawcy ZD ";
            polski[2088] = "Dokument posiada korekty ";
            polski[2089] = "Faktura paragonowa ";
            polski[2090] = "Dokument posiada braki ";
            polski[2091] = "Zaakceptowany dokument ZT ";
            polski[2092] = "Dostawa specjalna ";
            polski[2093] = "Dostawa sprawdzona przez magazyn";
            polski[2094] = "Dokument ze skontem terminowym ";
            polski[2095] = "Usunięty ";  
            polski[2096] = "Dostawa spoza Unii ";
            polski[2097] = "Rezerwacja internetowa ";
            polski[2098] = "Rezerwacja internetowa założona podczas odblokowania na gotówkę ";
            polski[2099] = "Pozycja założona podczas odblokowania na gotówkę ";
            polski[2100] = "Nieaktywny ";
            polski[2101] = "Zestaw ";
            polski[2102] = "Wkład regeneracyjny ";
            polski[2103] = "Reklamowy ";
            polski[2104] = "Zamiennik OE ";
            polski[2105] = "Cena specjalna ";
            polski[2106] = "Zastąpiony ";
            polski[2107] = "Wyprzedaż ";
            polski[2108] = "Cena poniżej minimalnej marży ";
            polski[2109] = "Nieaktywny ";
            polski[2110] = "Odblokowany na gotówkę ";
            polski[2111] = "Zablokowany ";

            //Historia pobrań i wersejcje plików - dodane 06-09-2012
            polski[2112] = "Ilość pobrana";
            polski[2113] = "Data pobrania";
            polski[2114] = "Użytkownik pobrał";

            polski[2115] = "Rozwiń wszystkie";
            polski[2116] = "Zwiń wszystkie";

            //Użytkownik trasy/Trsaty użytkowników
            polski[2117] = "Utworzył RZ Oczekującą";

            // Rozliczenia zbiorcze - dodane 14-09-2012
            polski[2118] = "Rozliczenie zbiorcze";
            polski[2119] = "Stan wierzytelności na dzień";
            polski[2120] = "Stan zobowiązań na dzień";
            polski[2121] = "Data zakupu od";
            polski[2122] = "Data zakupu do";

            // Indices 2123 to 2126 are not found, point info, a quantity reduction question and an
            // open snapshot block.
            polski[2123] = "Podane wyrażenie nie zostało znalezione.";

            polski[2124] = "Informacja o punkcie";
            polski[2125] = "Czy chcesz zmniejszyć ilość? Pozycja WZ zostanie skorygowana i towar wróci na stan.";
            polski[2126] = "Nie można utworzyć dokumentu, ponieważ istnieje niezamknięta migawka.";

            //Komis - dodane 10-10-2012
            polski[2127] = "Wartość towarów komisowych";
            polski[2128] = "Całkowita wartość towaru komisowego";
            polski[2129] = "Wartość towaru niesprzedanego";
            polski[2130] = "Wystąpił błąd podczas odczytu wartości komisu. Sprawdź czy podałeś właściwe numery autoryzacyjne.";
            polski[2131] = "Wybierz dostawę";
            polski[2132] = "Anuluj przypisanie dostawy";
            // Indices 2133 and 2135 are not assigned here, so ZwrocTekst returns string.Empty for
            // them. Indices 2134, 2136 and 2137 report on linking a delivery.
            polski[2134] = "Niewystarczająca ilość na wiązanej dostawie. Dostawa nie została powiązana.";
            polski[2136] = "Powiązanie z dostawą zostało anulowane.";
            polski[2137] = "Wybrana dostawa";
            // Indices 2138 to 2142 are blocked, warehouse and sales document, and consignment
            // delivery scanning.
            polski[2138] = "Zablokowane";
            polski[2139] = "Dokument magazynowy";
            polski[2140] = "Dokument sprzedaży";

            //Scan back w komisie
            polski[2141] = "Skanowanie dostawy komisowej";
            polski[2142] = "W dostawie komisowej występują artykuły, których nie ma bazie danych. WZ komisowa nie została pobrana";

            //Wezwanie do zaplaty - dodane 12-10-2012
            polski[2143] = "Przedprocesowe wezwanie do zapłaty";
            polski[2144] = "Przypomnienie o aktualnym zadłużeniu";
            polski[2145] = "Wezwanie do zapłaty";
            polski[2146] = "Wezwanie do zapłaty - podgląd";
            polski[2147] = "Podczas wysyłania wiadomości email wystąpił błąd. Skontaktuj się z administratorem.";
            polski[2148] = "Wysłać fakturę wiadomością email do klienta ?";
            polski[2149] = "Mail wygenerowany automatycznie. Proszę nie odpowiadać na tą wiadomość";
            polski[2150] = "Faktura została wysłana.";

            //TG_SWO - Skanowanie wewnetrzne - dodane 15-10-2012
            polski[2151] = "Edytuj dane magazynowe";
            polski[2152] = "Sprawdzanie stanu i ceny";
            polski[2153] = "Próbujesz zeskanować artykuł, dla którego migawka została utworzona bez zerowania stanów. Nie można zeskanować artykułu.";

            //TG_Komis.cs Rabaty i uwagi w karcie kontrahenta
            polski[2154] = "Blokada";
            polski[2155] = "Stan Komis";
            polski[2156] = "Dostawa nieprzyjęta";
            polski[2157] = "Podczas usuwania artykułu z lokalizacji wystąpił wyjątek.Skontaktuj się z administratorem.";
            polski[2158] = "Usunąć lokalizację artykułu ?";
            polski[2159] = "W lokalizacji znajduje się towar. Nie można usunąć lokalizacji";
            polski[2160] = "Lokalizacja";
            polski[2161] = "Opis";
            polski[2162] = "Stan";
            polski[2163] = "Nie wybrano lokalizacji !";
            polski[2164] = "Podczas usuwania lokalizacji wystąpił wyjątek. Skontaktuj się z administratorem.";
            polski[2165] = "Lokalizacja jest używana w systemie ! Nie może zostać usunięta.";
            polski[2166] = "Usunąć wybraną lokalizację ?";
            polski[2167] = "Wartość nie może być pusta !";
            polski[2168] = "Stan dostawy";
            polski[2169] = "Data dostawy";
            polski[2170] = "Lokalizacje";
            polski[2171] = "Dostawa komisowa";
            polski[2172] = "MotoProfit";
            polski[2173] = "Bonus PH";
            polski[2174] = "Bonus warsztaty";
            polski[2175] = "Brak domyślnej lokalizacji";
            polski[2176] = "Dostawa o takich parametrach już istnieje.";
            polski[2177] = "Dostawa jest przypisana do kontrahenta. Nie można usunąć.";
            polski[2178] = "Trasa jest przypisana do kontrahenta. Nie można usunąć.";
            polski[2179] = "Czy chcesz skasować wybraną trasę?";
            polski[2180] = "Czy chcesz skasować wybraną dostawę?";
            polski[2181] = "Eksportuj powiązania";
            polski[2182] = "Nastąpiła zmiana sposobu płatności. Proszę uporządkować rozliczenia i stan kasy.";
            polski[2183] = "Detal brutto";
            polski[2184] = "Brak numeru NIP dla kontrahenta. Czy na pewno chcesz wystawić dokument?";
            polski[2185] = "Pokaż obraz dokumentu";
            polski[2186] = "Wystaw pojedynczą FKZ";
            polski[2187] = "Wyślij email z obrazem FA";
            polski[2188] = "Przejdź do rozliczeń";
            polski[2189] = "Nie wybrano priorytetu Wz !";
            polski[2190] = "Podczas usuwania priorytetu wystąpił wyjątek. Skontaktuj się z administratorem.";
            polski[2191] = "Priorytet jest używany w systemie ! Nie może zostać usunięta.";
            polski[2192] = "Usunąć wybrany priorytet ?";
            polski[2193] = "Priorytety Wz dla kontrahentów";

            //Przenieś RZ z kartoteki technicznej
            polski[2194] = "Przenieś RZ z kartoteki technicznej";
            polski[2195] = "Brak kartoteki technicznej.";
            polski[2196] = "Brak pozycji po przeniesienia.";
            polski[2197] = "Pozycje zostały przeniesione.";
            polski[2198] = "Czy chcesz przenieść pozycje z kartoteki technicznej na MinR?";
            polski[2199] = "Tylko na fakturę";
            polski[2200] = "Artykuł może być sprzedawany wyłącznie na fakturę.";
            polski[2201] = "Kontrahent techniczny !";
            polski[2202] = "Priorytet Wz";
            polski[2203] = "Minimalna marża dla grupy %:";
            polski[2204] = "Marża minimalna";

            //Korekta wewnętrzna
            polski[2205] = "Pozycja nie została jeszcze zeskanowana. Nie można wystawić korekty.";
            
            //Rabaty po Wz
            polski[2206] = "Czy chcesz ustawić marżę na wszystkich pozycjach?";

            //Status magazynowy
            polski[2207] = "Status magazynowy";
            polski[2208] = "Wydany";

            //Operacje na planowanych zadaniach
            polski[2209] = "Brak wymaganej ilości na lokalizacji LADA"; 

            // This second assignment to index 2209 replaces the one just above it, so
            // ZwrocTekst(2209) returns "Nazwa artykułu".
            polski[2209] = "Nazwa artykułu";
            //Odblokowanie magazynu lokalnego
            polski[2210] = "Cena poniżej ceny minimalnej marży / zakupu. Kontynuować ?";

            // Indices 2210 to 2213 are a price below minimum question and local and central stock
            // labels.
            polski[2211] = "Stan lokalny";
            polski[2212] = "Stan centralny";
            polski[2213] = "Ilość (magazyn lokalny)";

            //Pobieranie dokumentow TecCom
            polski[2214] = "Brak uprawnień do zakładek, moduł zostanie zamknięty";
            // Indices 2214 to 2217 are a missing-tab-permission notice, fetch, central quantity
            // and an unsupported-system message.
            polski[2215] = "Pobierz";
            polski[2216] = "Ilość (magazyn centralny)";

            polski[2217] = "Obsługa automatycznego pobierania danych nie jest obsługiwana przez systemy Windows XP i starsze.";

            //GW
            polski[2218] = "Oznaczyć dokument jako wydany ?";
            // Indices 2218 to 2222 mark a document as issued and cover incomplete reservations.
            polski[2219] = "Dokument został oznaczony jako wydany.";
            polski[2220] = "Indeks 2";
            polski[2221] = "Rezerwacja niekompletna, kontynuować ?";
            polski[2222] = "Kompletna";

            //Kasa
            polski[2223] = "Nie wystawiono korekt - brak środków na kasie !";
            // Indices 2223 to 2239 cover the cash register, imports, consignment stock-taking and
            // stock reports.
            polski[2224] = "Nie wystawiono dokumentów kasowych - brak środków na kasie.Proszę o uregulowanie sytuacji w kasie.";
            polski[2225] = "Suma brutto PLN";
            polski[2226] = "Spłacona";
            polski[2227] = "Brak pola Symbol - należy skonfigurować pola w części konfiguracyjnej !";
            polski[2228] = "Przejść do próby zaimportowania pliku ?";
            polski[2229] = "Polska";
            polski[2230] = "Brak różnic";
            polski[2231] = "Trwa remanent komisu. Nie można zatwierdzać pojedynczych dokumentów PlusR / MinR ! ";
            polski[2232] = "Trwa remanent komisu. Zamknięcie dokumentów MinR będzie mieć odniesienie tylko do dostawy komisowej PzW ! Kontynuować ?";
            polski[2233] = "Czy chcesz zapisać rezerwacje?";
            polski[2234] = "Braki nieskorygowane";
            polski[2235] = "Magazyn niepusty. Nie można usunąć lokalizacji domyślnej.";
            polski[2236] = "Nie można dodać kodu kreskowego do artykułu. Prawdopodobnie dla podanego artykułu jest już przypisany kod kreskowy.";
            polski[2237] = "Czy chcesz wygenerować raport stanów magazynowych?";
            polski[2238] = "Proszę uzupełnić brakujący komentarz oraz akcję";
            polski[2239] = "Data ostatniej PZ";

            // Indices 2240 to 2249 are not assigned here. Indices 2250 to 2264 cover internal
            // receipts, partial stock-taking, location checks, a missing-remarks check and payment
            // collection.
            polski[2250] = "Przychód wewnętrzny MM";
            polski[2251] = "Remanent Częściowy";
            polski[2252] = "Stan Całkowity";
            polski[2253] = "Weryfikacja stanow lokalizacji";
            polski[2254] = "Weryfikacja stanów magazynów oraz lokalizacji";
            polski[2255] = "Artykuł podczas inwentaryzacji częściowej.";
            polski[2256] = "Vat";
            polski[2257] = "Netto";
            polski[2258] = "Min Logistyczne";
            polski[2259] = "Uzupełnij brakujące pole Uwagi w rezerwacjach oczekujących.";
            polski[2260] = "Czy chcesz przeliczyć ceny wg wybranego profilu?";
            polski[2261] = "Detal PLN";
            polski[2262] = "Pobierz gotówkę.";
            polski[2263] = "Pobierz płatność kartą.";
            polski[2264] = "Tylko Moje";

            //Eksport
            polski[2266] = "Eksportuj do .xls";
            // Index 2265 is not assigned here. Indices 2266 to 2268 are export commands for three
            // file kinds.
            polski[2267] = "Eksportuj do .xlsx";
            polski[2268] = "Eksportuj do .csv";

            // Indices 2269 and 2271 to 2275 are not assigned here. Indices 2270 and 2276 to 2279
            // cover sent date, creator, editing scan counts and a master discount.
            polski[2270] = "Data wysłania";
            polski[2276] = "Utworzył";
            polski[2277] = "Edytuj ilość zeskanowanych";
            polski[2278] = "Rabat nadrzędny";
            polski[2279] = "Wszystkie rabaty dla podgrup i ich rotacji zostaną nadpisane tym rabatem, kontynuować?";

            //Dostawcy online
            polski[2300] = "DostawcyOnline";
            // Indices 2280 to 2299 are not assigned here. Indices 2300 to 2314 are online supplier
            // settings, article and print-kind questions, and a WZ refusal for incomplete orders.
            polski[2301] = "Ustawienia dostawców online";
            polski[2302] = "Kontrahent";
            polski[2303] = "Dostawca";
            polski[2304] = "Sprawdź Stan/Cenę";
            polski[2305] = "Pobierz dokumenty";
            polski[2306] = "Wyślij zamówienie";
            polski[2307] = "Aktywny";
            polski[2308] = "Artykuł nie ma wybranego kodu GTU czy zapisać artykuł?";
            polski[2309] = "Rodzaj wydruku";
            polski[2310] = "Wybierz rodzaj wydruku WZ";
            polski[2311] = "Wybierz rodzaj wydruku";
            polski[2312] = "Rabat / Detal";
            polski[2313] = "Litraż suma";
            polski[2314] = "Nie można wygenerować dokumentu WZ dla niepełnego zamówienia pochodzącego z Baselinkera.";

            //Rotacje
            polski[2315] = "Rotacje";
            // Indices 2315 to 2326 handle rotations, prefixes and units. Index 2326 is the highest
            // index assigned, so every id from 2327 to 9999 returns string.Empty.
            polski[2316] = "Edycja rotacji";
            polski[2317] = "Nazwa rotacji";
            polski[2318] = "Wartość domyślna";
            polski[2319] = "Podana rotacja już istnieje";
            polski[2320] = "Wystąpił błąd podczas zapisu rotacji. Skontaktuj się z administratorem.";
            polski[2321] = "Czy chcesz usunąć rotację {0} ?";
            polski[2322] = "Nie można usunąć rotacji.";
            polski[2323] = "Dodaj rotację";
            polski[2324] = "Dodaj prefiks";
            polski[2325] = "Dodaj jednostkę miary";
            polski[2326] = "Suma wszystkich magazynów";
        }
        #endregion

        /// <summary>
        /// Builds the culture table and fills the Polish texts. Each call creates its own arrays,
        /// so texts written into one instance's arrays do not reach another instance.
        /// </summary>
        public CLKomunikaty()
        {
            // The three keys set below have to match the codes that ZwrocTekst derives from the
            // culture name, or the lookup finds null and fails on the array access.
            wersje = new Hashtable();
            // The table stores the array references, so the entries written afterwards by
            // WypelnijKomunikaty are visible through wersje.
            wersje["pl"] = polski;
            wersje["en"] = english;
            wersje["cs"] = czeski;

            // Filling runs last, once all three arrays are registered.
            WypelnijKomunikaty();
        }

        /// <summary>
        /// Shows a free text with the information caption from index 113 and only an OK button.
        /// </summary>
        public void Informacja(string kom)
        {
            // Raising FmMain before the box keeps the main window in front while it is shown; this
            // needs a form named FmMain in the open-forms collection.
            formy["FmMain"].BringToFront();
            MessageBox.Show(kom, ZwrocTekst(113), MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Raising FmMain again after the box closes brings the main window back in front. The
            // same pair of calls wraps every box in this class.
            formy["FmMain"].BringToFront();
        }

        /// <summary>
        /// Same as the string overload, except that the body is looked up by index, so a slot that
        /// is not assigned shows an empty box.
        /// </summary>
        public void Informacja(int numer_tekstu)
        {
            formy["FmMain"].BringToFront();
            MessageBox.Show(ZwrocTekst(numer_tekstu), ZwrocTekst(113), MessageBoxButtons.OK, MessageBoxIcon.Information);
            formy["FmMain"].BringToFront();
        }

        /// <summary>
        /// Unlike Pytanie(int), this overload offers Yes, No and Cancel, so callers have to handle
        /// DialogResult.Cancel as well as Yes and No.
        /// </summary>
        public DialogResult Pytanie(string kom)
        {
            formy["FmMain"].BringToFront();
            var dialogResult = MessageBox.Show(kom, ZwrocTekst(112), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            formy["FmMain"].BringToFront();
            return dialogResult;
        }

        /// <summary>
        /// Yes, No and Cancel with No as the default button, so pressing Enter straight away
        /// returns DialogResult.No.
        /// </summary>
        public DialogResult PytanieCDomNie(string kom)
        {
            formy["FmMain"].BringToFront();
            // Button2 is No here, because the buttons run Yes, No, Cancel.
            var dialogResult = MessageBox.Show(kom, ZwrocTekst(112), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            formy["FmMain"].BringToFront();
            return dialogResult;
        }

        /// <summary>
        /// Offers only Yes and No, with Yes as the default button; the body is the text at the
        /// given index.
        /// </summary>
        public DialogResult Pytanie(int numer_tekstu)
        {
            formy["FmMain"].BringToFront();
            var dialogResult = MessageBox.Show(ZwrocTekst(numer_tekstu), ZwrocTekst(112), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            formy["FmMain"].BringToFront();
            return dialogResult;
        }

        /// <summary>
        /// Yes and No by index, with No as the default button, for questions where pressing Enter
        /// should not confirm.
        /// </summary>
        public DialogResult PytanieDomNie(int numer_tekstu)
        {
            formy["FmMain"].BringToFront();
            var dialogResult = MessageBox.Show(ZwrocTekst(numer_tekstu), ZwrocTekst(112), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            formy["FmMain"].BringToFront();
            return dialogResult;
        }

        /// <summary>
        /// The by-index question with Yes, No and Cancel, and Yes as the default button.
        /// </summary>
        public DialogResult PytanieTakNieAnuluj(int numer_tekstu)
        {
            formy["FmMain"].BringToFront();
            var dialogResult = MessageBox.Show(ZwrocTekst(numer_tekstu), ZwrocTekst(112), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            formy["FmMain"].BringToFront();
            return dialogResult;
        }

        /// <summary>
        /// The free-text version of PytanieDomNie(int): Yes and No, with No as the default button.
        /// </summary>
        public DialogResult PytanieDomNie(string kom)
        {
            formy["FmMain"].BringToFront();
            var dialogResult = MessageBox.Show(kom, ZwrocTekst(112), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            formy["FmMain"].BringToFront();
            return dialogResult;
        }

        /// <summary>
        /// Shows a free text under the error caption from index 114 with an error icon and OK.
        /// </summary>
        public void Blad(string kom)
        {
            formy["FmMain"].BringToFront();
            MessageBox.Show(kom, ZwrocTekst(114), MessageBoxButtons.OK, MessageBoxIcon.Error);
            formy["FmMain"].BringToFront();
        }

        /// <summary>
        /// Shows the text at the given index as an error; Error and the box helpers above run the
        /// same flow.
        /// </summary>
        public void Blad(int numer_tekstu)
        {
            formy["FmMain"].BringToFront();
            MessageBox.Show(ZwrocTekst(numer_tekstu), ZwrocTekst(114), MessageBoxButtons.OK, MessageBoxIcon.Error);
            formy["FmMain"].BringToFront();
        }

        /// <summary>
        /// Shows a free text under the warning caption from index 115 with a warning icon.
        /// </summary>
        public void Uwaga(string kom)
        {
            formy["FmMain"].BringToFront();
            MessageBox.Show(kom, ZwrocTekst(115), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            formy["FmMain"].BringToFront();
        }

        /// <summary>
        /// Shows the text at the given index as a warning.
        /// </summary>
        public void Uwaga(int numer_tekstu)
        {
            formy["FmMain"].BringToFront();
            MessageBox.Show(ZwrocTekst(numer_tekstu), ZwrocTekst(115), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            formy["FmMain"].BringToFront();
        }

        /// <summary>
        /// A fixed warning whose body is index 1026, shown under the index 115 caption.
        /// </summary>
        public void BrakUprawnien()
        {
            formy["FmMain"].BringToFront();
            MessageBox.Show(ZwrocTekst(1026), ZwrocTekst(115), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            formy["FmMain"].BringToFront();
        }

        /// <summary>
        /// A fixed warning whose body is index 1131, shown under the index 115 caption.
        /// </summary>
        public void BrakWydruku()
        {
            formy["FmMain"].BringToFront();
            MessageBox.Show(ZwrocTekst(1131), ZwrocTekst(115), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            formy["FmMain"].BringToFront();
        }

        /// <summary>
        /// Fills {0}, {1} and so on from args in order: PrzygotujKomunikat("{0} na {1}", 3, 7)
        /// gives "3 na 7". Fewer args than placeholders throws FormatException, and extra args are
        /// ignored.
        /// </summary>
        public string PrzygotujKomunikat(string komunikat, params object[] args)
        {
            return string.Format(komunikat, args);
        }

        /// <summary>
        /// Returns the whole text, with nothing cut from its end.
        /// </summary>
        public string ZwrocTekst(int id)
        {
            return ZwrocTekst(id, 0);
        }

        /// <summary>
        /// Resolves an id to text for the current UI culture, with a fallback to Polish, then drops
        /// obciac_z_konca characters from the end. A slot that is empty in both arrays yields
        /// string.Empty, except for the "Brak tekstu" case below.
        /// </summary>
        public string ZwrocTekst(int id, int obciac_z_konca)
        {
            // The culture name is read on each call, so switching the thread's UI culture changes
            // later lookups without rebuilding anything.
            var wersja = Thread.CurrentThread.CurrentUICulture.Name;
            // Matching is by substring, checked in the order pl, cs, en, so "pl-PL" gives "pl" and
            // "en-GB" gives "en". The first match wins.
            if (wersja.IndexOf("pl") != -1)
            {
                wersja = "pl";
            }
            else if (wersja.IndexOf("cs") != -1)
            {
                wersja = "cs";
            }
            else if (wersja.IndexOf("en") != -1)
            {
                wersja = "en";
            }
            else
            {
                // Any other culture, including the invariant one whose name is empty, uses Polish.
                wersja = "pl";
            }
            // A missing key or a non-array value fails here or on the next line, because the value
            // is cast and indexed without a check.
            var arr = (string[])wersje[wersja];
            var tekst = arr[id];
            // For "pl" there is nothing to fall back to, so a null or empty Polish slot falls
            // through to the empty result below.
            if (tekst == null || tekst == "")
            {
                if (wersja != "pl")
                {
                    // Switches arr to the Polish array, so the read further down takes the Polish
                    // text. For example, an English lookup of id 0 with english[0] null returns
                    // "Nowy kontrahent".
                    arr = (string[])wersje["pl"];
                    tekst = arr[id];
                    // Only an empty Polish text gives the "Brak tekstu" message. A null Polish
                    // slot falls through and returns string.Empty, so ids that are not assigned
                    // come back empty.
                    if (tekst == "")
                    {
                        return $"Brak tekstu nr: {id}";
                    }
                }
            }
            // Reads from whichever array was chosen: the culture's own array when it had text,
            // otherwise Polish.
            var tekstWejsciowy = arr[id];
            // An empty result returns at once, so the trimming below never runs on an empty or
            // null text.
            if(tekstWejsciowy == null || tekstWejsciowy == string.Empty)
            {
                return string.Empty;
            }
            // Substring keeps Length minus obciac_z_konca characters. With "Powiat:" (7) and 1 it
            // keeps 6, giving "Powiat". A count above the length, or a negative one, throws
            // ArgumentOutOfRangeException.
            return tekstWejsciowy.Substring(0, tekstWejsciowy.Length - obciac_z_konca);
        }

        /// <summary>
        /// Application.OpenForms is a live collection of the open forms. The box helpers look up
        /// FmMain in it on every call, so the main form can open after this object is built.
        /// </summary>
        private readonly FormCollection formy = Application.OpenForms;

        /// <summary>
        /// Shows a modal open-file dialog and returns the chosen path. The filter takes the usual
        /// "Description|*.ext" pairs joined by "|"; a badly formed filter throws ArgumentException
        /// when it is assigned.
        /// </summary>
        public string GetFullPathToOpenFile(string filter)
        {
            var openFileDialog = new OpenFileDialog
            {
                RestoreDirectory = true, 
                Filter = filter
            };

            // Cancelling or closing the dialog throws IncorrectPathToOpenedFileException instead
            // of returning, so callers catch it to treat cancel as a normal outcome.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                throw new IncorrectPathToOpenedFileException("User did not specified path to opened file");
            }

            return openFileDialog.FileName;
        }

        /// <summary>
        /// Save counterpart of GetFullPathToOpenFile with the opposite cancel contract: it returns
        /// null instead of throwing. RestoreDirectory puts the process's current directory back
        /// after the dialog closes.
        /// </summary>
        public string GetFullPathToSaveFile(string filter)
        {
            var saveFileDialog = new SaveFileDialog
            {
                RestoreDirectory = true, 
                Filter = filter
            };
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                // Callers check for null before using the path, because cancelling the dialog
                // gives null here.
                return null;
            }

            return saveFileDialog.FileName;
        }

        /// <summary>
        /// Sends a log message to the information box, so logging blocks until the user presses OK.
        /// </summary>
        public void Info(string message)
        {
            Informacja(message);
        }

        /// <summary>
        /// Sends a log warning to the warning box.
        /// </summary>
        public void Warn(string message)
        {
            Uwaga(message);
        }

        public void Error(string message, Exception error)
        {
            // Joins the message and the exception text with ": ": Error("Zapis", ex) with
            // ex.Message "Brak miejsca" shows "Zapis: Brak miejsca" under the error caption. A
            // null error throws NullReferenceException here.
            Blad($"{message}: {error.Message}");
        }
    }
}
