/*
 * Holds one shared, fixed list of country names written in Polish, in upper case and without
 * diacritics. The constructor is private, so the Instancja getter builds the only instance on
 * first use. Every caller then reads the same list object through Panstwa. Nothing here loads or
 * saves data; the initializer below sets the whole list.
 */
using System.Collections.Generic;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    public class CLSlownikPanstw
    {
        /// <summary>
        /// Cached single instance. It is null until Instancja is first read, then kept and returned
        /// from then on.
        /// </summary>
        private static CLSlownikPanstw instancja;
        /// <summary>
        /// Index 0 is an empty string and index 1 is POLSKA, so the list does not open in
        /// alphabetical order. The rest follow the alphabet only loosely: BRAK DANYCH sits after
        /// BURUNDI, and NORWEGIA after NOWA ZELANDIA. Anything that relies on positions rather than
        /// names depends on this exact order, so inserting or moving an entry shifts every later
        /// index.
        /// </summary>
        private List<string> panstwa = new List<string>()
                                                 {string.Empty,"POLSKA","AFGANISTAN","ALBANIA","ALGIERIA","ANDORA",
                                                 "ANGOLA","ANGUILLA","ANTYL HOLENDERSKIE",
                                                 "ARABIA SAUDYJSKA","ARGENTYNA","ARMENIA",
                                                 "ARUBA","AUSTRALIA","AUSTRIA","AZERBEJDZAN","BAHAMY","BAHRAJN","BANGLADESZ",
                                                 "BARBADOS","BELGIA","BELIZE","BENIN","BERMUDY","BHUTAN","BIALORUS","BOLIWIA",
                                                 "BOSNIA I HERCEGOWINA","BOTSWANA","BRAZYLIA","BRUNEI","BULGARIA",
                                                 "BURKINA FASO","BURUNDI","BRAK DANYCH","CHILE","CHINY","CHORWACJA",
                                                 "COSTA RICA","CZARNOGORA","CZECHY","DANIA",
                                                 "DOMINIKA","DOMINIKANA REPUBLIKA","EGIPT","ERYTREA","ESTONIA","ETIOPIA",
                                                 "FIDJI","FILIPINY","FINLANDIA","FRANCJA","GABON","GAMBIA","GHANA","GIBRALTAR",
                                                 "GRECJA","GRENADA","GRONLANDIA","GRUZJA","GWADELUPA","GWATEMALA","GWINEA",
                                                 "GWINEA ROWNIKOWA","GWINEA-BISSAU","GWYANA","HAITI",
                                                 "HISZPANIA","HOLANDIA","HONDURAS","HONG KONG","INDIE","INDONEZJA","IRAK",
                                                 "IRAN","IRLANDIA","ISLANDIA","IZRAEL",
                                                 "JAMAJKA","JAPONIA","JEMEN","JORDANIA","KAJMANY WYSPY",
                                                 "KAMERUN","KANADA","KATAR","KAZACHSTAN","KENIA",
                                                 "KIRYBATI","KOLUMBIA","KOMORY","KONGO DEMOKRATYCZNA","KONGO,REPUBLIKA",
                                                 "KOREA POLUDNIOWA","KUBA","KUWEJT","LAOS",
                                                 "LESOTHO","LIBAN","LIBERIA","LIBIA","LIECHTENSTEIN","LITWA",
                                                 "LOTWA","LUKSEMBURG","MACAU","MACEDONIA","MADAGASKAR",
                                                 "MALAJZJA","MALAWI","MALEDIWY","MALI","MALTA","MALWINY",
                                                 "MAROKO","MARTYNIKA","MAURETANIA","MAURITIUS","MAYOTTE","MEKSYK","MIKRONEZJA",
                                                 "MOLDAWIA","MONAKO","MONGOLIA","MONSERRAT","MOZAMBIK","NAMIBIA","NAURU","NEPAL",
                                                 "NIEMCY","NIGER",
                                                 "NIGERIA","NIKARAGUA","NIUE","NOWA CALEDONIA","NOWA ZELANDIA",
                                                 "NORWEGIA","OMAN",
                                                 "PAKISTAN","PALAU","PANAMA","PAPUA NOWA GUINEA","PARAGWAJ","PERU",
                                                 "POLYNEZJA FRANCUSKA","PORTUGALIA","PUERTO RICO",
                                                 "REPUBLIKA POLUDNIOWEJ AFRYKI","REUNION",
                                                 "ROSJA","RUMUNIA","RWANDA",
                                                 "SAMOA ZACHODNIE","SAN MARINO","SENEGAL","SEYCHELLY","SIERRA LEONE",
                                                 "SINGAPUR","SOMALIA","SRI LANKA","STANY ZJEDNOCZONE",
                                                 "ST.HELENA","ST.KITTS-NEVIS","ST.LUCIA","ST.PIERRE I MIQUELON",
                                                 "ST.THOMAS I PRINCE","ST.VINCENT I GRNDYNS","SUDAN","SURINAM",
                                                 "SYRIA","SZWAJCARIA","SZWECJA","TADZYKISTAN","TAJLANDIA","TAJWAN",
                                                 "TANZANIA","TOGO","TONGA","TRINIDAD I TOBAGO","TUNEZJA",
                                                 "TURCJA","TURKMENISTAN","TURKS I CAICOS","TUVALU","UGANDA","UKRAINA","URUGWAY",
                                                 "UZBEKISTAN","VANUATU","VENEZUELA",
                                                 "WEGRY","WIELKA BRYTANIA",
                                                 "ZAIRE",
                                                 "ZAMBIA","ZIMBABWE","ZJEDNOCZONE EMIRATY ARABSK"};

        /// <summary>
        /// Private, so the only way to obtain an instance is through Instancja.
        /// </summary>
        private CLSlownikPanstw() { }

        /// <summary>
        /// Returns the field itself rather than a copy, so an Add or Remove by any caller changes
        /// what every other caller sees.
        /// </summary>
        public List<string> Panstwa { get { return panstwa; } }

        /// <summary>
        /// Creates the instance lazily on the first read and returns that same object on every
        /// later read.
        /// </summary>
        public static CLSlownikPanstw Instancja
        {
            // The ?? operator builds a new instance only while the field is null. The assignment
            // inside it stores the new object and also yields it as the result.
            get { return instancja ?? (instancja = new CLSlownikPanstw()); }
        }
    }
}
