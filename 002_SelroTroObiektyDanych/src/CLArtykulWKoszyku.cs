/*
 * Models one line of a sales basket: an article, its quantity, target, currency and VAT rate, plus
 * a net price and a percentage discount that are kept in step with the article's retail price. The
 * constructor seeds the price and discount from the article, and every later change to Cena or to
 * the discount goes through PrzeliczCeneBrutto(string), which recomputes one from the other. Gross
 * prices, values and VAT are derived on demand from Cena, ProcentVat and Ilosc. A regeneration
 * line can be attached to a line with DodajRegeneracje; regeneration lines skip the discount logic
 * and the Skonto reduction. The static lista_brak_kontroli is shared by all lines and holds
 * discount-group numbers that are exempt from the minimum-margin check.
 */
namespace SelroTro.ObiektyDanych
{
    using SelroTro.Ogolne;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    public class CLArtykulWKoszyku
    {
        /// <summary>
        /// Set when the customer is not of kind "K"; while set, the constructor forces ProcentVat
        /// to zero.
        /// </summary>
        private bool _niemaVat;
        public CLArtykul Artykul;
        public decimal Ilosc;
        public char Docelowo;
        public int NrWaluty;
        public DateTime Data_utworzenia;
        public string Uzytkownik;
        public int Uzyt_id;
        /// <summary>
        /// Snapshot slots filled by ZapamietajCeneRabat and read back by PrzywrocStaraCeneRabat.
        /// </summary>
        private decimal _cenaZapamietana;
        private decimal _rabatZapamietany;
        private decimal _rabatBruttoZapamietany;
        public int GrupaRabatowa;
        /// <summary>
        /// Raw net price in the line's currency; the Cena getter applies Skonto and rounding on top
        /// of it.
        /// </summary>
        private decimal _Cena;
        private decimal _Rabat;
        private decimal _RabatBrutto;
        public string ZmienionaNazwa = string.Empty;
        public bool SztywnaCena = true;
        public bool ZamowienieOczekujace = false;
        /// <summary>
        /// Obniżka na pozycji
        /// </summary>
        public decimal Skonto = 0M;
        /// <summary>
        /// Regeneracja
        /// </summary>
        public bool Regeneracja = false;
        public int PozId = 0;
        public CLArtykulWKoszyku ArtkReg = null;
        public int PozIdReg = 0;
        /// <summary>
        /// procent stawki VAT
        /// </summary>
        public decimal ProcentVat = 0M;
        public string Uwagi = string.Empty;
        public string NrPrzekierowanego = string.Empty;
        /// <summary>
        /// Compared with GlobalnyKuratorStatusy.Normalny in PrzeliczCeneBrutto; any other value
        /// makes the purchase price count as zero there.
        /// </summary>
        private string _statusDaneZewnetrzne = GlobalnyKuratorStatusy.Normalny;
        /// <summary>
        /// Divisor that turns FIFO purchase prices into the line's currency and multiplier that
        /// turns Cena back in ZwrocCenePLN.
        /// </summary>
        private decimal _kursExportowy = decimal.One;
        private decimal _kursImportowy = decimal.One;
        public bool ZaokraglanieBrutto = false;
        /// <summary>
        /// Artykul przeniesiony z Oczekujących na Sprzedaż lub Magazyn
        /// </summary>
        public bool ZOczekujacej = false;
        public decimal CenaBezWyprzedazy = 0M;
        public bool Promocja = false;
        /// <summary>
        /// Steps run in order: VAT rate from nr_stawki_vat when it is positive, else from the
        /// article's own rate; a non-empty ujemny_rabat replaces the status; exchange rate looked
        /// up by nrwaluty; VAT zeroed for a customer kind other than "K"; then price and discount
        /// are seeded from the article.
        /// </summary>
        public CLArtykulWKoszyku(CLArtykul art, decimal ilosc, char docel, string nazwa, int nrwaluty, string ujemny_rabat, int poz_id, int nr_stawki_vat, string klient_rodzaj, DateTime data_mod, string uzytkownik, int uzyt_id, int poz_id_pz)
        {
            Artykul = art;
            Ilosc = ilosc;
            Docelowo = docel;
            PozId = poz_id;
            Data_utworzenia = data_mod;
            Uzytkownik = uzytkownik;
            Uzyt_id = uzyt_id;
            PozIdPz = poz_id_pz;
            if (nr_stawki_vat > 0)
            {
                ProcentVat = StawkiVat.ZwrocWartoscVat()[nr_stawki_vat];
            }
            else
            {
                ProcentVat = StawkiVat.ZwrocWartoscVat()[Artykul.NrStawkiVat];
            }
            // An empty string keeps the default Normalny status.
            if (ujemny_rabat != string.Empty)
                _statusDaneZewnetrzne = ujemny_rabat;

            // Kind 'K' articles become regeneration lines only while regeneration control is
            // switched on globally.
            if (CLOgolne.KontrolaRegeneracji)
            {
                if (art.Rodzaj == 'K')
                {
                    Regeneracja = true;
                }
            }

            ZmienionaNazwa = nazwa;
            NrWaluty = nrwaluty;
            _kursExportowy = KursExportowy.ZwrocKursyExportowe()[nrwaluty];

            _niemaVat = false;
            if (klient_rodzaj != "K")
            {
                _niemaVat = true;
            }
            if (_niemaVat)
            {
                ProcentVat = decimal.Zero;
            }

            // Runs after the VAT decision, so ProcentVat is already final when the seeded price is
            // first read.
            PrzeliczCeneBrutto();
            GrupaRabatowa = art.GrupaRabatowa;
            // The shared list is created by the first constructed line; CenaMarzaMinimalna calls
            // Contains on it, so it relies on at least one line having been built.
            if (lista_brak_kontroli == null)
            {
                lista_brak_kontroli = new List<int>();
            }
        }

        public static List<int> lista_brak_kontroli = null;

        public decimal MarzaWz
        {
            get { return _MarzaWz; }
            set { _MarzaWz = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal _MarzaWz;

        public int PozIdPz
        {
            get { return _PozIdPz; }
            set { _PozIdPz = value; }
        }


        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _PozIdPz;

        /// <summary>
        /// Takes a snapshot of the raw net price, discount and stored gross discount so that
        /// PrzywrocStaraCeneRabat can undo later edits; restoring writes the fields directly and
        /// does not trigger any recalculation.
        /// </summary>
        public void ZapamietajCeneRabat()
        {
            _cenaZapamietana = _Cena;
            _rabatZapamietany = _Rabat;
            _rabatBruttoZapamietany = _RabatBrutto;
        }
        public void PrzywrocStaraCeneRabat()
        {
            _Cena = _cenaZapamietana;
            _Rabat = _rabatZapamietany;
            _RabatBrutto = _rabatBruttoZapamietany;
        }
        /// <summary>
        /// The getter applies Skonto as a percentage except on regeneration lines, then rounds half
        /// away from zero, e.g. _Cena 100 with Skonto 10 gives 90.00. The setter stores the raw
        /// value and then lets PrzeliczCeneBrutto("Cena") recompute the discount from it.
        /// </summary>
        public decimal Cena
        {
            get
            {
                decimal xCena = decimal.Zero;
                if (Regeneracja)
                {
                    xCena = _Cena;
                }
                else
                {
                    xCena = _Cena * (decimal.One - Skonto / 100M);
                }
                return Decimal.Round(xCena, 2, MidpointRounding.AwayFromZero);
            }
            set
            {
                _Cena = value;

                //wylicz cene bez VAT, tak aby cena brutto była stała
                if (ZaokraglanieBrutto)
                {
                    decimal mVAT = this.ProcentVat / 100M;
                    decimal mCenaBrutto = _Cena * (decimal.One + mVAT);
                    if (SelroTro.Ogolne.CLOgolne.ZaokraglanieDetal == 1)
                    {
                        if (mCenaBrutto != Math.Round(mCenaBrutto, 1))
                        {
                            // Always rounds up to the next tenth; a gross price already on a tenth
                            // is left alone by the check above.
                            mCenaBrutto = (Math.Floor(mCenaBrutto * 10M) + decimal.One) / 10M;
                        }
                    }
                    if (SelroTro.Ogolne.CLOgolne.ZaokraglanieDetal == 0)
                    {
                        if (mCenaBrutto != Math.Round(mCenaBrutto))
                        {
                            // ZaokraglanieDetal 0 raises any fractional gross price to the next
                            // whole unit, e.g. 12.31 to 13.
                            mCenaBrutto = Math.Ceiling(mCenaBrutto);
                        }
                    }
                    _Cena = Math.Round(mCenaBrutto / (decimal.One + mVAT), 2, MidpointRounding.AwayFromZero);
                }
                PrzeliczCeneBrutto("Cena");
            }
        }

        /// <summary>
        /// Reports the stored discount rounded to two places, but zero for kind 'K' articles and
        /// zero instead of any negative value.
        /// </summary>
        public decimal Rabat
        {
            get
            {
                decimal xRabat = Math.Round(_Rabat, 2, MidpointRounding.AwayFromZero);
                if (Artykul.Rodzaj == 'K')
                    xRabat = decimal.Zero;

                if (xRabat >= decimal.Zero)
                    return xRabat;
                else
                    return decimal.Zero;
            }
        }

        /// <summary>
        /// Kind 'K' articles always end with a zero discount. With przelicz_cene the net price is
        /// rebuilt from the retail price and this discount; without it only the percentage changes.
        /// </summary>
        public void UstawRabat(decimal rabat, bool przelicz_cene)
        {
            _Rabat = rabat;
            if (Artykul.Rodzaj == 'K')
                _Rabat = decimal.Zero;
            if (przelicz_cene)
            {
                PrzeliczCeneBrutto("Rabat");
            }
        }

        /// <summary>
        /// Computed from the current prices rather than read from _RabatBrutto: retail gross minus
        /// line gross, floored at zero.
        /// </summary>
        public decimal RabatBrutto
        {
            get
            {
                decimal rabat = CenaDetalBrutto - CenaBrutto;
                if (rabat >= decimal.Zero)
                    return rabat;
                else
                    return decimal.Zero;
            }
        }

        /// <summary>
        /// Does nothing for articles on clearance. Otherwise the current gross difference is stored
        /// first, and, when asked, the gross discount is turned into a net one and taken off the
        /// net retail price: retail 100, VAT 23%, rabat 12.30 gives 12.30 / 1.23 = 10, so Cena
        /// becomes 90.
        /// </summary>
        public void UstawRabatBrutto(decimal rabat, bool przelicz_cene)
        {
            if (Artykul.Wyprzedaz)
            {
            }
            else
            {
                _RabatBrutto = CenaDetalBrutto - CenaBrutto;
                if (przelicz_cene)
                {
                    Cena = Artykul.CenaDetaliczna - (rabat / (decimal.One + this.ProcentVat / 100M));
                }
            }
        }

        /// <summary>
        /// Lowest net price that keeps the required margin: the group's MinMarza when above zero,
        /// else the global MarzaMinimalna. E.g. FIFO cost 80, rate 1, margin 20 gives 80 / 0.8 =
        /// 100.00. Groups listed in lista_brak_kontroli get zero, meaning no limit.
        /// </summary>
        public decimal CenaMarzaMinimalna
        {
            get
            {
                decimal _min_marza = CLOgolne.MarzaMinimalna;
                CLGrupaRabatowa gr = GrupyRabatowe.ZwrocGrupyRabatowePrawo()[Artykul.GrupaRabatowa];
                if (gr.MinMarza > 0M)
                {
                    _min_marza = gr.MinMarza;
                }
                if (lista_brak_kontroli.Contains(gr.NrGrupy))
                {
                    return decimal.Zero;
                }
                else
                {

                    return Math.Round((Artykul.Magazyny[Artykul.NrMagazynu].CenaZakupuFIFO / _kursExportowy) / (decimal.One - _min_marza / 100M), 2, MidpointRounding.AwayFromZero);
                }
            }
        }

        /// <summary>
        /// Przelicza cenę z rabatu albo rabat z ceny
        /// </summary>
        private void PrzeliczCeneBrutto(string sposob)
        {
            if (Regeneracja)
            {
                return;
            }
            if (Docelowo == '5')
            {
                //serwis nie stosuje rabatów
                return;
            }
            if (_Cena == 0M || Artykul.CenaDetaliczna == 0M)
            {
                return;
            }
            if (Artykul.Wyprzedaz)
            {
                return;
            }
            decimal xCenaZakupu = decimal.Zero;
            if (_statusDaneZewnetrzne == GlobalnyKuratorStatusy.Normalny)
            {
                xCenaZakupu = Artykul.Magazyny[Artykul.NrMagazynu].CenaZakupuFIFO;
            }
            // With a non-Normalny status the purchase price stays zero here.
            xCenaZakupu = xCenaZakupu / _kursExportowy; //cena zakupu w walucie
            // Setting this.Cena at the end calls back into this method with "Cena", so the
            // discount is recomputed from the final, possibly rounded, price.
            if (sposob == "Rabat")
            {
                //_Rabat = 1 - C / Dw
                decimal _cena = Math.Abs(Artykul.CenaDetaliczna * (decimal.One - (_Rabat / 100M)));

                //zapobieganie rabatu ujemnego
                if (_Rabat < decimal.Zero)
                {
                    _cena = (xCenaZakupu * (decimal.One - (_Rabat / 100M)));
                    if (Artykul.CenaDetaliczna != decimal.Zero)
                    {
                        _Rabat = ((Artykul.CenaDetaliczna - _cena) * 100M) / Artykul.CenaDetaliczna;
                    }
                    else
                    {
                        _Rabat = decimal.Zero;
                    }

                }
                this.Cena = _cena;
            }
            else if (sposob == "Cena")
            {
                if (Artykul.CenaDetaliczna != decimal.Zero)
                {
                    //Rabat = 1 - C / Dw
                    _Rabat = ((Artykul.CenaDetaliczna - _Cena) * 100M) / Artykul.CenaDetaliczna;
                }
                else
                {
                    _Rabat = decimal.Zero;
                }
            }
        }

        /// <summary>
        /// Loads the regeneration article in the parent's currency and warehouse and returns null
        /// when it is not found. The new line takes the parent's target, status, creation data and
        /// user, and the parent keeps a link and its position id.
        /// </summary>
        public static CLArtykulWKoszyku DodajRegeneracje(CLArtykulWKoszyku artk, int art_id_reg, int poz_id, int nr_stawki_vat, decimal ilosc, string klient_rodzaj)
        {
            CLArtykul regart = CLArtykul.ZwrocArtykul(art_id_reg, 0, artk.NrWaluty, true, artk.Artykul.NrMagazynu);
            if (regart == null)
            {
                return null;
            }
            else
            {
                CLArtykulWKoszyku wk = new CLArtykulWKoszyku(regart, ilosc, artk.Docelowo, regart.Nazwa, artk.NrWaluty, artk._statusDaneZewnetrzne, poz_id, nr_stawki_vat, klient_rodzaj, artk.Data_utworzenia, artk.Uzytkownik, artk.Uzyt_id, 0);
                // Set after construction, before the price is assigned; with it true the Cena
                // setter's recalculation returns early, so the retail price is used as is with no
                // discount.
                wk.Regeneracja = true;
                artk.ArtkReg = wk;
                artk.PozIdReg = wk.PozId;
                wk.Cena = regart.CenaDetaliczna;
                return wk;
            }
        }

        /// <summary>
        /// Seeds the line from the article: a non-zero discounted retail price (for kinds other
        /// than 'K') gives the article's discount rounded to one place and that price; otherwise no
        /// discount and the plain retail price. Writing the fields directly bypasses the Cena
        /// setter and its rounding.
        /// </summary>
        private void PrzeliczCeneBrutto()
        {
            if (Artykul.Wyprzedaz)
            { CenaBezWyprzedazy = Artykul.CenaBezWyprzedazy; }
            else
            { CenaBezWyprzedazy = decimal.Zero; }

            if ((Artykul.DetalRabat != decimal.Zero) && Artykul.Rodzaj != 'K')
            {
                _Rabat = Math.Round(Artykul.Rabat, 1);
                _Cena = Artykul.DetalRabat;
            }
            else
            {
                _Rabat = decimal.Zero;
                _Cena = Artykul.CenaDetaliczna;
            }
        }

        public string DocelowoTekst()
        {
            return CLOgolne.ZwrocDocelowoTekst(Docelowo.ToString());
        }
        public string CenaTekst()
        {
            decimal cenaTekst = Math.Round(this.Cena, 2, MidpointRounding.AwayFromZero);
            return cenaTekst.ToString("###,###,###,##0.00");
        }
        public string RabatTekst()
        {
            decimal rabatTekst = Math.Round(this.Rabat, 2, MidpointRounding.AwayFromZero);
            return rabatTekst.ToString("###,###,###,##0.00");
        }

        public string RabatBruttoTekst()
        {
            decimal rabatBruttoTekst = Math.Round(this.RabatBrutto, 2, MidpointRounding.AwayFromZero);
            return rabatBruttoTekst.ToString("###,###,###,##0.00");
        }

        public string WartoscNettoTekst()
        {
            // Net value is rounded only once, after multiplying by the quantity.
            decimal wartoscNettoTekst = Math.Round(this.Cena * this.Ilosc, 2, MidpointRounding.AwayFromZero);
            return wartoscNettoTekst.ToString("###,###,###,##0.00");
        }
        public string WartoscBruttoTekst(PrzeliczanieDok sposob_przelicz)
        {
            decimal wb = WartoscBrutto(sposob_przelicz);
            return wb.ToString("###,###,###,##0.00");
        }
        /// <summary>
        /// Per-line mode multiplies everything and rounds once; the other mode rounds the unit
        /// gross first. Net 0.99, quantity 3, VAT 23% gives 3.65 and 3.66 respectively. These
        /// Math.Round calls use the default to-even midpoint rule.
        /// </summary>
        public decimal WartoscBrutto(PrzeliczanieDok sposob_przelicz)
        {
            decimal xWb;
            if (sposob_przelicz == PrzeliczanieDok.DlaKazdejPozycji)
            {
                xWb = Math.Round(this.Cena * this.Ilosc * (decimal.One + this.ProcentVat / 100M), 2);
            }
            else
            {
                xWb = Math.Round(Math.Round(this.Cena * (decimal.One + this.ProcentVat / 100M), 2) * this.Ilosc, 2);
            }
            return xWb;
        }
        public decimal WartoscDetalBrutto(PrzeliczanieDok sposob_przelicz)
        {
            decimal xWb;
            if (sposob_przelicz == PrzeliczanieDok.DlaKazdejPozycji)
            {
                xWb = Math.Round(Artykul.CenaDetaliczna * this.Ilosc * (decimal.One + this.ProcentVat / 100M), 2);
            }
            else
            {
                xWb = Math.Round(Math.Round(Artykul.CenaDetaliczna * (decimal.One + this.ProcentVat / 100M), 2) * this.Ilosc, 2);
            }
            return xWb;
        }
        /// <summary>
        /// Per-line mode returns the unrounded product; the other mode subtracts the rounded net
        /// value from the rounded gross value, so the two parts add up to the rounded gross.
        /// </summary>
        public decimal WartoscVAT(PrzeliczanieDok sposob_przelicz)
        {
            decimal xWb;
            if (sposob_przelicz == PrzeliczanieDok.DlaKazdejPozycji)
            {
                xWb = this.Cena * this.Ilosc * (this.ProcentVat / 100M);
            }
            else
            {
                xWb = Math.Round(this.Cena * this.Ilosc * (decimal.One + this.ProcentVat / 100M), 2) - Math.Round(this.Cena * this.Ilosc, 2);
            }
            return xWb;
        }

        public decimal CenaBrutto
        {
            get
            {
                return Math.Round(this.Cena * (decimal.One + this.ProcentVat / 100M), 2, MidpointRounding.AwayFromZero);
            }
            // The setter divides by the VAT factor and assigns Cena, so the setter's gross
            // rounding and discount recalculation also run.
            set
            {
                this.Cena = value / (decimal.One + this.ProcentVat / 100M);
            }
        }
        public decimal CenaDetalBrutto
        {
            get
            {
                return Math.Round(this.Artykul.CenaDetaliczna * (decimal.One + this.ProcentVat / 100M), 2, MidpointRounding.AwayFromZero);
            }

        }

        public string CenaBruttoText()
        {
            decimal cenaBruttoTekst = this.CenaBrutto;
            return cenaBruttoTekst.ToString("###,###,###,##0.00");
        }
        /// <summary>
        /// Reloads the article by id; with a contractor, its id and currency are used and a foreign
        /// contractor zeroes the VAT rate, while a domestic one only clears the flag. With
        /// odswiez_cene the price and discount are seeded again from the reloaded article.
        /// </summary>
        public void OdswiezDaneArtykulu(CLKontrahent kontr, bool odswiez_cene)
        {
            if (kontr != null)
            {
                Artykul = CLArtykul.ZwrocArtykul(Artykul.Art_id, kontr.Kontr_id, kontr.Nr_waluty, true, Artykul.NrMagazynu);
                _niemaVat = false;
                if (kontr.Rodzaj_kraj != "K")
                {
                    _niemaVat = true;
                    ProcentVat = decimal.Zero;
                }
            }
            else
            {
                Artykul = CLArtykul.ZwrocArtykul(Artykul.Art_id, 0, 0, true, Artykul.NrMagazynu);
                _niemaVat = false;
            }
            if (odswiez_cene)
                PrzeliczCeneBrutto();
        }

        public string ZwrocNazweMagazynu()
        {
            return Magazyny.ZwrocMagazynyNazwa()[Artykul.NrMagazynu];
        }

        /// <summary>
        /// A non-empty name typed onto the line wins over the article's own name.
        /// </summary>
        public string ZwrocNazwe()
        {
            if (Artykul == null)
            {
                return string.Empty;
            }
            else
            {
                if (ZmienionaNazwa != string.Empty)
                {
                    return ZmienionaNazwa;
                }
                else
                {
                    return Artykul.Nazwa;
                }
            }
        }
        /// <summary>
        /// Multiplies by the stored rate, reversing the division used to bring purchase prices into
        /// the line's currency.
        /// </summary>
        public decimal ZwrocCenePLN()
        {
            return Math.Round(this.Cena * _kursExportowy, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Wylicza cenę na podstawie zadanej marży, chyba że wybrano opcję Narzut
        /// </summary>
        /// <param name="marza">Wartość w procentach - max 99</param>
        public void WyliczCeneMarza(decimal marza)
        {
            // Looks up the current exchange rate for NrWaluty instead of using the rate stored at
            // construction.
            decimal xCenaZakupu;
            xCenaZakupu = Math.Round(Artykul.Magazyny[Artykul.NrMagazynu].CenaZakupuFIFO / KursExportowy.ZwrocKursyExportowe()[NrWaluty], 2, MidpointRounding.AwayFromZero);
            // Margin mode prices from selling price: cost 80 at 20 gives 80 / 0.8 = 100; markup
            // mode adds to cost: 80 * 1.2 = 96.
            if (CLOgolne.MarzaNarzut == MarzaNarzut.MARZA)
            {
                this.Cena = Math.Round(xCenaZakupu / (1 - marza / 100), 2, MidpointRounding.AwayFromZero);
            }
            else
            {
                this.Cena = Math.Round(xCenaZakupu * (1 + marza / 100), 2, MidpointRounding.AwayFromZero);
            }
        }
    }
}
