/*
 * Builds the data for an accounting export in the V3 node format: sales and purchase VAT
 * registers, WZ issue documents, cash reports with their entries, contractors, document
 * definitions, payment forms and currencies. Each item is a node object whose text fields are
 * wrapped in XmlCDataSectionDoCSV. The constructor fixes the date range and loads branches,
 * payment methods, currencies and, for each branch, the numbering registers that later supply
 * register symbols. The register, contractor, issue-document and cash-report builders query rows
 * through the ZW… classes and report progress on the FmProgressDuzy they receive; when its Anuluj
 * flag is set they return what they have built so far. The two VAT register builders take a flag
 * that chooses how payments are built: they either fetch them in batches of document ids or
 * synthesize one payment per document from totals that CLObliczenia calculators produce per VAT
 * rate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using SelroTro.MotoDB.SVRaport;
using SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych.EksportComarchOptima
{
    /// <summary>
    /// Holds the export date range and lookup tables that are loaded once in the constructor and
    /// read by every builder. The range fields are readonly, so exporting another period needs a
    /// new instance.
    /// </summary>
    public class DaneV3
    {
        /// <summary>
        /// Start of the export range. Most queries receive it unchanged, but the cash report query
        /// starts one day earlier. The purchase position calculation compares it with
        /// CLOgolne.ZmianaObliczenWalutowychNaPzDataOd to pick its calculation mode.
        /// </summary>
        readonly DateTime _dataOd;
        /// <summary>
        /// End of the export range, passed unchanged to every range query.
        /// </summary>
        readonly DateTime _dataDo;

        /// <summary>
        /// Set from the stored setting in the constructor. ZwrocRejestrZakupuVAT and
        /// ZwrocRejestrSprzedazyVAT each take their own flag parameter to choose how payments are
        /// built.
        /// </summary>
        private bool _platnosciZDokumentow = false;

        /// <summary>
        /// Message source for progress captions. The builders pass numeric message ids to
        /// ZwrocTekst and sometimes append the cash desk id.
        /// </summary>
        readonly CLKomunikaty _komunikaty = new CLKomunikaty();

        /// <summary>
        /// Numbering registers per branch key, filled by PobierzRejestryNumeracji.
        /// ZwrocSymbolRejestru looks up a branch here and takes the first register whose Rodzaj_dok
        /// equals the document kind. A document from a branch that is not in this map throws
        /// KeyNotFoundException there.
        /// </summary>
        Dictionary<int, List<CLRejestrNumeracji>> _listaRejestrowNumeracji;

        /// <summary>
        /// Branches keyed by branch id. Rejnum_id selects a branch's numbering registers, and
        /// Kasa_id selects its cash desk for the cash report export.
        /// </summary>
        readonly Dictionary<int, CLFilia> _listaFilii;
        /// <summary>
        /// Loaded in the constructor. ZwrocFormyPlatnosci and ZwrocWaluty query SposobPlatnosci and
        /// Waluty again instead of reading this field or _listaWalut.
        /// </summary>
        readonly Dictionary<int, CLSposobPlatnosci> _listaSposobowPlatnosci;
        readonly Dictionary<int, CLWaluta> _listaWalut;

        /// <summary>
        /// Tworzenie danych do eksportu na podstawie przedziałów wybranych przez użytkownika.
        /// </summary>
        /// <param name="dataOd"></param>
        /// <param name="dataDo"></param>
        public DaneV3(DateTime dataOd, DateTime dataDo)
        {
            _dataOd = dataOd;
            _dataDo = dataDo;

            // The setting counts as on only for the exact text "True". CompareTo is
            // case-sensitive, so "true", an empty value or any other text leaves it off.
            _platnosciZDokumentow = new ZWInne().OdczytajWartoscUstawienia("eksportV3_platnosciZDokumetow").CompareTo("True") == 0;

            _listaFilii = CLListaFilii.ZwrocWszystkieFilie();
            _listaRejestrowNumeracji = new Dictionary<int, List<CLRejestrNumeracji>>();
            _listaSposobowPlatnosci = SposobPlatnosci.ZwrocSposobPlatnosci();

            // The branch map and the empty register map must exist before this call, because it
            // iterates _listaFilii and adds into _listaRejestrowNumeracji.
            PobierzRejestryNumeracji();
            _listaWalut = Waluty.ZwrocWaluty();
        } // DaneV3

        /// <summary>
        /// Pobranie rejestrów numeracji i przyporządkowanie do listy filii
        /// </summary>
        private void PobierzRejestryNumeracji()
        {
            ZWDokument zwDok = new ZWDokument();
            // All numbering register rows are read once and then scanned again for each branch, so
            // the work grows as branches times rows.
            DataTable tab = zwDok.ZwrocNumeracjeDokumenty();

            // Each branch gets its own list, even when several branches share one Rejnum_id. Those
            // branches then receive equal but separate register objects.
            foreach (var filia in _listaFilii)
            {
                // A branch key that is already present keeps its existing list and is not scanned
                // again.
                if (_listaRejestrowNumeracji.ContainsKey(filia.Key))
                    continue;

                _listaRejestrowNumeracji.Add(filia.Key, new List<CLRejestrNumeracji>());

                foreach (DataRow row in tab.Rows)
                {
                    int idRej = row["Id_rejestruNumeracji"].ToInt();

                    // Only rows of the register assigned to this branch are kept. A branch whose
                    // Rejnum_id matches no row ends up with an empty list, and ZwrocSymbolRejestru
                    // then fails for every document of that branch.
                    if (idRej != filia.Value.Rejnum_id)
                        continue;

                    // Only the first character of RodzajDokumentu and of ZerowanieNumeracji is
                    // stored, so an empty value in either column makes the [0] index throw
                    // IndexOutOfRangeException. Format is kept whole so that ZwrocSymbolRejestru
                    // can cut its symbol from it.
                    CLRejestrNumeracji rejNum = new CLRejestrNumeracji
                        {
                            Rodzaj_dok = row["RodzajDokumentu"].ToString().ToCharArray()[0],
                            Format = row["Format"].ToString(),
                            Zerowanie = row["ZerowanieNumeracji"].ToString().ToCharArray()[0]
                        };

                    _listaRejestrowNumeracji[filia.Key].Add(rejNum);
                }
            }
        } // PobierzRejestryNumeracji

        /// <summary>
        /// Flattens the payments already attached to the given register items into one list: sales
        /// payments first, then purchase payments, each in register order. It adds no payments of
        /// its own, so it must run after the registers were built with PLATNOSCI set. A null
        /// PLATNOSCI would make AddRange throw ArgumentNullException.
        /// </summary>
        public List<Platnosc> ZwrocPlatnosci(FmProgressDuzy progressDuzy, ListEksportCSV<RejestrSprzedazyVat> listaSprzedaz, ListEksportCSV<RejestrZakupuVat> listaZakup)
        {
            List<Platnosc> platnosci = new List<Platnosc>();
            progressDuzy.ZmienTekst("Przetwarzanie listy płatności dla rejestru sprzedaży");
            // The lower bar is reset and resized to the sales count, and each sales register
            // advances it by one step.
            progressDuzy.ResetDolny();
            progressDuzy.UstawZakres(listaSprzedaz.Count);
            foreach (RejestrSprzedazyVat sprzedazVat in listaSprzedaz)
            {
                platnosci.AddRange(sprzedazVat.PLATNOSCI);
                progressDuzy.Krok();
            }
            progressDuzy.ZmienTekst("Przetwarzanie listy płatności dla rejestru zakupu");
            progressDuzy.ResetDolny();
            progressDuzy.UstawZakres(listaZakup.Count);
            foreach (RejestrZakupuVat zakupVat in listaZakup)
                platnosci.AddRange(zakupVat.PLATNOSCI);

            return platnosci;
        } // ZwrocPlatnosci

        /// <summary>
        /// Zwraca rejestry KB z miesiąca.
        /// </summary>
        /// <param name="progressDuzy"></param>
        /// <returns></returns>
        public List<RaportKB> ZwrocRaportyKb(FmProgressDuzy progressDuzy)
        {
            // Reports are added in the order in which each report id first appears in the rows.
            // Their entries are appended later through the shared list kept in
            // slownikIdRejIListaZapisKb.
            List<RaportKB> resultRaportKb = new List<RaportKB>();

            // Matches runs of digits. It supplies the numeric part of report and entry numbers and
            // is applied to the digit runs of entry numbers in NUMER_ZAPISU.
            Regex regex = new Regex(@"\d+");

            // Cash desk ids of all branches. Branches that share a cash desk are queried only once
            // because of the Distinct in the loop below.
            List<int> idFiliiList = _listaFilii.Select(fil => fil.Value.Kasa_id).ToList();
            // Maps a cash report id to the entry list that its RaportKB holds as ZAPISY_KB. Both
            // refer to the same list object, so appending here fills the report already stored in
            // the result. The map lives for the whole call, across all cash desks.
            Dictionary<int, List<ZapisKb>> slownikIdRejIListaZapisKb = new Dictionary<int, List<ZapisKb>>();

            ZWKasa zwKasa = new ZWKasa();

            foreach (int idFil in idFiliiList.Distinct())
            {
                progressDuzy.ZmienTekst(_komunikaty.ZwrocTekst(1864) + idFil);
                // Reports are requested from one day before _dataOd up to _dataDo. For example, a
                // range starting on the first day of a month also takes in the last day of the
                // previous month.
                DataTable dataTable = zwKasa.ZwrocRaportyKasoweEksport(0, idFil, _dataOd.Subtract(new TimeSpan(1, 0, 0, 0)), _dataDo);

                Dictionary<int, Adres> adresyKod = new Dictionary<int, Adres>();
                // Addresses are resolved once per distinct contractor before any entry is built.
                // An empty ID_KONTR counts as contractor 0, which ZwrocAdres also looks up; with
                // no contact data it returns an Adres with no fields set.
                List<int> listaIdKontr = new List<int>();
                foreach (DataRow row in dataTable.Rows)
                    listaIdKontr.Add(row["ID_KONTR"].ToString() != string.Empty ? row["ID_KONTR"].ToInt() : 0);
                foreach (int kontId in listaIdKontr.Distinct())
                {
                    string krajIso;
                    // The country code from ZwrocAdres is not needed here and is discarded.
                    // Distinct guarantees that Add never meets a duplicate key.
                    adresyKod.Add(kontId, ZwrocAdres(kontId, out krajIso));
                }

                // The bar is reset for the entry pass and advances once per row, whether the row
                // opens a new report or extends one.
                progressDuzy.ResetDolny();
                progressDuzy.UstawZakres(dataTable.Rows.Count);
                progressDuzy.ZmienTekst(_komunikaty.ZwrocTekst(1865) + idFil);
                foreach (DataRow row in dataTable.Rows)
                {
                    // A cancel returns the reports built so far. The report being filled at that
                    // moment may lack its remaining entries.
                    if (progressDuzy.Anuluj)
                        return resultRaportKb;

                    // Rows are grouped by this id. The first row of an id creates the report
                    // header together with its first entry, and every later row with the same id
                    // only adds an entry.
                    int idRaportowKasowych = row["ID_RAPORTOW KASOWYCH"].ToInt();

                    // Entries follow fixed rules. TYP "1" gives SYMBOL_DOKUMENTU_ZAPISU "WN" and
                    // KIERUNEK "MA", and any other TYP gives "MA" and "WN". KWOTA is parsed from
                    // wartZaplaty with decimal.Parse in the current culture, and the same value
                    // goes to KWOTA_PLN, with WALUTA fixed to PLN and both quotation counts set to
                    // 1. NUMERATOR_NUMER_NR_ZAPISU is the first digit run of NUMER_ZAPISU, so "KP
                    // 15/3" gives 15; a number without digits makes int.Parse throw.
                    if (slownikIdRejIListaZapisKb.ContainsKey(idRaportowKasowych))
                    {
                        //Dodawanie do istniejącego raportu kb zapisy kb
                        ZapisKb zapisKb = new ZapisKb
                        {
                            ID_ZRODLA = new XmlCDataSectionDoCSV(row["ID_ZAPISU"].ToString()),
                            SYMBOL_DOKUMENTU_ZAPISU_ID = new XmlCDataSectionDoCSV(row["TYP"].ToString()),
                            SYMBOL_DOKUMENTU_ZAPISU = new XmlCDataSectionDoCSV(row["TYP"].ToString().CompareTo("1") == 0 ? "WN" : "MA"),
                            DATA_DOK = new XmlCDataSectionDoCSV(row["DATA_DOK"].ToDateTime().ToShortDateString()),
                            NUMER_ZAPISU = new XmlCDataSectionDoCSV(regex.Replace(row["NUMER_ZAPISU"].ToString().Replace(' ', '/'), @"V3$" + idFil)),
                            NUMERATOR_REJESTR = new XmlCDataSectionDoCSV("KS" + idFil),
                            NUMERATOR_NUMER_NR_ZAPISU = int.Parse(regex.Match((row["NUMER_ZAPISU"].ToString())).Value),
                            TYP = "1",
                            KWOTA = decimal.Parse(row["wartZaplaty"].ToString()),
                            WALUTA = new XmlCDataSectionDoCSV("PLN"),
                            WALUTA_DOK = new XmlCDataSectionDoCSV("PLN"),
                            KURS_WALUTY = new XmlCDataSectionDoCSV("n"),
                            NOTOWANIE_WALUTY_ILE = 1,
                            NOTOWANIE_WALUTY_ZA_ILE = 1,
                            DATA_KURSU = new XmlCDataSectionDoCSV(row["DATA_DOK"].ToDateTime().ToShortDateString()),
                            KWOTA_PLN = decimal.Parse(row["wartZaplaty"].ToString()),
                            KIERUNEK = row["TYP"].ToString().CompareTo("1") == 0 ? "MA" : "WN",
                            PODLEGA_ROZLICZENIU = "T",
                            TYP_PODMIOTU = "D",
                            JEST_WYNAGRODZENIEM = "n",
                            PODMIOT_ID =
                                new XmlCDataSectionDoCSV(row["ID_KONTR"].ToString().CompareTo(string.Empty) == 0 ? "0" : row["ID_KONTR"].ToInt().ToString()),
                            NUMER_OBCY_ZAPISU = new XmlCDataSectionDoCSV(row["PLANNUMER"].ToString()),
                        };
                        // Recomputes the contractor key the same way as the prefetch loop, with an
                        // empty ID_KONTR becoming 0, so the lookup below always finds an entry.
                        int idKontr = row["ID_KONTR"].ToString().CompareTo(string.Empty) == 0 ? 0 : row["ID_KONTR"].ToInt();
                        Adres adres = adresyKod[idKontr];
                        // When an address is present, its name and address fields are copied onto
                        // the entry. Tax ids and contact data of the address are not copied.
                        if (adres != null)
                        {
                            zapisKb.NAZWA1 = adres.NAZWA1;
                            zapisKb.NAZWA2 = adres.NAZWA2;
                            zapisKb.NAZWA3 = adres.NAZWA3;
                            zapisKb.KRAJ = adres.KRAJ;
                            zapisKb.WOJEWODZTWO = adres.WOJEWODZTWO;
                            zapisKb.POWIAT = adres.POWIAT;
                            zapisKb.GMINA = adres.GMINA;
                            zapisKb.ULICA = adres.ULICA;
                            zapisKb.NR_DOMU = adres.NR_DOMU;
                            zapisKb.NR_LOKALU = adres.NR_LOKALU;
                            zapisKb.MIASTO = adres.MIASTO;
                            zapisKb.KOD_POCZTOWY = adres.KOD_POCZTOWY;
                            zapisKb.POCZTA = adres.POCZTA;
                            zapisKb.DODATKOWE = adres.DODATKOWE;
                        }
                        // Appending to the stored list also extends ZAPISY_KB of the report that
                        // was created for the first row with this id.
                        slownikIdRejIListaZapisKb[idRaportowKasowych].Add(zapisKb);
                    }
                    else
                    {
                        //Tworzenie nowej listy zapisów kb
                        ListEksportCSV<ZapisKb> eksportCSVzapisKbs = new ListEksportCSV<ZapisKb>();

                        // Built with the same field rules as the entry in the branch above, so a
                        // change to one of them has to be repeated in the other.
                        ZapisKb zapisKb = new ZapisKb
                        {
                            ID_ZRODLA = new XmlCDataSectionDoCSV(row["ID_ZAPISU"].ToString()),
                            SYMBOL_DOKUMENTU_ZAPISU_ID = new XmlCDataSectionDoCSV(row["TYP"].ToString()),
                            SYMBOL_DOKUMENTU_ZAPISU = new XmlCDataSectionDoCSV(row["TYP"].ToString().CompareTo("1") == 0 ? "WN" : "MA"),
                            DATA_DOK = new XmlCDataSectionDoCSV(row["DATA_DOK"].ToDateTime().ToShortDateString()),
                            NUMER_ZAPISU = new XmlCDataSectionDoCSV(regex.Replace(row["NUMER_ZAPISU"].ToString().Replace(' ', '/'), @"V3$" + idFil)),
                            NUMERATOR_REJESTR = new XmlCDataSectionDoCSV("KS" + idFil),
                            NUMERATOR_NUMER_NR_ZAPISU = int.Parse(regex.Match((row["NUMER_ZAPISU"].ToString())).Value),
                            TYP = "1",
                            KWOTA = decimal.Parse(row["wartZaplaty"].ToString()),
                            WALUTA = new XmlCDataSectionDoCSV("PLN"),
                            WALUTA_DOK = new XmlCDataSectionDoCSV("PLN"),
                            KURS_WALUTY = new XmlCDataSectionDoCSV("n"),
                            NOTOWANIE_WALUTY_ILE = 1,
                            NOTOWANIE_WALUTY_ZA_ILE = 1,
                            DATA_KURSU = new XmlCDataSectionDoCSV(row["DATA_DOK"].ToDateTime().ToShortDateString()),
                            KWOTA_PLN = decimal.Parse(row["wartZaplaty"].ToString()),
                            KIERUNEK = row["TYP"].ToString().CompareTo("1") == 0 ? "MA" : "WN",
                            PODLEGA_ROZLICZENIU = "T",
                            TYP_PODMIOTU = "D",
                            JEST_WYNAGRODZENIEM = "n",
                            PODMIOT_ID =
                                new XmlCDataSectionDoCSV(row["ID_KONTR"].ToString().CompareTo(string.Empty) == 0 ? "0" : row["ID_KONTR"].ToInt().ToString()),
                            NUMER_OBCY_ZAPISU = new XmlCDataSectionDoCSV(row["PLANNUMER"].ToString()),
                        };
                        int idKontr = row["ID_KONTR"].ToString().CompareTo(string.Empty) == 0 ? 0 : row["ID_KONTR"].ToInt();
                        Adres adres = adresyKod[idKontr];
                        if (adres != null)
                        {
                            zapisKb.NAZWA1 = adres.NAZWA1;
                            zapisKb.NAZWA2 = adres.NAZWA2;
                            zapisKb.NAZWA3 = adres.NAZWA3;
                            zapisKb.KRAJ = adres.KRAJ;
                            zapisKb.WOJEWODZTWO = adres.WOJEWODZTWO;
                            zapisKb.POWIAT = adres.POWIAT;
                            zapisKb.GMINA = adres.GMINA;
                            zapisKb.ULICA = adres.ULICA;
                            zapisKb.NR_DOMU = adres.NR_DOMU;
                            zapisKb.NR_LOKALU = adres.NR_LOKALU;
                            zapisKb.MIASTO = adres.MIASTO;
                            zapisKb.KOD_POCZTOWY = adres.KOD_POCZTOWY;
                            zapisKb.POCZTA = adres.POCZTA;
                            zapisKb.DODATKOWE = adres.DODATKOWE;
                        }

                        eksportCSVzapisKbs.Add(zapisKb);
                        slownikIdRejIListaZapisKb.Add(idRaportowKasowych, eksportCSVzapisKbs);
                        // The header comes from the first row seen for the report. DATA_ZAMKNIECIA
                        // stays empty when its column is empty, and NUMER has its spaces turned
                        // into '/'. NUMERATOR_NUMER_NR is the first digit run of NUMER, parsed
                        // with int.Parse, which throws when NUMER holds no digits. RACHUNEK is
                        // "KS" followed by the cash desk id, the same text as each entry's
                        // NUMERATOR_REJESTR.
                        RaportKB raportKb = new RaportKB
                        {
                            DATA_OTWARCIA = new XmlCDataSectionDoCSV(row["DATA_OTWARCIA"].ToDateTime().ToShortDateString()),
                            DATA_ZAMKNIECIA = new XmlCDataSectionDoCSV(row["DATA_ZAMKNIECIA"].ToString().CompareTo(string.Empty) != 0
                                    ? row["DATA_ZAMKNIECIA"].ToDateTime().ToShortDateString()
                                    : string.Empty),
                            ID_ZRODLA = new XmlCDataSectionDoCSV(row["ID_RAPORTOW KASOWYCH"].ToString()),
                            NUMER = new XmlCDataSectionDoCSV(row["NUMER"].ToString().Replace(' ', '/')),
                            NUMERATOR_NUMER_NR = int.Parse(regex.Match((row["NUMER"].ToString())).Value),
                            NUMER_OBCY = new XmlCDataSectionDoCSV(),
                            RACHUNEK = new XmlCDataSectionDoCSV("KS" + idFil),
                            RACHUNEK_ID = new XmlCDataSectionDoCSV(idFil.ToString()),
                            SYMBOL_DOKUMENTU = new XmlCDataSectionDoCSV("KS"),
                            ZAPISY_KB = eksportCSVzapisKbs
                        };
                        resultRaportKb.Add(raportKb);
                    }
                    progressDuzy.Krok();
                }
            }
            return resultRaportKb;
        } // ZwrocRaportyKb

        /// <summary>
        /// Reads a contractor's contact data as one pipe-separated string and maps fixed positions
        /// onto a new Adres. krajIso starts as "PO" and keeps that value when the data is empty or
        /// whitespace, in which case an Adres with no fields set is returned. Otherwise the string
        /// needs at least 20 fields, since index 19 is read, or IndexOutOfRangeException follows.
        /// Fields 1, 3, 4, 19, 8, 6 and 5 go to NAZWA1, KRAJ, WOJEWODZTWO, POWIAT, ULICA, MIASTO
        /// and KOD_POCZTOWY. Fields 9 to 14 go to NIP, REGON, TELEFON1, FAX, URL and EMAIL.
        /// </summary>
        public Adres ZwrocAdres(int kontrId, out string krajIso)
        {
            krajIso = "PO";

            Adres adres = new Adres();
            ZWImportEksport zwImportEksport = new ZWImportEksport();
            string daneImport = zwImportEksport.ZwrocDaneTeleadresowe(kontrId);
            if (string.IsNullOrWhiteSpace(daneImport))
            {
                return adres;
            }
            string[] dane = daneImport.Split('|');
            string adrES = dane[14];
            string nazwaKontr = dane[1];
            string krajId = dane[3];
            string wojew = dane[4];
            string miasto = dane[6];
            string kodPoczt = dane[5];
            string ulica = dane[8];
            string www = dane[13];
            string nip = dane[9];
            string regon = dane[10];
            string tel = dane[11];
            string fax = dane[12];

            string powiat = dane[19];

            // KRAJ keeps the country text as stored. NIP_KRAJ and the out value both receive the
            // code that GenerujNipKraj derives from it.
            string krajIsoLoc = GenerujNipKraj(krajId);
            krajIso = krajIsoLoc;

            // Fields with no source column are still given new XmlCDataSectionDoCSV instances
            // rather than left null.
            adres.STATUS = "D";
            adres.EAN = new XmlCDataSectionDoCSV(string.Empty);
            adres.GLN = new XmlCDataSectionDoCSV(string.Empty);
            adres.NAZWA1 = new XmlCDataSectionDoCSV(nazwaKontr);
            adres.NAZWA2 = new XmlCDataSectionDoCSV();
            adres.NAZWA3 = new XmlCDataSectionDoCSV();
            adres.KRAJ = new XmlCDataSectionDoCSV(krajId);
            adres.WOJEWODZTWO = new XmlCDataSectionDoCSV(wojew);
            adres.POWIAT = new XmlCDataSectionDoCSV(powiat);
            adres.GMINA = new XmlCDataSectionDoCSV();
            adres.ULICA = new XmlCDataSectionDoCSV(ulica);
            adres.NR_DOMU = new XmlCDataSectionDoCSV();
            adres.NR_LOKALU = new XmlCDataSectionDoCSV();
            adres.MIASTO = new XmlCDataSectionDoCSV(miasto);
            adres.KOD_POCZTOWY = new XmlCDataSectionDoCSV(kodPoczt);
            adres.POCZTA = new XmlCDataSectionDoCSV();
            adres.DODATKOWE = new XmlCDataSectionDoCSV();
            adres.NIP_KRAJ = new XmlCDataSectionDoCSV(krajIsoLoc);
            adres.NIP = new XmlCDataSectionDoCSV(nip);
            adres.REGON = new XmlCDataSectionDoCSV(regon);
            adres.PESEL = new XmlCDataSectionDoCSV();
            adres.TELEFON1 = new XmlCDataSectionDoCSV(tel);
            adres.TELEFON2 = new XmlCDataSectionDoCSV();
            adres.FAX = new XmlCDataSectionDoCSV(fax);
            adres.URL = new XmlCDataSectionDoCSV(www);
            adres.EMAIL = new XmlCDataSectionDoCSV(adrES);

            return adres;
        } // ZwrocAdres

        /// <summary>
        /// Builds one purchase VAT register item per purchase document row in the range. When
        /// platnosciZDokumetow is true, each item gets one payment synthesized from its computed
        /// totals. Otherwise its payments come from a map fetched in batches before the loop, with
        /// side "Ma" and an empty account. Positions are grouped by VAT rate through
        /// ZwrocListePozycji_Zakup, and a cancel returns the items built so far.
        /// </summary>
        public List<RejestrZakupuVat> ZwrocRejestrZakupuVAT(FmProgressDuzy progressDuzy, bool platnosciZDokumetow)
        {
            List<RejestrZakupuVat> resultRzvListVat = new List<RejestrZakupuVat>();

            ZWImportEksport zwImportEksport = new ZWImportEksport();
            DataTable dataTable = zwImportEksport.EksportCDNOPtimaZakup(_dataOd, _dataDo);

            // Ids are joined into comma-separated batches, so payments are fetched with one query
            // per batch rather than one per document.
            string[] pakietIdDok = PakietujIdDokumentow(dataTable);

            // "Ma" is the side used for positive amounts; DodajPlatnoscDoSlownika swaps it to "Wn"
            // for zero or negative ones.
            Dictionary<int, List<Platnosc>> idDokListaPlatnosci = PobierzListePlatnosci(pakietIdDok, "Ma", "");

            progressDuzy.ZmienTekst(_komunikaty.ZwrocTekst(1866));
            progressDuzy.UstawZakres(dataTable.Rows.Count);
            foreach (DataRow row in dataTable.Rows)
            {
                if (progressDuzy.Anuluj)
                    return resultRzvListVat;

                RejestrZakupuVat rzvVat = new RejestrZakupuVat();

                rzvVat.ID_ZRODLA = new XmlCDataSectionDoCSV(row["Id_dokumentu"].ToString());
                rzvVat.MODUL = "HAN";
                // The register is "ZF-" plus the symbol of the branch's numbering register for the
                // document kind, which is the first character of RodzajDokumentu.
                // ZwrocSymbolRejestru shows how the symbol is extracted and when the lookup fails.
                rzvVat.REJESTR = new XmlCDataSectionDoCSV("ZF-" + ZwrocSymbolRejestru(row["Id_filii"].ToInt(), row["RodzajDokumentu"].ToString().ToCharArray()[0]));
                // Dates are parsed from text with DateTime.Parse in the current culture and
                // written back in the short date format, so the output follows the machine's
                // culture settings. An empty value throws FormatException.
                rzvVat.DATA_WYSTAWIENIA = new XmlCDataSectionDoCSV(DateTime.Parse(row["DataWystawienia"].ToString()).ToShortDateString());
                rzvVat.DATA_ZAKUPU = new XmlCDataSectionDoCSV(DateTime.Parse(row["DataZatowaru"].ToString()).ToShortDateString());
                rzvVat.DATA_WPLYWU = new XmlCDataSectionDoCSV(DateTime.Parse(row["DataNaboru"].ToString()).ToShortDateString());
                rzvVat.TERMIN = new XmlCDataSectionDoCSV(DateTime.Parse(row["TerminPlatnosci"].ToString()).ToShortDateString());
                rzvVat.NUMER = new XmlCDataSectionDoCSV(row["Dokument"].ToString());
                // Only kind "H" counts as a correction here, whereas the sales export treats both
                // "K" and "H" as corrections.
                rzvVat.KOREKTA = row["RodzajDokumentu"].ToString().CompareTo("H") == 0 ? "T" : "n";
                if (rzvVat.KOREKTA.CompareTo("T") == 0)
                {
                    ZWDokument zwDok = new ZWDokument();
                    // For a correction, the source documents are fetched, each as a pipe-separated
                    // string, and field 14 of each is collected.
                    string[] daneDok = zwDok.ZwrocDaneZrodloweDokumentuZD(row["Id_dokumentu"].ToInt());
                    StringBuilder numery = new StringBuilder();
                    List<string> numeryNumerow = new List<string>();
                    foreach (string daneZf in daneDok)
                    {
                        string tmp = string.Empty;
                        // An entry that cannot be split into at least 15 fields, or that is null,
                        // yields the placeholder text instead of failing. The finally block adds
                        // whatever tmp holds, so every source entry contributes exactly one value.
                        try
                        {
                            tmp = daneZf.Split('|')[14];
                        }
                        catch (Exception)
                        {
                            tmp = "brak zajetego";
                        }
                        finally
                        {
                            numeryNumerow.Add(tmp);
                        }
                    }
                    // Duplicates are dropped while keeping first-seen order, and the values are
                    // joined with commas: A, B, A gives "A,B".
                    foreach (string numer in numeryNumerow.Distinct())
                    {
                        numery.Append(numer).Append(',');
                    }
                    // Drops the trailing comma. With no source entries the builder is empty and
                    // Remove(-1, 1) throws ArgumentOutOfRangeException, so a correction needs at
                    // least one source document.
                    numery.Remove(numery.Length - 1, 1);
                    rzvVat.KOREKTA_NUMER = new XmlCDataSectionDoCSV(numery.ToString());
                }
                else
                {
                    rzvVat.KOREKTA = "n";
                    rzvVat.KOREKTA_NUMER = new XmlCDataSectionDoCSV(string.Empty);
                }
                rzvVat.WEWNETRZNA = "n";
                rzvVat.FISKALNA = "n";
                rzvVat.DETALICZNA = "n";
                // Status "UE" gives EKSPORT "n", "WU" gives "W", and every other value, empty
                // included, gives "T".
                switch (row["StatusVATDokumentu"].ToString())
                {
                    case "UE":
                        rzvVat.EKSPORT = "n";
                        break;
                    case "WU":
                        rzvVat.EKSPORT = "W";
                        break;
                    default:
                        rzvVat.EKSPORT = "T";
                        break;
                }
                rzvVat.FINALNY = "n";

                rzvVat.IDENTYFIKATOR_KSIEGOWY = rzvVat.NUMER;

                rzvVat.TYP_PODMIOTU = "D";
                rzvVat.PODMIOT = new XmlCDataSectionDoCSV(row["NazwaKontra"].ToString());
                rzvVat.PODMIOT_ID = new XmlCDataSectionDoCSV(row["Id_kontr"].ToString());
                rzvVat.NAZWA1 = new XmlCDataSectionDoCSV(row["NazwaKontra"].ToString());
                rzvVat.NAZWA2 = new XmlCDataSectionDoCSV();
                rzvVat.NAZWA3 = new XmlCDataSectionDoCSV();
                // NIP_KRAJ is derived from the country name through GenerujNipKraj, while KRAJ
                // keeps the name itself.
                rzvVat.NIP_KRAJ = new XmlCDataSectionDoCSV(GenerujNipKraj(row["KrajKontra"].ToString()));
                rzvVat.NIP = new XmlCDataSectionDoCSV(row["NipKontra"].ToString());
                rzvVat.KRAJ = new XmlCDataSectionDoCSV(row["KrajKontra"].ToString());
                rzvVat.WOJEWODZTWO = new XmlCDataSectionDoCSV(row["Województwo"].ToString());
                rzvVat.POWIAT = new XmlCDataSectionDoCSV(row["PowiatKontra"].ToString());
                rzvVat.GMINA = new XmlCDataSectionDoCSV(string.Empty);
                rzvVat.ULICA = new XmlCDataSectionDoCSV(row["UlicaKontra"].ToString());
                rzvVat.NR_DOMU = new XmlCDataSectionDoCSV(string.Empty);
                rzvVat.NR_LOKALU = new XmlCDataSectionDoCSV(string.Empty);
                rzvVat.MIASTO = new XmlCDataSectionDoCSV(row["MiejscowoscKontra"].ToString());
                rzvVat.KOD_POCZTOWY = new XmlCDataSectionDoCSV(row["KodPocztowyKontra"].ToString());
                rzvVat.POCZTA = new XmlCDataSectionDoCSV(string.Empty);
                rzvVat.DODATKOWE = new XmlCDataSectionDoCSV(string.Empty);
                rzvVat.ROLNIK = "n";
                rzvVat.OPIS = new XmlCDataSectionDoCSV(string.Empty);
                rzvVat.FORMA_PLATNOSCI = new XmlCDataSectionDoCSV(row["FormaPlatnosci"].ToString());
                rzvVat.FORMA_PLATNOSCI_ID = new XmlCDataSectionDoCSV(row["IdformyPlatn"].ToString());
                rzvVat.DEKLARACJA_VAT7 = new XmlCDataSectionDoCSV();
                rzvVat.DEKLARACJA_VATUE = new XmlCDataSectionDoCSV("n");
                rzvVat.WALUTA = new XmlCDataSectionDoCSV(row["Waluta"].ToString());
                rzvVat.KURS_WALUTY = new XmlCDataSectionDoCSV("r");
                // The document's exchange rate goes into NOTOWANIE_WALUTY_ILE against a fixed 1 in
                // NOTOWANIE_WALUTY_ZA_ILE. The second rate set below uses 1 and 1.
                rzvVat.NOTOWANIE_WALUTY_ILE = row["KursWaloty"].ToDecimal();
                rzvVat.NOTOWANIE_WALUTY_ZA_ILE = 1;
                // The rate date falls back to DataWystawienia when KursWalotyDataZatowaru is
                // empty. The same rule fills DATA_KURSU_2.
                rzvVat.DATA_KURSU =
                    new XmlCDataSectionDoCSV(
                        row["KursWalotyDataZatowaru"].ToString().CompareTo(string.Empty) == 0
                            ? DateTime.Parse(row["DataWystawienia"].ToString()).ToShortDateString()
                            : DateTime.Parse(row["KursWalotyDataZatowaru"].ToString()).ToShortDateString());
                // KURS_DO_KSIEGOWANIA is "n" here but "T" in the sales export.
                rzvVat.KURS_DO_KSIEGOWANIA = "n";
                rzvVat.KURS_WALUTY_2 = new XmlCDataSectionDoCSV("r");
                rzvVat.NOTOWANIE_WALUTY_ILE_2 = 1;
                rzvVat.NOTOWANIE_WALUTY_ZA_ILE_2 = 1;
                rzvVat.DATA_KURSU_2 =
                    new XmlCDataSectionDoCSV(
                        row["KursWalotyDataZatowaru"].ToString().CompareTo(string.Empty) == 0
                            ? DateTime.Parse(row["DataWystawienia"].ToString()).ToShortDateString()
                            : DateTime.Parse(row["KursWalotyDataZatowaru"].ToString()).ToShortDateString());
                rzvVat.PLATNOSC_VAT_W_PLN = "n";
                rzvVat.AKCYZA_NA_WEGIEL = 0;
                rzvVat.AKCYZA_NA_WEGIEL_KOLUMNA_KPR = "Z";
                // Filled by ZwrocListePozycji_Zakup. sumaNetto and sumaVat are the
                // WartoscBruttoSuma and WartoscBruttoSumaPLN totals of its two calculators and
                // feed the synthesized payment.
                decimal sumaNetto;
                decimal sumaVat;
                decimal sumaBrutto;
                //Dodanie pozycji
                rzvVat.POZYCJE = new ListEksportCSV<PozycjaZakup>();
                // Purchase positions are computed with rabat 0 and always in proportion
                // (WPProporcji). A "K" document is computed as a correction.
                rzvVat.POZYCJE.AddRange(
                        ZwrocListePozycji_Zakup(
                            int.Parse(rzvVat.ID_ZRODLA.ToString()),
                            row["RodzajDokumentu"].ToString(),
                            0,
                            row["KursWaloty"].ToDecimal(),
                            row["RodzajDokumentu"].ToString() == "K",
                            out sumaNetto,
                            out sumaVat,
                            out sumaBrutto,
                            true));
                //Dodanie kwot dodatkowych
                rzvVat.KWOTYDODATKOWE = new ListEksportCSV<PozycjaKd>();
                // PLATNOSCI is set on every item, possibly empty, so ZwrocPlatnosci with the
                // progress form can flatten it later.
                rzvVat.PLATNOSCI = new ListEksportCSV<Platnosc>();
                if (platnosciZDokumetow)
                {
                    // The totals are passed negated, but the payment builder takes Math.Abs of
                    // both, so only the direction argument decides the side: kind "Z" gives "MA"
                    // and every other kind gives "WN". The payment also takes the register's rate
                    // date, payment form, id, rate, quotation counts, due date and currency.
                    List<Platnosc> tmp = ZwrocPlatnosci(rzvVat.DATA_KURSU,
                        rzvVat.FORMA_PLATNOSCI,
                        rzvVat.ID_ZRODLA,
                        rzvVat.KURS_WALUTY,
                        -sumaNetto,
                        -sumaVat,
                        rzvVat.NOTOWANIE_WALUTY_ILE,
                        rzvVat.NOTOWANIE_WALUTY_ZA_ILE,
                        rzvVat.TERMIN,
                        rzvVat.WALUTA,
                        row["RodzajDokumentu"].ToString() == "Z" ? "MA" : "WN");
                    rzvVat.PLATNOSCI.AddRange(tmp);
                }
                else
                {
                    // A document without prefetched payments keeps an empty list.
                    if (idDokListaPlatnosci.ContainsKey(row["Id_dokumentu"].ToInt()))
                        rzvVat.PLATNOSCI.AddRange(idDokListaPlatnosci[row["Id_dokumentu"].ToInt()]);
                }

                //Dodatnie atrybutow
                Atrybut atrybut = new Atrybut
                {
                    KOD_ATR = new XmlCDataSectionDoCSV("rok"),
                    WARTOSC = new XmlCDataSectionDoCSV(row["RodzajDokumentu"].ToString() == "K" ? row["DataDokumentu"].ToString() : row["DoksZatow"].ToString())
                };

                // Each purchase item carries one attribute with code "rok". For kind "K" its value
                // is the DataDokumentu text; otherwise it is the DoksZatow text.
                rzvVat.ATRYBUTY = new ListEksportCSV<Atrybut>();
                rzvVat.ATRYBUTY.Add(atrybut);

                resultRzvListVat.Add(rzvVat);
                progressDuzy.Krok();
            }
            return resultRzvListVat;
        } // ZwrocRejestrZakupuVAT

        /// <summary>
        /// Zwraca symbol rejestru dla wybranej filii na podstawie przysłanego rodzaju dokumentu.
        /// </summary>
        /// <param name="idFilii">Identyfikator filii.</param>
        /// <param name="rodzajDokumentu">Rodzaj dokumentu.</param>
        private string ZwrocSymbolRejestru(int idFilii, char rodzajDokumentu)
        {
            // Takes the leading symbol of a register format: a letter, then letters or digits,
            // optional dashes, and at least one more letter or digit. For a format "AB-12/..." the
            // match is "AB-12". A format that does not start with a letter, or that has a single
            // letter before a slash such as "A/1", gives an empty string.
            Regex regex = new Regex(@"(^[a-zA-Z][a-zA-Z0-9]*[-]*[a-zA-Z0-9]+)");
            // idFilii must be a key of the map, or KeyNotFoundException is thrown. The branch must
            // also have a register for the kind, because Find returns null otherwise and reading
            // Format then throws NullReferenceException. When several registers match, the first
            // one wins.
            string match = regex.Match(_listaRejestrowNumeracji[idFilii].Find(rej => rej.Rodzaj_dok == rodzajDokumentu).Format).Value;
            return match;
        }

        /// <summary>
        /// Builds one contractor item per row of the contractor query for the range, then appends
        /// one fixed extra contractor. Each row triggers two contact-data lookups, one through
        /// ZwrocListeAdresow and one through ZwrocAdresKoresp. A cancel returns the rows built so
        /// far, without the fixed contractor.
        /// </summary>
        public List<Kontrahent> ZwrocKontrahentow(FmProgressDuzy progressDuzy)
        {
            List<Kontrahent> resultKontrListKontr = new List<Kontrahent>();

            ZWImportEksport zwImportExport = new ZWImportEksport();
            DataTable dataTable = zwImportExport.EksportCdnOptimaKontrahent(_dataOd, _dataDo);
            progressDuzy.ZmienTekst(_komunikaty.ZwrocTekst(1870));
            progressDuzy.UstawZakres(dataTable.Rows.Count);
            foreach (DataRow row in dataTable.Rows)
            {
                if (progressDuzy.Anuluj)
                    return resultKontrListKontr;

                Kontrahent kontrahent = new Kontrahent();
                kontrahent.ID_ZRODLA = new XmlCDataSectionDoCSV(row["ID_KONTRAHŒTA"].ToString());
                kontrahent.AKRONIM = new XmlCDataSectionDoCSV(row["nazwa1"].ToString());
                kontrahent.ZEZWOLENIE = new XmlCDataSectionDoCSV(string.Empty);
                kontrahent.OPIS = new XmlCDataSectionDoCSV(row["Opis"].ToString());
                // Only the exact text "True" in Blokada marks the contractor as protected ("T").
                kontrahent.CHRONIONY = row["Blokada"].ToString().CompareTo("True") == 0 ? "T" : "n";
                int rodzaj;
                // A non-numeric or empty TYP falls back to 3. Then 1 maps to DOSTAWCA, 2 to
                // ODBIORCA, and 3 or any other number to DOSTAWCA_ODBIORCA.
                if (int.TryParse(row["TYP"].ToString(), out rodzaj) == false)
                    rodzaj = 3;
                switch (rodzaj)
                {
                    case 1:
                        kontrahent.RODZAJ = Kontrahent.Typ.DOSTAWCA;
                        break;
                    case 2:
                        kontrahent.RODZAJ = Kontrahent.Typ.ODBIORCA;
                        break;
                    case 3:
                        kontrahent.RODZAJ = Kontrahent.Typ.DOSTAWCA_ODBIORCA;
                        break;
                    default:
                        kontrahent.RODZAJ = Kontrahent.Typ.DOSTAWCA_ODBIORCA;
                        break;
                }
                // Status "K" and any unknown value give KRAJOWY, "PU" gives POZAUNIJNY and "WU"
                // gives WEWNATRZUNIJNY. The sales register maps its document status with different
                // codes.
                string statusVat = row["StatusVatId"].ToString();
                switch (statusVat)
                {
                    case "K":
                        kontrahent.EKSPORT = Kontrahent.RodzajKraj.KRAJOWY;
                        break;
                    case "PU":
                        kontrahent.EKSPORT = Kontrahent.RodzajKraj.POZAUNIJNY;
                        break;
                    case "WU":
                        kontrahent.EKSPORT = Kontrahent.RodzajKraj.WEWNATRZUNIJNY;
                        break;
                    default:
                        kontrahent.EKSPORT = Kontrahent.RodzajKraj.KRAJOWY;
                        break;
                }
                // FINALNY is the inverse of IndywidualnaStawkaVAT: "True" gives "n", and anything
                // else gives "T".
                kontrahent.FINALNY = row["IndywidualnaStawkaVAT"].ToString().CompareTo("True") == 0 ? "n" : "T";
                kontrahent.PLATNIK_VAT = null;
                kontrahent.MEDIALNY = null;
                kontrahent.POWIAZANY_UOV = null;
                // NIEAKTYWNY is the inverse of CzyAktywny: "True" gives "n", and anything else,
                // empty included, gives "T".
                kontrahent.NIEAKTYWNY = row["CzyAktywny"].ToString() == "True" ? "n" : "T";
                kontrahent.ROLNIK = null;
                kontrahent.KONTOODB = null;
                kontrahent.KONTODOST = null;
                kontrahent.KATEGORIA_ID = null;
                kontrahent.FORMA_PLATNOSCI = new XmlCDataSectionDoCSV(row["FormaPlatFor"].ToString());
                kontrahent.FORMA_PLATNOSCI_ID = new XmlCDataSectionDoCSV(row["ID_formy"].ToString());
                // int.Parse throws on an empty or non-integer IleModyfikacji, which aborts the
                // whole call.
                kontrahent.MAX_ZWLOKA = int.Parse(row["IleModyfikacji"].ToString());
                kontrahent.CENY = "Netto";

                decimal wartoscLimit;
                decimal? limitKredytu;
                // An unparsable Limit counts as 0, and TryParse also leaves wartoscLimit at 0 in
                // that case; that value is reused for LIMIT_PRZETERMINOWANY_WARTOSC below. A
                // non-zero limit sets JEST_LIMIT_KREDYTU to "T".
                limitKredytu = !decimal.TryParse(row["Limit"].ToString(), out wartoscLimit) ? 0 : wartoscLimit;
                kontrahent.JEST_LIMIT_KREDYTU = limitKredytu != 0 ? "T" : "n";
                kontrahent.LIMIT_KREDYTU = limitKredytu;

                kontrahent.NIE_PODLEGA_ROZLICZENIU = null;

                kontrahent.UPUST = null;
                kontrahent.INFORMACJE = null;
                kontrahent.INDYWIDUALNY_TERMIN = null;
                kontrahent.TERMIN = null;
                kontrahent.KAUCJE_PLATNOSCI = null;
                kontrahent.KAUCJE_TERMIN = null;
                kontrahent.KOD_TRANSAKCJI = null;
                string blokadaDok = row["BlokadaDokumentu"].ToString();
                // Only the exact text "False" leaves documents unblocked, so an empty column gives
                // "T".
                kontrahent.BLOKADA_DOKUMENTOW = blokadaDok.CompareTo("False") == 0 ? "n" : "T";
                kontrahent.ODBIORCA = null;
                kontrahent.ODBIORCA_ID = null;
                kontrahent.LIMIT_PRZETERMINOWANY = row["Limit"].ToString() == "True" ? "n" : "T"; //ta sama wartosc jak ja limit kredytu
                kontrahent.LIMIT_PRZETERMINOWANY_WARTOSC = wartoscLimit;//ta sama wartosc jak ja limit kredytu
                kontrahent.OPIEKUN = new Opiekun();
                // Convert.ToInt32 throws for an empty or non-numeric id text.
                int kontrId = Convert.ToInt32(row["ID_KONTRAHŒTA"].ToString());
                kontrahent.OPIEKUN = null;
                kontrahent.ADRESY = new ListEksportCSV<Adres>();
                string krajIso2;
                // The out country code from the address lookup becomes KRAJ_ISO, so a contractor
                // without contact data gets the default "PO".
                kontrahent.ADRESY.AddRange(ZwrocListeAdresow(kontrId, out krajIso2));
                kontrahent.ADRES_KORESPONDENCYJNY = ZwrocAdresKoresp(kontrId);
                kontrahent.KRAJ_ISO = new XmlCDataSectionDoCSV(krajIso2);

                kontrahent.GRUPY = new ListEksportCSV<Grupa>();
                kontrahent.GRUPY.AddRange(ZwrocListeGrup());

                kontrahent.PRZEDSTAWICIELE = new ListEksportCSV<Przedstawiciel>();

                kontrahent.ODBIORCY = new ListEksportCSV<OdbiorcaOdb>();

                kontrahent.ATRYBUTY = new ListEksportCSV<Atrybut>();

                kontrahent.KNT_RACHUNKI = new ListEksportCSV<KntRachunek>();

                resultKontrListKontr.Add(kontrahent);
                progressDuzy.Krok();
            }
            // After all rows, one fixed contractor is appended. Its ID_ZRODLA is the same constant
            // that ZwrocRejestrSprzedazyVAT writes as PODMIOT_ID for receipt documents, so those
            // documents point to a contractor that exists in the export.
            Kontrahent przelewySodexo = new Kontrahent();
            przelewySodexo.ID_ZRODLA = new XmlCDataSectionDoCSV("Sodexo");
            przelewySodexo.AKRONIM = new XmlCDataSectionDoCSV("PRZELEWY SODEXO");
            przelewySodexo.OPIS = new XmlCDataSectionDoCSV("Przelewy Sodexox");
            przelewySodexo.ZEZWOLENIE = new XmlCDataSectionDoCSV();
            przelewySodexo.CHRONIONY = "n";
            przelewySodexo.RODZAJ = Kontrahent.Typ.ODBIORCA;
            przelewySodexo.EKSPORT = Kontrahent.RodzajKraj.KRAJOWY;
            przelewySodexo.FINALNY = "T";
            przelewySodexo.PLATNIK_VAT = null;
            przelewySodexo.MEDIALNY = null;
            przelewySodexo.POWIAZANY_UOV = null;
            przelewySodexo.NIEAKTYWNY = "n";
            przelewySodexo.ROLNIK = null;
            przelewySodexo.KONTOODB = null;
            przelewySodexo.KONTODOST = null;
            przelewySodexo.KATEGORIA_ID = null;
            przelewySodexo.FORMA_PLATNOSCI = null;
            przelewySodexo.FORMA_PLATNOSCI_ID = null;
            przelewySodexo.CENY = "Netto";
            przelewySodexo.JEST_LIMIT_KREDYTU = "n";
            przelewySodexo.LIMIT_KREDYTU = 0;
            przelewySodexo.NIE_PODLEGA_ROZLICZENIU = null;
            przelewySodexo.UPUST = null;
            przelewySodexo.INFORMACJE = null;
            przelewySodexo.INDYWIDUALNY_TERMIN = null;
            przelewySodexo.TERMIN = null;
            przelewySodexo.KAUCJE_PLATNOSCI = null;
            przelewySodexo.KAUCJE_TERMIN = null;
            przelewySodexo.KOD_TRANSAKCJI = null;
            przelewySodexo.BLOKADA_DOKUMENTOW = "n";
            przelewySodexo.ODBIORCA = null;
            przelewySodexo.ODBIORCA_ID = null;
            przelewySodexo.LIMIT_PRZETERMINOWANY = "n";
            przelewySodexo.OPIEKUN = new Opiekun();
            przelewySodexo.OPIEKUN = null;
            przelewySodexo.ADRESY = new ListEksportCSV<Adres>();
            przelewySodexo.ADRES_KORESPONDENCYJNY = new AdresKorespondencyjny();
            przelewySodexo.KRAJ_ISO = new XmlCDataSectionDoCSV();
            przelewySodexo.GRUPY = new ListEksportCSV<Grupa>();
            przelewySodexo.PRZEDSTAWICIELE = new ListEksportCSV<Przedstawiciel>();
            przelewySodexo.ODBIORCY = new ListEksportCSV<OdbiorcaOdb>();
            przelewySodexo.ATRYBUTY = new ListEksportCSV<Atrybut>();
            przelewySodexo.KNT_RACHUNKI = new ListEksportCSV<KntRachunek>();
            resultKontrListKontr.Add(przelewySodexo);
            return resultKontrListKontr;
        } // ZwrocKontrahentow

        /// <summary>
        /// Builds one item per issue document returned by the sales query with the "WZ" selector.
        /// Each item gets its positions and totals from ZwrocListePozycji_Inny_Rozchod, plus fixed
        /// PLN currency data at rate 1. A cancel returns the items built so far.
        /// </summary>
        public List<DokumentInnyRozchod> ZwrocDokumentyInneRozchod(FmProgressDuzy progressDuzy)
        {
            List<DokumentInnyRozchod> innyRozchod = new List<DokumentInnyRozchod>();

            ZWImportEksport zwImportEksport = new ZWImportEksport();
            DataTable dataTable = zwImportEksport.EksportCDNOPtimaSprzedaz(_dataOd, _dataDo, "WZ");
            progressDuzy.UstawZakres(dataTable.Rows.Count);
            progressDuzy.ZmienTekst(_komunikaty.ZwrocTekst(1884));
            foreach (DataRow row in dataTable.Rows)
            {
                if (progressDuzy.Anuluj)
                    return innyRozchod;

                // Settlement mode "0" selects the wartBruttoDok/CenaKatalogowa amounts in
                // ZwrocListePozycji_Inny_Rozchod. Any other value, empty included, selects net
                // plus VAT.
                bool rodzajDokumentuPZV = row["SposobRozliczenia"].ToString().CompareTo("0") == 0 ? false : true;

                DokumentInnyRozchod dokumentInnyRozchod = new DokumentInnyRozchod
                {
                    ID_ZRODLA = new XmlCDataSectionDoCSV(row["ID_dokumentu"].ToString()),
                };
                Regex regex = new Regex(@"\d+");
                // SYMBOL_DOKUMENTU is the first digit run of typDokumentu, or empty when it has
                // none, while NUMER keeps the whole typDokumentu text.
                dokumentInnyRozchod.SYMBOL_DOKUMENTU = new XmlCDataSectionDoCSV(regex.Match(row["typDokumentu"].ToString()).Value);
                // The issue, operation and receipt dates all come from DataDokumentu.
                dokumentInnyRozchod.DATA_WYSTAWIENIA = new XmlCDataSectionDoCSV(row["DataDokumentu"].ToDateTime().ToShortDateString());
                dokumentInnyRozchod.DATA_OPERACJI = new XmlCDataSectionDoCSV(row["DataDokumentu"].ToDateTime().ToShortDateString());
                dokumentInnyRozchod.DATA_WPLYWU = new XmlCDataSectionDoCSV(row["DataDokumentu"].ToDateTime().ToShortDateString());
                dokumentInnyRozchod.NUMER = new XmlCDataSectionDoCSV(row["typDokumentu"].ToString());
                // The register is "WZ-" plus the branch register symbol for the document kind,
                // with the same lookup preconditions as in the VAT registers.
                dokumentInnyRozchod.REJESTR = new XmlCDataSectionDoCSV("WZ-" + ZwrocSymbolRejestru(row["Id_filii"].ToInt(), row["RodzajDokumentu"].ToString().ToCharArray()[0]));
                dokumentInnyRozchod.TYP_PODMIOTU = "D";
                dokumentInnyRozchod.PODMIOT = new XmlCDataSectionDoCSV(row["NazwaKontra"].ToString());
                dokumentInnyRozchod.PODMIOT_ID = new XmlCDataSectionDoCSV(row["Id_kontr"].ToString());
                dokumentInnyRozchod.NAZWA1 = new XmlCDataSectionDoCSV(row["NazwaKontra"].ToString());
                dokumentInnyRozchod.NAZWA2 = new XmlCDataSectionDoCSV();
                dokumentInnyRozchod.NAZWA3 = new XmlCDataSectionDoCSV();
                dokumentInnyRozchod.NIP_KRAJ = new XmlCDataSectionDoCSV(GenerujNipKraj(row["KrajKontra"].ToString()));
                dokumentInnyRozchod.NIP = new XmlCDataSectionDoCSV(row["NipKontra"].ToString());
                dokumentInnyRozchod.KRAJ = new XmlCDataSectionDoCSV(row["KrajKontra"].ToString());
                dokumentInnyRozchod.WOJEWODZTWO = new XmlCDataSectionDoCSV(row["Województwo"].ToString());
                dokumentInnyRozchod.POWIAT = new XmlCDataSectionDoCSV(row["PowiatKontra"].ToString());
                dokumentInnyRozchod.GMINA = new XmlCDataSectionDoCSV();
                dokumentInnyRozchod.ULICA = new XmlCDataSectionDoCSV(row["UlicaKontra"].ToString());
                dokumentInnyRozchod.NR_DOMU = new XmlCDataSectionDoCSV();
                dokumentInnyRozchod.NR_LOKALU = new XmlCDataSectionDoCSV();
                dokumentInnyRozchod.MIASTO = new XmlCDataSectionDoCSV(row["MiejscowoscKontra"].ToString());
                dokumentInnyRozchod.KOD_POCZTOWY = new XmlCDataSectionDoCSV(row["KodPocztowyKontra"].ToString());
                dokumentInnyRozchod.POCZTA = new XmlCDataSectionDoCSV();
                dokumentInnyRozchod.OPIS = new XmlCDataSectionDoCSV(row["Notatki"].ToString());
                decimal kwotaRazem;
                decimal kwotaRazemPLN;
                dokumentInnyRozchod.POZYCJE = new ListEksportCSV<PozycjaInnyRozchod>();
                // The totals come back through out parameters and become KWOTA_RAZEM and
                // KWOTA_RAZEM_PLN.
                dokumentInnyRozchod.POZYCJE.AddRange(
                    ZwrocListePozycji_Inny_Rozchod(
                        int.Parse(dokumentInnyRozchod.ID_ZRODLA.ToString()),
                        out kwotaRazem,
                        out kwotaRazemPLN,
                        rodzajDokumentuPZV,
                        row["DataDokumentu"].ToDateTime()));
                dokumentInnyRozchod.KWOTA_RAZEM = kwotaRazem;
                dokumentInnyRozchod.KWOTA_RAZEM_PLN = kwotaRazemPLN;
                // Currency is fixed to PLN with a quotation count of 1, and DATA_KURSU reuses the
                // issue date section.
                dokumentInnyRozchod.WALUTA = new XmlCDataSectionDoCSV("PLN");
                dokumentInnyRozchod.KURS_WALUTY = new XmlCDataSectionDoCSV("r");
                dokumentInnyRozchod.NOTOWANIE_WALUTY_ILE = 1;
                dokumentInnyRozchod.DATA_KURSU = dokumentInnyRozchod.DATA_WYSTAWIENIA;
                dokumentInnyRozchod.KONTROLA_SUMY = "T";
                dokumentInnyRozchod.GENERACJA_PLATNOSCI = "n";
                innyRozchod.Add(dokumentInnyRozchod);
            }
            return innyRozchod;
        } // ZwrocDokumentyInneRozchod

        /// <summary>
        /// Builds one sales VAT register item per document row of the sales query with the "R"
        /// selector. Receipt-like documents, detected per row, get fixed values instead of the
        /// row's contractor data. Positions are grouped by VAT rate in ZwrocListePozycji_Sprzedaz.
        /// Payments are either synthesized from the totals or taken from the map fetched in batches
        /// with side "Wn", and a cancel returns the items built so far.
        /// </summary>
        public List<RejestrSprzedazyVat> ZwrocRejestrSprzedazyVAT(FmProgressDuzy progressDuzy, bool PlatnosciZDokumentow)
        {
            List<RejestrSprzedazyVat> resultRsvList = new List<RejestrSprzedazyVat>();

            ZWImportEksport zwImportEksport = new ZWImportEksport();
            DataTable dataTable = zwImportEksport.EksportCDNOPtimaSprzedaz(_dataOd, _dataDo, "R");

            string[] pakietIdDok = PakietujIdDokumentow(dataTable);

            Dictionary<int, List<Platnosc>> idDokListaPlatnosci = PobierzListePlatnosci(pakietIdDok, "Wn", "");

            List<FormaPlatnosci> listaFormPlatn = ZwrocFormyPlatnosci();

            progressDuzy.UstawZakres(dataTable.Rows.Count);
            progressDuzy.ZmienTekst(_komunikaty.ZwrocTekst(1867));
            foreach (DataRow row in dataTable.Rows)
            {
                if (progressDuzy.Anuluj)
                    return resultRsvList;

                // A settlement mode other than "0" makes the positions use the proportional
                // calculation (WPProporcji); "0" uses Detal.
                bool rodzajDokumentuPZV = row["SposobRozliczenia"].ToString().CompareTo("0") == 0 ? false : true;
                // A document counts as a receipt when it has no contractor, when its kind is "W"
                // or "H", or when IndywidualnaStawkaVAT holds "UU". Receipts get DETALICZNA "T",
                // FINALNY "T" and the fixed contractor data below instead of the contractor
                // columns.
                bool paragon = string.IsNullOrEmpty(row["Id_kontr"].ToString())
                    || row["RodzajDokumentu"].ToString().CompareTo("W") == 0
                    || row["RodzajDokumentu"].ToString().CompareTo("H") == 0
                    || row["IndywidualnaStawkaVAT"].ToString().CompareTo("UU") == 0;

                RejestrSprzedazyVat r = new RejestrSprzedazyVat();

                r.ID_ZRODLA = new XmlCDataSectionDoCSV(row["ID_dokumentu"].ToString());
                r.MODUL = "HAN";
                // Same register lookup as in the purchase export, with the prefix "SF-".
                r.REJESTR = new XmlCDataSectionDoCSV("SF-" + ZwrocSymbolRejestru(row["Id_filii"].ToInt(), row["RodzajDokumentu"].ToString().ToCharArray()[0]));

                r.DATA_WYSTAWIENIA = new XmlCDataSectionDoCSV(DateTime.Parse(row["DataWystawienia"].ToString()).ToShortDateString());
                r.DATA_SPRZEDAZY = new XmlCDataSectionDoCSV(DateTime.Parse(row["DataDokumentu"].ToString()).ToShortDateString());
                r.TERMIN = new XmlCDataSectionDoCSV(DateTime.Parse(row["TerminPlatnosci"].ToString()).ToShortDateString());
                r.NUMER = new XmlCDataSectionDoCSV(row["Dokument"].ToString());
                // Kinds "K" and "H" are corrections. Only these take KOREKTA_NUMER from NumerFisk;
                // the others get an empty section.
                r.KOREKTA = row["RodzajDokumentu"].ToString().CompareTo("K") == 0 || row["RodzajDokumentu"].ToString().CompareTo("H") == 0 ? "T" : "n";
                r.KOREKTA_NUMER = r.KOREKTA.CompareTo("T") == 0 ? new XmlCDataSectionDoCSV(row["NumerFisk"].ToString()) : new XmlCDataSectionDoCSV(string.Empty);
                r.WEWNETRZNA = "n";
                r.FISKALNA = row["zFiskalnym"].ToString().CompareTo("True") == 0 ? "T" : "n";
                r.DETALICZNA = paragon ? "T" : "n";
                // Status "UE" and unknown values map to KRAJOWY, "UU" to POZAUNIJNY and "WU" to
                // WEWNATRZUNIJNY.
                switch (row["StatusVATdokumentu"].ToString())
                {
                    case "UE":
                        r.EKSPORT = Kontrahent.RodzajKraj.KRAJOWY;
                        break;
                    case "UU":
                        r.EKSPORT = Kontrahent.RodzajKraj.POZAUNIJNY;
                        break;
                    case "WU":
                        r.EKSPORT = Kontrahent.RodzajKraj.WEWNATRZUNIJNY;
                        break;
                    default:
                        r.EKSPORT = Kontrahent.RodzajKraj.KRAJOWY;
                        break;
                }
                // FINALNY is "n" only for a non-receipt whose IndywidualnaStawkaVAT is "True". A
                // receipt with "True" still gets "T".
                r.FINALNY = row["IndywidualnaStawkaVAT"].ToString().CompareTo("True") == 0 && !paragon ? "n" : "T";

                r.IDENTYFIKATOR_KSIEGOWY = new XmlCDataSectionDoCSV(row["Dokument"].ToString());

                r.TYP_PODMIOTU = new XmlCDataSectionDoCSV("D");
                // For a receipt, PODMIOT, PODMIOT_ID and NAZWA1 get the constant that
                // ZwrocKontrahentow uses as ID_ZRODLA of its fixed contractor. NIP_KRAJ becomes
                // "PO" and KRAJ "Polska", while NIP and the address parts stay empty.
                r.PODMIOT = paragon ? new XmlCDataSectionDoCSV("Sodexo") : new XmlCDataSectionDoCSV(row["NazwaKontra"].ToString());
                r.PODMIOT_ID = paragon ? new XmlCDataSectionDoCSV("Sodexo") : new XmlCDataSectionDoCSV(row["Id_kontr"].ToString());
                r.NAZWA1 = paragon ? new XmlCDataSectionDoCSV("Sodexo") : new XmlCDataSectionDoCSV(row["NazwaKontra"].ToString());
                r.NAZWA2 = new XmlCDataSectionDoCSV();
                r.NAZWA3 = new XmlCDataSectionDoCSV();
                r.NIP_KRAJ = paragon ? new XmlCDataSectionDoCSV("PO") : new XmlCDataSectionDoCSV(GenerujNipKraj(row["KrajKontra"].ToString()));
                r.NIP = paragon ? new XmlCDataSectionDoCSV() : new XmlCDataSectionDoCSV(row["NipKontra"].ToString());

                r.KRAJ = paragon ? new XmlCDataSectionDoCSV("Polska") : new XmlCDataSectionDoCSV(row["KrajKontra"].ToString());

                r.WOJEWODZTWO = paragon ? new XmlCDataSectionDoCSV() : new XmlCDataSectionDoCSV(row["Województwo"].ToString());
                r.POWIAT = paragon ? new XmlCDataSectionDoCSV() : new XmlCDataSectionDoCSV(row["PowiatKontra"].ToString());
                r.GMINA = new XmlCDataSectionDoCSV();
                r.ULICA = paragon ? new XmlCDataSectionDoCSV() : new XmlCDataSectionDoCSV(row["UlicaKontra"].ToString());
                r.NR_DOMU = new XmlCDataSectionDoCSV();
                r.NR_LOKALU = new XmlCDataSectionDoCSV();
                r.MIASTO = paragon ? new XmlCDataSectionDoCSV() : new XmlCDataSectionDoCSV(row["MiejscowoscKontra"].ToString());
                r.KOD_POCZTOWY = paragon ? new XmlCDataSectionDoCSV() : new XmlCDataSectionDoCSV(row["KodPocztowyKontra"].ToString());
                r.POCZTA = new XmlCDataSectionDoCSV();
                r.DODATKOWE = new XmlCDataSectionDoCSV();
                r.ROLNIK = new Rolnik();

                r.OPIS = new XmlCDataSectionDoCSV(row["Notatki"].ToString());
                r.FORMA_PLATNOSCI = new XmlCDataSectionDoCSV(row["FormaPlatnosci"].ToString());
                r.FORMA_PLATNOSCI_ID = new XmlCDataSectionDoCSV(row["IdformyPlatn"].ToString());

                r.DEKLARACJA_VAT7 = new XmlCDataSectionDoCSV(string.Empty);
                r.DEKLARACJA_VATUE = new XmlCDataSectionDoCSV(string.Empty);

                r.WALUTA = new XmlCDataSectionDoCSV(row["Waluta"].ToString());
                r.KURS_WALUTY = new XmlCDataSectionDoCSV("r");
                r.NOTOWANIE_WALUTY_ILE = row["KursWaloty"].ToDecimal();
                r.NOTOWANIE_WALUTY_ZA_ILE = 1;
                r.DATA_KURSU = new XmlCDataSectionDoCSV(row["KursWalotyDataZatowaru"].ToString().CompareTo(string.Empty) == 0
                        ? DateTime.Parse(row["DataWystawienia"].ToString()).ToShortDateString()
                        : DateTime.Parse(row["KursWalotyDataZatowaru"].ToString()).ToShortDateString());
                r.KURS_DO_KSIEGOWANIA = "T";
                r.KURS_WALUTY_2 = new XmlCDataSectionDoCSV("r");
                // Unlike the purchase export, the second rate set repeats the document rate, and
                // KURS_DO_KSIEGOWANIA above is "T".
                r.NOTOWANIE_WALUTY_ILE_2 = row["KursWaloty"].ToDecimal();
                r.NOTOWANIE_WALUTY_ZA_ILE_2 = 1;
                r.DATA_KURSU_2 = new XmlCDataSectionDoCSV(row["KursWalotyDataZatowaru"].ToString().CompareTo(string.Empty) == 0
                        ? DateTime.Parse(row["DataWystawienia"].ToString()).ToShortDateString()
                        : DateTime.Parse(row["KursWalotyDataZatowaru"].ToString()).ToShortDateString());
                r.PLATNOSC_VAT_W_PLN = "n";
                r.AKCYZA_NA_WEGIEL = 0;
                r.AKCYZA_NA_WEGIEL_KOLUMNA_KPR = null;

                decimal sumaNetto;
                decimal sumaVat;
                decimal sumaBrutto;
                //Dodanie pozycji do dokumentu
                sumaNetto = 0;
                sumaVat = 0;
                sumaBrutto = 0;

                r.POZYCJE = new ListEksportCSV<PozycjaSprzedaz>();
                // Kinds "K" and "M" are calculated as corrections. The document discount comes
                // from Rabat, while purchase positions always use 0.
                r.POZYCJE.AddRange(
                    ZwrocListePozycji_Sprzedaz(
                        int.Parse(r.ID_ZRODLA.ToString()),
                        row["RodzajDokumentu"].ToString(),
                        row["Rabat"].ToDecimal(),
                        row["KursWaloty"].ToDecimal(),
                        row["RodzajDokumentu"].ToString() == "K" || row["RodzajDokumentu"].ToString() == "M",
                        out sumaNetto,
                        out sumaVat,
                        out sumaBrutto,
                        rodzajDokumentuPZV));

                // Dodanie kwot dodatkowych
                r.KWOTYDODATKOWE = new ListEksportCSV<PozycjaKd>();

                r.PLATNOSCI = new ListEksportCSV<Platnosc>();

                //Dodatnie platnosci
                if (PlatnosciZDokumentow)
                {
                    // The side is "WN" when RodzajDokumentu contains any of F, R, Z, P or W, and
                    // "MA" otherwise; IndexOfAny scans the whole text, so any matching character
                    // counts. The totals are passed with their sign, but the builder stores
                    // absolute values.
                    List<Platnosc> tmp = ZwrocPlatnosci(r.DATA_KURSU,
                        r.FORMA_PLATNOSCI,
                        r.ID_ZRODLA,
                        r.KURS_WALUTY,
                        sumaNetto,
                        sumaVat,
                        r.NOTOWANIE_WALUTY_ILE,
                        r.NOTOWANIE_WALUTY_ZA_ILE,
                        r.TERMIN,
                        r.WALUTA,
                        row["RodzajDokumentu"].ToString().IndexOfAny("FRZPW".ToCharArray()) != -1 ? "WN" : "MA");
                    r.PLATNOSCI.AddRange(tmp);
                }
                else
                {
                    // Without a prefetched entry, the document keeps an empty payment list.
                    if (idDokListaPlatnosci.ContainsKey(row["Id_dokumentu"].ToInt()))
                        r.PLATNOSCI.AddRange(idDokListaPlatnosci[row["Id_dokumentu"].ToInt()]);
                }

                //Dodatnie atrybutow
                r.ATRYBUTY = new ListEksportCSV<Atrybut>();

                resultRsvList.Add(r);

                progressDuzy.Krok();
            }
            return resultRsvList;
        } // ZwrocRejestrSprzedazyVAT

        /// <summary>
        /// Builds one document definition per numbering register row whose RodzajDokumentu is one
        /// of the seven kinds in slownikTypDok; rows of other kinds are skipped. Every matching row
        /// produces its own definition, with no branch filter and no removal of duplicates.
        /// </summary>
        public List<DefinicjaDokumentu> ZwrocDefinicjeDokumentow()
        {
            List<DefinicjaDokumentu> definicjaDokumentow = new List<DefinicjaDokumentu>();
            ZWDokument zwDok = new ZWDokument();
            DataTable dataTable = zwDok.ZwrocNumeracjeDokumenty();

            // Descriptions are looked up by fixed characters. A character missing from
            // CLOgolne.SlownikRodzDokumentow makes the initializer below throw
            // KeyNotFoundException before any row is read.
            Dictionary<char, string> slownikRodzDok = CLOgolne.SlownikRodzDokumentow();

            // Kinds share classes in pairs: "P" and "R" give FVSprzedazy, "W" and "H" the external
            // WZ class, and "Q" and "Z" the external PZ class, while "U" alone gives the internal
            // WZ class. For five of the seven entries the description key differs from the row
            // kind.
            Dictionary<string, OpisTypuDokumentu> slownikTypDok = new Dictionary<string, OpisTypuDokumentu>
                {
                    { "P", new OpisTypuDokumentu("FVSprzedazy", slownikRodzDok['F']) },
                    { "R", new OpisTypuDokumentu("FVSprzedazy", slownikRodzDok['K']) },
                    { "W", new OpisTypuDokumentu("WZ - Zewn\u0119trzny", slownikRodzDok['G']) },
                    { "H", new OpisTypuDokumentu("WZ - Zewn\u0119trzny", slownikRodzDok['T']) },
                    { "U", new OpisTypuDokumentu("WZ - Wewnetrzny", slownikRodzDok['U']) },
                    { "Q", new OpisTypuDokumentu("PZ - Zewn\u0119trzny", slownikRodzDok['Q']) },
                    { "Z", new OpisTypuDokumentu("PZ - Zewn\u0119trzny", slownikRodzDok['H']) }
                };


            foreach (DataRow row in dataTable.Rows)
            {
                DefinicjaDokumentu definicja = new DefinicjaDokumentu();

                if (!slownikTypDok.ContainsKey(row["RodzajDokumentu"].ToString()))
                    continue;

                definicja.KLASA = slownikTypDok[row["RodzajDokumentu"].ToString()].Klasa;

                // SYMBOL is the first run of non-digits in Format with slashes removed. For "FV/"
                // followed by digits it is "FV"; for a format that starts with digits it is the
                // first non-digit run after them.
                definicja.SYMBOL = new XmlCDataSectionDoCSV(new Regex(@"\D+").Match(row["Format"].ToString()).Value.Replace("/", string.Empty));
                definicja.NAZWA = new XmlCDataSectionDoCSV(slownikTypDok[row["RodzajDokumentu"].ToString()].Nazwa);
                // NUMERACJA is the five-token scheme that GenerujFormatDokumentu builds from the
                // same Format.
                definicja.NUMERACJA = new XmlCDataSectionDoCSV(GenerujFormatDokumentu(row["Format"].ToString(), definicja.KLASA));
                definicja.SERIA_OPERATORA = "n";
                definicja.NIEAKTYWNA = "n";

                definicjaDokumentow.Add(definicja);
            }

            return definicjaDokumentow;
        } // ZwrocDefinicjeDokumentow

        /// <summary>
        /// Turns a numbering format into exactly five tokens, ordered by where each element first
        /// appears. Each pattern contributes at most one token, keyed by the index of its first
        /// match; tokens past the fifth are dropped and missing ones are padded with "TEX52". For
        /// "RR12", RR\d+ matches at 0 and \d+ at 2. R\d+ matches at 1, because the R at 0 is
        /// followed by a letter. The result is WEW04, WEW02, WEW003, TEX52, TEX52.
        /// </summary>
        private string GenerujFormatDokumentu(string format, string klasa)
        {
            SortedDictionary<int, string> sortDic = new SortedDictionary<int, string>();

            Regex rok_RD = new Regex(@"(RR\d+)");
            Regex r_RD = new Regex(@"(R\d+)");
            Regex m_RD = new Regex(@"(M\d+)");
            Regex d_RD = new Regex(@"(D\d+)");
            Regex login_RD = new Regex(@"(<LOGIN>)");
            Regex plusZam = new Regex(@"\d+");

            // Records whether the format has any digit. Only when it has none is a trailing WEW003
            // added for klasa "Q" or "G".
            bool czyPosiadaP = false;

            if (rok_RD.IsMatch(format))
                sortDic.Add(rok_RD.Match(format).Index, "WEW04");
            if (plusZam.IsMatch(format))
            {
                sortDic.Add(plusZam.Match(format).Index, "WEW003");
                czyPosiadaP = true;
            }
            if (r_RD.IsMatch(format))
                sortDic.Add(r_RD.Match(format).Index, "WEW02");
            if (m_RD.IsMatch(format))
                sortDic.Add(m_RD.Match(format).Index, "WEW01");
            if (d_RD.IsMatch(format))
                sortDic.Add(d_RD.Match(format).Index, "WEW05");
            if (login_RD.IsMatch(format))
                sortDic.Add(login_RD.Match(format).Index, "WEW99");
            // The extra token is keyed one past the largest index found, so it sorts last. If no
            // other element was found the map is empty, and Max throws InvalidOperationException.
            if ((klasa == "Q" || klasa == "G") && !czyPosiadaP)
                sortDic.Add(sortDic.Max(key => key.Key) + 1, "WEW003");

            var enumerator = sortDic.GetEnumerator();
            StringBuilder sb = new StringBuilder();

            // Exactly five slots are written, whatever the number of elements found.
            for (int i = 0; i < 5; i++)
            {
                if (enumerator.MoveNext())
                    sb.Append(enumerator.Current.Value);
                else
                    sb.Append("TEX52");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Converts every payment method from SposobPlatnosci into an export payment form. The id
        /// comes from NrSposobuPlatnosci and TERMIN from Odroczenie, the type comes from
        /// GenerujRodzajPlatnosci, and the account is empty.
        /// </summary>
        public List<FormaPlatnosci> ZwrocFormyPlatnosci()
        {
            List<FormaPlatnosci> listaPlatnosci = new List<FormaPlatnosci>();
            Dictionary<int, CLSposobPlatnosci> slownikSposobPlatn = SposobPlatnosci.ZwrocSposobPlatnosci();

            foreach (var sposob in slownikSposobPlatn)
            {
                FormaPlatnosci formaPlatnosci = new FormaPlatnosci();
                formaPlatnosci.ID_ZRODLA = new XmlCDataSectionDoCSV(sposob.Value.NrSposobuPlatnosci.ToString());
                formaPlatnosci.NAZWA = new XmlCDataSectionDoCSV(sposob.Value.Nazwa);
                formaPlatnosci.TERMIN = sposob.Value.Odroczenie;
                formaPlatnosci.TYP = GenerujRodzajPlatnosci(sposob.Value);
                formaPlatnosci.RACHUNEK = new XmlCDataSectionDoCSV();

                listaPlatnosci.Add(formaPlatnosci);
            }

            return listaPlatnosci;
        } // ZwrocFormyPlatnosci

        /// <summary>
        /// Generuje rodzaj płatności.
        /// </summary>
        /// <param name="sposobPlat">Sposób płatności, z którego pobrane są informacje o rodzaju płatności.</param>
        /// <returns></returns>
        private string GenerujRodzajPlatnosci(CLSposobPlatnosci sposobPlat)
        {
            string rodzaj;
            // Flags are checked in a fixed order and the first hit wins. Gotowka 'T' gives "G",
            // then KartaPlatnicza 'T' gives "K", then Rozliczenia 'F' or OdblokowanyGotowka 'T'
            // give "G", and anything else gives "P". A method flagged as both cash and card is
            // therefore exported as "G".
            if (sposobPlat.Gotowka == 'T')
            {
                rodzaj = "G";
            }
            else if (sposobPlat.KartaPlatnicza == 'T')
            {
                rodzaj = "K";
            }
            else if (sposobPlat.Rozliczenia == 'F')
            {
                rodzaj = "G";
            }
            else if (sposobPlat.OdblokowanyGotowka == 'T')
            {
                rodzaj = "G";
            }
            else
            {
                rodzaj = "P";
            }

            return rodzaj;
        }

        /// <summary>
        /// Converts every currency from Waluty into an export currency. NAZWA repeats the symbol,
        /// and KRAJ takes Panstwo.
        /// </summary>
        public List<Waluta> ZwrocWaluty()
        {
            List<Waluta> waluty = new List<Waluta>();
            Dictionary<int, CLWaluta> slownikWaluty = Waluty.ZwrocWaluty();

            foreach (KeyValuePair<int, CLWaluta> pair in slownikWaluty)
            {
                Waluta walutaEksport = new Waluta
                {
                    SYMBOL = new XmlCDataSectionDoCSV(pair.Value.Symbol),
                    NAZWA = new XmlCDataSectionDoCSV(pair.Value.Symbol),
                    KRAJ = new XmlCDataSectionDoCSV(pair.Value.Panstwo)
                };
                waluty.Add(walutaEksport);
            }

            return waluty;
        } // ZwrocWaluty

        /// <summary>
        /// Builds a map from document id to its payments. For every id packet the query runs once,
        /// for all settlements, paid and unpaid, and every returned row is appended.
        /// </summary>
        private Dictionary<int, List<Platnosc>> PobierzListePlatnosci(string[] tablicaStringIdDok, string strona, string rozliczenie)
        {
            Dictionary<int, List<Platnosc>> slownikWyn = new Dictionary<int, List<Platnosc>>();

            ZWImportEksport zwIE = new ZWImportEksport();
            // Every batch adds into the same dictionary, so all batches end up in one map keyed by
            // document id. An empty batch array runs no query and returns an empty map.
            foreach (string idDoki in tablicaStringIdDok)
            {
                DataTable dt = zwIE.EkportCDNOptimaPlatnosci("False", idDoki, WierzytelnosciAgregacja.OpcjeSplacenia.Wszystkie);
                DodajPlatnoscDoSlownika(strona, rozliczenie, dt, slownikWyn);
            }
            return slownikWyn;
        }

        /// <summary>
        /// Appends one Platnosc per row to the list for its ID_dokumentu, creating the list when
        /// the id is first seen, so a document with several rows gets several payments in row
        /// order. The side s is kept for a positive WartoscPlatDokDomyslna and swapped for zero or
        /// negative values, and the amounts are then stored as absolute values. For example, s "Ma"
        /// with a value of -120 gives KIERUNEK "Wn" and KWOTA_PLAT 120.
        /// </summary>
        private static void DodajPlatnoscDoSlownika(string s, string rozliczenie, DataTable dt, Dictionary<int, List<Platnosc>> slownikWyn)
        {
            int i = 0;
            while (i < dt.Rows.Count)
            {
                List<Platnosc> listaPlatn;
                DataRow r = dt.Rows[i];
                int idDok = Convert.ToInt32(r["ID_dokumentu"]);
                if (slownikWyn.ContainsKey(idDok))
                    listaPlatn = slownikWyn[idDok];
                else
                {
                    listaPlatn = new List<Platnosc>();
                    slownikWyn.Add(idDok, listaPlatn);
                }
                // Convert.ToDecimal throws on a DBNull amount. KWOTA_PLN_PLAT takes the absolute
                // WartVatDoZaplaty.
                decimal wartosc = Convert.ToDecimal(r["WartoscPlatDokDomyslna"]);
                decimal wartoscVat = Convert.ToDecimal(r["WartVatDoZaplaty"]);
                // Any s other than "Ma" swaps to "Ma", so with s "Wn" a negative value gives "Ma".
                string kierunek = wartosc > 0 ? s : s == "Ma" ? "Wn" : "Ma";
                wartosc = Math.Abs(wartosc);
                wartoscVat = Math.Abs(wartoscVat);

                Platnosc p = new Platnosc
                {
                    ID_ZRODLA = new XmlCDataSectionDoCSV(r["identyfikator"].ToString()),
                    TERMIN_PLAT = new XmlCDataSectionDoCSV(r["DataWyplaty"].ToDateTime().ToShortDateString()),
                    FORMA_PLATNOSCI_PLAT = new XmlCDataSectionDoCSV(r["Platnosc"].ToString()),
                    FORMA_PLATNOSCI_ID_PLAT = r["IdFormyPlatn"].ToString(),
                    KWOTA_PLAT = wartosc,
                    WALUTA_PLAT = new XmlCDataSectionDoCSV(r["WalDokumentu"].ToString()),
                    KURS_WALUTY_PLAT = new XmlCDataSectionDoCSV("r"),
                    NOTOWANIE_WALUTY_ILE_PLAT = r["KursWaloty"].ToDecimal(),
                    NOTOWANIE_WALUTY_ZA_ILE_PLAT = 1,
                    KWOTA_PLN_PLAT = wartoscVat,
                    KIERUNEK = kierunek,
                    PODLEGA_ROZLICZENIU = "n",
                    KONTO = new XmlCDataSectionDoCSV(rozliczenie),
                    DATA_KURSU_PLAT = new XmlCDataSectionDoCSV(r["DataWystawienia"].ToDateTime().ToShortDateString()),
                    WALUTA_DOK = new XmlCDataSectionDoCSV(r["WalDokumentu"].ToString()),
                };
                listaPlatn.Add(p);

                i++;
            }
        }

        /// <summary>
        /// Builds a single payment from a gross amount, using the same side rule as
        /// DodajPlatnoscDoSlownika. The amount is stored as an absolute value in both KWOTA_PLAT
        /// and KWOTA_PLN_PLAT at quotation counts of 1. The rate date is the current date at the
        /// time of the call, and the id and currency fields are empty.
        /// </summary>
        private List<Platnosc> ZwrocPlatnosci(decimal brutto, DateTime dataPlatnosci, string formaPlatnosci, string kierunek, string konto)
        {
            List<Platnosc> platnosci = new List<Platnosc>();

            decimal kwotaBrutto = brutto;
            string kier = kierunek;
            kier = kwotaBrutto > 0 ? kierunek : kierunek == "Ma" ? "Wn" : "Ma";
            kwotaBrutto = Math.Abs(kwotaBrutto);
            Platnosc platnosc = new Platnosc
            {
                ID_ZRODLA = new XmlCDataSectionDoCSV(string.Empty),
                KWOTA_PLAT = kwotaBrutto,
                WALUTA_PLAT = new XmlCDataSectionDoCSV(string.Empty),
                KURS_WALUTY_PLAT = new XmlCDataSectionDoCSV("r"),
                NOTOWANIE_WALUTY_ILE_PLAT = 1,
                NOTOWANIE_WALUTY_ZA_ILE_PLAT = 1,
                KWOTA_PLN_PLAT = kwotaBrutto,
                KIERUNEK = kier,
                FORMA_PLATNOSCI_PLAT = new XmlCDataSectionDoCSV(formaPlatnosci),
                TERMIN_PLAT = new XmlCDataSectionDoCSV(dataPlatnosci.ToShortDateString()),
                KONTO = new XmlCDataSectionDoCSV(konto),
                DATA_KURSU_PLAT = new XmlCDataSectionDoCSV(DateTime.Now.ToShortDateString()),
                WALUTA_DOK = new XmlCDataSectionDoCSV(string.Empty),
            };
            platnosci.Add(platnosc);

            return platnosci;
        }

        /// <summary>
        /// Wraps one payment in a list, built from values already prepared for a register item.
        /// brutto becomes KWOTA_PLAT and netto becomes KWOTA_PLN_PLAT, both as absolute values, so
        /// a negated total arrives positive and the side depends only on kierunek. The waluta
        /// section fills both WALUTA_DOK and WALUTA_PLAT, and the payment is marked
        /// PODLEGA_ROZLICZENIU "T", whereas prefetched payments get "n".
        /// </summary>
        private List<Platnosc> ZwrocPlatnosci(
            XmlCDataSectionDoCSV data,
            XmlCDataSectionDoCSV formaZaplaty,
            XmlCDataSectionDoCSV identyfigator,
            XmlCDataSectionDoCSV kurs,
            decimal brutto,
            decimal netto,
            decimal notBrutto,
            decimal notNetto,
            XmlCDataSectionDoCSV termin,
            XmlCDataSectionDoCSV waluta,
            string kierunek
            )
        {
            List<Platnosc> resultPlatnoscList = new List<Platnosc>();
            Platnosc platnosc = new Platnosc
            {
                DATA_KURSU_PLAT = data,
                FORMA_PLATNOSCI_PLAT = formaZaplaty,
                ID_ZRODLA = identyfigator,
                KIERUNEK = kierunek,
                KONTO = new XmlCDataSectionDoCSV(),
                KURS_WALUTY_PLAT = kurs,
                KWOTA_PLAT = Math.Abs(brutto),
                KWOTA_PLN_PLAT = Math.Abs(netto),
                NOTOWANIE_WALUTY_ILE_PLAT = notBrutto,
                NOTOWANIE_WALUTY_ZA_ILE_PLAT = notNetto,
                PODLEGA_ROZLICZENIU = "T",
                TERMIN_PLAT = termin,
                WALUTA_DOK = waluta,
                WALUTA_PLAT = waluta,
            };

            resultPlatnoscList.Add(platnosc);

            return resultPlatnoscList;
        }

        /// <summary>
        /// Zwraca listę pozycji inny rozchód.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="kwotaRazemBrutto"></param>
        /// <param name="kwotaRazemNetto"></param>
        /// <param name="rodzajPZV"></param>
        /// <param name="dataWyst"></param>
        /// <returns></returns>
        private List<PozycjaInnyRozchod> ZwrocListePozycji_Inny_Rozchod(
            int id,
            out decimal kwotaRazemBrutto,
            out decimal kwotaRazemNetto,
            bool rodzajPZV,
            DateTime dataWyst)
        {
            List<PozycjaInnyRozchod> pozycjaInnyRozchodList = new List<PozycjaInnyRozchod>();

            ZWImportEksport zwImportEksport = new ZWImportEksport();
            DataTable dataTable = zwImportEksport.EksportCDNOPtimaPozycje(id);

            // Both totals start at 0 and add up KWOTA and KWOTA_SYS of every position, so they
            // stay 0 for a document without positions.
            kwotaRazemBrutto = 0;
            kwotaRazemNetto = 0;

            foreach (DataRow row in dataTable.Rows)
            {
                PozycjaInnyRozchod pozycjaSprzedaz = new PozycjaInnyRozchod();

                decimal nettoDodatkoweKwlBrutto = 0;
                decimal nettoDodatkoweKwlNetto = 0;
                decimal dodatkoweKwlVATsys = 0;
                // In proportional mode, KWOTA is net plus VAT in the document currency and
                // KWOTA_SYS is net plus VAT in PLN. Net 100 and VAT 23 on one row give KWOTA 123,
                // and two such rows give kwotaRazemBrutto 246.
                if (rodzajPZV)
                {
                    decimal nettoKwl = row["WartoscNetto"].ToDecimal();
                    decimal nettoKwlSys = row["WartoscNettoPLN"].ToDecimal();
                    decimal vatKwl = row["WartoscVAT"].ToDecimal();
                    decimal vatKwlSys = row["WartoscVatPLN"].ToDecimal();

                    pozycjaSprzedaz.KWOTA = nettoKwl + vatKwl;
                    pozycjaSprzedaz.KWOTA_SYS = nettoKwlSys + vatKwlSys;

                    kwotaRazemBrutto += (nettoKwl + vatKwl);
                    kwotaRazemNetto += (nettoKwlSys + vatKwlSys);
                }
                else
                {
                    // In the other mode, KWOTA is wartBruttoDok and KWOTA_SYS is CenaKatalogowa as
                    // read. decimal.Parse on CenaKatalogowa throws for an empty value before the
                    // position is built.
                    nettoDodatkoweKwlBrutto = row["wartBruttoDok"].ToDecimal() - row["WartoscVAT"].ToDecimal();
                    nettoDodatkoweKwlNetto = row["WartoscVAT"].ToDecimal();

                    dodatkoweKwlVATsys = decimal.Parse(row["CenaKatalogowa"].ToString());

                    pozycjaSprzedaz.KWOTA = row["wartBruttoDok"].ToDecimal();
                    pozycjaSprzedaz.KWOTA_SYS = row["CenaKatalogowa"].ToDecimal();

                    kwotaRazemBrutto += row["wartBruttoDok"].ToDecimal();
                    kwotaRazemNetto += row["CenaKatalogowa"].ToDecimal();
                }

                // Positions are always stamped as PLN at quotation counts of 1, with the document
                // date as the rate date.
                pozycjaSprzedaz.WALUTA_POS = new XmlCDataSectionDoCSV("PLN");
                pozycjaSprzedaz.KURS_NR_POS = new XmlCDataSectionDoCSV("r");
                pozycjaSprzedaz.NOTOWANIE_WALUTY_ILE_POS = 1;
                pozycjaSprzedaz.NOTOWANIE_WALUTY_ZA_ILE_POS = 1;
                pozycjaSprzedaz.DATA_KURSU_POS = new XmlCDataSectionDoCSV(dataWyst.ToShortDateString());

                pozycjaInnyRozchodList.Add(pozycjaSprzedaz);

            }
            return pozycjaInnyRozchodList;
        }

        /// <summary>
        /// Loads the document positions, splits them by stanDok into a currency group and a PLN
        /// group, and runs one CLObliczenia calculator per group. It emits one position per VAT
        /// rate of each group, PLN rates first. The out totals add both calculators: sumaNetto from
        /// WartoscBruttoSuma and sumaVat from WartoscBruttoSumaPLN.
        /// </summary>
        private List<PozycjaSprzedaz> ZwrocListePozycji_Sprzedaz(
            int id,
            string rodzDok,
            decimal rabat,
            decimal kurs,
            bool korekta,
            out decimal sumaNetto,
            out decimal sumaVat,
            out decimal sumaBrutto,
            bool rodzajPZV)
        {
            List<PozycjaSprzedaz> pozycjeSprzedaz = new List<PozycjaSprzedaz>();

            ZWDokument zwDok = new ZWDokument();
            DataTable dataTable = zwDok.ZaladujPozycjeDokumentu(id, rodzDok, "W");
            Dictionary<int, DocumentLine> slWaluta = new Dictionary<int, DocumentLine>();
            Dictionary<int, DocumentLine> slPln = new Dictionary<int, DocumentLine>();
            sumaBrutto = 0;

            foreach (DataRow row in dataTable.Rows)
            {
                decimal cenaN = decimal.Parse(row["poz_cenaNet"].ToString());
                decimal ilosc = decimal.Parse(row["poz_ilosc"].ToString());
                // sumaBrutto adds net price times quantity per row, rounded to two places away
                // from zero. For example, 3 × 1.005 = 3.015 is counted as 3.02.
                decimal obliczonaCenaN = Math.Round(cenaN * ilosc, 2, MidpointRounding.AwayFromZero);
                sumaBrutto += obliczonaCenaN;

                // decimal.Parse of the numeric columns uses the current culture and throws on
                // empty values. Every line receives the document discount.
                DocumentLine pozycjaObl = new DocumentLine(
                    decimal.Parse(row["poz_procVAT"].ToString()),
                    cenaN,
                    decimal.Parse(row["poz_wartosc"].ToString()),
                    row["poz_waluta"].ToString(),
                    decimal.Parse(row["poz_CenaWWal"].ToString()),
                    decimal.Parse(row["poz_CenaWPLN"].ToString()),
                    rabat,
                    row["invoiceExBundle"].ToString() == "True",
                    false);
                // Rows with stanDok "K" go to the currency group and all others to PLN. Both maps
                // are keyed by poz_NKIdentyfikator, so two rows with the same id in one group make
                // Add throw ArgumentException.
                if (row["stanDok"].ToString() == "K")
                    slWaluta.Add(row["poz_NKIdentyfikator"].ToInt(), pozycjaObl);
                else
                    slPln.Add(row["poz_NKIdentyfikator"].ToInt(), pozycjaObl);
            }

            // rodzajPZV picks WPProporcji, otherwise Detal. Both calculators get the same rate,
            // correction flag and mode, and false as the last argument.
            PrzeliczanieDok przelDok = rodzajPZV ? PrzeliczanieDok.WPProporcji : PrzeliczanieDok.Detal;
            CLObliczenia calcWaluta = new CLObliczenia(slWaluta, kurs, korekta, przelDok, false);
            CLObliczenia calcPLN = new CLObliczenia(slPln, kurs, korekta, przelDok, false);
            calcWaluta.WykonajObliczenia();
            calcPLN.WykonajObliczenia();
            sumaNetto = calcWaluta.WartoscBruttoSuma + calcPLN.WartoscBruttoSuma;
            sumaVat = calcWaluta.WartoscBruttoSumaPLN + calcPLN.WartoscBruttoSumaPLN;
            // Each rate key from WartoscDlaStawki_Netto is also read from the VAT and PLN maps.
            // The calculator must fill all four maps with the same rates, or the indexer throws
            // KeyNotFoundException.
            foreach (KeyValuePair<decimal, decimal> pair in calcPLN.WartoscDlaStawki_Netto)
            {
                PozycjaSprzedaz pozSp = new PozycjaSprzedaz();
                pozSp.KATEGORIA_POS = null;
                pozSp.KATEGORIA_ID_POS = null;
                pozSp.KATEGORIA_POS_2 = null;
                pozSp.KATEGORIA_ID_POS_2 = null;
                pozSp.STAWKA_VAT = pair.Key;
                // Rates 23 and 22 both map to "S23", -1 maps to "S0/WEW", and every other rate, 0
                // included, maps to "nieop". ToInt is applied to the decimal rate before the
                // comparison.
                pozSp.STATUS_VAT =
                    pair.Key.ToInt() == 23 ? "S23"
                        : pair.Key.ToInt() == 22 ? "S23"
                            : pair.Key.ToInt() == -1 ? "S0/WEW" : "nieop";
                pozSp.NETTO = pair.Value;
                pozSp.VAT = calcPLN.WartoscDlaStawki_Vat[pair.Key];
                pozSp.NETTO_SYS = calcPLN.WartoscDlaStawki_NettoPLN[pair.Key];
                pozSp.VAT_SYS = calcPLN.WartoscDlaStawki_VatPLN[pair.Key];
                pozSp.NETTO_SYS2 = calcPLN.WartoscDlaStawki_NettoPLN[pair.Key];
                pozSp.VAT_SYS2 = calcPLN.WartoscDlaStawki_VatPLN[pair.Key];
                pozSp.RODZAJ_SPRZEDAZY = "nieop";
                pozSp.UWZ_W_PROPORCJI = "n";
                pozSp.OPIS_POZ = null;
                pozSp.OPIS_POZ_2 = null;

                pozycjeSprzedaz.Add(pozSp);
            }
            foreach (KeyValuePair<decimal, decimal> pair in calcWaluta.WartoscDlaStawki_Netto)
            {
                PozycjaSprzedaz pozSp = new PozycjaSprzedaz();
                pozSp.KATEGORIA_POS = null;
                pozSp.KATEGORIA_ID_POS = null;
                pozSp.KATEGORIA_POS_2 = null;
                pozSp.KATEGORIA_ID_POS_2 = null;
                pozSp.STAWKA_VAT = pair.Key;
                pozSp.STATUS_VAT =
                    pair.Key.ToInt() == 23 ? "S23"
                        : pair.Key.ToInt() == 22 ? "S23"
                            : pair.Key.ToInt() == -1 ? "S0/WEW" : "nieop";
                pozSp.NETTO = pair.Value;
                pozSp.VAT = calcWaluta.WartoscDlaStawki_Vat[pair.Key];
                pozSp.NETTO_SYS = calcWaluta.WartoscDlaStawki_NettoPLN[pair.Key];
                pozSp.VAT_SYS = calcWaluta.WartoscDlaStawki_VatPLN[pair.Key];
                pozSp.NETTO_SYS2 = calcWaluta.WartoscDlaStawki_NettoPLN[pair.Key];
                pozSp.VAT_SYS2 = calcWaluta.WartoscDlaStawki_VatPLN[pair.Key];
                // Positions of the currency group differ from those of the PLN group only in the
                // sale kind, "towar" instead of "nieop".
                pozSp.RODZAJ_SPRZEDAZY = "towar";
                pozSp.UWZ_W_PROPORCJI = "n";
                pozSp.OPIS_POZ = null;
                pozSp.OPIS_POZ_2 = null;

                pozycjeSprzedaz.Add(pozSp);
            }
            return pozycjeSprzedaz;
        }

        /// <summary>
        /// Same procedure as ZwrocListePozycji_Sprzedaz, applied to purchase documents.
        /// RODZAJ_ZAKUPU takes the place of the sale kind, there is no UWZ_W_PROPORCJI, and the
        /// last calculator argument depends on the range start.
        /// </summary>
        private List<PozycjaZakup> ZwrocListePozycji_Zakup(
            int id,
            string rodzDok,
            decimal rabat,
            decimal kurs,
            bool korekta,
            out decimal sumaNetto,
            out decimal sumaVat,
            out decimal sumaBrutto,
            bool rodzajPZV)
        {
            List<PozycjaZakup> pozycjeZakupu = new List<PozycjaZakup>();

            ZWDokument zwDok = new ZWDokument();
            DataTable dataTable = zwDok.ZaladujPozycjeDokumentu(id, rodzDok, "W");
            Dictionary<int, DocumentLine> slWaluta = new Dictionary<int, DocumentLine>();
            Dictionary<int, DocumentLine> slPln = new Dictionary<int, DocumentLine>();
            sumaBrutto = 0;

            foreach (DataRow row in dataTable.Rows)
            {
                decimal cenaN = decimal.Parse(row["poz_cenaNet"].ToString());
                decimal ilosc = decimal.Parse(row["poz_ilosc"].ToString());
                decimal obliczonaCenaN = Math.Round(cenaN * ilosc, 2, MidpointRounding.AwayFromZero);
                sumaBrutto += obliczonaCenaN;

                DocumentLine pozycjaObl = new DocumentLine(
                    decimal.Parse(row["poz_procVAT"].ToString()),
                    cenaN,
                    decimal.Parse(row["poz_wartosc"].ToString()),
                    row["poz_waluta"].ToString(),
                    decimal.Parse(row["poz_CenaWWal"].ToString()),
                    decimal.Parse(row["poz_CenaWPLN"].ToString()),
                    rabat,
                    row["invoiceExBundle"].ToString() == "True",
                    false);
                if (row["stanDok"].ToString() == "K")
                    slWaluta.Add(row["poz_NKIdentyfikator"].ToInt(), pozycjaObl);
                else
                    slPln.Add(row["poz_NKIdentyfikator"].ToInt(), pozycjaObl);
            }

            PrzeliczanieDok przelDok = rodzajPZV ? PrzeliczanieDok.WPProporcji : PrzeliczanieDok.Detal;
            // The new delivery calculation applies only when _dataOd is strictly after
            // CLOgolne.ZmianaObliczenWalutowychNaPzDataOd, so a range starting exactly at that
            // moment uses the previous one. The choice follows the range start, not each
            // document's own date.
            DateTime datObowPodat = CLOgolne.ZmianaObliczenWalutowychNaPzDataOd;
            bool nowySposobPrzeliczaniaDostawy = _dataOd > datObowPodat;
            CLObliczenia calcWaluta = new CLObliczenia(slWaluta, kurs, korekta, przelDok, nowySposobPrzeliczaniaDostawy);
            CLObliczenia calcPLN = new CLObliczenia(slPln, kurs, korekta, przelDok, nowySposobPrzeliczaniaDostawy);
            calcWaluta.WykonajObliczenia();
            calcPLN.WykonajObliczenia();
            sumaNetto = calcWaluta.WartoscBruttoSuma + calcPLN.WartoscBruttoSuma;
            sumaVat = calcWaluta.WartoscBruttoSumaPLN + calcPLN.WartoscBruttoSumaPLN;
            foreach (KeyValuePair<decimal, decimal> pair in calcPLN.WartoscDlaStawki_Netto)
            {
                PozycjaZakup pozSp = new PozycjaZakup();
                pozSp.KATEGORIA_POS = null;
                pozSp.KATEGORIA_ID_POS = null;
                pozSp.KATEGORIA_POS_2 = null;
                pozSp.KATEGORIA_ID_POS_2 = null;
                pozSp.STAWKA_VAT = pair.Key;
                pozSp.STATUS_VAT =
                    pair.Key.ToInt() == 23 ? "S23"
                        : pair.Key.ToInt() == 22 ? "S23"
                            : pair.Key.ToInt() == -1 ? "S0/WEW" : "nieop";
                pozSp.NETTO = pair.Value;
                pozSp.VAT = calcPLN.WartoscDlaStawki_Vat[pair.Key];
                pozSp.NETTO_SYS = calcPLN.WartoscDlaStawki_NettoPLN[pair.Key];
                pozSp.VAT_SYS = calcPLN.WartoscDlaStawki_VatPLN[pair.Key];
                pozSp.NETTO_SYS2 = calcPLN.WartoscDlaStawki_NettoPLN[pair.Key];
                pozSp.VAT_SYS2 = calcPLN.WartoscDlaStawki_VatPLN[pair.Key];
                pozSp.RODZAJ_ZAKUPU = "nieop";
                pozSp.OPIS_POZ = null;
                pozSp.OPIS_POZ_2 = null;

                pozycjeZakupu.Add(pozSp);
            }
            foreach (KeyValuePair<decimal, decimal> pair in calcWaluta.WartoscDlaStawki_Netto)
            {
                PozycjaZakup pozSp = new PozycjaZakup();
                pozSp.KATEGORIA_POS = null;
                pozSp.KATEGORIA_ID_POS = null;
                pozSp.KATEGORIA_POS_2 = null;
                pozSp.KATEGORIA_ID_POS_2 = null;
                pozSp.STAWKA_VAT = pair.Key;
                pozSp.STATUS_VAT =
                    pair.Key.ToInt() == 23 ? "S23"
                        : pair.Key.ToInt() == 22 ? "S23"
                            : pair.Key.ToInt() == -1 ? "S0/WEW" : "nieop";
                pozSp.NETTO = pair.Value;
                pozSp.VAT = calcWaluta.WartoscDlaStawki_Vat[pair.Key];
                pozSp.NETTO_SYS = calcWaluta.WartoscDlaStawki_NettoPLN[pair.Key];
                pozSp.VAT_SYS = calcWaluta.WartoscDlaStawki_VatPLN[pair.Key];
                pozSp.NETTO_SYS2 = calcWaluta.WartoscDlaStawki_NettoPLN[pair.Key];
                pozSp.VAT_SYS2 = calcWaluta.WartoscDlaStawki_VatPLN[pair.Key];
                pozSp.RODZAJ_ZAKUPU = "towar";
                pozSp.OPIS_POZ = null;
                pozSp.OPIS_POZ_2 = null;

                pozycjeZakupu.Add(pozSp);
            }
            return pozycjeZakupu;
        }

        /// <summary>
        /// Reads positions straight from the export position query, one position per row with no
        /// grouping by rate. Each row adds net plus VAT to the out sums: sumaNetto in the document
        /// currency, sumaVat in PLN. For example, net 100, VAT 23, PLN net 430 and PLN VAT 98.90
        /// add 123 and 528.90.
        /// </summary>
        private List<PozycjaZakup> ZwrocListePozycji_Zakup(int id, out decimal sumaNetto, out decimal sumaVat)
        {
            List<PozycjaZakup> pozycjeZakupu = new List<PozycjaZakup>();

            ZWImportEksport zwImportEksport = new ZWImportEksport();
            DataTable dataTable = zwImportEksport.EksportCDNOPtimaPozycje(id);

            sumaNetto = 0m;
            sumaVat = 0m;

            foreach (DataRow row in dataTable.Rows)
            {
                PozycjaZakup pozycjaZakupu = new PozycjaZakup();
                pozycjaZakupu.KATEGORIA_POS = null;
                pozycjaZakupu.KATEGORIA_ID_POS = null;
                pozycjaZakupu.KATEGORIA_POS_2 = null;
                pozycjaZakupu.KATEGORIA_ID_POS_2 = null;

                decimal stawkaVat = decimal.Parse(row["WartoscVatProc"].ToString());
                pozycjaZakupu.STAWKA_VAT = stawkaVat;

                string statusVat;
                // Document VAT status "SV" and "SZ" give "V23", "WU" gives "V0", "UE" gives "V0O",
                // and any other value gives "nieop".
                switch (row["StatusVATdokumentu"].ToString())
                {
                    case "SV":
                        statusVat = "V23";
                        break;
                    case "SZ":
                        statusVat = "V23";
                        break;
                    case "WU":
                        statusVat = "V0";
                        break;
                    case "UE":
                        statusVat = "V0O";
                        break;
                    default:
                        statusVat = "nieop";
                        break;
                }
                pozycjaZakupu.STATUS_VAT = statusVat;


                decimal nettoKwl = decimal.Parse(row["WartoscNetto"].ToString());
                decimal nettoKwlSys = decimal.Parse(row["WartoscNettoPLN"].ToString());
                decimal vatKwl = decimal.Parse(row["WartoscVAT"].ToString());
                decimal vatKwlSys = decimal.Parse(row["WartoscVatPLN"].ToString());
                pozycjaZakupu.NETTO = nettoKwl;
                pozycjaZakupu.VAT = vatKwl;
                pozycjaZakupu.NETTO_SYS = nettoKwlSys;
                pozycjaZakupu.VAT_SYS = vatKwlSys;
                pozycjaZakupu.NETTO_SYS2 = pozycjaZakupu.NETTO_SYS;
                pozycjaZakupu.VAT_SYS2 = pozycjaZakupu.VAT_SYS;

                string rodzajZakupu = "towar";
                // Kind "K" marks the position as "korekta"; every other kind gives "towar".
                if (row["RodzajDokumentu"].ToString() == "K")
                {
                    rodzajZakupu = "korekta";
                }
                pozycjaZakupu.RODZAJ_ZAKUPU = rodzajZakupu;

                pozycjaZakupu.OPIS_POZ = null;
                pozycjaZakupu.OPIS_POZ_2 = null;

                sumaNetto += (nettoKwl + vatKwl);
                sumaVat += (nettoKwlSys + vatKwlSys);

                pozycjeZakupu.Add(pozycjaZakupu);
            }
            return pozycjeZakupu;
        }

        /// <summary>
        /// Reads the same pipe-separated contact data as ZwrocAdres and maps fields 15, 16, 17 and
        /// 18 to the correspondence country, city, street and postal code. Empty or whitespace data
        /// gives an object with no fields set. A string with fewer than 19 fields throws
        /// IndexOutOfRangeException.
        /// </summary>
        private AdresKorespondencyjny ZwrocAdresKoresp(int id)
        {
            AdresKorespondencyjny adresKoresp = new AdresKorespondencyjny();

            ZWImportEksport zwIE = new ZWImportEksport();
            string daneImport = zwIE.ZwrocDaneTeleadresowe(id);
            if (string.IsNullOrWhiteSpace(daneImport))
            {
                return adresKoresp;
            }
            string[] dane = daneImport.Split('|');

            adresKoresp.KORESP_KRAJ = new XmlCDataSectionDoCSV(dane[15]);
            adresKoresp.KORESP_KOD_POCZTOWY = new XmlCDataSectionDoCSV(dane[18]);
            adresKoresp.KORESP_MIASTO = new XmlCDataSectionDoCSV(dane[16]);
            adresKoresp.KORESP_ULICA = new XmlCDataSectionDoCSV(dane[17]);

            return adresKoresp;
        }

        /// <summary>
        /// Returns a one-element list with the contractor's main address. The out code is the one
        /// ZwrocAdres sets, which is "PO" when no contact data exists.
        /// </summary>
        private List<Adres> ZwrocListeAdresow(int kontId, out string krajIso2)
        {
            List<Adres> adresList = new List<Adres>();
            krajIso2 = "PO";
            adresList.Add(ZwrocAdres(kontId, out krajIso2));
            return adresList;
        }

        /// <summary>
        /// Builds the single group that every contractor receives; its name is empty.
        /// </summary>
        private List<Grupa> ZwrocListeGrup()
        {
            Grupa grupa = new Grupa
            {
                NAZWA = new XmlCDataSectionDoCSV(string.Empty)
            };
            List<Grupa> grupaList = new List<Grupa>();

            grupaList.Add(grupa);

            return grupaList;
        }

        /// <summary>
        /// Joins the ID_dokumentu values into comma-separated batches for the payment query. A
        /// batch is closed at every index divisible by 900 and at the last row, so index 0 alone
        /// forms the first batch, each later batch holds 900 ids, and the last holds the remainder.
        /// Three rows a, b, c give "a" and "b,c", and an empty table gives an empty array.
        /// </summary>
        private string[] PakietujIdDokumentow(DataTable dt)
        {
            StringBuilder txt = new StringBuilder();
            List<string> dodatkowaTablica = new List<string>();
            int iloscElementow = dt.Rows.Count;

            int i = 0;
            while (i < dt.Rows.Count)
            {
                DataRow r = dt.Rows[i];
                int tmp = Convert.ToInt32(r["ID_dokumentu"]);
                txt.AppendFormat("{0},", tmp);

                if ((i % 900 == 0) || (i == iloscElementow - 1))
                {
                    // TrimEnd drops the comma that follows the last id of the batch.
                    dodatkowaTablica.Add(txt.ToString().TrimEnd(','));
                    txt = new StringBuilder();
                }
                i++;

            }

            return dodatkowaTablica.ToArray();
        }

        /// <summary>
        /// Collects ID_dokumentu of every row in table order. Convert.ToInt32 throws on a DBNull or
        /// non-numeric value.
        /// </summary>
        private List<int> ZwrocListeIdDokumentow(DataTable dt)
        {
            List<int> lista = new List<int>();
            int i = 0;
            while (i < dt.Rows.Count)
            {
                DataRow r = dt.Rows[i];
                int tmp = Convert.ToInt32(r["ID_dokumentu"]);
                lista.Add(tmp);

                i++;

            }

            return lista;
        }

        /// <summary>
        /// Maps a country name to a code. Parenthesised uppercase groups are removed and the rest
        /// is lowercased before matching, with no trimming, so "Niemcy (DE)" becomes "niemcy " and
        /// does not match the "niemcy" case. Names not in the table return the original input
        /// uppercased, parentheses included, such as "NIEMCY (DE)".
        /// </summary>
        private string GenerujNipKraj(string nazwa)
        {
            Regex reg = new Regex(@"(\([A-Z]+\))");
            string nazwaKraju = reg.Replace(nazwa, string.Empty);
            nazwaKraju = nazwaKraju.ToLower();
            string code;
            switch (nazwaKraju)
            {
                case "kanada":
                    code = "CA";
                    break;
                case "usa":
                    code = "US";
                    break;
                case "bializa":
                    code = "Białoruś";
                    break;
                case "wielka brytania":
                    code = "GB";
                    break;
                case "francja":
                    code = "FR";
                    break;
                case "holandia":
                    code = "NL";
                    break;
                case "niemcy":
                    code = "DE";
                    break;
                case "palestyna":
                    code = "PS";
                    break;
                case "polska":
                    code = "PL";
                    break;
                case "czechy":
                    code = "CZ";
                    break;
                case "slowacja":
                    code = "SK";
                    break;
                case "wegry":
                    code = "HU";
                    break;
                case "rosja":
                    code = "RU";
                    break;
                case "austria":
                    code = "AT";
                    break;
                case "bawaria - niemcy":
                    code = "DE";
                    break;
                case "włochy":
                    code = "IT";
                    break;
                case "janosik-czarna gora - słowacja":
                    code = "SK";
                    break;
                case "słowacja":
                    code = "SK";
                    break;
                case "rumunia":
                    code = "RO";
                    break;
                default:
                    code = nazwa.ToUpper();
                    break;
            }
            return code;
        }

        /// <summary>
        /// Returns at most the first ile characters of nazwa: "Magazyn" with 3 gives "Mag", and
        /// with 10 the whole word. A negative ile makes Substring throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string GenerujNazweSkrocona(string nazwa, int ile)
        {
            int z = ile < nazwa.Length ? ile : nazwa.Length;
            string zwroc = nazwa.Substring(0, z);
            return zwroc;
        }
    }
}
