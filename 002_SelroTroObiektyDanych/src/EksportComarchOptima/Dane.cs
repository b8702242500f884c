/*
 * Builds the in-memory record lists for an accounting export over the date range given to the
 * constructor. These lists are cash reports with their entries, purchase and sales VAT registers
 * with per-rate lines and payments, other outgoing documents, contractors with addresses,
 * numbering definitions, payment forms and currencies. The constructor loads branches, payment
 * methods, currencies and each branch's numbering formats once, and ZnajdzNumeracjeWg later reads
 * those formats to build register names. The methods that take a progress window fill it row by
 * row from one DataTable query, and most of them return the partial list when the user cancels.
 * Payments are either taken from settlement tables fetched in id chunks or made from the document
 * totals, and ZwrocPlatnosci(progress, ...) then gathers the payments already attached to the
 * sales and purchase registers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SelroTro.MotoDB.SVRaport;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using SelroTro.ObiektyDanych.EksportComarchOptima.v2.wezly;
using ZapisKb = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.ZapisKb;
using Atrybut = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.Atrybut;
using PozycjaKd = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.PozycjaKd;
using Rolnik = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.Rolnik;
using Przedstawiciel = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.Przedstawiciel;
using PozycjaZakup = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.PozycjaZakup;
using Adres = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.Adres;
using AdresKorespondencyjny = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.AdresKorespondencyjny;
using DefinicjaDokumentu = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.DefinicjaDokumentu;
using DokumentInnyRozchod = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.DokumentInnyRozchod;
using FormaPlatnosci = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.FormaPlatnosci;
using Grupa = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.Grupa;
using Kontrahent = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.Kontrahent;
using Platnosc = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.Platnosc;
using PozycjaInnyRozchod = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.PozycjaInnyRozchod;
using PozycjaSprzedaz = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.PozycjaSprzedaz;
using RejestrZakupuVat = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.RejestrZakupuVat;
using Waluta = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.Waluta;
using Opiekun = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.Opiekun;
using OdbiorcaOdb = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.OdbiorcaOdb;
using KntRachunek = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.KntRachunek;

namespace SelroTro.ObiektyDanych.EksportComarchOptima
{
    /// <summary>
    /// Klasa zawiera metody do pobierania kompletnych struktur do eksportu
    /// </summary>
    public class Dane
    {
        #region Private

        /// <summary>
        /// Od kiedy pobieramy
        /// </summary>              
        private readonly DateTime _dataOd;
        /// <summary>
        /// Do kiedy pobieramay
        /// </summary>

        private readonly DateTime _dataDo;
        /// <summary>
        /// Lista numeracji dokumentów przypisanych do poszczególnych kas
        /// </summary>
        private Dictionary<Int32, List<CLRejestrNumeracji>> _numeracje;
        /// <summary>
        /// Lista filii w techu
        /// </summary>
        private readonly Dictionary<Int32, CLFilia> _filie;

        /// <summary>
        /// Lista sposobów płatności
        /// </summary>
        private readonly Dictionary<Int32, CLSposobPlatnosci> _sposobyPlatnosci;
        /// <summary>
        /// Lista walut dostępnych w systemie
        /// </summary>
        private readonly Dictionary<Int32, CLWaluta> _waluty;
        /// <summary>
        /// Czy używanie sie na sieci czy poza siecią
        /// </summary>
        private bool _pracaPozaSiecia = false;
        /// <summary>
        /// Komunikaty
        /// </summary>
        private readonly CLKomunikaty _komunikaty = new CLKomunikaty();

        #endregion

        #region Constructor

        /// <summary>
        /// Konstruktor klasy, wyciąga z sk dane potrzebne do sparwnego przejścia eksportu
        /// </summary>
        /// <param name="dataOd"></param>
        /// <param name="dataDo"></param>
        public Dane(DateTime dataOd, DateTime dataDo)
        {
            // The range is stored exactly as given. The register and contractor queries receive it
            // unchanged, ZwrocRaportyKb widens it by one day at the start, and
            // ZwrocPozycjeWFn_Zakup compares _dataOd with a fixed switch-over date to choose the
            // conversion mode.
            _dataOd = dataOd;
            _dataDo = dataDo;

            // The setting is read once per instance. The flag is true only when the returned value
            // compares equal to "DB", and a null setting value would make CompareTo throw
            // NullReferenceException before the rest of the constructor runs.
            ZWInne zw = new ZWInne();

           _pracaPozaSiecia =  zw.OdczytajWartoscUstawienia(Zwrotnica.Ustawienia.PracPoza).CompareTo("DB") == 0;


            //filie w tchu
            _filie = CLListaFilii.ZwrocWszystkieFilie();

            //nr dokumentów
            _numeracje = new Dictionary<Int32, List<CLRejestrNumeracji>>();

            //sposoby platnosci
            _sposobyPlatnosci = SposobPlatnosci.ZwrocSposobPlatnosci();
            // ZwrocNumeracjeDokumentow iterates _filie and writes into _numeracje, so it must run
            // after both are assigned. If it ran before the branch load, the loop would hit a null
            // dictionary. The register methods later depend on the lists it builds.
            ZwrocNumeracjeDokumentow();
            //waluty
            _waluty = Waluty.ZwrocWaluty();

        }

        #endregion

        /// <summary>
        /// Wczytuje numeracje dokumentów przypisane do poszczególnych filii
        /// </summary>
        private void ZwrocNumeracjeDokumentow()
        {
            // One query returns the numbering rows of every register. The loop below hands them
            // out to branches by matching Rejnum_id, so a register shared by several branches is
            // copied into each of their lists.
            ZWDokument zwdok = new ZWDokument();
            DataTable dt = zwdok.ZwrocNumeracjeDokumenty();

            foreach (KeyValuePair<Int32, CLFilia> filia in _filie)
            {
                // Branch keys are already unique in _filie, so this guard only matters if the
                // method is called again on the same instance. There Dictionary.Add would
                // otherwise throw ArgumentException for a key that is already present.
                if (_numeracje.ContainsKey(filia.Key))
                {
                    continue;
                }

                _numeracje.Add(filia.Key, new List<CLRejestrNumeracji>());
                // The whole numbering table is scanned once per branch, so the work grows with
                // branches times numbering rows. A branch whose register has no rows ends up with
                // an empty list rather than no entry.
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["Rejnum_id"].ToInt() != filia.Value.Rejnum_id)
                    {
                        continue;
                    }

                    CLRejestrNumeracji numeracja = new CLRejestrNumeracji();
                    // Only the first character of EdRej and Zerowanie is kept, and an empty value
                    // makes index 0 throw IndexOutOfRangeException. ZnajdzNumeracjeWg later finds
                    // a format by comparing Rodzaj_dok with the first character of a document's
                    // EdRej.
                    numeracja.Rodzaj_dok = dr["EdRej"].ToString().ToCharArray()[0];
                    numeracja.Format = dr["EdShort"].ToString();
                    numeracja.Zerowanie = dr["Zerowanie"].ToString().ToCharArray()[0];
                    _numeracje[filia.Key].Add(numeracja);
                }
            }
        }

        #region Public Methods
        /// <summary>
        /// Metoda zawiera obsługę płatności
        /// Z dokumentów sprzedaży,
        /// Z dokumentów zakupu
        /// </summary>
        /// <returns></returns>
        public List<Platnosc> ZwrocPlatnosci(FmProgressDuzy progressDuzy, ListEksportCSV<RejestrSprzedazyVat> listaSprzedaz, ListEksportCSV<RejestrZakupuVat> listaZakup)
        {
            /*0-  platnosio jest przypisane do poszczególnych sprzedaży i zakupów*/
            List<Platnosc> tryb0 = new List<Platnosc>();

            // The sales pass steps the lower progress bar once per register. Each register's
            // PLATNOSCI was filled by ZwrocRejestrSprzedazyVAT, so this method depends on that
            // call having run first with the chosen payment mode.
            progressDuzy.ZmienTekst("Płatności przypisane do dokumentów sprzedaży");
            progressDuzy.ResetDolny();
            progressDuzy.UstawZakres(listaSprzedaz.Count);

            foreach (RejestrSprzedazyVat sprzedaz in listaSprzedaz)
            {
                // AddRange copies references, so the returned payments are the same Platnosc
                // objects held by the registers. A null PLATNOSCI would throw, but both register
                // builders assign a new list to every register.
                tryb0.AddRange(sprzedaz.PLATNOSCI);
                progressDuzy.Krok();
            }


            // Purchase payments are appended after all sales payments. The result therefore lists
            // every sales payment first and then every purchase payment, each group in register
            // order.
            progressDuzy.ZmienTekst("Płatności przypisane do dokumentów zakupu");
            progressDuzy.ResetDolny();
            progressDuzy.UstawZakres(listaZakup.Count);
            foreach (RejestrZakupuVat zakup in listaZakup)
            {
                tryb0.AddRange(zakup.PLATNOSCI);
            }
            return tryb0;
        }

        /// <summary>
        /// Metoda eksportuje raporty kasowe
        /// </summary>
        /// <param name="progressDuzy"></param>
        /// <returns></returns>
        public List<RaportKB> ZwrocRaportyKb(FmProgressDuzy progressDuzy)
        {
            // adresKraj only receives ZwrocAdres's out parameter and is never read. Cash entries
            // take their address fields from the returned Adres instead.
            string adresKraj;
            List<RaportKB> lrkb = new List<RaportKB>();

            // The first run of digits of a number.
            Regex nrznak = new Regex("[0-9]+");

            // Cash ids are taken from every branch, and several branches may share one cash. The
            // Distinct in the loop below makes each cash queried once.
            List<Int32> kasy = _filie.Select(e => e.Value.Kasa_id).ToList();

            // ldzkb maps a cash report id (rkb_id) to the entry list of the RaportKB already
            // created for it. It lives outside the cash loop, so it spans every cash processed in
            // this call.
            Dictionary<Int32, List<ZapisKb>> ldzkb = new Dictionary<Int32, List<ZapisKb>>();

            //wszystkie raporty kasowe
            ZWKasa zwk = new ZWKasa();

            foreach (Int32 kasaId in kasy.Distinct())
            {
                // The message text for id 1864 is shown with the cash id appended, so the window
                // names the cash whose reports are being loaded.
                progressDuzy.ZmienTekst(_komunikaty.ZwrocTekst(1864) + kasaId);
                // The query starts one day before _dataOd and ends at _dataDo. A range that starts
                // on the 10th day of a month therefore asks for reports from the 9th, and the
                // first argument is passed as 0.
                DataTable dt = zwk.ZwrocRaportyKasoweEksport(0, kasaId,
                    _dataOd.Subtract(new TimeSpan(1, 0, 0, 0)), _dataDo);



                // ldcs caches one address per distinct contractor of this cash, so ZwrocAdres,
                // which makes a data call, runs once per contractor rather than once per entry. It
                // is rebuilt for every cash.
                Dictionary<Int32, Adres> ldcs = new Dictionary<Int32, Adres>();

                List<Int32> ldcst = new List<int>();

                foreach (DataRow dw in dt.Rows)
                {
                    // An entry with an empty KONTRID is collected under key 0. Entries without a
                    // contractor are therefore still looked up, through ZwrocAdres(0, ...), and
                    // share that one cached address.
                    ldcst.Add((dw["KONTRID"].ToString() != String.Empty) ? dw["KONTRID"].ToInt() : 0);
                }

                foreach (Int32 kontrId in ldcst.Distinct())
                {
                    // ldcst was made distinct above, so Dictionary.Add cannot meet a duplicate key
                    // here. ZwrocAdres returns a new Adres on every path, so a contractor without
                    // data leaves blank fields rather than a null entry.
                    ldcs.Add(kontrId, ZwrocAdres(kontrId, out adresKraj));
                }

                // The progress bar is reset and rescaled for each cash, so it counts the rows of
                // the current cash only, not the whole export.
                progressDuzy.ResetDolny();
                progressDuzy.UstawZakres(dt.Rows.Count);
                progressDuzy.ZmienTekst(_komunikaty.ZwrocTekst(1865) + kasaId);

                /*Pętla po dokumentach z raportów*/
                foreach (DataRow dr in dt.Rows)
                {
                    // Cancelling returns the reports built so far. This can include a report of
                    // the current cash whose entry list holds only the rows already read.
                    if (progressDuzy.Anuluj)
                    {
                        return lrkb;
                    }
                    // The query yields one row per cash entry, and each row carries its report id.
                    // The first row seen for an rkb_id creates the RaportKB, and later rows only
                    // add entries to that report's list.
                    Int32 raportId = dr["rkb_id"].ToInt();

                    if (ldzkb.ContainsKey(raportId))
                    {
                        // Type F gives symbol /RKI/ and direction "wpłata", and any other type
                        // gives /RKW/ and "wypłata". Amounts are fixed to PLN at rate 1 to 1, so
                        // KWOTA_PLN equals KWOTA. NUMERATOR_NUMER_NR_ZAPISU is the first run of
                        // digits in Numer, so "KP/12/A" gives 12, and a Numer without digits makes
                        // Int32.Parse throw FormatException. decimal.Parse reads Kwota with the
                        // current culture.
                        ZapisKb tmpZapis = new ZapisKb
                        {
                            ID_ZRODLA = new XmlCDataSectionDoCSV(dr["KB_Id"].ToString()),
                            SYMBOL_DOKUMENTU_ZAPISU_ID = new XmlCDataSectionDoCSV(dr["Typ"].ToString()),
                            SYMBOL_DOKUMENTU_ZAPISU =
                                    new XmlCDataSectionDoCSV((dr["Typ"].ToString()).CompareTo("F") == 0 ? "/RKI/" : "/RKW/"),
                            DATA_DOK = new XmlCDataSectionDoCSV(dr["Data"].ToDateTime().ToShortDateString()),
                            NUMER_ZAPISU = new XmlCDataSectionDoCSV((dr["Numer"].ToString())),
                            NUMERATOR_REJESTR = new XmlCDataSectionDoCSV(kasaId.ToString()),
                            NUMERATOR_NUMER_NR_ZAPISU = Int32.Parse(nrznak.Match((dr["Numer"].ToString())).Value),
                            TYP = "+/-",
                            KWOTA = decimal.Parse((dr["Kwota"]).ToString()),
                            WALUTA = new XmlCDataSectionDoCSV("PLN"),
                            WALUTA_DOK = new XmlCDataSectionDoCSV("PLN"),
                            KURS_WALUTY = new XmlCDataSectionDoCSV("kurs PLN"),
                            NOTOWANIE_WALUTY_ILE = decimal.One,
                            NOTOWANIE_WALUTY_ZA_ILE = decimal.One,
                            DATA_KURSU = new XmlCDataSectionDoCSV(dr["Data"].ToDateTime().ToShortDateString()),
                            KWOTA_PLN = decimal.Parse(dr["Kwota"].ToString()),
                            KIERUNEK = (dr["Typ"].ToString()).CompareTo("F") == 0 ? "wpłata" : "wypłata",
                            PODLEGA_ROZLICZENIU = "nie",
                            TYP_PODMIOTU = "kontrahent",
                            JEST_WYNAGRODZENIEM = "0",
                            PODMIOT_ID =
                                    new XmlCDataSectionDoCSV((dr["KONTRID"].ToString().CompareTo(String.Empty) == 0) ? //chodzi o dokumenty bez kontrahenta
                                                                    "0" : (dr["KONTRID"].ToInt()).ToString()),
                            NUMER_OBCY_ZAPISU = new XmlCDataSectionDoCSV(dr["Obcy"].ToString())
                        };

                        // The key is derived the same way as when ldcs was filled, with an empty
                        // KONTRID becoming 0. The indexer therefore finds a cached address for
                        // every row of this cash.
                        Int32 kontrahentId = (dr["KONTRID"].ToString().CompareTo(string.Empty) == 0) ? 0 : dr["KONTRID"].ToInt();
                        Adres adres = ldcs[kontrahentId];
                        // Only the name and address fields are copied onto the entry. Tax id,
                        // phone and e-mail from the Adres are not transferred.
                        if (adres != null)
                        {
                            tmpZapis.NAZWA1 = adres.NAZWA1;
                            tmpZapis.NAZWA2 = adres.NAZWA2;
                            tmpZapis.NAZWA3 = adres.NAZWA3;
                            tmpZapis.KRAJ = adres.KRAJ;
                            tmpZapis.WOJEWODZTWO = adres.WOJEWODZTWO;
                            tmpZapis.POWIAT = adres.POWIAT;
                            tmpZapis.GMINA = adres.GMINA;
                            tmpZapis.ULICA = adres.ULICA;
                            tmpZapis.NR_DOMU = adres.NR_DOMU;
                            tmpZapis.NR_LOKALU = adres.NR_LOKALU;
                            tmpZapis.MIASTO = adres.MIASTO;
                            tmpZapis.KOD_POCZTOWY = adres.KOD_POCZTOWY;
                            tmpZapis.POCZTA = adres.POCZTA;
                            tmpZapis.DODATKOWE = adres.DODATKOWE;
                        }

                        // The list stored in ldzkb is the same object as that report's ZAPISY_KB,
                        // so adding here extends the report created earlier for this rkb_id.
                        ldzkb[raportId].Add(tmpZapis);
                    }
                    else
                    {
                        // This branch runs for the first row of a report. zapkb becomes both the
                        // ldzkb value and the new report's entry list, which is how later rows
                        // reach the report.
                        ListEksportCSV<ZapisKb> zapkb = new ListEksportCSV<ZapisKb>();
                        // This entry is built exactly as in the append branch above. Type F gives
                        // /RKI/ and "wpłata", other types give /RKW/ and "wypłata", amounts are
                        // PLN at rate 1, and the entry number is the first digit run of Numer.
                        ZapisKb tmpZapis = new ZapisKb
                        {
                            ID_ZRODLA = new XmlCDataSectionDoCSV(dr["KB_Id"].ToString()),
                            SYMBOL_DOKUMENTU_ZAPISU_ID = new XmlCDataSectionDoCSV(dr["Typ"].ToString()),
                            SYMBOL_DOKUMENTU_ZAPISU = new XmlCDataSectionDoCSV((dr["Typ"].ToString()).CompareTo("F") == 0 ? "/RKI/" : "/RKW/"),
                            DATA_DOK = new XmlCDataSectionDoCSV(dr["Data"].ToDateTime().ToShortDateString()),
                            NUMER_ZAPISU = new XmlCDataSectionDoCSV(dr["Numer"].ToString()),
                            NUMERATOR_REJESTR = new XmlCDataSectionDoCSV(kasaId.ToString()),
                            NUMERATOR_NUMER_NR_ZAPISU = Int32.Parse(nrznak.Match(dr["Numer"].ToString()).Value),
                            TYP = "+/-",
                            KWOTA = decimal.Parse((dr["Kwota"]).ToString()),
                            WALUTA = new XmlCDataSectionDoCSV("PLN"),
                            WALUTA_DOK = new XmlCDataSectionDoCSV("PLN"),
                            KURS_WALUTY = new XmlCDataSectionDoCSV("kurs PLN"),
                            NOTOWANIE_WALUTY_ILE = decimal.One,
                            NOTOWANIE_WALUTY_ZA_ILE = decimal.One,
                            DATA_KURSU = new XmlCDataSectionDoCSV(dr["Data"].ToDateTime().ToShortDateString()),
                            KWOTA_PLN = decimal.Parse((dr["Kwota"]).ToString()),
                            KIERUNEK = (dr["Typ"].ToString()).CompareTo("F") == 0 ? "wpłata" : "wypłata",
                            PODLEGA_ROZLICZENIU = "nie",
                            TYP_PODMIOTU = "kontrahent",
                            JEST_WYNAGRODZENIEM = "0",
                            PODMIOT_ID =
                                    new XmlCDataSectionDoCSV((dr["KONTRID"].ToString().CompareTo(String.Empty) == 0) ?
                                                                    "0" : dr["KONTRID"].ToInt().ToString()),
                            NUMER_OBCY_ZAPISU = new XmlCDataSectionDoCSV(dr["Obcy"].ToString())
                        };


                        Int32 kontrahentId = (dr["KONTRID"].ToString().CompareTo(string.Empty) == 0) ? 0 : dr["KONTRID"].ToInt();
                        Adres adres = ldcs[kontrahentId];
                        if (adres != null)
                        {
                            tmpZapis.NAZWA1 = adres.NAZWA1;
                            tmpZapis.NAZWA2 = adres.NAZWA2;
                            tmpZapis.NAZWA3 = adres.NAZWA3;
                            tmpZapis.KRAJ = adres.KRAJ;
                            tmpZapis.WOJEWODZTWO = adres.WOJEWODZTWO;
                            tmpZapis.POWIAT = adres.POWIAT;
                            tmpZapis.GMINA = adres.GMINA;
                            tmpZapis.ULICA = adres.ULICA;
                            tmpZapis.NR_DOMU = adres.NR_DOMU;
                            tmpZapis.NR_LOKALU = adres.NR_LOKALU;
                            tmpZapis.MIASTO = adres.MIASTO;
                            tmpZapis.KOD_POCZTOWY = adres.KOD_POCZTOWY;
                            tmpZapis.POCZTA = adres.POCZTA;
                            tmpZapis.DODATKOWE = adres.DODATKOWE;
                        }

                        zapkb.Add(tmpZapis);
                        // Registering the list under rkb_id right away makes the following rows
                        // with the same report id take the append branch instead of creating a
                        // second report.
                        ldzkb.Add(raportId, zapkb);


                        // The report header comes from the first row seen for the report. An empty
                        // Do leaves the closing date blank, NUMERATOR_NUMER_NR is the first digit
                        // run of Rejestr (throwing when there is none), and the cash id fills both
                        // the account and the account id.
                        RaportKB tmpRaport = new RaportKB
                        {
                            DATA_OTWARCIA = new XmlCDataSectionDoCSV(dr["Od"].ToDateTime().ToShortDateString()),
                            DATA_ZAMKNIECIA =
                                    new XmlCDataSectionDoCSV((dr["Do"].ToString().CompareTo(String.Empty) != 0) ?
                                                                    dr["Do"].ToDateTime().ToShortDateString() : String.Empty),
                            ID_ZRODLA = new XmlCDataSectionDoCSV(dr["rkb_id"].ToString()),
                            NUMER = new XmlCDataSectionDoCSV(dr["Rejestr"].ToString()),
                            NUMERATOR_NUMER_NR = Int32.Parse((nrznak.Match(dr["Rejestr"].ToString()).Value)),
                            NUMER_OBCY = new XmlCDataSectionDoCSV(),
                            RACHUNEK = new XmlCDataSectionDoCSV(kasaId.ToString()),
                            RACHUNEK_ID = new XmlCDataSectionDoCSV(kasaId.ToString()),
                            SYMBOL_DOKUMENTU = new XmlCDataSectionDoCSV("RK"),
                            ZAPISY_KB = zapkb
                        };
                        // Reports are listed in the order in which their ids first appear in the
                        // query results, cash after cash.
                        lrkb.Add(tmpRaport);
                    }
                    progressDuzy.Krok();
                }
            }
            return lrkb;
        }

        /// <summary>
        /// Metoda zwraca strukturę opisującą adres
        /// </summary>
        /// <param name="kontrId"></param>
        /// <param name="krajIso"></param>
        /// <returns></returns>
        public Adres ZwrocAdres(int kontrId, out string krajIso)
        {
            // krajIso is preset so that the early return for a contractor without data still gives
            // "PL" to callers such as ZwrocKontrahentow.
            krajIso = "PL";


            Adres a = new Adres();
            ZWImportEksport zwie = new ZWImportEksport();
            // The contact data arrives as one pipe-separated string, and fields are taken by fixed
            // position up to index 19. The string must therefore split into at least 20 parts, or
            // indexing throws IndexOutOfRangeException.
            String daneAdresowe = zwie.ZwrocDaneTeleadresowe(kontrId);
            // For a null, empty or whitespace-only string, a fresh Adres is returned with none of
            // its fields set, STATUS included, instead of the filled structure below.
            if (String.IsNullOrWhiteSpace(daneAdresowe))
            {
                return a;
            }
            String[] daneAdres = daneAdresowe.Split('|');
            String nazwa1 = daneAdres[1];
            String kraj = daneAdres[3];
            String wojewodztwo = daneAdres[4];
            String kodPocztowy = daneAdres[5];
            String miasto = daneAdres[6];
            String ulica = daneAdres[8];
            String nip = daneAdres[9];
            String regon = daneAdres[10];
            String telefon = daneAdres[11];
            String fax = daneAdres[12];
            String url = daneAdres[13];
            String email = daneAdres[14];
            String powiat = daneAdres[19];
            // KRAJ keeps the country name as stored, while NIP_KRAJ and krajIso get the code from
            // SkrocNazweKraju. For example, "Germany" yields "DE" for both, while KRAJ stays
            // "Germany".
            String kraj1 = SkrocNazweKraju(kraj);
            krajIso = kraj1;

            a.STATUS = "T";
            a.EAN = new XmlCDataSectionDoCSV(string.Empty);
            a.GLN = new XmlCDataSectionDoCSV(string.Empty);
            a.NAZWA1 = new XmlCDataSectionDoCSV(nazwa1);
            // Fields with no source in the contact string are written as empty sections rather
            // than left null, so every address carries the same set of nodes.
            a.NAZWA2 = new XmlCDataSectionDoCSV();
            a.NAZWA3 = new XmlCDataSectionDoCSV();
            a.KRAJ = new XmlCDataSectionDoCSV(kraj);
            a.WOJEWODZTWO = new XmlCDataSectionDoCSV(wojewodztwo);
            a.POWIAT = new XmlCDataSectionDoCSV(powiat);
            a.GMINA = new XmlCDataSectionDoCSV();
            a.ULICA = new XmlCDataSectionDoCSV(ulica);
            a.NR_DOMU = new XmlCDataSectionDoCSV();
            a.NR_LOKALU = new XmlCDataSectionDoCSV();
            a.MIASTO = new XmlCDataSectionDoCSV(miasto);
            a.KOD_POCZTOWY = new XmlCDataSectionDoCSV(kodPocztowy);
            a.POCZTA = new XmlCDataSectionDoCSV();
            a.DODATKOWE = new XmlCDataSectionDoCSV();
            //wymagane pola
            a.NIP_KRAJ = new XmlCDataSectionDoCSV(kraj1);
            a.NIP = new XmlCDataSectionDoCSV(nip);
            a.REGON = new XmlCDataSectionDoCSV(regon);
            a.PESEL = new XmlCDataSectionDoCSV();
            a.TELEFON1 = new XmlCDataSectionDoCSV(telefon);
            a.TELEFON2 = new XmlCDataSectionDoCSV();
            a.FAX = new XmlCDataSectionDoCSV(fax);
            a.URL = new XmlCDataSectionDoCSV(url);
            a.EMAIL = new XmlCDataSectionDoCSV(email);

            return a;
        }

        /// <summary>
        /// Metoda zwraca listę rejestró zakupu - z dostawcami
        /// </summary>
        /// <param name="progressDuzy"></param>
        /// <param name="platnosciZDokumetow"></param>
        /// <returns></returns>
        public List<RejestrZakupuVat> ZwrocRejestrZakupuVAT(FmProgressDuzy progressDuzy, bool platnosciZDokumetow)
        {
            List<RejestrZakupuVat> rejestrZakup = new List<RejestrZakupuVat>();
            ZWImportEksport zwe = new ZWImportEksport();

            // All purchase documents of the range come in one table. Their ids are then joined
            // into comma-separated chunks, so settlements can be fetched with one query per chunk.
            DataTable zakup = zwe.EksportCDNOPtimaZakup(_dataOd, _dataDo);
            String[] zakupySelectInParts = ZwrocIdDokumentowZListyId(zakup);

            // The settlement dictionary is built before the loop even when payments will be made
            // from document totals. Its default direction "wpłata" is kept for positive amounts
            // and flipped for zero or negative ones in DodajPlatnosciZTabeli.
            Dictionary<int, List<Platnosc>> platnosciZakupy = ZwrocSlownikPlatnosci_ZakupuLubSprzedaz(zakupySelectInParts, "wpłata", string.Empty);

            progressDuzy.ZmienTekst(_komunikaty.ZwrocTekst(1866));
            progressDuzy.UstawZakres(zakup.Rows.Count);

            foreach (DataRow dr in zakup.Rows)
            {
                // A cancel before any row is processed returns an empty list. Otherwise it returns
                // the registers completed so far, each with positions and payments.
                if (progressDuzy.Anuluj)
                {
                    return rejestrZakup;
                }

                RejestrZakupuVat zakupVat = new RejestrZakupuVat();
                zakupVat.ID_ZRODLA = new XmlCDataSectionDoCSV(dr["Id_Dok"].ToString());
                zakupVat.MODUL = "ZD";
                // The register name is the fixed prefix plus the numbering text found for the
                // document's branch and first EdRej character. A branch missing from _numeracje
                // throws KeyNotFoundException, and a type with no numbering row makes Find return
                // null, which throws on .Format.
                zakupVat.REJESTR = new XmlCDataSectionDoCSV("\\ZKP\\" + ZnajdzNumeracjeWg(dr["filia_id"].ToInt(), dr["EdRej"].ToString().ToCharArray()[0]));
                // DateTime.Parse reads each date with the current culture. An empty TerminPlatn or
                // DataMag therefore throws FormatException and stops the whole export.
                zakupVat.DATA_WYSTAWIENIA = new XmlCDataSectionDoCSV(DateTime.Parse(dr["Data"].ToString()).ToShortDateString());
                zakupVat.DATA_ZAKUPU = new XmlCDataSectionDoCSV(DateTime.Parse(dr["DataMag"].ToString()).ToShortDateString());
                zakupVat.DATA_WPLYWU = new XmlCDataSectionDoCSV(DateTime.Parse(dr["DataOper"].ToString()).ToShortDateString());
                zakupVat.TERMIN = new XmlCDataSectionDoCSV(DateTime.Parse(dr["TerminPlatn"].ToString()).ToShortDateString());
                zakupVat.NUMER = new XmlCDataSectionDoCSV(dr["NrPelny"].ToString());

                // The comparison uses the whole EdRej string, so only an exact "K" marks the
                // document as a correction and triggers the source-document lookup below.
                bool wartoscKorekty = dr["EdRej"].ToString().CompareTo("K") == 0;

                if (wartoscKorekty == true)
                {
                    zakupVat.KOREKTA = "nie";
                    ZWDokument dok = new ZWDokument();
                    // Each returned string is one pipe-separated source record. Field 14 of each
                    // is collected, and the distinct values are joined into KOREKTA_NUMER.
                    String[] korekty = dok.ZwrocDaneZrodloweDokumentuZD(dr["Id_Dok"].ToInt());
                    

                    StringBuilder buildKorekta = new StringBuilder();
                    List<string> distincKorekta = new List<string>();
                    string tmp = String.Empty;
                    foreach (string s in korekty)
                    {
                        // Split never fails, so the catch only sees the IndexOutOfRangeException
                        // of a record with fewer than 15 fields. The finally adds either the field
                        // or the placeholder text, so every record contributes one value.
                        try
                        {
                            tmp = (s.Split('|'))[14];
                        }
                        catch (Exception)
                        {
                            tmp = "NULLNULLNULL";
                        }
                        finally
                        {
                            distincKorekta.Add(tmp);
                        }            
                    }

                    // Distinct keeps first-seen order. For example, records giving "A", "A" and
                    // one short record give "A,NULLNULLNULL,".
                    foreach (string s in distincKorekta.Distinct())
                    {
                        buildKorekta.Append(s).Append(',');
                    }

                    // The trailing comma is removed here. With no source records the builder stays
                    // empty and KOREKTA_NUMER becomes an empty section.
                    if (buildKorekta.Length > 0)
                    {
                        buildKorekta.Remove(buildKorekta.Length - 1, 1);
                    }
                    zakupVat.KOREKTA_NUMER = new XmlCDataSectionDoCSV(buildKorekta.ToString());
                }
                else
                {
                    zakupVat.KOREKTA = "0";
                    zakupVat.KOREKTA_NUMER = new XmlCDataSectionDoCSV(String.Empty);
                }

                zakupVat.WEWNETRZNA = "0";
                zakupVat.FISKALNA = "0";
                zakupVat.DETALICZNA = "0";

                // Only "N" maps to "0"; "W" and every other value, an empty one included, give
                // "nie".
                switch (dr["Eksport"].ToString())
                {
                    case "N":
                        zakupVat.EKSPORT = "0";
                        break;
                    case "W":
                        zakupVat.EKSPORT = "nie";
                        break;
                    default:
                        zakupVat.EKSPORT = "nie";
                        break;
                }

                zakupVat.FINALNY = "0";
                // IDENTYFIKATOR_KSIEGOWY is given the same section object as NUMER, not a copy, so
                // both fields always carry the full document number.
                zakupVat.IDENTYFIKATOR_KSIEGOWY = zakupVat.NUMER;
                zakupVat.TYP_PODMIOTU = "kontrahent";
                zakupVat.PODMIOT = new XmlCDataSectionDoCSV(dr["AkronimKnt"].ToString());
                zakupVat.PODMIOT_ID = new XmlCDataSectionDoCSV(dr["Knt_Id"].ToString());
                zakupVat.NAZWA1 = new XmlCDataSectionDoCSV(dr["NazwaKnt"].ToString());
                zakupVat.NAZWA2 = new XmlCDataSectionDoCSV();
                zakupVat.NAZWA3 = new XmlCDataSectionDoCSV();
                // NIP_KRAJ gets the code derived from the country name, while KRAJ below keeps the
                // name as read from the row.
                zakupVat.NIP_KRAJ = new XmlCDataSectionDoCSV(SkrocNazweKraju(dr["Kraj"].ToString()));
                zakupVat.NIP = new XmlCDataSectionDoCSV(dr["Nip"].ToString());
                zakupVat.KRAJ = new XmlCDataSectionDoCSV(dr["Kraj"].ToString());
                zakupVat.WOJEWODZTWO = new XmlCDataSectionDoCSV(dr["Region"].ToString());
                zakupVat.POWIAT = new XmlCDataSectionDoCSV(dr["sad_MiejRejNazwa"].ToString());
                zakupVat.GMINA = new XmlCDataSectionDoCSV(string.Empty);
                zakupVat.ULICA = new XmlCDataSectionDoCSV(dr["Ulica"].ToString());
                zakupVat.NR_DOMU = new XmlCDataSectionDoCSV(string.Empty);
                zakupVat.NR_LOKALU = new XmlCDataSectionDoCSV(string.Empty);
                zakupVat.MIASTO = new XmlCDataSectionDoCSV(dr["Miasto"].ToString());
                zakupVat.KOD_POCZTOWY = new XmlCDataSectionDoCSV(dr["KodP"].ToString());
                zakupVat.POCZTA = new XmlCDataSectionDoCSV(string.Empty);
                zakupVat.DODATKOWE = new XmlCDataSectionDoCSV(string.Empty);
                zakupVat.ROLNIK = "0";
                zakupVat.OPIS = new XmlCDataSectionDoCSV(string.Empty);
                zakupVat.FORMA_PLATNOSCI = new XmlCDataSectionDoCSV(dr["NazwaFormy"].ToString());
                zakupVat.FORMA_PLATNOSCI_ID = new XmlCDataSectionDoCSV(dr["TypP"].ToString());
                zakupVat.DEKLARACJA_VAT7 = new XmlCDataSectionDoCSV();
                zakupVat.DEKLARACJA_VATUE = new XmlCDataSectionDoCSV("0");
                zakupVat.WALUTA = new XmlCDataSectionDoCSV(dr["Symbol"].ToString());
                zakupVat.KURS_WALUTY = new XmlCDataSectionDoCSV("KURS PLN");
                // The document's rate goes into NOTOWANIE_WALUTY_ILE with 1 as the other side of
                // the quotation. The second rate set below is fixed at 1 to 1.
                zakupVat.NOTOWANIE_WALUTY_ILE = dr["Kurs"].ToDecimal();
                zakupVat.NOTOWANIE_WALUTY_ZA_ILE = decimal.One;
                // An empty DataKursu leaves both rate dates blank. Otherwise the value is parsed
                // with the current culture and shortened to a date.
                zakupVat.DATA_KURSU = (dr["DataKursu"].ToString().CompareTo(String.Empty) == 0)
                                          ? new XmlCDataSectionDoCSV(string.Empty)
                                          : new XmlCDataSectionDoCSV(DateTime.Parse(dr["DataKursu"].ToString()).ToShortDateString());
                zakupVat.KURS_DO_KSIEGOWANIA = "0";
                zakupVat.KURS_WALUTY_2 = new XmlCDataSectionDoCSV("kurs PLN");
                zakupVat.NOTOWANIE_WALUTY_ILE_2 = decimal.One;
                zakupVat.NOTOWANIE_WALUTY_ZA_ILE_2 = decimal.One;
                zakupVat.DATA_KURSU_2 = (dr["DataKursu"].ToString().CompareTo(String.Empty) == 0)
                                            ? new XmlCDataSectionDoCSV(string.Empty)
                                            : new XmlCDataSectionDoCSV(DateTime.Parse(dr["DataKursu"].ToString()).ToShortDateString());
                zakupVat.PLATNOSC_VAT_W_PLN = "0";
                zakupVat.AKCYZA_NA_WEGIEL = decimal.Zero;
                zakupVat.AKCYZA_NA_WEGIEL_KOLUMNA_KPR = "akcyza";

                decimal netto = 0;
                decimal vat = 0;
                decimal netto_pln = 0;

                zakupVat.POZYCJE = new ListEksportCSV<PozycjaZakup>();
                // Positions are computed from the document's lines with a zero currency value, the
                // document rate, correction flag EdRej "K", and true to choose
                // PrzeliczanieDok.Wydruk. netto and vat come back as the gross sums in document
                // currency and in PLN, and netto_pln as the rounded sum of unit cost times
                // quantity.
                zakupVat.POZYCJE.AddRange(ZwrocPozycjeWFn_Zakup(int.Parse(zakupVat.ID_ZRODLA.ToString()), dr["EdRej"].ToString(), decimal.Zero, dr["Kurs"].ToDecimal(), (dr["EdRej"].ToString() == "K"), out netto, out vat, out netto_pln, true));

                //wymagane pola
                zakupVat.KWOTYDODATKOWE = new ListEksportCSV<PozycjaKd>();

                zakupVat.PLATNOSCI = new ListEksportCSV<Platnosc>();
                //jeżeli płatności mają pochodzić z dokumentów, generujemy je na podstawie dokumentu
                if (platnosciZDokumetow)
                {
                    // One payment is made from the negated totals. ZwrocPlatnosci stores absolute
                    // values, so the sign is dropped, and the direction comes only from the last
                    // argument: "wpłata" for a correction and "wypłata" otherwise.
                    List<Platnosc> p = ZwrocPlatnosci(zakupVat.DATA_KURSU, zakupVat.FORMA_PLATNOSCI, zakupVat.ID_ZRODLA, zakupVat.KURS_WALUTY, -netto, -vat, zakupVat.NOTOWANIE_WALUTY_ILE, zakupVat.NOTOWANIE_WALUTY_ZA_ILE, zakupVat.TERMIN, zakupVat.WALUTA, dr["EdRej"].ToString() == "K" ? "wpłata" : "wypłata");
                    zakupVat.PLATNOSCI.AddRange(p);
                }
                else
                {
                    // Settlement payments are matched by document id. A document with no
                    // settlement rows keeps the empty list assigned above.
                    if (platnosciZakupy.ContainsKey(dr["Id_Dok"].ToInt()))
                    {
                        zakupVat.PLATNOSCI.AddRange(platnosciZakupy[dr["Id_Dok"].ToInt()]);
                    }
                }


                // Each purchase gets exactly one attribute. It carries UWAGI for a correction and
                // the report description for any other document.
                Atrybut atryb = new Atrybut
                                    {
                                        KOD_ATR = new XmlCDataSectionDoCSV("EQ_OBName"),
                                        WARTOSC = new XmlCDataSectionDoCSV(dr["EdRej"].ToString() == "K"
                                                                               ? dr["UWAGI"].ToString()
                                                                                 : dr["OpisDoRaportuKwotowego"].ToString())
                                    };
                zakupVat.ATRYBUTY = new ListEksportCSV<Atrybut>();
                zakupVat.ATRYBUTY.Add(atryb);

                rejestrZakup.Add(zakupVat);
                progressDuzy.Krok();
            }
            return rejestrZakup;

        }

        /// <summary>
        /// Finds the branch's numbering list, takes the first entry whose document type equals
        /// edrej, and returns the part of its Format matched by the pattern, or an empty string
        /// when nothing matches. An unknown branch throws KeyNotFoundException, and an unknown type
        /// throws on the null Find result.
        /// </summary>
        private String ZnajdzNumeracjeWg(int filia, char edrej)
        {
            Regex rgf = new Regex("F[K|F|Z][B|S|K][A-z/]+/d+(//d+)?");
            String x = rgf.Match(_numeracje[filia].Find(e => e.Rodzaj_dok == edrej).Format).Value;


            return x;
        }

        /// <summary>
        /// Metoda eksportuje kartotekę kontrahentów
        /// </summary>
        /// <param name="progressDuzy"></param>
        /// <returns></returns>
        public List<Kontrahent> ZwrocKontrahentow(FmProgressDuzy progressDuzy)
        {
            List<Kontrahent> lkont = new List<Kontrahent>();
            ZWImportEksport zwe = new ZWImportEksport();
            // One query returns the contractors for the export range. Each row is turned into a
            // full contractor node with its address, correspondence address and one group.
            DataTable dt = zwe.EksportCdnOptimaKontrahent(_dataOd, _dataDo);

            progressDuzy.ZmienTekst(_komunikaty.ZwrocTekst(1870));
            progressDuzy.UstawZakres(dt.Rows.Count);


            foreach (DataRow dr in dt.Rows)
            {
                // A cancel returns the contractors built so far, without the fixed contractor that
                // is appended after the loop.
                if (progressDuzy.Anuluj)
                {
                    return lkont;
                }

                Kontrahent kon = new Kontrahent();

                kon.ID_ZRODLA = new XmlCDataSectionDoCSV(dr["Knt_GidNumer"].ToString());
                kon.AKRONIM = new XmlCDataSectionDoCSV(dr["KNT_Akronim"].ToString());
                kon.ZEZWOLENIE = new XmlCDataSectionDoCSV(string.Empty);
                kon.OPIS = new XmlCDataSectionDoCSV(dr["Knt_Uwagi"].ToString());
                // CHRONIONY is "1" only when the priority column is exactly "1". The same column
                // is parsed as the maximum delay further down.
                kon.CHRONIONY = dr["Knt_Priorytet"].ToString().CompareTo("1") == 0 ? "1" : "0";

                int typKontrahenta;

                // A non-numeric type falls back to 3, which matches the default branch. Any value
                // other than 1 or 2 therefore gives supplier and recipient, for example an empty
                // type or 7.
                Boolean czyLiczba = int.TryParse(dr["Knt_KntTyp"].ToString(), out typKontrahenta);
                if (czyLiczba == false)
                {
                    typKontrahenta = 3;
                }

                switch (typKontrahenta)
                {
                    case 1:
                        kon.RODZAJ = Kontrahent.Typ.DOSTAWCA;
                        break;
                    case 2:
                        kon.RODZAJ = Kontrahent.Typ.ODBIORCA;
                        break;
                    case 3:
                        kon.RODZAJ = Kontrahent.Typ.DOSTAWCA_ODBIORCA;
                        break;
                    default:
                        kon.RODZAJ = Kontrahent.Typ.DOSTAWCA_ODBIORCA;
                        break;
                }

                // Every country code other than AE and AL, including an empty one, leaves the
                // contractor domestic.
                var kraj = dr["Knt_KodKr"].ToString();
                switch (kraj)
                {
                    case "PL":
                        kon.EKSPORT = Kontrahent.RodzajKraj.KRAJOWY;
                        break;
                    case "AE":
                        kon.EKSPORT = Kontrahent.RodzajKraj.POZAUNIJNY;
                        break;
                    case "AL":
                        kon.EKSPORT = Kontrahent.RodzajKraj.WEWNATRZUNIJNY;
                        break;
                    default://główny to krajowy
                        kon.EKSPORT = Kontrahent.RodzajKraj.KRAJOWY;
                        break;
                }

                // Only a status of exactly "1" gives FINALNY "0"; an empty or any other status
                // gives "1".
                kon.FINALNY = dr["Knt_Status"].ToString().CompareTo("1") == 0 ? "0" : "1"; //klient finalny to odbiorca
                kon.PLATNIK_VAT = null;
                kon.MEDIALNY = null;
                kon.POWIAZANY_UOV = null;
                // A blocked contractor ("1") gives NIEAKTYWNY "1", and any other value gives "0".
                kon.NIEAKTYWNY = dr["Knt_Zablokowany"].ToString() == "1" ? "1" : "0";
                kon.ROLNIK = null;
                kon.KONTOODB = null;
                kon.KONTODOST = null;
                kon.KATEGORIA_ID = null;
                kon.FORMA_PLATNOSCI = new XmlCDataSectionDoCSV(dr["Knt_FormaPlatnosci"].ToString());
                kon.FORMA_PLATNOSCI_ID = new XmlCDataSectionDoCSV(dr["TypPlatnosci"].ToString());

                // Int32.Parse throws FormatException on an empty or non-numeric priority, so one
                // bad row stops the export of all contractors.
                kon.MAX_ZWLOKA = Int32.Parse(dr["Knt_Priorytet"].ToString());

                kon.CENY = "Cena v2";

                Decimal dec;
                // A limit that does not parse counts as zero. For example, "1500.00" under a
                // culture with a dot decimal separator gives 1500 and JEST_LIMIT_KREDYTU "1",
                // while zero or unparseable text gives "0".
                decimal? limit = decimal.TryParse(dr["Knt_Limit"].ToString(), out dec) ? dec : decimal.Zero;
                kon.JEST_LIMIT_KREDYTU = limit != 0 ? "1" : "0";

                kon.LIMIT_KREDYTU = limit;
                kon.NIE_PODLEGA_ROZLICZENIU = null;
                kon.UPUST = null;
                kon.INFORMACJE = null;
                kon.INDYWIDUALNY_TERMIN = null;
                kon.TERMIN = null;
                kon.KAUCJE_PLATNOSCI = null;
                kon.KAUCJE_TERMIN = null;
                kon.KOD_TRANSAKCJI = null;

                string blokada = dr["Knt_BlokadaDokumentow"].ToString();
                // Any blocking value other than the exact text "brak", an empty one included, sets
                // BLOKADA_DOKUMENTOW to "1".
                kon.BLOKADA_DOKUMENTOW = blokada.CompareTo("brak") == 0 ? "0" : "1";
                kon.ODBIORCA = null;
                kon.ODBIORCA_ID = null;

                // The flag compares the raw text, so only exactly "0.00" gives "0". The value on
                // the next line uses decimal.Parse, which throws for a limit that TryParse above
                // treated as zero.
                kon.LIMIT_PRZETERMINOWANY = dr["Knt_Limit"].ToString() == "0.00" ? "0" : "1";
                kon.LIMIT_PRZETERMINOWANY_WARTOSC = decimal.Parse(dr["Knt_Limit"].ToString());

                //wymagane pola

                kon.OPIEKUN = new Opiekun();
                // Convert.ToInt32 throws when the id text is not an integer. The id drives both
                // the address and the correspondence address lookups below.
                Int32 idKNT = Convert.ToInt32(dr["Knt_GidNumer"].ToString());

                kon.OPIEKUN = null;

                kon.ADRESY = new ListEksportCSV<Adres>();
                String krajIso;
                // ZwrocAdresy and ZwrocAdresKorespondencyjny each fetch the same contact string,
                // so every contractor costs two data calls. krajIso comes from the main address
                // and is "PL" when no data exists.
                kon.ADRESY.AddRange(ZwrocAdresy(idKNT, out krajIso));
                kon.ADRES_KORESPONDENCYJNY = ZwrocAdresKorespondencyjny(idKNT);
                kon.KRAJ_ISO = new XmlCDataSectionDoCSV(krajIso);

                kon.GRUPY = new ListEksportCSV<Grupa>();
                // Every contractor receives one group whose name is an empty section.
                kon.GRUPY.AddRange(ZwrocGrupuKontrahentow());

                kon.PRZEDSTAWICIELE = new ListEksportCSV<Przedstawiciel>();
                kon.ODBIORCY = new ListEksportCSV<OdbiorcaOdb>();
                kon.ATRYBUTY = new ListEksportCSV<Atrybut>();
                kon.KNT_RACHUNKI = new ListEksportCSV<KntRachunek>();


                lkont.Add(kon);
                progressDuzy.Krok();
            }

            // This contractor with id 100 is appended after the loop even when the query returned
            // no rows. The sales register points retail documents at it, so the contractor list
            // and the register stay consistent unless the loop was cancelled.
            Kontrahent kobsluga = new Kontrahent
                                      {
                                          ID_ZRODLA = new XmlCDataSectionDoCSV("100"),
                                          AKRONIM = new XmlCDataSectionDoCSV("SELROTRO"),
                                          OPIS = new XmlCDataSectionDoCSV("KONTRAHENT T.I.S."),
                                          ZEZWOLENIE = new XmlCDataSectionDoCSV(),
                                          CHRONIONY = "0",
                                          RODZAJ = Kontrahent.Typ.ODBIORCA,
                                          EKSPORT = Kontrahent.RodzajKraj.KRAJOWY,
                                          FINALNY = "1",
                                          PLATNIK_VAT = null,
                                          MEDIALNY = null,
                                          POWIAZANY_UOV = null,
                                          NIEAKTYWNY = "0",
                                          ROLNIK = null,
                                          KONTOODB = null,
                                          KONTODOST = null,
                                          KATEGORIA_ID = null,
                                          FORMA_PLATNOSCI = null,
                                          FORMA_PLATNOSCI_ID = null,
                                          CENY = "Cena v2",
                                          JEST_LIMIT_KREDYTU = "0",
                                          LIMIT_KREDYTU = 0,
                                          NIE_PODLEGA_ROZLICZENIU = null,
                                          UPUST = null,
                                          INFORMACJE = null,
                                          INDYWIDUALNY_TERMIN = null,
                                          TERMIN = null,
                                          KAUCJE_PLATNOSCI = null,
                                          KAUCJE_TERMIN = null,
                                          KOD_TRANSAKCJI = null,
                                          BLOKADA_DOKUMENTOW = "0",
                                          ODBIORCA = null,
                                          ODBIORCA_ID = null,
                                          LIMIT_PRZETERMINOWANY = "0",
                                          OPIEKUN = null,
                                          ADRESY = new ListEksportCSV<Adres>(),
                                          ADRES_KORESPONDENCYJNY = new AdresKorespondencyjny(),
                                          KRAJ_ISO = new XmlCDataSectionDoCSV(),
                                          GRUPY = new ListEksportCSV<Grupa>(),
                                          PRZEDSTAWICIELE = new ListEksportCSV<Przedstawiciel>(),
                                          ODBIORCY = new ListEksportCSV<OdbiorcaOdb>(),
                                          ATRYBUTY = new ListEksportCSV<Atrybut>(),
                                          KNT_RACHUNKI = new ListEksportCSV<KntRachunek>()
                                      };
            lkont.Add(kobsluga);
            return lkont;
        }

        /// <summary>
        /// Metoda zwraca dokumenty inne rozchodowe
        /// </summary>
        /// <param name="progressDuzy"></param>
        /// <returns></returns>
        public List<DokumentInnyRozchod> ZwrocDokumentyInneRozchod(FmProgressDuzy progressDuzy)
        {
            List<DokumentInnyRozchod> innyRozchod = new List<DokumentInnyRozchod>();
            ZWImportEksport zwe = new ZWImportEksport();

            // The same sales query as the VAT register is used, but with type "W". Each row
            // becomes one other-outgoing document with its positions.
            DataTable dok = zwe.EksportCDNOPtimaSprzedaz(_dataOd, _dataDo, "W");

            progressDuzy.UstawZakres(dok.Rows.Count);
            progressDuzy.ZmienTekst(_komunikaty.ZwrocTekst(1884)); //DokumentyInneRozchod

            foreach (DataRow dr in dok.Rows)
            {
                if (progressDuzy.Anuluj)
                {
                    return innyRozchod;
                }

                // wartoscFiskalna is false only when Rozliczony is exactly "anulowany". It decides
                // which amount columns ZwrocListePozycjInnychRozchodow sums for this document.
                bool wartoscFiskalna = ((dr["Rozliczony"].ToString()).CompareTo("anulowany") == 0 ? 0 : 1) != 0;

                // SYMBOL_DOKUMENTU is the first slash-enclosed code in NrPelny that starts with P,
                // Z, S or K and has at most one more capital, slashes kept. For example, "12/SK/A"
                // gives "/SK/", and no match gives an empty section. Issue, operation and receipt
                // dates all take the document date.
                DokumentInnyRozchod irt = new DokumentInnyRozchod
                                              {
                                                  ID_ZRODLA = new XmlCDataSectionDoCSV(dr["Id_Dok"].ToString()),
                                                  SYMBOL_DOKUMENTU = new XmlCDataSectionDoCSV((new Regex(@"/[PZSK][A-Z]?/"))
                                                                                                  .Match(
                                                                                                      (dr[
                                                                                                          "NrPelny"].
                                                                                                           ToString())).
                                                                                                  Value),
                                                  DATA_WYSTAWIENIA =
                                                      new XmlCDataSectionDoCSV(
                                                      (dr["Data"]).ToDateTime().ToShortDateString()),
                                                  DATA_OPERACJI =
                                                      new XmlCDataSectionDoCSV(
                                                      (dr["Data"]).ToDateTime().ToShortDateString()),
                                                  DATA_WPLYWU =
                                                      new XmlCDataSectionDoCSV(
                                                      (dr["Data"]).ToDateTime().ToShortDateString()),
                                                  NUMER =
                                                      new XmlCDataSectionDoCSV(dr["NrPelny"].ToString()),
                                                  REJESTR =
                                                      new XmlCDataSectionDoCSV("\\WZ\\" +
                                                      ZnajdzNumeracjeWg(dr["filia_id"].ToInt(), dr["EdRej"].ToString().ToCharArray()[0])),
                                                  TYP_PODMIOTU = "kontrahent",
                                                  PODMIOT =
                                                      new XmlCDataSectionDoCSV(dr["AkronimKnt"].ToString()),
                                                  PODMIOT_ID =
                                                      new XmlCDataSectionDoCSV(dr["Knt_Id"].ToString()),
                                                  NAZWA1 =
                                                      new XmlCDataSectionDoCSV(dr["NazwaKnt"].ToString()),
                                                  NAZWA2 = new XmlCDataSectionDoCSV(),
                                                  NAZWA3 = new XmlCDataSectionDoCSV(),
                                                  NIP_KRAJ =
                                                      new XmlCDataSectionDoCSV(
                                                      SkrocNazweKraju(dr["Kraj"].ToString())),
                                                  NIP = new XmlCDataSectionDoCSV(dr["Nip"].ToString()),
                                                  KRAJ = new XmlCDataSectionDoCSV(dr["Kraj"].ToString()),
                                                  WOJEWODZTWO =
                                                      new XmlCDataSectionDoCSV(dr["Region"].ToString()),
                                                  POWIAT =
                                                      new XmlCDataSectionDoCSV(
                                                      dr["sad_MiejRejNazwa"].ToString()),
                                                  GMINA = new XmlCDataSectionDoCSV(),
                                                  ULICA =
                                                      new XmlCDataSectionDoCSV(dr["Ulica"].ToString()),
                                                  NR_DOMU = new XmlCDataSectionDoCSV(),
                                                  NR_LOKALU = new XmlCDataSectionDoCSV(),
                                                  MIASTO =
                                                      new XmlCDataSectionDoCSV(dr["Miasto"].ToString()),
                                                  KOD_POCZTOWY =
                                                      new XmlCDataSectionDoCSV(dr["KodP"].ToString()),
                                                  POCZTA = new XmlCDataSectionDoCSV(),
                                                  OPIS =
                                                      new XmlCDataSectionDoCSV(dr["OpisDoWydr"].ToString())
                                              };

                decimal netto = 0;
                decimal vat = 0;
                irt.POZYCJE = new ListEksportCSV<PozycjaInnyRozchod>();
                // netto and vat come back as the sums over the document's positions. KWOTA_RAZEM
                // receives the first sum and KWOTA_RAZEM_PLN the second, exactly as returned.
                irt.POZYCJE.AddRange(ZwrocListePozycjInnychRozchodow((int.Parse(irt.ID_ZRODLA.ToString())), out netto, out vat, wartoscFiskalna, dr["Data"].ToDateTime()));
                irt.KWOTA_RAZEM = netto;
                irt.KWOTA_RAZEM_PLN = vat;
                irt.WALUTA = new XmlCDataSectionDoCSV("PLN");
                irt.KURS_WALUTY = new XmlCDataSectionDoCSV("kurs PLN");
                irt.NOTOWANIE_WALUTY_ILE = decimal.One;
                // DATA_KURSU reuses the issue-date section object, so the rate date always equals
                // the document date.
                irt.DATA_KURSU = irt.DATA_WYSTAWIENIA;
                irt.KONTROLA_SUMY = "0";
                irt.GENERACJA_PLATNOSCI = "0";


                innyRozchod.Add(irt);

            }
            return innyRozchod;
        }

        /// <summary>
        /// Metoda zwraca rejestr sprzedaży VAT
        /// </summary>
        /// <param name="progressDuzy"></param>
        /// <param name="PlatnosciZDokumentow"></param>
        /// <returns></returns>
        public List<RejestrSprzedazyVat> ZwrocRejestrSprzedazyVAT(FmProgressDuzy progressDuzy, bool PlatnosciZDokumentow)
        {
            List<RejestrSprzedazyVat> lrsv = new List<RejestrSprzedazyVat>();
            ZWImportEksport zwe = new ZWImportEksport();

            // Type "F" selects the sales documents. Their ids are chunked the same way as
            // purchases, so the settlement query runs once per chunk.
            DataTable sp = zwe.EksportCDNOPtimaSprzedaz(_dataOd, _dataDo, "F");
            String[] idDok = ZwrocIdDokumentowZListyId(sp);


            // The default direction here is "wypłata", kept for positive settlement amounts and
            // flipped to "wpłata" for zero or negative ones.
            Dictionary<int, List<Platnosc>> platnosciSprzedaz = ZwrocSlownikPlatnosci_ZakupuLubSprzedaz(idDok, "wypłata", string.Empty);

            List<FormaPlatnosci> formyP = ZwrocFormyPlatnosci();

            progressDuzy.UstawZakres(sp.Rows.Count);
            progressDuzy.ZmienTekst(_komunikaty.ZwrocTekst(1867));

            foreach (DataRow dr in sp.Rows)
            {
                // A cancel returns the registers completed so far. ZwrocPlatnosci(progress, ...)
                // then only sees payments of those registers.
                if (progressDuzy.Anuluj)
                {
                    return lrsv;
                }


                //nie fiskalny
                bool wartoscFiskalna = (dr["Rozliczony"].ToString().CompareTo("anulowany") == 0 ? 0 : 1) != 0;
                //paragon
                bool detaliczny = string.IsNullOrEmpty(dr["Knt_Id"].ToString()) || (dr["EdRej"].ToString().CompareTo("0") == 0) ||
                                  (dr["EdRej"].ToString().CompareTo("R") == 0) || (dr["Knt_Status"].ToString().CompareTo("W") == 0);

                // A document is retail when it has no contractor id, EdRej is "0" or "R", or the
                // contractor status is "W". KOREKTA is "1" for EdRej "K" or "R", and FISKALNA is
                // "1" only for "anulowany". For example, a row with Knt_Id 57 and status "W" is
                // retail, so it is exported without that contractor's data.
                RejestrSprzedazyVat resDok = new RejestrSprzedazyVat
                                                 {
                                                     ID_ZRODLA = new XmlCDataSectionDoCSV(dr["Id_Dok"].ToString()),
                                                     MODUL = "SD",
                                                     REJESTR =
                                                         new XmlCDataSectionDoCSV("\\SPR_VAT\\" +
                                                         ZnajdzNumeracjeWg(dr["filia_id"].ToInt(), dr["EdRej"].ToString().ToCharArray()[0])),
                                                     DATA_WYSTAWIENIA =
                                                         new XmlCDataSectionDoCSV(
                                                         dr["Data"].ToDateTime().ToShortDateString()),
                                                     DATA_SPRZEDAZY =
                                                         new XmlCDataSectionDoCSV(
                                                         dr["DataSprzVAT"].ToDateTime().ToShortDateString()),
                                                     TERMIN =
                                                         new XmlCDataSectionDoCSV(
                                                         dr["Termin"].ToDateTime().ToShortDateString()),
                                                     NUMER = new XmlCDataSectionDoCSV(dr["NrPelny"].ToString()),
                                                     KOREKTA = dr["EdRej"].ToString().CompareTo("K") == 0 || dr["EdRej"].ToString().CompareTo("R") == 0 ? "1" : "0",
                                                     WEWNETRZNA = "0",
                                                     FISKALNA =
                                                         dr["Rozliczony"].ToString().CompareTo("anulowany") == 0 ? "1" : "0",
                                                     DETALICZNA = detaliczny ? "1" : "0"
                                                 };

                // KOREKTA_NUMER is read from NrKorKaucji only when KOREKTA is "1", that is for
                // EdRej "K" or "R". All other documents get an empty section.
                resDok.KOREKTA_NUMER = resDok.KOREKTA.CompareTo("1") == 0
                                           ? new XmlCDataSectionDoCSV(dr["NrKorKaucji"].ToString())
                                           : new XmlCDataSectionDoCSV(string.Empty);

                // "N" and any unlisted or empty value give domestic, "W" outside the EU, and "V"
                // within the EU.
                switch (dr["Eksport"].ToString())
                {
                    case "N":
                        resDok.EKSPORT = Kontrahent.RodzajKraj.KRAJOWY;
                        break;
                    case "W":
                        resDok.EKSPORT = Kontrahent.RodzajKraj.POZAUNIJNY;
                        break;
                    case "V":
                        resDok.EKSPORT = Kontrahent.RodzajKraj.WEWNATRZUNIJNY;
                        break;
                    default:
                        resDok.EKSPORT = Kontrahent.RodzajKraj.KRAJOWY;
                        break;
                }

                resDok.FINALNY = (dr["Knt_Status"].ToString().CompareTo("W") == 0) && !detaliczny ? "0" : "1";
                resDok.IDENTYFIKATOR_KSIEGOWY = new XmlCDataSectionDoCSV(dr["NrPelny"].ToString());

                resDok.TYP_PODMIOTU = new XmlCDataSectionDoCSV("kontrahent");
                // Retail documents are exported against the fixed contractor "SELROTRO" with id
                // "100", which ZwrocKontrahentow appends to the contractor list.
                resDok.PODMIOT =
                    detaliczny
                        ? new XmlCDataSectionDoCSV("SELROTRO")
                        : new XmlCDataSectionDoCSV(dr["AkronimKnt"].ToString());
                resDok.PODMIOT_ID = detaliczny
                                       ? new XmlCDataSectionDoCSV("100")
                                       : new XmlCDataSectionDoCSV(dr["Knt_Id"].ToString());
                resDok.NAZWA1 = detaliczny
                                   ? new XmlCDataSectionDoCSV("SELROTRO")
                                   : new XmlCDataSectionDoCSV(dr["NazwaKnt"].ToString());
                resDok.NAZWA2 = new XmlCDataSectionDoCSV();
                resDok.NAZWA3 = new XmlCDataSectionDoCSV();
                // For retail documents the address block is blank, apart from the fixed code "PL"
                // and country name "Polska". The NIP is an empty section, so no contractor
                // identification is written.
                resDok.NIP_KRAJ = detaliczny
                                     ? new XmlCDataSectionDoCSV("PL")
                                     : new XmlCDataSectionDoCSV(SkrocNazweKraju(dr["Kraj"].ToString()));

                resDok.NIP = detaliczny
                                 ? new XmlCDataSectionDoCSV()
                                 : new XmlCDataSectionDoCSV(dr["Nip"].ToString());
                resDok.KRAJ = detaliczny
                                 ? new XmlCDataSectionDoCSV("Polska")
                                 : new XmlCDataSectionDoCSV(dr["Kraj"].ToString());
                resDok.WOJEWODZTWO = detaliczny
                                        ? new XmlCDataSectionDoCSV()
                                        : new XmlCDataSectionDoCSV(dr["Region"].ToString());
                resDok.POWIAT = detaliczny
                                   ? new XmlCDataSectionDoCSV()
                                   : new XmlCDataSectionDoCSV(dr["sad_MiejRejNazwa"].ToString());
                resDok.GMINA = new XmlCDataSectionDoCSV();
                resDok.ULICA = detaliczny
                                  ? new XmlCDataSectionDoCSV()
                                  : new XmlCDataSectionDoCSV(dr["Ulica"].ToString());
                resDok.NR_DOMU = new XmlCDataSectionDoCSV();
                resDok.NR_LOKALU = new XmlCDataSectionDoCSV();
                resDok.MIASTO = detaliczny
                                   ? new XmlCDataSectionDoCSV()
                                   : new XmlCDataSectionDoCSV(dr["Miasto"].ToString());
                resDok.KOD_POCZTOWY = detaliczny
                                         ? new XmlCDataSectionDoCSV()
                                         : new XmlCDataSectionDoCSV(dr["KodP"].ToString());
                resDok.POCZTA = new XmlCDataSectionDoCSV();
                resDok.DODATKOWE = new XmlCDataSectionDoCSV();
                resDok.ROLNIK = new Rolnik();
                resDok.OPIS = new XmlCDataSectionDoCSV(dr["OpisDoWydr"].ToString());
                resDok.FORMA_PLATNOSCI = new XmlCDataSectionDoCSV(dr["NazwaFormy"].ToString());
                resDok.FORMA_PLATNOSCI_ID = new XmlCDataSectionDoCSV(dr["TypP"].ToString());
                resDok.DEKLARACJA_VAT7 = new XmlCDataSectionDoCSV(string.Empty);
                resDok.DEKLARACJA_VATUE = new XmlCDataSectionDoCSV(string.Empty);
                resDok.WALUTA = new XmlCDataSectionDoCSV((dr["Symbol"]).ToString());
                resDok.KURS_WALUTY = new XmlCDataSectionDoCSV("KURS PLN");
                // The document's Kurs fills both the primary and the second quotation, each with 1
                // as the other side, unlike purchases where the second set is fixed at 1 to 1.
                resDok.NOTOWANIE_WALUTY_ILE = dr["Kurs"].ToDecimal();
                resDok.NOTOWANIE_WALUTY_ZA_ILE = decimal.One;

                // Unlike purchases, an empty DataKursu falls back to the document date. Both rate
                // dates are therefore always filled for sales.
                resDok.DATA_KURSU = (dr["DataKursu"].ToString().CompareTo(String.Empty) == 0)
                                        ? new XmlCDataSectionDoCSV((dr["Data"].ToDateTime().ToShortDateString()))
                                        : new XmlCDataSectionDoCSV((dr["DataKursu"].ToDateTime().ToShortDateString()));

                resDok.KURS_DO_KSIEGOWANIA = "0";
                resDok.KURS_WALUTY_2 = new XmlCDataSectionDoCSV("kurs PLN");
                resDok.NOTOWANIE_WALUTY_ILE_2 = (dr["Kurs"]).ToDecimal();
                resDok.NOTOWANIE_WALUTY_ZA_ILE_2 = decimal.One;
                resDok.DATA_KURSU_2 = (dr["DataKursu"].ToString().CompareTo(String.Empty) == 0)
                                          ? new XmlCDataSectionDoCSV((dr["Data"].ToDateTime().ToShortDateString()))
                                          : new XmlCDataSectionDoCSV((dr["DataKursu"].ToDateTime().ToShortDateString()));
                resDok.PLATNOSC_VAT_W_PLN = "0";
                resDok.AKCYZA_NA_WEGIEL = decimal.Zero;
                resDok.AKCYZA_NA_WEGIEL_KOLUMNA_KPR = null;

                decimal netto = 0;
                decimal vat = 0;
                decimal neto_pln = 0;

                resDok.POZYCJE = new ListEksportCSV<PozycjaSprzedaz>();
                // The discount-aware document value WartDokWalutaBonus is given to every
                // DocumentLine. The correction flag is EdRej "K" or "R", and wartoscFiskalna
                // chooses PrzeliczanieDok.Wydruk for non-cancelled documents and brak for
                // cancelled ones.
                resDok.POZYCJE.AddRange(ZwrocPozycjeWFn_Sprzedaz(
                                                                  int.Parse(resDok.ID_ZRODLA.ToString()),
                                                                  dr["EdRej"].ToString(),
                                                                  dr["WartDokWalutaBonus"].ToDecimal(),
                                                                  dr["Kurs"].ToDecimal(),
                                                                  (dr["EdRej"].ToString() == "K" || dr["EdRej"].ToString() == "R"),
                                                                  out netto,
                                                                  out vat,
                                                                  out neto_pln,
                                                                  wartoscFiskalna));


                resDok.KWOTYDODATKOWE = new ListEksportCSV<PozycjaKd>();

                resDok.PLATNOSCI = new ListEksportCSV<Platnosc>();
                if (PlatnosciZDokumentow)
                {
                    // Totals are passed without negation, and ZwrocPlatnosci makes them absolute.
                    // The direction is "wypłata" when EdRej contains K or R, otherwise "wpłata",
                    // which is the reverse of the purchase mapping.
                    List<Platnosc> p =
                        ZwrocPlatnosci(resDok.DATA_KURSU, resDok.FORMA_PLATNOSCI, resDok.ID_ZRODLA, resDok.KURS_WALUTY, netto,
                                       vat, resDok.NOTOWANIE_WALUTY_ILE, resDok.NOTOWANIE_WALUTY_ZA_ILE, resDok.TERMIN,
                                    resDok.WALUTA, dr["EdRej"].ToString().IndexOfAny("KR".ToCharArray()) != -1 ? "wypłata" : "wpłata");

                    resDok.PLATNOSCI.AddRange(p);
                }
                else
                {
                    // Without document-based payments, settlements are matched by document id. A
                    // document with no settlement rows keeps an empty payment list.
                    if (platnosciSprzedaz.ContainsKey(dr["Id_Dok"].ToInt()))
                    {
                        resDok.PLATNOSCI.AddRange(platnosciSprzedaz[dr["Id_Dok"].ToInt()]);
                    }
                }

                // Sales registers carry an empty attribute list, while each purchase register gets
                // one attribute.
                resDok.ATRYBUTY = new ListEksportCSV<Atrybut>();
                lrsv.Add(resDok);
                progressDuzy.Krok();
            }
            return lrsv;

        }

        /// <summary>
        /// Zwraca numeracje dokumentów w techu, inicjalna
        /// </summary>
        /// <returns></returns>
        public List<DefinicjaDokumentu> ZwrocDefinicjeDokumentow()
        {
            List<DefinicjaDokumentu> defDok = new List<DefinicjaDokumentu>();
            ZWDokument zwdok = new ZWDokument();
            // This is the same numbering query the constructor uses. Here every row is considered,
            // not only those of the branches' registers.
            DataTable dt = zwdok.ZwrocNumeracjeDokumenty();

            // The shared dictionary must contain all seven letters used below. A missing one makes
            // the indexer throw KeyNotFoundException before any row is read.
            Dictionary<char, String> slownik = CLOgolne.SlownikRodzDokumentow();

            // Only these seven EdRej values produce definitions. Each maps to a class text and to
            // the display name from the shared dictionary.
            Dictionary<String, OpisTypuDokumentu> defDok1 =
                new Dictionary<string, OpisTypuDokumentu>
                    {
                        {"F", new OpisTypuDokumentu ("Sprzedaż",slownik['F'])},
                        {"K", new OpisTypuDokumentu ("Sprzedaż",slownik['K'])},
                        {"G", new OpisTypuDokumentu ("Sprzedaż",slownik['G'])},
                        {"T", new OpisTypuDokumentu ("Sprzedaż",slownik['T'])},
                        {"U", new OpisTypuDokumentu ("Sprzedaż",slownik['U'])},
                        {"Q", new OpisTypuDokumentu ("Sprzedaż TYP PYT",slownik['Q'])},
                        {"H", new OpisTypuDokumentu ("Przyjęcie Zewnętrzne",slownik['H'])}

                    };

            foreach (DataRow dr in dt.Rows)
            {
                DefinicjaDokumentu defDokTmp = new DefinicjaDokumentu();

                // Rows of other types are skipped. A type that occurs in several numbering rows
                // yields one definition per row, so duplicates are possible.
                if (!defDok1.ContainsKey(dr["edrej"].ToString()))
                {
                    continue;
                }
                defDokTmp.KLASA = defDok1[dr["edrej"].ToString()].Klasa;
                // SYMBOL is the first P, Z, S or K in EdShort plus the capital letter right after
                // it, if any. For example, "PZ/%n" gives "PZ", and no match gives an empty symbol.
                defDokTmp.SYMBOL =
                        new XmlCDataSectionDoCSV((new Regex(@"(?<numer>[PZSK])(?<symbol>[A-Z])?")).Match(
                            dr["EdShort"].ToString()).Value.Replace("/", String.Empty));

                defDokTmp.NAZWA = new XmlCDataSectionDoCSV(defDok1[dr["edrej"].ToString()].Nazwa);
                // NUMERACJA is a five-token template built by ZwrocNumer from the same EdShort
                // text.
                defDokTmp.NUMERACJA = new XmlCDataSectionDoCSV(ZwrocNumer((dr["EdShort"].ToString())));
                defDokTmp.SERIA_OPERATORA = "0";
                defDokTmp.NIEAKTYWNA = "0";
                defDok.Add(defDokTmp);
            }
            return defDok;
        }

        /// <summary>
        /// Builds a five-token numbering template from a format string. Each pattern that matches
        /// adds its token at the position of its first match, and the SortedDictionary orders the
        /// tokens by that position. Two patterns matching at the same position make Add throw
        /// ArgumentException.
        /// </summary>
        private String ZwrocNumer(String f)
        {
            SortedDictionary<Int32, String> sd = new SortedDictionary<Int32, string>();

            Regex numer = new Regex("(?<=/)[A-Z,/,$]{1,3}(?=/)");
            Regex rok = new Regex("(?<=/)[0-9]{2}(?=/)");
            Regex miesiac = new Regex("(?<=/)d{1,3}(?=/)");
            Regex licznik = new Regex("(d{1,5})(?![^/])");
            Regex identyfikator = new Regex("[A-Za-z],?.?(.+?)[$]");
            Regex format = new Regex("F[K|F|Z][B|S|K][A-z/]+/d+(//d+)?");

            if (identyfikator.IsMatch(f))
            {
                sd.Add(identyfikator.Match(f).Index, "%symbol");
            }

            if (format.IsMatch(f))
            {
                sd.Add(format.Match(f).Index, "%rejestr");
            }

            if (numer.IsMatch(f))
            {
                sd.Add(numer.Match(f).Index, "%numer");

            }
            if (rok.IsMatch(f))
            {
                sd.Add(rok.Match(f).Index, "%r");
            }

            if (miesiac.IsMatch(f))
            {
                sd.Add(miesiac.Match(f).Index, "%m");

            }

            if (licznik.IsMatch(f))
            {
                sd.Add(licznik.Match(f).Index, "%n");
            }

            StringBuilder x = new StringBuilder();
            IEnumerator<KeyValuePair<Int32, String>> enumask = sd.GetEnumerator();
            // Exactly five tokens are produced. With three matches, the result is those three
            // tokens in position order followed by "%roz%roz"; with none, it is "%roz" five times;
            // with six, the last by position is dropped.
            for (int i = 0; i < 5; i++)
            {
                if (enumask.MoveNext())
                {
                    x.Append(enumask.Current.Value);
                    continue;
                }
                x.Append("%roz");
            }
            return x.ToString();
        }

        /// <summary>
        /// Zwraca listę form płatności
        /// </summary>
        /// <returns></returns>
        public List<FormaPlatnosci> ZwrocFormyPlatnosci()
        {
            List<FormaPlatnosci> lformyPlatnosci = new List<FormaPlatnosci>();

            // The payment methods are queried again here rather than taken from the set the
            // constructor stored. Each one becomes a payment form in dictionary enumeration order.
            Dictionary<Int32, CLSposobPlatnosci> listaSposobPlatnosci = SposobPlatnosci.ZwrocSposobPlatnosci();

            foreach (KeyValuePair<Int32, CLSposobPlatnosci> frmPlt in listaSposobPlatnosci)
            {
                // The source number becomes the form id and the deferral becomes the term in days.
                // TYP comes from the flag checks in ZwrocTypPlatnosci, and the account is an empty
                // section.
                FormaPlatnosci tmpFormaPlatnosci = new FormaPlatnosci
                                                       {
                                                           ID_ZRODLA =
                                                               new XmlCDataSectionDoCSV(frmPlt.Value.NrSposobuPlatnosci.
                                                                                            ToString()),
                                                           NAZWA = new XmlCDataSectionDoCSV(frmPlt.Value.Nazwa),
                                                           TERMIN = frmPlt.Value.Odroczenie,
                                                           TYP = ZwrocTypPlatnosci(frmPlt.Value),
                                                           RACHUNEK = new XmlCDataSectionDoCSV()
                                                       };
                lformyPlatnosci.Add(tmpFormaPlatnosci);

            }
            return lformyPlatnosci;
        }

        /// <summary>
        /// The flags are checked in order and the first hit wins: cash 'T', then card 'T', then
        /// Rozliczenia 'F', then unlocked cash 'T'; anything else is "przelew". For example, a
        /// method with both cash and card set to 'T' becomes "gotówka".
        /// </summary>
        private String ZwrocTypPlatnosci(CLSposobPlatnosci sp)
        {
            String typPlatnosc;


            if (sp.Gotowka.CompareTo('T') == 0)
            {
                typPlatnosc = "gotówka";
            }
            else if (sp.KartaPlatnicza.CompareTo('T') == 0)
            {
                typPlatnosc = "karta";
            }
            else if (sp.Rozliczenia.CompareTo('F') == 0)//rozliczenia 
            {
                typPlatnosc = "gotówka";
            }
            else if (sp.OdblokowanyGotowka.CompareTo('T') == 0)
            {
                typPlatnosc = "gotówka";
            }
            else
            {
                typPlatnosc = "przelew";
            }

            return typPlatnosc;
        }

        /// <summary>
        /// Metoda zwraca waluty dla SK
        /// </summary>
        /// <returns></returns>
        public List<Waluta> ZwrocWaluty()
        {
            List<Waluta> plk = new List<Waluta>();

            // The currencies are queried again rather than taken from _waluty. The symbol fills
            // both SYMBOL and NAZWA, and Panstwo fills the country.
            Dictionary<Int32, CLWaluta> lwal = Waluty.ZwrocWaluty();

            foreach (KeyValuePair<Int32, CLWaluta> waluta in lwal)
            {
                Waluta wal = new Waluta
                                 {
                                     SYMBOL = new XmlCDataSectionDoCSV(waluta.Value.Symbol),
                                     NAZWA = new XmlCDataSectionDoCSV(waluta.Value.Symbol),
                                     KRAJ = new XmlCDataSectionDoCSV(waluta.Value.Panstwo)
                                 };
                plk.Add(wal);
            }
            return plk;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Metoda zawiera obsługe płatności dla kazdego dokumentu z kasy
        /// </summary>
        /// <param name="platnosci"></param>
        /// <param name="kierunekDomyslny"></param>
        /// <param name="kontoKasowe"></param>
        /// <param name="tabelaPlatnosci"></param>
        private static void DodajPlatnosciZTabeli(Dictionary<Int32, List<Platnosc>> platnosci, String kierunekDomyslny, String kontoKasowe, DataTable tabelaPlatnosci)
        {
            // This method adds every row of one settlement table to the shared dictionary. The
            // caller calls it once per id chunk, and all calls fill the same dictionary.
            for (int i = 0; i < tabelaPlatnosci.Rows.Count; i++)
            {
                List<Platnosc> tmpP;

                DataRow r = tabelaPlatnosci.Rows[i];
                // Rows are grouped by Id_Dok, creating a list on first sight. Repeated calls for
                // later chunks append to the same lists, and a document's settlements keep the
                // order of the query rows.
                Int32 idDoc = Convert.ToInt32(r["Id_Dok"]);
                if (platnosci.ContainsKey(idDoc))
                {
                    tmpP = platnosci[idDoc];
                }
                else
                {
                    tmpP = new List<Platnosc>();
                    platnosci.Add(idDoc, tmpP);
                }

                // Convert.ToDecimal throws on a DBNull amount. Only the sign of KwotaWal chooses
                // the direction; the KOD amount is only made absolute.
                decimal kwotaPlato = Convert.ToDecimal(r["KwotaWal"]);
                decimal kwotaSysplato = Convert.ToDecimal(r["KOD"]);

                // A positive amount keeps the default direction, and zero or negative flips it.
                // For example, default "wypłata" with -120 gives "wpłata" and amount 120, and both
                // amounts are then stored as absolute values.
                String kierunek = kwotaPlato > decimal.Zero ? kierunekDomyslny : (kierunekDomyslny == "wypłata" ? "wpłata" : "wypłata");

                kwotaPlato = Math.Abs(kwotaPlato);
                kwotaSysplato = Math.Abs(kwotaSysplato);


                Platnosc p = new Platnosc();
                p.ID_ZRODLA =
                    new XmlCDataSectionDoCSV(r["Id_Raz"].ToString());
                p.TERMIN_PLAT = new XmlCDataSectionDoCSV(
                        r["DataRozl"].ToDateTime().ToShortDateString());
                p.FORMA_PLATNOSCI_PLAT =
                    new XmlCDataSectionDoCSV(
                        r["NazwaSp"].ToString());
                p.FORMA_PLATNOSCI_ID_PLAT = r["typ_p"].ToString();

                p.KWOTA_PLAT = kwotaPlato;
                p.WALUTA_PLAT = new XmlCDataSectionDoCSV(r["WalutaSym"].ToString());
                p.KURS_WALUTY_PLAT = new XmlCDataSectionDoCSV("kurs PLN");
                // The row's rate is stored against 1 as the other side, and the rate date is the
                // document date from DataDok, not the settlement date.
                p.NOTOWANIE_WALUTY_ILE_PLAT = r["kurs"].ToDecimal();
                p.NOTOWANIE_WALUTY_ZA_ILE_PLAT = decimal.One;
                p.KWOTA_PLN_PLAT = kwotaSysplato;
                p.KIERUNEK = kierunek;
                p.PODLEGA_ROZLICZENIU = "0";
                // KONTO takes the caller's account text; both register builders pass an empty
                // string.
                p.KONTO = new XmlCDataSectionDoCSV(kontoKasowe);
                p.DATA_KURSU_PLAT = new XmlCDataSectionDoCSV(
                        r["DataDok"].ToDateTime().ToShortDateString());
                p.WALUTA_DOK = new XmlCDataSectionDoCSV(r["WalutaSym"].ToString());
                tmpP.Add(p);
            }
        }

        /// <summary>
        /// Metoda zwraca słownik dokumentów i dochodzących do niego płatności
        /// </summary>
        /// <param name="pakietyIdDokumentow">listy identyfikatorów dokumentów rozdzielone przecinkami</param>
        /// <param name="kierunek"></param>
        /// <param name="kontoKasowe"></param>
        /// <returns></returns>
        private Dictionary<Int32, List<Platnosc>> ZwrocSlownikPlatnosci_ZakupuLubSprzedaz(String[] pakietyIdDokumentow, String kierunek, String kontoKasowe)
        {
            Dictionary<Int32, List<Platnosc>> platnosci = new Dictionary<Int32, List<Platnosc>>();
            ZWImportEksport zwe = new ZWImportEksport();
            // An empty chunk array makes no query and returns an empty dictionary. Every chunk
            // fills the one dictionary created above.
            for (int i = 0; i < pakietyIdDokumentow.Length; i++)
            {
                // Each id chunk is queried once, for all settlements, paid and unpaid.
                DataTable tabelaPlatnosci = zwe.EkportCDNOptimaPlatnosci("+-", pakietyIdDokumentow[i], WierzytelnosciAgregacja.OpcjeSplacenia.Wszystkie);
                DodajPlatnosciZTabeli(platnosci, kierunek, kontoKasowe, tabelaPlatnosci);
            }
            return platnosci;
        }

        /// <summary>
        /// Metoda generuje dla każdej pozycji dokumentów innego rozchodu tablicę
        /// </summary>
        /// <param name="id"></param>
        /// <param name="netto"></param>
        /// <param name="vatdla"></param>
        /// <param name="opcja"></param>
        /// <param name="dataDok"></param>
        /// <returns></returns>
        private List<PozycjaInnyRozchod> ZwrocListePozycjInnychRozchodow(int id, out decimal netto, out decimal vatdla, bool opcja, DateTime dataDok)
        {

            // Positions come from the export position query for this document. netto and vatdla
            // start at zero, so a document without positions returns an empty list and two zero
            // totals.
            List<PozycjaInnyRozchod> lpin = new List<PozycjaInnyRozchod>();
            ZWImportEksport zwe = new ZWImportEksport();
            DataTable pozycje = zwe.EksportCDNOPtimaPozycje(id);

            netto = decimal.Zero;
            vatdla = decimal.Zero;


            foreach (DataRow dr in pozycje.Rows)
            {
                PozycjaInnyRozchod pin = new PozycjaInnyRozchod();

                // With opcja true, KWOTA is the net plus gross bonus columns and KWOTA_SYS the two
                // PLN columns added together. Otherwise the gross column and VAT_BONUS are taken
                // directly. The totals add the same values as the positions, so they equal the
                // sums of KWOTA and KWOTA_SYS.
                if (opcja)
                {
                    decimal nettoBonus = dr["WartNettoBonus"].ToDecimal();
                    decimal plnBonus = dr["WartPLNBonus"].ToDecimal();
                    decimal bruttoBonus = dr["WartBruttoBonus"].ToDecimal();
                    decimal plnNettoBonus = dr["WartPLNNettoBonus"].ToDecimal();

                    pin.KWOTA = nettoBonus + bruttoBonus;
                    pin.KWOTA_SYS = plnBonus + plnNettoBonus;

                    netto = netto + (nettoBonus + bruttoBonus);
                    vatdla = vatdla + (plnBonus + plnNettoBonus);
                }
                else
                {
                    pin.KWOTA = dr["WartBruttoBonus"].ToDecimal();
                    pin.KWOTA_SYS = dr["VAT_BONUS"].ToDecimal();

                    netto = netto + dr["WartBruttoBonus"].ToDecimal();
                    vatdla = vatdla + dr["VAT_BONUS"].ToDecimal();
                }

                // Every position is fixed to PLN at rate 1 to 1 and dated with the document date
                // passed in.
                pin.WALUTA_POS = new XmlCDataSectionDoCSV("PLN");
                pin.KURS_NR_POS = new XmlCDataSectionDoCSV("KURS PLN");
                pin.NOTOWANIE_WALUTY_ILE_POS = decimal.One;
                pin.NOTOWANIE_WALUTY_ZA_ILE_POS = decimal.One;
                pin.DATA_KURSU_POS = new XmlCDataSectionDoCSV(dataDok.ToShortDateString());
                lpin.Add(pin);
            }
            return lpin;
        }

        /// <summary>
        ///  Metoda generuje pozycje w zależności od tego czy jest to dokument korygujący czy nie
        /// </summary>
        /// <param name="id"></param>
        /// <param name="edrej"></param>
        /// <param name="wartDokWalutaBonus"></param>
        /// <param name="kurs"></param>
        /// <param name="korekta"></param>
        /// <param name="netto"></param>
        /// <param name="vat"></param>
        /// <param name="nettoPln"></param>
        /// <param name="doUODSTAWIENIA"></param>
        /// <returns></returns>
        private List<PozycjaSprzedaz> ZwrocPozycjeWFn_Sprzedaz(int id, string edrej, decimal wartDokWalutaBonus, decimal kurs, bool korekta, out decimal netto, out decimal vat, out decimal nettoPln, bool doUODSTAWIENIA)
        {
            // The local list shares the method's name, and it is the list returned. The argument
            // "1" selects the sales variant of the position query, and the purchase builder passes
            // "2".
            List<PozycjaSprzedaz> ZwrocPozycjeWFn_Sprzedaz = new List<PozycjaSprzedaz>();
            ZWDokument zwdk = new ZWDokument();
            DataTable table_pozycji = zwdk.ZaladujPozycjeDokumentu(id, edrej, "1");

            Dictionary<Int32, DocumentLine> oryginalne = new Dictionary<int, DocumentLine>();
            Dictionary<Int32, DocumentLine> korekty = new Dictionary<int, DocumentLine>();


            nettoPln = decimal.Zero;
            //Pętla generuje klasy opisujące jedną pozycje do słownika w zależności od tego czy jest to pozycja korygowana czy nie korygowana
            foreach (DataRow r in table_pozycji.Rows)
            {
                decimal kos_jed = decimal.Parse(r["KosztJedn"].ToString());
                decimal ilo = decimal.Parse(r["IloscBonus"].ToString());


                // Each line adds unit cost times quantity, rounded to two places away from zero,
                // so 3.335 gives 3.34 and -3.335 gives -3.34. The rounded values are summed into
                // nettoPln, while the DocumentLine receives the unrounded unit cost.
                decimal suma = System.Math.Round(kos_jed * ilo, 2, MidpointRounding.AwayFromZero);
                nettoPln = nettoPln + suma;

                // decimal.Parse reads each column with the current culture and throws on empty
                // text. The last flag is true when RabatKwotowyDoUzgodnienia is "0".
                DocumentLine clo = new DocumentLine(
                    decimal.Parse(r["PoziomStawkiVat"].ToString()), //VAT
                    kos_jed,
                    decimal.Parse(r["PoziomVat"].ToString()), //PROCENT Z VATU
                    r["KodRodzajuVatu"].ToString(),
                    decimal.Parse(r["Kurs"].ToString()),
                    decimal.Parse(r["KwotaRabatuBruttoBonus"].ToString()), //RABAT
                    wartDokWalutaBonus, //WARTOSC WALUTOWA
                    r["RabatKwotowyDoUzgodnienia"].ToString() == "0", false);

                // Id_rabat "1" goes to oryginalne and any other value to korekty, keyed by
                // Id_rabat itself. The table must therefore hold at most one row per Id_rabat
                // value, or Dictionary.Add throws ArgumentException.
                if (r["Id_rabat"].ToString() == "1")
                {
                    oryginalne.Add(r["Id_rabat"].ToInt(), clo);
                }
                else
                {
                    korekty.Add(r["Id_rabat"].ToInt(), clo);
                }
            }

            // The correction and original sets get separate calculators with the same rate,
            // correction flag and conversion mode. The final false argument is fixed here, whereas
            // purchases pass a date-based flag.
            CLObliczenia kor = new CLObliczenia(korekty, kurs, korekta, doUODSTAWIENIA ? PrzeliczanieDok.Wydruk : PrzeliczanieDok.brak, false);
            CLObliczenia org = new CLObliczenia(oryginalne, kurs, korekta, doUODSTAWIENIA ? PrzeliczanieDok.Wydruk : PrzeliczanieDok.brak, false);

            kor.WykonajObliczenia();
            org.WykonajObliczenia();

            // netto and vat add both calculators' gross sums, in document currency and in PLN.
            // Callers use them as the totals for a generated payment.
            netto = kor.WartoscBruttoSuma + org.WartoscBruttoSuma;
            vat = kor.WartoscBruttoSumaPLN + org.WartoscBruttoSumaPLN;

            //dodanie kategorii czyli pozycji zwielkość VAT
            foreach (KeyValuePair<decimal, decimal> k in kor.WartoscDlaStawki_Netto)
            {
                // One line is made per VAT rate key of the correction set. Rate -1 is "NIE
                // PODLEGA", 22 or 23 is "NALEŻNY", and any other rate, 0 included, is "ZWOLNIONY".
                // The VAT and PLN dictionaries must contain every key of WartoscDlaStawki_Netto,
                // or their indexers throw.
                PozycjaSprzedaz tmpPozSpr = new PozycjaSprzedaz
                                                {
                                                    KATEGORIA_POS = null,
                                                    KATEGORIA_ID_POS = null,
                                                    KATEGORIA_POS_2 = null,
                                                    KATEGORIA_ID_POS_2 = null,
                                                    STAWKA_VAT = k.Key,
                                                    STATUS_VAT =
                                                        k.Key.ToInt() == -1 ? "NIE PODLEGA" :
                                                        (k.Key.ToInt() == 23 || k.Key.ToInt() == 22) ? "NALEŻNY" : "ZWOLNIONY",
                                                    NETTO = k.Value,
                                                    VAT = kor.WartoscDlaStawki_Vat[k.Key],
                                                    NETTO_SYS = kor.WartoscDlaStawki_NettoPLN[k.Key],
                                                    VAT_SYS = kor.WartoscDlaStawki_VatPLN[k.Key],
                                                    NETTO_SYS2 = kor.WartoscDlaStawki_NettoPLN[k.Key],
                                                    VAT_SYS2 = kor.WartoscDlaStawki_VatPLN[k.Key],
                                                    RODZAJ_SPRZEDAZY = "sprzedaz",
                                                    UWZ_W_PROPORCJI = "0",
                                                    OPIS_POZ = null,
                                                    OPIS_POZ_2 = null
                                                };
                ZwrocPozycjeWFn_Sprzedaz.Add(tmpPozSpr);
            }
            foreach (KeyValuePair<decimal, decimal> k in org.WartoscDlaStawki_Netto)
            {
                // The lines of the original set follow all lines of the correction set. They use
                // the same rate-to-status mapping and the same per-rate dictionaries.
                PozycjaSprzedaz tmpPozSpr = new PozycjaSprzedaz
                                                {
                                                    KATEGORIA_POS = null,
                                                    KATEGORIA_ID_POS = null,
                                                    KATEGORIA_POS_2 = null,
                                                    KATEGORIA_ID_POS_2 = null,
                                                    STAWKA_VAT = k.Key,
                                                    STATUS_VAT =
                                                        k.Key.ToInt() == -1 ? "NIE PODLEGA" :
                                                        (k.Key.ToInt() == 23 || k.Key.ToInt() == 22) ? "NALEŻNY" : "ZWOLNIONY",
                                                    NETTO = k.Value,
                                                    VAT = org.WartoscDlaStawki_Vat[k.Key],
                                                    NETTO_SYS = org.WartoscDlaStawki_NettoPLN[k.Key],
                                                    VAT_SYS = org.WartoscDlaStawki_VatPLN[k.Key],
                                                    NETTO_SYS2 = org.WartoscDlaStawki_NettoPLN[k.Key],
                                                    VAT_SYS2 = org.WartoscDlaStawki_VatPLN[k.Key],
                                                    RODZAJ_SPRZEDAZY = "korekta",
                                                    UWZ_W_PROPORCJI = "0",
                                                    OPIS_POZ = null,
                                                    OPIS_POZ_2 = null
                                                };

                ZwrocPozycjeWFn_Sprzedaz.Add(tmpPozSpr);
            }

            return ZwrocPozycjeWFn_Sprzedaz;
        }


        /// <summary>
        /// Metoda generuje struktury opisujące pozycje dokumentów zakupu
        /// </summary>
        /// <param name="id"></param>
        /// <param name="edrej"></param>
        /// <param name="wartoscWaluta"></param>
        /// <param name="kurs"></param>
        /// <param name="korekta"></param>
        /// <param name="netto"></param>
        /// <param name="vat"></param>
        /// <param name="neto_pln"></param>
        /// <param name="doUODSTAWIENIA"></param>
        /// <returns></returns>
        private List<PozycjaZakup> ZwrocPozycjeWFn_Zakup(int id, string edrej, decimal wartoscWaluta, decimal kurs, bool korekta, out decimal netto, out decimal vat, out decimal neto_pln, bool doUODSTAWIENIA)
        {
            #region variable_Declaration

            List<PozycjaZakup> ZwrocPozycjeWFn_Zakup = new List<PozycjaZakup>();
            ZWDokument zwdk = new ZWDokument();

            // The argument "2" selects the purchase variant of the position query. The currency
            // value passed in, zero from ZwrocRejestrZakupuVAT, reaches every DocumentLine.
            DataTable table_pozycji = zwdk.ZaladujPozycjeDokumentu(id, edrej, "2");

            Dictionary<Int32, DocumentLine> oryginalne = new Dictionary<int, DocumentLine>();
            Dictionary<Int32, DocumentLine> korekty = new Dictionary<int, DocumentLine>();
            #endregion

            neto_pln = decimal.Zero;

          
                foreach (DataRow r in table_pozycji.Rows)
                {
                    decimal kos_jed = decimal.Parse(r["KosztJedn"].ToString());
                    decimal ilo = decimal.Parse(r["IloscBonus"].ToString());


                    decimal suma = System.Math.Round(kos_jed * ilo, 2, MidpointRounding.AwayFromZero);
                    neto_pln = neto_pln + suma;

                    DocumentLine clo = new DocumentLine(
                                                            decimal.Parse(r["PoziomStawkiVat"].ToString()), //VAT
                                                            kos_jed,
                                                            decimal.Parse(r["PoziomVat"].ToString()), //PROCENT Z VATU
                                                            r["KodRodzajuVatu"].ToString(),
                                                            decimal.Parse(r["Kurs"].ToString()),
                                                            decimal.Parse(r["KwotaRabatuBruttoBonus"].ToString()), //RABAT
                                                            wartoscWaluta, //WARTOSC WALUTOWA
                                                            r["RabatKwotowyJawny"].ToString() == "0", false);
                    // As in the sales builder, Id_rabat "1" goes to oryginalne and other values to
                    // korekty, so duplicate Id_rabat values make Add throw.
                    if (r["Id_rabat"].ToString() == "1")
                    {
                        oryginalne.Add(r["Id_rabat"].ToInt(), clo);
                    }
                    else
                    {
                        korekty.Add(r["Id_rabat"].ToInt(), clo);
                    }
                }

                // The conversion mode depends on the export start date, not on each document's
                // date. A range that starts after CLOgolne's switch-over date uses the newer mode
                // for every document in it.
                bool nowySposobPrzeliczaniaDostawy = this._dataOd > SelroTro.Ogolne.CLOgolne.ZmianaObliczenWalutowychNaPzDataOd;
                CLObliczenia klo = new CLObliczenia(korekty, kurs, korekta, doUODSTAWIENIA ? PrzeliczanieDok.Wydruk : PrzeliczanieDok.brak, nowySposobPrzeliczaniaDostawy);
                CLObliczenia org = new CLObliczenia(oryginalne, kurs, korekta, doUODSTAWIENIA ? PrzeliczanieDok.Wydruk : PrzeliczanieDok.brak, nowySposobPrzeliczaniaDostawy);

                klo.WykonajObliczenia();
                org.WykonajObliczenia();

                // netto and vat add the gross sums of both sets in document currency and in PLN.
                // The purchase register negates them before creating a payment.
                netto = klo.WartoscBruttoSuma + org.WartoscBruttoSuma;
                vat = klo.WartoscBruttoSumaPLN + org.WartoscBruttoSumaPLN;

                // One line is written per VAT rate of the correction set, using the same status
                // mapping as sales: -1 not subject, 22 or 23 due, anything else exempt.
                foreach (KeyValuePair<decimal, decimal> k in klo.WartoscDlaStawki_Netto)
                {
                    PozycjaZakup tmpPozZak = new PozycjaZakup
                    {

                        KATEGORIA_POS = null,
                        KATEGORIA_ID_POS = null,
                        KATEGORIA_POS_2 = null,
                        KATEGORIA_ID_POS_2 = null,
                        STAWKA_VAT = k.Key,
                        STATUS_VAT =
                        k.Key.ToInt() == -1 ? "NIE PODLEGA" :
                        (k.Key.ToInt() == 23 || k.Key.ToInt() == 22) ? "NALEŻNY" : "ZWOLNIONY",
                        NETTO = k.Value,
                        VAT = klo.WartoscDlaStawki_Vat[k.Key],
                        NETTO_SYS = klo.WartoscDlaStawki_NettoPLN[k.Key],
                        VAT_SYS = klo.WartoscDlaStawki_VatPLN[k.Key],
                        NETTO_SYS2 = klo.WartoscDlaStawki_NettoPLN[k.Key],
                        VAT_SYS2 = klo.WartoscDlaStawki_VatPLN[k.Key],
                        RODZAJ_ZAKUPU = "zakup",
                        OPIS_POZ = null,
                        OPIS_POZ_2 = null
                    };

                    ZwrocPozycjeWFn_Zakup.Add(tmpPozZak);
                }

                foreach (KeyValuePair<decimal, decimal> k in org.WartoscDlaStawki_Netto)
                {
                    PozycjaZakup tmpPozZak = new PozycjaZakup
                    {
                        KATEGORIA_POS = null,
                        KATEGORIA_ID_POS = null,
                        KATEGORIA_POS_2 = null,
                        KATEGORIA_ID_POS_2 = null,

                        STAWKA_VAT = k.Key,
                        STATUS_VAT =
                    k.Key.ToInt() == -1 ? "NIE PODLEGA" :
                    (k.Key.ToInt() == 23 || k.Key.ToInt() == 22) ? "NALEŻNY" : "ZWOLNIONY",
                        NETTO = k.Value,
                        VAT = org.WartoscDlaStawki_Vat[k.Key],
                        NETTO_SYS = org.WartoscDlaStawki_NettoPLN[k.Key],
                        VAT_SYS = org.WartoscDlaStawki_VatPLN[k.Key],
                        NETTO_SYS2 = org.WartoscDlaStawki_NettoPLN[k.Key],
                        VAT_SYS2 = org.WartoscDlaStawki_VatPLN[k.Key],
                        RODZAJ_ZAKUPU = "korekta",
                        OPIS_POZ = null,
                        OPIS_POZ_2 = null
                    };

                    ZwrocPozycjeWFn_Zakup.Add(tmpPozZak);
                }
                return ZwrocPozycjeWFn_Zakup;
        }


        /// <summary>
        /// Metoda zwraca pozycje dokumentu zakupu na podstawie pozycji eksportowych
        /// </summary>
        /// <param name="id"></param>
        /// <param name="netto"></param>
        /// <param name="nettoPln"></param>
        /// <returns></returns>
        private List<PozycjaZakup> ZwrocPozycjeZakupu(int id, out decimal netto, out decimal nettoPln)
        {
            List<PozycjaZakup> lpz = new List<PozycjaZakup>();
            ZWImportEksport zwe = new ZWImportEksport();
            // The position query here is the same one ZwrocListePozycjInnychRozchodow uses, read
            // column by column into purchase lines.
            DataTable pozycje = zwe.EksportCDNOPtimaPozycje(id);
            netto = decimal.Zero;
            nettoPln = decimal.Zero;

            foreach (DataRow dr in pozycje.Rows)
            {
                PozycjaZakup pz = new PozycjaZakup();
                pz.KATEGORIA_POS = null;
                pz.KATEGORIA_ID_POS = null;
                pz.KATEGORIA_POS_2 = null;
                pz.KATEGORIA_ID_POS_2 = null;
                pz.STAWKA_VAT = decimal.Parse(dr["PoziomVat"].ToString());

                String statusVat;
                // The StatusVat text is mapped as follows: "22" or "23" is due, "NP" not subject,
                // "0" zero-rated, and anything else exempt. This mapping reads the text column,
                // while the per-rate builders derive the status from the numeric rate.
                switch (dr["StatusVat"].ToString())
                {
                    case "23":
                    case "22":
                        statusVat = "NALEŻNY";
                        break;
                    case "NP":
                        statusVat = "NIE PODLEGA";
                        break;
                    case "0":
                        statusVat = "ZEROWY";
                        break;
                    default:
                        statusVat = "ZWOLNIONY";
                        break;
                }
                pz.STATUS_VAT = statusVat;

                decimal wartNetto = decimal.Parse(dr["WartNettoBonus"].ToString());
                decimal wartPln = decimal.Parse(dr["WartPLNBonus"].ToString());
                pz.NETTO = wartNetto;
                decimal wartBrutto = decimal.Parse(dr["WartBruttoBonus"].ToString());
                pz.VAT = wartBrutto;
                pz.NETTO_SYS = wartPln;
                decimal wartPlnNetto = decimal.Parse(dr["WartPLNNettoBonus"].ToString());
                pz.VAT_SYS = wartPlnNetto;
                pz.NETTO_SYS2 = pz.NETTO_SYS;
                pz.VAT_SYS2 = pz.VAT_SYS;

                String rodzaj = "zakup";
                // Typ "6" marks the line as "korekta"; every other type is "zakup".
                if (dr["Typ"].ToString() == "6")
                {
                    rodzaj = "korekta";
                }
                pz.RODZAJ_ZAKUPU = rodzaj;
                pz.OPIS_POZ = null;
                pz.OPIS_POZ_2 = null;

                // The totals add the same column pairs the line fields were filled from, so netto
                // sums the net and gross bonus columns and nettoPln the two PLN columns.
                netto = netto + (wartNetto + wartBrutto);
                nettoPln = nettoPln + (wartPln + wartPlnNetto);
                lpz.Add(pz);
            }
            return lpz;
        }

        /// <summary>
        /// Metoda zwraca id dokumentów po id dostarczonych
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private String[] ZwrocIdDokumentowZListyId(DataTable dr)
        {
            // Ids are joined with commas and flushed at i = 0, at every multiple of 900, and at
            // the last row. For example, 2000 rows give chunks of 1, 900, 900 and 199 ids, and an
            // empty table gives an empty array.
            StringBuilder forId = new StringBuilder();
            List<String> dokumenty = new List<string>();
            int iloscWierszy = dr.Rows.Count;
            for (int i = 0; i < dr.Rows.Count; i++)
            {
                DataRow r = dr.Rows[i];
                // Convert.ToInt32 throws on a DBNull or non-integer Id_Dok, so every document row
                // must carry an id.
                Int32 idD = Convert.ToInt32(r["Id_Dok"]);
                forId.AppendFormat("{0},", idD);

                if (i % 900 == 0 || i == iloscWierszy - 1)
                {
                    dokumenty.Add(forId.ToString().TrimEnd(','));

                    forId = new StringBuilder();
                }
            }
            return dokumenty.ToArray();
        }

        /// <summary>
        /// Returns the Id_Dok values in row order without chunking. Convert.ToInt32 throws on a
        /// DBNull id.
        /// </summary>
        private List<Int32> ZwrocListeIdDokumentow(DataTable dr)
        {
            List<Int32> dokumenty = new List<Int32>();
            for (int i = 0; i < dr.Rows.Count; i++)
            {
                DataRow r = dr.Rows[i];
                Int32 idD = Convert.ToInt32(r["Id_Dok"]);

                dokumenty.Add(idD);
            }

            return dokumenty;
        }

        /// <summary>
        /// Metoda zwraca adres korespondencyjny dla kontrahenta po id
        /// </summary>
        /// <param name="idKNT"></param>
        /// <returns></returns>
        private AdresKorespondencyjny ZwrocAdresKorespondencyjny(Int32 idKNT)
        {
            AdresKorespondencyjny ak = new AdresKorespondencyjny();
            ZWImportEksport zim = new ZWImportEksport();
            // This reads the same pipe-separated string as ZwrocAdres. Positions 15 to 18 hold the
            // correspondence country, city, street and postal code, so at least 19 fields are
            // needed or indexing throws.
            String daneZeStringa = zim.ZwrocDaneTeleadresowe(idKNT);
            if (string.IsNullOrWhiteSpace(daneZeStringa))
            {
                /*gdy brak danych nie ma adresu korespondencyjnego ponieważ nie ma adresu  w sk*/
                return ak;
            }
            String[] daneZewAdres = daneZeStringa.Split('|');

            ak.KORESP_KRAJ = new XmlCDataSectionDoCSV(daneZewAdres[15]);
            ak.KORESP_KOD_POCZTOWY = new XmlCDataSectionDoCSV(daneZewAdres[18]);
            ak.KORESP_MIASTO = new XmlCDataSectionDoCSV(daneZewAdres[16]);
            ak.KORESP_ULICA = new XmlCDataSectionDoCSV(daneZewAdres[17]);
            return ak;
        }

        /// <summary>
        /// Metoda zwraca adres kontrahenta bez adresu korespondencyjnego
        /// </summary>
        /// <param name="idKNT"></param>
        /// <param name="krajIso"></param>
        /// <returns></returns>
        private List<Adres> ZwrocAdresy(Int32 idKNT, out String krajIso)
        {
            List<Adres> ladr = new List<Adres>();
            // The preset value is always overwritten, because ZwrocAdres assigns its out parameter
            // on every path.
            krajIso = "PL";
            // The list always holds exactly one address, which may be empty when the contractor
            // has no contact data.
            ladr.Add(ZwrocAdres(idKNT, out krajIso));
            return ladr;

        }

        /// <summary>
        /// Metoda zwraca grupę kontrahenta która jest pusta
        /// </summary>
        /// <returns></returns>
        private List<Grupa> ZwrocGrupuKontrahentow()
        {
            // A new group with an empty name section is created on each call, so contractors do
            // not share group objects.
            Grupa gr = new Grupa();
            gr.NAZWA = new XmlCDataSectionDoCSV(string.Empty);
            List<Grupa> grupy = new List<Grupa>();
            grupy.Add(gr);
            return grupy;
        }

        /// <summary>
        /// Metoda zawiera na sztywno przypisane przedrostki do krajów ISO
        /// </summary>
        /// <param name="kraj"></param>
        /// <returns></returns>
        private String SkrocNazweKraju(String kraj)
        {
            // Matched name fragments are removed, the rest is lower-cased, and the EU names are
            // mapped to two-letter codes. For example, "The Netherlands" becomes "netherlands" and
            // then "NL", while "Norway" is returned upper-cased as "NORWAY". A null name makes
            // Replace throw.
            Regex reg = new Regex(@"(Republic of )|(The )|( Is | is )|(  People's )|(  of )|( Of )|(The People's )|(The Together ),");
            String powNazwa = reg.Replace(kraj, String.Empty);

            powNazwa = powNazwa.ToLower();

            switch (powNazwa)
            {
                case "austria":
                    powNazwa = "AT";
                    break;
                case "belgium":
                    powNazwa = "BE";
                    break;
                case "bulgaria":
                    powNazwa = "BG";
                    break;
                case "czech republic":
                    powNazwa = "CZ";
                    break;
                case "cyprus":
                    powNazwa = "CY";
                    break;
                case "denmark":
                    powNazwa = "DK";
                    break;
                case "estonia":
                    powNazwa = "EE";
                    break;
                case "finland":
                    powNazwa = "FI";
                    break;
                case "france":
                    powNazwa = "FR";
                    break;
                case "germany":
                    powNazwa = "DE";
                    break;
                case "greece":
                    powNazwa = "GR";
                    break;
                case "hungary":
                    powNazwa = "HU";
                    break;
                case "ireland":
                    powNazwa = "IE";
                    break;
                case "italy":
                    powNazwa = "IT";
                    break;
                case "latvia":
                    powNazwa = "LV";
                    break;
                case "lithuania":
                    powNazwa = "LT";
                    break;
                case "luxembourg":
                    powNazwa = "LU";
                    break;
                case "malta":
                    powNazwa = "MT";
                    break;
                case "netherlands":
                    powNazwa = "NL";
                    break;
                case "poland":
                    powNazwa = "PL";
                    break;
                case "portugal":
                    powNazwa = "PT";
                    break;
                case "romania":
                    powNazwa = "RO";
                    break;
                case "slovakia":
                    powNazwa = "SK";
                    break;
                case "slovenia":
                    powNazwa = "SI";
                    break;
                case "spain":
                    powNazwa = "ES";
                    break;
                case "swedish":
                    powNazwa = "SE";
                    break;
                case "united kingdom":
                    powNazwa = "GB";
                    break;
                default:
                    // An unmapped name comes back upper-cased after the removals, and an empty
                    // name stays empty.
                    powNazwa = powNazwa.ToUpper();
                    break;
            }
            return powNazwa;
        }

        /// <summary>
        /// Metoda zwraca fragment tekstu zależny jaka jest dlugość tekstu
        /// </summary>
        /// <param name="tekst"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        private String ZwrocTekst(String tekst, Int32 i)
        {
            // The length is clamped to the text: ("abcdef", 3) gives "abc" and ("ab", 5) gives
            // "ab". A negative i makes Substring throw ArgumentOutOfRangeException.
            int index = i < tekst.Length ? i : tekst.Length;

            String fragmentTekstu = tekst.Substring(0, index);

            return fragmentTekstu;
        }
        #endregion

        /// <summary>
        /// Builds one payment from a signed amount: positive keeps kierunek, and zero or negative
        /// flips it. For example, -80 with "wpłata" gives "wypłata" and 80. The amount fills both
        /// the currency and PLN fields at rate 1 to 1, and the rate date is the current date.
        /// </summary>
        private List<Platnosc> ZwrocPlatnosci(decimal kwota, DateTime termin, String formaPlatnosci, String kierunek, String konto)
        {
            List<Platnosc> plk = new List<Platnosc>();

            String kierunekPlatnosci = kwota > decimal.Zero ? kierunek : (kierunek == "wypłata" ? "wpłata" : "wypłata");
            decimal kwotaPlatnosci = Math.Abs(kwota);

            Platnosc p = new Platnosc
            {
                ID_ZRODLA = new XmlCDataSectionDoCSV(string.Empty),
                KWOTA_PLAT = kwotaPlatnosci,
                WALUTA_PLAT = new XmlCDataSectionDoCSV(string.Empty),
                KURS_WALUTY_PLAT = new XmlCDataSectionDoCSV("kurs PLN"),
                NOTOWANIE_WALUTY_ILE_PLAT = decimal.One,
                NOTOWANIE_WALUTY_ZA_ILE_PLAT = decimal.One,
                KWOTA_PLN_PLAT = kwotaPlatnosci,
                KIERUNEK = kierunekPlatnosci,
                FORMA_PLATNOSCI_PLAT = new XmlCDataSectionDoCSV(formaPlatnosci),
                TERMIN_PLAT = new XmlCDataSectionDoCSV(termin.ToShortDateString()),
                KONTO = new XmlCDataSectionDoCSV(konto),
                DATA_KURSU_PLAT = new XmlCDataSectionDoCSV(DateTime.Now.ToShortDateString()),
                WALUTA_DOK = new XmlCDataSectionDoCSV(string.Empty)
            };
            plk.Add(p);

            return plk;
        }

        /// <summary>
        /// Wraps the register's own section objects into one payment, so the payment shares them
        /// instead of copying. Both amounts are made absolute, so the direction comes only from
        /// kierunek. The currency section fills both payment and document currency, and KONTO is an
        /// empty section.
        /// </summary>
        private List<Platnosc> ZwrocPlatnosci(XmlCDataSectionDoCSV data, XmlCDataSectionDoCSV formaPlatnosci, XmlCDataSectionDoCSV idZrodla, XmlCDataSectionDoCSV kursWaluty,
                                                decimal kwotaPlato, decimal kwotaSysplato, decimal notowanieWalutyIle, decimal notowanieWalutyZaIle, XmlCDataSectionDoCSV terminPlatnosci, XmlCDataSectionDoCSV walutaSym,
                                                string kierunek)
        {
            List<Platnosc> plk = new List<Platnosc>();

            Platnosc p = new Platnosc
            {
                DATA_KURSU_PLAT = data,
                FORMA_PLATNOSCI_PLAT = formaPlatnosci,
                ID_ZRODLA = idZrodla,
                KIERUNEK = kierunek,
                KONTO = new XmlCDataSectionDoCSV(),
                KURS_WALUTY_PLAT = kursWaluty,
                KWOTA_PLAT = Math.Abs(kwotaPlato),
                KWOTA_PLN_PLAT = Math.Abs(kwotaSysplato),
                NOTOWANIE_WALUTY_ILE_PLAT = notowanieWalutyIle,
                NOTOWANIE_WALUTY_ZA_ILE_PLAT = notowanieWalutyZaIle,
                PODLEGA_ROZLICZENIU = "0",
                TERMIN_PLAT = terminPlatnosci,
                WALUTA_DOK = walutaSym,
                WALUTA_PLAT = walutaSym
            };
            plk.Add(p);

            return plk;
        }
    }
}
