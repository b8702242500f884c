/*
 * Imports supplier invoices from online supplier services as local receipt documents (PZ).
 * PobierzFaktury walks every supplier that ZWDostawa lists as internet-enabled, logs into each of
 * its accounts and hands any unread invoices to DodajFaktury; DodanieFaktur offers the same import
 * for an invoice list the caller has already fetched. For each invoice, DodajPozycje turns the
 * supplier's lines into '#'-joined strings and creates local prefixes and articles for indexes the
 * local base lacks, then the PZ is created and receipt is confirmed back to the supplier.
 * _kontrahent is shared state read by messages, new documents and new articles, so it must be set
 * before any import.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SelroTro.Ogolne;


namespace SelroTro.ObiektyDanych
{
    public class CLDokumentyDostawcy
    {
        /// <summary>
        /// Set by UstawKontrahenta, or per supplier inside PobierzFaktury, and read by DodajFaktury
        /// and DodajPozycje.
        /// </summary>
        private CLKontrahent _kontrahent;
        /// <summary>
        /// Collects one "Art_id#prefiks#indeks#nazwa" entry for each non-K article created; nothing
        /// in this class clears it, so entries pile up across imports made with the same object.
        /// </summary>
        private List<string> artykuly;
        private CLKomunikaty _komunikaty;

        /// <summary>
        /// The optional small progress window spans only the creation of the message helper and the
        /// empty article list.
        /// </summary>
        public CLDokumentyDostawcy(bool pokaz_progres)
        {
            FmProgressMaly progres = null;
            if (pokaz_progres)
            {
                progres = new FmProgressMaly();
                progres.Pokaz();
            }
            _komunikaty = new SelroTro.Ogolne.CLKomunikaty();
           
            artykuly = new List<string>();
            
            if (pokaz_progres)
            {
                progres.Zamknij();
            }
        }

        /// <summary>
        /// Returns the list itself, so callers also see articles added later.
        /// </summary>
        public List<string> NoweArtykuly
        {
            get
            {
                return artykuly;
            }
        }
        
        /// <summary>
        /// Must run before DodanieFaktur, which reads _kontrahent for messages, the PZ header and
        /// new articles.
        /// </summary>
        public void UstawKontrahenta(int kontr_id)
        {
            _kontrahent = CLKontrahent.ZaladujKontrahenta(kontr_id);
        }

        /// <summary>
        /// Each supplier runs inside its own try, so an exception is reported for that supplier and
        /// the loop moves on to the next one. One progress window is reused: it is shown for each
        /// account's fetch and closed right after.
        /// </summary>
        public void PobierzFaktury()
        {
            FmProgressMaly fmProgres = new FmProgressMaly();
            
            SelroTro.Zwrotnica.ZWDostawa ZwDos = new SelroTro.Zwrotnica.ZWDostawa();
            SelroTro.UslugiZewnetrzne.CLDostawcaFakturaMP _dostawcaFakturaMP = null;
            SelroTro.UslugiZewnetrzne.CLDostawcaFakturaPB _dostawcaFakturaPB = null;

            SelroTro.UslugiZewnetrzne.IDostawcaFaktura _dostawcaFaktura;
            DataTable dtDostawcyInternetowi = ZwDos.PobierzDostawcowInternetowych();
            foreach (DataRow drDostawca in dtDostawcyInternetowi.Rows)
            {
                int kontrId = drDostawca["kontr_id"].ToInt();

                CLDostawcaOnLine dostawcaOnline = CLDostawcaOnLine.ZwrocDostawceOnline(kontrId);

                try
                {
                    string wynikiPobrania = string.Empty;
                    _kontrahent = CLKontrahent.ZaladujKontrahenta(kontrId);
                    // Each row is one account at this supplier, with its own login, password and
                    // number.
                    DataTable dtNumery = dostawcaOnline.Numery.ZwrocWszystkieNumery();

                    // wpPusta takes its value from the latest DodajFaktury call for this supplier.
                    // wpWszyscy stays true unless some account returned at least one invoice, so
                    // the information about missing accounts also appears when accounts exist but
                    // none produced invoices.
                    bool wpPusta = false;
                    bool wpWszyscy = true;

                    foreach (DataRow row in dtNumery.Rows)
                    {
                        fmProgres.Pokaz();
                        UslugiZewnetrzne.WCFProfiKlient.NiepobraneFakturyOdpowiedz nf = new UslugiZewnetrzne.WCFProfiKlient.NiepobraneFakturyOdpowiedz();

                        // Suppliers with MPF or GP set to "T" use the MP client and all others use
                        // the PB client; both sit behind IDostawcaFaktura, so DodajFaktury can
                        // fetch lines and confirm receipt without knowing which one it has.
                        if (dostawcaOnline.MPF == "T" || dostawcaOnline.GP == "T")
                        {
                            _dostawcaFakturaMP = new SelroTro.UslugiZewnetrzne.CLDostawcaFakturaMP(
                                dostawcaOnline.WS1, 
                                dostawcaOnline.WS2,
                                row["login_ws"].ToString(), 
                                row["haslo_ws"].ToString(), 
                                row["numer"].ToString()                              
                            );
                            nf = _dostawcaFakturaMP.ZwrocNiepobraneFaktury();
                            _dostawcaFaktura = _dostawcaFakturaMP;
                        }
                        else
                        {
                            _dostawcaFakturaPB = new UslugiZewnetrzne.CLDostawcaFakturaPB(
                                dostawcaOnline.WS1, 
                                dostawcaOnline.WS2,
                                row["login_ws"].ToString(), 
                                row["haslo_ws"].ToString(), 
                                row["numer"].ToString()

                            );
                            nf = _dostawcaFakturaPB.ZwrocNiepobraneFaktury();
                            _dostawcaFaktura = _dostawcaFakturaPB;
                        }
                        fmProgres.Zamknij();
                        // The checks run in order: failed authorization, then a non-empty error
                        // text, then a non-empty invoice list; an account with nothing new
                        // produces no message here.
                        if (!nf.Autoryzacja)
                        {
                            _komunikaty.Uwaga("Błędne dane do autoryzacji na serwerze dostawcy " + _kontrahent.Skrot);
                        }
                        else if (nf.Blad != string.Empty)
                        {
                            _komunikaty.Uwaga("Pobranie faktur na serwerze dostawcy zostało przerwane  " + _kontrahent.Skrot + ":\r\n" + nf.Blad);
                        }
                        else if (nf.Faktury.Length > 0)
                        {
                            // The progress window is shown, and the returned article strings are
                            // discarded on this path.
                            DodajFaktury(_dostawcaFaktura, nf, true, false, out wpPusta);
                            wpWszyscy = false;
                        }
                    }

                    if (wpPusta)
                    {
                        _komunikaty.Uwaga("Nie ma nowych faktur dla dostawcy " + _kontrahent.Skrot);
                    }
                    if (wpWszyscy)
                    {
                        _komunikaty.Informacja("Nie założono kont synchronizacji internetowej dostawcy  " + _kontrahent.Skrot);
                    }
                }
                catch (Exception ex)
                {
                    // The catch covers the whole supplier, so accounts after the failing one are
                    // not visited.
                    _komunikaty.Blad("Pobranie faktur na serwerze dostawcy zostało przerwane  " + _kontrahent.Skrot + ":\r\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Entry point for a caller that fetched the invoice list itself; the skip flag is dropped,
        /// and _kontrahent must already be set, for example by UstawKontrahenta.
        /// </summary>
        public string[] DodanieFaktur(SelroTro.UslugiZewnetrzne.IDostawcaFaktura _dostawcaFaktura, UslugiZewnetrzne.WCFProfiKlient.NiepobraneFakturyOdpowiedz _faktury, bool pokaz_progres, bool komis)
        {
            bool wpPusta;
            return DodajFaktury(_dostawcaFaktura, _faktury, pokaz_progres, komis, out wpPusta);
        }

        /// <summary>
        /// Turns each invoice into one local PZ and returns, for each created PZ, the article
        /// string that UtworzNowePzD fills through its ref argument. wpPusta becomes true when at
        /// least one invoice was already downloaded (StatusPobrania "T") and was skipped; in komis
        /// mode nothing is skipped and wpPusta stays false.
        /// </summary>
        private string[] DodajFaktury(SelroTro.UslugiZewnetrzne.IDostawcaFaktura _dostawcaFaktura, UslugiZewnetrzne.WCFProfiKlient.NiepobraneFakturyOdpowiedz _faktury, bool pokaz_progres, bool komis, out bool wpPusta)
        {
           
            FmProgress progres = null;
            SelroTro.Zwrotnica.ZWDostawa ZwDos = new SelroTro.Zwrotnica.ZWDostawa();
            if (pokaz_progres)
            {
                // The step count equals the number of invoices, but only created documents call
                // Krok, so skipped or failed invoices leave the bar short of the end.
                progres = new FmProgress("Obsługa dostaw od dostawcy: " + _kontrahent.Skrot, _faktury.Faktury.Length, 1, true);
                progres.Pokaz();
            }

            List<string> listaArtukulowZafkturowanych = new List<string>();
            try
            {
                wpPusta = false;
                // dla kadecj faktury pobranej z serwera
                foreach (UslugiZewnetrzne.WCFProfiKlient.NiepobranaFaktura faktura in _faktury.Faktury)
                {
                    if (!komis)
                    {
                        if (faktura.StatusPobrania == "T")
                        {
                            wpPusta = true;
                            continue;
                        }
                    }

                    string numer = faktura.Numer;

                    // pobierz pozycje z serwera dostawcy
                    UslugiZewnetrzne.WCFProfiKlient.PozycjeFakturyOdpowiedz pozycjeFaktury = _dostawcaFaktura.ZwrocPozycjeFaktury(faktura.DokumentID);
                    // When fetching lines fails, the invoice gets a warning and neither a PZ nor a
                    // receipt confirmation.
                    if (pozycjeFaktury.Blad != string.Empty )
                    {
                        _komunikaty.Uwaga("Błędne dane do autoryzacji na serwerze dostawcy " + _kontrahent.Skrot + ":\r\n" + pozycjeFaktury.Blad);
                    }
                    else
                    {
                        //pobierz poszczególne dane z dokumentu
                        decimal WartoscNettoDok = faktura.WartoscNetto;
                        char CzyAnulowany = 'T';
                        DateTime DataWydruku = faktura.DataWystawienia;
                        DateTime TerminPl = faktura.TerminPlatnosci;

                        // The NBP rate table is chosen by the invoice issue date and the rate by
                        // the contractor's currency number; a currency missing from
                        // SlownikKursyNBP makes the indexer throw.
                        KursNBP ObiektKursuNBP = new KursNBP(DataWydruku);
                        // pozycje przekazywane  są w postaci stringa, należy utworzyć tablicę stringów z pozycji
                        // zakodowaną do stringa
                        string[] pozycj= DodajPozycje(pozycjeFaktury.Pozycje, _dostawcaFaktura);

                        string ArtyWArgumenciePrzekazane = string.Empty;

                        ZwDos.UtworzNowePzD(pozycj, _kontrahent.Kontr_id, DataWydruku, _kontrahent.Nr_waluty, ObiektKursuNBP.SlownikKursyNBP[_kontrahent.Nr_waluty],
                            _kontrahent.Nr_sposobu_platnosci, TerminPl, string.Empty, CzyAnulowany, User.CurrentUser.Uzyt_id, 'T',
                            numer, ObiektKursuNBP.TabelaId, WartoscNettoDok, 'P', false, komis, ref ArtyWArgumenciePrzekazane);
                        
                        // Confirmation is sent only after UtworzNowePzD returns, so an exception
                        // while creating the PZ leaves the invoice unconfirmed on the supplier
                        // server.
                        _dostawcaFaktura.PotwierdzenieOdbioruFaktury(numer);
                        listaArtukulowZafkturowanych.Add(ArtyWArgumenciePrzekazane);
                        if (pokaz_progres) { progres.Krok(); }
                    }
                }
            }
            finally
            {
                // The finally closes the progress window even when a call throws.
                if (pokaz_progres) { progres.Zamknij(); }
            }
            return listaArtukulowZafkturowanych.ToArray();
        }

        /// <summary>
        /// Encodes each invoice line as a '#'-separated string for UtworzNowePzD and first creates
        /// any articles the local base does not recognise, so the PZ can refer to them. The
        /// returned array keeps the invoice line order.
        /// </summary>
        private string[] DodajPozycje(UslugiZewnetrzne.WCFProfiKlient.PozycjaFaktury[] pozycje, UslugiZewnetrzne.IDostawcaFaktura _dostawcaFaktura)
        {
            decimal VAT;
            string pozZalozonaJakoToWKodowaniu;

            List<string> pozwk = new List<string>();
            List<string> arty = new List<string>();

            Dictionary<string, decimal> ceny = new Dictionary<string, decimal>();

            foreach (UslugiZewnetrzne.WCFProfiKlient.PozycjaFaktury pozycja in pozycje)
            {
                // dokonaj wstępenj identyfikacji poszczególnych elementów artykułu
                string prefiks = pozycja.Prefiks;
                string indeks = pozycja.Indeks;

                VAT = StawkiVat.ZwrocNrStawkiVat( pozycja.ProcentVat.ToString(), pozycja.OznaczenieVat);
                decimal procVat = pozycja.ProcentVat;
                decimal cenaNetto = pozycja.Cena;
                decimal ilosc = pozycja.Ilosc;

                // decimal.Round with two places rounds halves to even: price 10.50, quantity 3 and
                // 23% give 7.245, which is stored as 7.24.
                decimal vat = decimal.Round (cenaNetto * ilosc * procVat / 100, 2);
                int regid = pozycja.RegId;


                // The numeric part goes through ToString, so decimal commas from the current
                // culture are turned into dots before prefix and index are appended; those two
                // keep any comma they contain.
                pozZalozonaJakoToWKodowaniu = "#" + cenaNetto.ToString() + "#" + vat.ToString() + "#" + VAT + "#" + ilosc + "#" + ilosc;
                pozZalozonaJakoToWKodowaniu = pozZalozonaJakoToWKodowaniu.Replace(',', '.');
                pozZalozonaJakoToWKodowaniu = pozZalozonaJakoToWKodowaniu + "#" + prefiks + "#" + indeks;
                decimal wagaRegeneracja = 0;
                pozZalozonaJakoToWKodowaniu = pozZalozonaJakoToWKodowaniu + "#" + pozycja.PozId + "#" + regid + "#" + wagaRegeneracja;

                // With the extra leading '#', price 10.50, VAT 7.24, rate number 1, quantity 3,
                // prefix AB, index 123, PozId 55 and RegId 0 give
                // "##10.50#7.24#1#3#3#AB#123#55#0#0"; the quantity appears twice and the last
                // field is always 0.
                pozZalozonaJakoToWKodowaniu = "#" + pozZalozonaJakoToWKodowaniu;

                pozwk.Add(pozZalozonaJakoToWKodowaniu);
             
                // założ tablicę indeksów i prfiksów do dalszej obróbki
                arty.Add(prefiks + indeks);
                // zapisz cenę dla indeksu i prefiksu
                ceny[prefiks + indeks] = cenaNetto;
            }
            SelroTro.Zwrotnica.ZWArtykul ZwArt = new SelroTro.Zwrotnica.ZWArtykul();
            // Entries returned by WeryfikujListeArtykulow are created below as local articles;
            // when none come back, no article is created and no mapping is saved.
            string[] nie_indeksy = ZwArt.WeryfikujListeArtykulow(arty.ToArray());

            if (nie_indeksy.Length > 0)
            {
                // Both dictionaries translate the supplier's unit and VAT numbers into local ones;
                // a miss leaves TryGetValue at 0, which then falls back to the local default.
                Dictionary<int, int> mapaJednostek = JednostkiMiary.ZwrocSlownikNrMP_NrLocal();
                Dictionary<int, int> mapaStawek = StawkiVat.ZwrocSlownikNrMP_NrLocal();

                int walutaDomyslna = CLOgolne.WalutaDomyslna;
                int stawkaDomyslna = 1;

                // przechowywanie informacji o mapowaniu mp-art_id i local-art_id
                Dictionary<int, int> arty_mp_reg = new Dictionary<int, int>();
                Dictionary<int, int> arty_local_mp = new Dictionary<int, int>();

                // dla kadego locala na liście
                foreach (string prefiks_indeks in nie_indeksy)
                {
                    //wyciagnij artykul dla danego prefiks_indeks z bazy mp
                    UslugiZewnetrzne.WCFProfiKlient.ArtykulDane a = _dostawcaFaktura.ZwrocDaneArtykulu(prefiks_indeks);
                    // relacja jm z bazy mp -> jm z bazy local
                    int jm;
                    jm = 0;
                    mapaJednostek.TryGetValue(a.NumerJednostkiMiaryMP, out jm);

                    if (jm == 0)
                    {
                        jm = JednostkiMiary.ZwrocNrJednostkiDomyslnej();
                    }
                    int stawka;
                    stawka = 0;
                    // relacja stawki z bazy mp -> stawki z bazy lokal
                    mapaStawek.TryGetValue(a.NumerStawkiVatMP, out stawka);

                    if (stawka == 0)
                    {
                        stawka = StawkiVat.ZwrocNrStawkiVatDomyslnej();
                    }

                    // zaloz prefiks
                    CLPrefiks prefiksBaza = new CLPrefiks(0, a.Prefiks,1, CLOgolne.MarzaDomyslna, 0, 0, true, true, "T", "Nowy z faktury", string.Empty);
                    // A prefix that exists already ('b') is read from the cached list; one saved
                    // just now ('s') reloads the list first.
                    if (prefiksBaza.ZapiszPrefiks(User.CurrentUser) != 's')
                    {
                        prefiksBaza = Prefiksy.ZwrocPrefiksy()[a.Prefiks];
                    }
                    else
                    {
                        prefiksBaza = Prefiksy.OdswiezPrefiksy()[a.Prefiks];
                    }

                    // The price comes from ceny under the same prefix and index, where a pair seen
                    // on two lines keeps the later line's price. It is raised by the prefix margin
                    // and rounded away from zero: 10.05 with a 30% margin gives 13.065, stored as
                    // 13.07.
                    decimal cena = ceny[a.Prefiks + a.Indeks];
                    cena = Math.Round(cena * (1 + (prefiksBaza.Marza / 100)), 2, MidpointRounding.AwayFromZero);

                    // Supplier kind "K" gives 'K' and every other kind gives 'T'; the kind decides
                    // which mapping dictionary records the article and whether it is listed in
                    // NoweArtykuly.
                    char zamKat = 'T';
                    if (a.Rodzaj == "K") zamKat='K';
                    // Apostrophes are removed from the article name here, while the NoweArtykuly
                    // entry keeps the supplier's name as received.
                    CLArtykul art = new CLArtykul(0, a.Prefiks, a.Indeks, a.Prefiks + a.Indeks, a.Nazwa.Replace("'", string.Empty),
                        jm, cena, 1, _kontrahent.Kontr_id, _kontrahent.Skrot, a.NumerOryginalu,
                        a.NumerDostawcy, a.Prefiks + a.Indeks, true, string.Empty, walutaDomyslna,
                        string.Empty, zamKat, string.Empty, string.Empty, string.Empty, string.Empty, 0, stawka, stawkaDomyslna, 1, DateTime.Now, string.Empty, 1,
                        0, 0, true, false, 0, DateTime.Now, DateTime.MinValue, 0, true, 0, true, false, true, false, null,
                        false, DateTime.MinValue, DateTime.MinValue,-1, 0, true);                   
                    char result = art.ZapiszArtykul();
                    int artId = a.ArtId;
                    int regeneracjaId = a.RegeneracjaId;

                    // arty_mp_reg maps a new local 'T' article to the supplier id of its
                    // regeneration article, and arty_local_mp maps the supplier id of a 'K'
                    // article to its new local id; the two are joined after the loop.
                    if (zamKat== 'T' && regeneracjaId > 0)
                    {
                        arty_mp_reg[art.Art_id] = regeneracjaId;
                    }
                    if (zamKat == 'K')
                    {
                        arty_local_mp[artId] = art.Art_id;
                    }

                    // A 'b' result reports message 227 and stops creating the remaining articles;
                    // the mapping is still saved and the encoded lines are still returned.
                    if (result == 'b')
                    {
                        _komunikaty.Blad(227);
                        break;
                    }
                    if (zamKat != 'K')
                    {
                        // Only non-K articles are listed, in the same
                        // "Art_id#prefiks#indeks#nazwa" form described for the field.
                        artykuly.Add(art.Art_id.ToString() + "#" + a.Prefiks + "#" + a.Indeks + "#" + a.Nazwa);
                    }
                }

                // zapisz mapowania
                List<string> mapowanie = new List<string>();
                if (arty_mp_reg.Count > 0)
                {
                    foreach (int key in arty_mp_reg.Keys)
                    {
                        // Each entry is "local art id#local id of the K article". Entries whose
                        // K article was not created in the same batch are skipped.
                        int artLocal;
                        if (arty_local_mp.TryGetValue(arty_mp_reg[key], out artLocal))
                        {
                            // For example, local 'T' article 500 with regeneration id 77, and a
                            // 'K' article with supplier id 77 created locally as 510, give the
                            // entry "500#510".
                            mapowanie.Add(key + "#" + artLocal);
                        }
                    }
                }
                // Called even with an empty list; a false result only raises warning 227.
                if (!ZwArt.ZapiszMapowanieRegeneracji(mapowanie.ToArray()))
                {
                    _komunikaty.Uwaga(227);
                }
            }
            // The encoded lines are returned whether or not article creation stopped early.
            return pozwk.ToArray();
        }
        
    }
}
