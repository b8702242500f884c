/*
 * Holds one article's catalogue data, prices and per-warehouse stock. It builds articles from
 * '|'-separated rows returned by ZWArtykul and writes changes back as lists of column assignments.
 * The price-text properties and the static margin and markup helpers take the purchase price
 * chosen by CLOgolne.CenaZakupu from the Magazyny entry for NrMagazynu. They format results as net
 * or gross according to CLOgolne.NettoBrutto, always with the "0.00" pattern. Kit methods sum
 * component prices and count how many whole kits each warehouse's free stock allows. Barcode
 * helpers build codes from a prefix id and a number, then append a weighted check digit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using System.Globalization;
using SelroTro.ObiektyDanych;

namespace SelroTro.ObiektyDanych
{
    public class CLArtykul
    {
        public static ClProfiKatalog KatalogProfi;

        public enum Tryb { Nowy, Edycja, Kopia }

        /// <summary>
        /// Bit values, so the three settings combine into one int mask. For example, Zbytu and
        /// Bazowej together give 1 + 4 = 5. Znacznik_cen_zestawu builds such a mask, and each
        /// AktualizcjaCen... getter tests one bit of it.
        /// </summary>
        public enum ZnacznikCenZestawu
        {
            AktualizacjaCenyZbytuZestawu = 0x1,
            AktualizacjaCenZakupuZestawu = 0x2,
            AktualizacjaCenyBazowejZestawu = 0x4,
        }

        private int art_id;    

        /// <summary>
        /// Numer identyfikacyjny artykulu
        /// </summary>
        public int Art_id
        {
            get { return art_id; }
            set { art_id = value; }
        }

        private string dostawca_wiodacy;

		public string Dostawca
        {
            get { return dostawca_wiodacy; }
            set { dostawca_wiodacy = value; }
        }

        private bool aktywny;

		public bool Aktywny
        {
            get { return aktywny; }
            set { aktywny = value; }
        }

        private char rodzaj;

		public char Rodzaj
        {
            get { return rodzaj; }
            set { rodzaj = value; }
        }

        private string prefiks;

		public string Prefiks
        {
            get { return prefiks; }
            set { prefiks = value; }
        }

        private string indeks;

        public string Indeks
        {
            get { return indeks; }
            set { indeks = value; }
        }

        private string prefiks_indeks;

		public string PrefiksIndeks
        {
            get { return prefiks_indeks; }
            set { prefiks_indeks = value; }
        }

        private string nr_oryginalu;

		public string NrOryginalu
        {
            get { return nr_oryginalu; }
            set { nr_oryginalu = value; }
        }

        private string nr_dostawcy;

		public string NrDostawcy
        {
            get { return nr_dostawcy; }
            set { nr_dostawcy = value; }
        }

        /// <summary>
        /// Zero means no leading supplier. ZapiszArtykul writes the supplier columns only when this
        /// is above 0 and Dostawca is not empty. AktualizujArtykul writes a different supplier
        /// entry when the new value is 0.
        /// </summary>
        private int dostawca_wiodacy_id;

		public int DostawcaId
        {
            get { return dostawca_wiodacy_id; }
            set { dostawca_wiodacy_id = value; }
        }

        private string nr_cyvedor;

		public string NrCyveDor
        {
            get { return nr_cyvedor; }
            set { nr_cyvedor = value; }
        }

        private string nazwa_szczegolowa;

		public string NazwaSzczegolowa
        {
            get { return nazwa_szczegolowa; }
            set { nazwa_szczegolowa = value; }
        }

        private string nazwa;

		public string Nazwa
        {
            get { return nazwa; }
            set { nazwa = value; }
        }

        private string opis;

		public string Opis
        {
            get { return opis; }
            set { opis = value; }
        }

        private string pkwiu;

		public string PKWIU
        {
            get { return pkwiu; }
            set { pkwiu = value; }
        }

        private string producent;

		public string Producent
        {
            get { return producent; }
            set { producent = value; }
        }

        private string taryfa_celna;

		public string TaryfaCelna
        {
            get { return taryfa_celna; }
            set { taryfa_celna = value; }
        }

        private decimal Kaucja_kwota;

		public decimal Kaucja
        {
            get { return Kaucja_kwota; }
            set { Kaucja_kwota = value; }
        }

        private decimal cena_bazowa;

        public decimal CenaBazowa
        {
            get { return cena_bazowa; }
            set { cena_bazowa = value; }
        }

        private decimal podstawowa_cena_zbytu;

		public decimal PodstawowaCenaZbytu
        {
            get { return podstawowa_cena_zbytu; }
            set { podstawowa_cena_zbytu = value; }
        }

		/// <summary>
		/// Converts the base sales price to the default currency. The prefix multiplier applies
		/// only when WalutaZbytu differs from CLOgolne.WalutaDomyslna, while KursDetaliczny applies
		/// in every case. Example: price 10, multiplier 1.2 and rate 4 give 10 * 1.2 * 4 = 48. In
		/// the default currency the multiplier is 1, so the result is 10 * 4 = 40.
		/// </summary>
		public decimal  PodstawowaCenaZbytuPLN
        {
            get
            {
                decimal WartoscCeny = Decimal.One;
                if (WalutaZbytu != CLOgolne.WalutaDomyslna)
                {
                    WartoscCeny = Przelicznik;
                }
                return PodstawowaCenaZbytu * WartoscCeny * KursDetaliczny;
            }
            set
            {
                podstawowa_cena_zbytu_PLN = value;
            }
        }

        private decimal podstawowa_cena_zbytu_PLN;

        /// <summary>
        /// Looks up Prefiks in the map from PrzelicznikiPrefiks.ZwrocPrzelicznikPrefiks. It returns
        /// 1 when the prefix has no entry, so an unmapped prefix leaves converted prices unscaled.
        /// TryGetValue writes its out result into Przelicznik_prefiks on every read.
        /// </summary>
        public decimal Przelicznik
        {
            get 
            {
                if (!PrzelicznikiPrefiks.ZwrocPrzelicznikPrefiks().TryGetValue(Prefiks, out Przelicznik_prefiks))
                {
                    return Decimal.One;
                }
                return Przelicznik_prefiks;
            }
            set { Przelicznik_prefiks = value; }
        }

        private decimal Przelicznik_prefiks;

        private int nr_stawki_vat;

		public int NrStawkiVat
        {
            get { return nr_stawki_vat; }
            set { nr_stawki_vat = value; }
        }
        
        private int grupa_rabatowa;

		public int GrupaRabatowa
        {
            get { return grupa_rabatowa; }
            set { grupa_rabatowa = value; }
        }
        
        private int nr_jm;

		public int nrJM
        {
            get { return nr_jm; }
            set { nr_jm = value; }
        }

        private string rotacja;

		public string Rotacja
        {
            get { return rotacja; }
            set { rotacja = value; }
        }
        
        private decimal Il_opakowanieM;

		public decimal IlOpakowanieM
        {
            get { return Il_opakowanieM; }
            set { Il_opakowanieM = value; }
        }
        
        private decimal il_opakowanieA;

        public decimal IlOpakowanieA
        {
            get { return il_opakowanieA; }
            set { il_opakowanieA = value; }
        }

        private decimal ilosc_min;

        /// <summary>
        /// Starts at the moment the object is created. Both field-list constructors and the row
        /// constructor overwrite it.
        /// </summary>
        private DateTime data_Zalozenia = DateTime.Now;

		public DateTime DataZalozenia
        {
            get { return data_Zalozenia; }
            set { data_Zalozenia = value; }
        }

        private string uwagi;

		public string Uwagi
        {
            get { return uwagi; }
            set { uwagi = value; }
        }

        private decimal ilosc_sprzedazna;

		public decimal IlSprzedazna
        {
            get { return ilosc_sprzedazna; }
            set { ilosc_sprzedazna = value; }
        }

        private char ceny_wlasna;

        public char CenaWlasna
        {
            get { return ceny_wlasna; }
            set { ceny_wlasna = value; }
        }       

        private decimal cena_zbytu_netto;

		public decimal CenaDetaliczna
        {
            get { return cena_zbytu_netto; }
            set { cena_zbytu_netto = value; }
        }

		/// <summary>
		/// When NettoBrutto is set, the stored net price is shown as is. Otherwise VAT is added
		/// using the percentage from the rate table at NrStawkiVat. Example: 100 with a rate of 23
		/// gives 100 * 1.23 = "123.00". The "0.00" format follows the current culture's decimal
		/// separator.
		/// </summary>
		public string CenaDetalicznaTekst
        {
            get
            {
                if (CLOgolne.NettoBrutto)
                    return CenaDetaliczna.ToString("0.00");
                else
                    return (CenaDetaliczna * (1 + (StawkiVat.ZwrocWartoscVat()[NrStawkiVat] / 100))).ToString("0.00");
            }
        }

        private int waluta_zbytu;

        /// <summary>
        /// Numer id waluty sprzedaży artykułu
        /// </summary>
		public int WalutaZbytu
        {
            get { return waluta_zbytu; }
            set { waluta_zbytu = value; }
        }
        
        private int manager_uzyt_id;
        
        /// <summary>
        /// Użytkownik id kierownika za artykuł
        /// </summary>
		public int ManagerUzytID
        {
            get { return manager_uzyt_id; }
            set { manager_uzyt_id = value; }
        }

        private int id_zastepnika;

		public int IdZastepnika
        {
            get { return id_zastepnika; }
            set { id_zastepnika = value; }
        }
        
        private decimal ilosc_z_palety;

		public decimal IlZPalety
        {
            get { return ilosc_z_palety; }
            set { ilosc_z_palety = value; }
        }

        private bool oferowany;

		public bool Oferowany
        {
            get { return oferowany; }
            set { oferowany = value; }
        }

        private string kod_kraju;

		public string KodKraju
        {
            get { return kod_kraju; }
            set { kod_kraju = value; }
        }

        private decimal kurs_exportowy;

		public decimal KursExportowy
        {
            get { return kurs_exportowy; }
            set { kurs_exportowy = value; }
        }

        private decimal kurs_detaliczny;

		public decimal KursDetaliczny
        {
            get { return kurs_detaliczny; }
            set { kurs_detaliczny = value; }
        }

        private decimal waga;

		public decimal Waga
        {
            get { return waga; }
            set { waga = value; }
        }

        private bool zdjecie = false;

		public bool Zdjecie
        {
            get { return zdjecie; }
            set { zdjecie = value; }
        }

        private Uri link = null;

        public Uri Link
        {
            get { return link; }
            set { link = value; }
        }

        /// <summary>
        /// Read by ArtykulNiebezpiecznyDanePobierz. It must already be true when that method runs,
        /// or only a blank hazardous-data object is created.
        /// </summary>
        public bool ArtykulNiebezpieczny { get; set; }

        public CLArtykulNiebezpieczny ArtykulNiebezpiecznyDane { get; set; }

        /// <summary>
        /// Saved as the Aktualizuj_Detal column with 'T' or 'N'. The lightweight constructor sets
        /// it to true.
        /// </summary>
        public bool AktualizujDetal { get; set; }


        private string opis_artykulu
            ;

        public string OpisArtykulu
        {
            get { return opis_artykulu; }
            set { opis_artykulu = value; }
        }
        /// <summary>
        /// Marża lub narzut, w zależności od tego co ma wyświetlone w ustawieniach ogólnych
        /// </summary>
		public string MarzaTekst
        {
            get
            {
                return WyznaczMarzaTekst(Magazyny[NrMagazynu], CenaDetaliczna, KursExportowy, NrStawkiVat);
            }
        }

        /// <summary>
        /// Wyznacza tekstową wartość marży (albo narzutu) menadżera zależnie od ustawień CLOgolne.<br/>
        /// Używać gdy będzie podawana jedynie jedna sztuka artykułu.
        /// </summary>
        /// <param name="magazyn">Magazyn zawierający przechowywane ceny zakupu artykułu</param>
        /// <param name="cenaDetaliczna">Cena zbytu artukułu</param>
        /// <param name="kursExportowy">Kurs przelicznikowy waluty artykułu</param>
        /// <param name="nrStawkiVat">Numer id stawki podatku VAT artykułu</param>     
        public static string WyznaczMarzaTekst(CLDaneMagazynowe magazyn, decimal cenaDetaliczna, decimal kursExportowy, int nrStawkiVat)
        {
            // Fixes the quantity at 1, so the result is the per-unit margin.
            return WyznaczMarzaTekst(magazyn, cenaDetaliczna, kursExportowy, nrStawkiVat, Decimal.One);
        }

        /// <summary>
        /// Wyznacza tekstową wartość marży (albo narzutu) menadżera zależnie od ustawień CLOgolne.
        /// </summary>
        /// <param name="magazyn">Magazyn zawierający przechowywane ceny zakupu artykułu</param>
        /// <param name="cenaDetaliczna">Cena zbytu artukułu</param>
        /// <param name="kursExportowy">Kurs przelicznikowy waluty artykułu</param>
        /// <param name="nrStawkiVat">Numer id stawki podatku VAT artykułu</param>   
        /// <param name="ilosc">Ilosc artykułów dla których wyliczana jest marża/narzut</param>
        public static string WyznaczMarzaTekst(CLDaneMagazynowe magazyn, decimal cenaDetaliczna, decimal kursExportowy, int nrStawkiVat, decimal ilosc)
        {
            // Profit per unit is the sales price times kursExportowy, minus the purchase price
            // selected by CLOgolne.CenaZakupu (FIFO, average or last). If none of the three
            // settings matches, profit stays 0. Example: price 100, rate 1 and FIFO cost 80 give a
            // profit of 20.
            decimal zysk = new decimal();

            if (CLOgolne.CenaZakupu == CenaZakupuRodzaj.FIFO)
            {
                zysk = cenaDetaliczna * kursExportowy - magazyn.CenaZakupuFIFO;
            }

            if (CLOgolne.CenaZakupu == CenaZakupuRodzaj.Srednia)
            {
                zysk = cenaDetaliczna * kursExportowy - magazyn.CenaZakupuSrednia;
            }

            if (CLOgolne.CenaZakupu == CenaZakupuRodzaj.Ostatnia)
            {
                zysk = cenaDetaliczna * kursExportowy - magazyn.CenaZakupuOstatnia;
            }
            // A quantity of 0 is treated as 1, so the profit and the percentage denominator are
            // never zeroed by quantity. The profit is then scaled: 20 * 3 = 60.
            if (ilosc == 0)
            {
                ilosc = 1;
            }
            zysk = ilosc * zysk;

            // Percentage mode measures profit against revenue. Example: 60 / (3 * 100 * 1) * 100
            // gives "20.00". A zero sales price returns "0.00" before the division is reached.
            if (CLOgolne.TypMarzyNarzutu == TypOblMarzyNarzutu.Procent)
            {
                if (cenaDetaliczna == 0)
                {
                    return Convert.ToInt32(0).ToString("0.00");
                }
                else
                {
                    return (zysk / (ilosc * cenaDetaliczna * kursExportowy) * 100).ToString("0.00");
                }
            }

            // Amount mode returns net profit when NettoBrutto is set. Otherwise the profit is
            // grossed up by the VAT percentage for nrStawkiVat. A rate number of 0 or less skips
            // the table lookup and returns the net amount. Example: 20 with rate 23 gives "24.60".
            if (CLOgolne.NettoBrutto)
            {
                return zysk.ToString("0.00");
            }
            else
            {
                if (nrStawkiVat > 0)
                {
                    return (zysk * (1 + (StawkiVat.ZwrocWartoscVat()[nrStawkiVat] / 100))).ToString("0.00");
                }
                else
                {
                    return zysk.ToString("0.00");      
                }
            }      
            
        }

        public int StanMP { get; set; }

        /// <summary>
        /// Works in the opposite direction to WyznaczMarzaTekst. From a margin or markup value and
        /// the chosen purchase price it derives three "0.00" strings: the net sales price in the
        /// default currency, its gross form, and the net price in the article's own currency. All
        /// three outputs stay null when the chosen purchase price is 0, so callers must check for
        /// null before using them.
        /// </summary>
        public static void WyznaczCenyZbytuNaPodstawieMarzyNarzutu(CLDaneMagazynowe magazyn, decimal marzaNarzut, decimal kursDetaliczny, int nrStawkiVat, decimal przelicznik,
            out string cenaZbytuNetto, out string cenaZbytuNettoPln, out string cenaZbytuBruttoPln)
        {
            cenaZbytuBruttoPln = null; ;
            cenaZbytuNetto = null; ;
            cenaZbytuNettoPln = null;

            decimal cenaZakupu = new decimal();
            decimal detal = new decimal();  // Detal netto

            if (CLOgolne.CenaZakupu == CenaZakupuRodzaj.FIFO)
            {
                cenaZakupu = magazyn.CenaZakupuFIFO;
            }

            if (CLOgolne.CenaZakupu == CenaZakupuRodzaj.Srednia)
            {
                cenaZakupu = magazyn.CenaZakupuSrednia;
            }

            if (CLOgolne.CenaZakupu == CenaZakupuRodzaj.Ostatnia)
            {
                cenaZakupu = magazyn.CenaZakupuOstatnia;
            }

            if (cenaZakupu == 0)
            {
                return;
            }

            // In the Marza setting with a percentage type, the price is cost / (1 - m/100).
            // Example: cost 80 and m 20 give 100.00. The Narzut percentage branch uses cost * (1 +
            // m/100). Example: 80 * 1.25 = 100.00. Non-percentage types add m as an amount.
            if (CLOgolne.MarzaNarzut == MarzaNarzut.MARZA)
            {
                if (CLOgolne.TypMarzyNarzutu == TypOblMarzyNarzutu.Procent)
                {
                    // A 100 percent margin would make the divisor 1 - 100/100 zero, so it is
                    // clamped to 99.99. With that clamp, cost 80 gives 80 / 0.0001 = 800000.00.
                    if (marzaNarzut == 100)
                    {
                        marzaNarzut = 99.99m;
                    }
                    detal = Math.Round(cenaZakupu / (1 - marzaNarzut / 100), 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    detal = Math.Round(cenaZakupu + marzaNarzut, 2, MidpointRounding.AwayFromZero);
                }
            }
            else
            {
                if (CLOgolne.TypMarzyNarzutu == TypOblMarzyNarzutu.Procent)
                {
                    detal = Math.Round(cenaZakupu * (1 + marzaNarzut / 100), 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    detal = Math.Round(cenaZakupu + marzaNarzut, 2, MidpointRounding.AwayFromZero);
                }
            }
            cenaZbytuNettoPln = detal.ToString("0.00");

            // The gross price is rounded on its own from the unrounded product, not derived from
            // the net string. Net 100 with rate 23 gives "123.00".
            cenaZbytuBruttoPln = Math.Round(detal * (1 + (StawkiVat.ZwrocWartoscVat()[nrStawkiVat] / 100)), 2, MidpointRounding.AwayFromZero).ToString("0.00");

            // The net price in the sales currency divides out the prefix multiplier and the retail
            // rate: 100 / (1 * 4) = "25.00". If their product is 0, decimal division raises
            // DivideByZeroException.
            cenaZbytuNetto = Math.Round(detal / (przelicznik * kursDetaliczny), 2, MidpointRounding.AwayFromZero).ToString("0.00");
        }

        /// <summary>
        /// Applies the same margin rule as WyznaczMarzaTekst for one unit, but on DetalRabat, the
        /// price after the buyer's discount, and always for this article's own warehouse entry.
        /// Example: discounted price 85, rate 1 and cost 68 give a profit of 17, and 17 / 85 * 100
        /// = "20.00". A zero DetalRabat returns "0.00" in percentage mode.
        /// </summary>
        public string MarzaRabatTekst
        {
            get
            {
                decimal zysk = new decimal();

                if (CLOgolne.CenaZakupu == CenaZakupuRodzaj.FIFO)
                {
                    zysk = DetalRabat * KursExportowy - Magazyny[NrMagazynu].CenaZakupuFIFO;
                }

                if (CLOgolne.CenaZakupu == CenaZakupuRodzaj.Srednia)
                {
                    zysk = DetalRabat * KursExportowy - Magazyny[NrMagazynu].CenaZakupuSrednia;
                }

                if (CLOgolne.CenaZakupu == CenaZakupuRodzaj.Ostatnia)
                {
                    zysk = DetalRabat * KursExportowy - Magazyny[NrMagazynu].CenaZakupuOstatnia;
                }

                if (CLOgolne.TypMarzyNarzutu == TypOblMarzyNarzutu.Procent)
                {
                    if (DetalRabat == 0)
                    {
                        return Convert.ToInt32(0).ToString("0.00");
                    }
                    else
                    {
                        return (zysk / (DetalRabat * KursExportowy) * 100).ToString("0.00");
                    }
                }

                if (CLOgolne.NettoBrutto)
                {
                    return zysk.ToString("0.00");
                }
                else
                {
                    return (zysk * (1 + (StawkiVat.ZwrocWartoscVat()[NrStawkiVat] / 100))).ToString("0.00");
                }

          
            }
        }       

        /// <summary>
        /// Narzut lub Marża (zależy od ustawień ogólnych)
        /// </summary>
		public string NarzutTekst
        {
            get
            {
                return WyznaczNarzutTekst(Magazyny[NrMagazynu], CenaDetaliczna, KursExportowy, NrStawkiVat);
            }
        }

        /// <summary>
        /// Wyznacza tekstową wartość marży (albo narzutu) menadżera zależnie od ustawień CLOgolne.<br/>
        /// Używać gdy będzie podawana jedynie jedna sztuka artykułu.
        /// </summary>
        /// <param name="magazyn">Magazyn zawierający przechowywane ceny zakupu artykułu</param>
        /// <param name="cenaDetaliczna">Cena zbytu artukułu</param>
        /// <param name="kursExportowy">Kurs przelicznikowy waluty artykułu</param>
        /// <param name="nrStawkiVat">Numer id stawki podatku VAT artykułu</param>     
        public static string WyznaczNarzutTekst(CLDaneMagazynowe magazyn, decimal cenaDetaliczna, decimal kursExportowy, int nrStawkiVat)
        {
            // Fixes the quantity at 1, so the result is the markup for a single unit.
            return WyznaczNarzutTekst(magazyn, cenaDetaliczna, kursExportowy, nrStawkiVat, Decimal.One);
        }

        /// <summary>
        /// Wyznacza tekstową wartość marży (albo narzutu) menadżera zależnie od ustawień CLOgolne.
        /// </summary>
        /// <param name="magazyn">Magazyn zawierający przechowywane ceny zakupu artykułu</param>
        /// <param name="cenaDetaliczna">Cena zbytu artukułu</param>
        /// <param name="kursExportowy">Kurs przelicznikowy waluty artykułu</param>
        /// <param name="nrStawkiVat">Numer id stawki podatku VAT artykułu</param>   
        /// <param name="ilosc">Ilosc artykułów dla których wyliczana jest marża/narzut</param>
        public static string WyznaczNarzutTekst(CLDaneMagazynowe magazyn, decimal cenaDetaliczna, decimal kursExportowy, int nrStawkiVat, decimal ilosc)
        {
            // Markup measures profit against the purchase cost rather than the price. Example:
            // price 100, rate 1, cost 80 and quantity 2 give 200 - 160 = 40, and 40 / (80 * 2) *
            // 100 = "25.00". The margin helper would show 20.00 for the same data. A zero cost
            // returns "0.00" in percentage mode.
            decimal narzut = new decimal();
            decimal cenaZakupu = new decimal();

            if (CLOgolne.CenaZakupu == CenaZakupuRodzaj.FIFO)
            {
                cenaZakupu = magazyn.CenaZakupuFIFO;
            }

            if (CLOgolne.CenaZakupu == CenaZakupuRodzaj.Srednia)
            {
                cenaZakupu = magazyn.CenaZakupuSrednia;
            }

            if (CLOgolne.CenaZakupu == CenaZakupuRodzaj.Ostatnia)
            {
                cenaZakupu = magazyn.CenaZakupuOstatnia;
            }

            // A zero quantity becomes 1, so both the amount and the percentage denominator use at
            // least one unit.
            if (ilosc == 0)
            {
                ilosc = 1;
            }
            narzut = cenaDetaliczna * kursExportowy * ilosc - cenaZakupu * ilosc;

            if (CLOgolne.TypMarzyNarzutu == TypOblMarzyNarzutu.Procent)
            {
                if (cenaZakupu == 0)
                {
                    return Convert.ToInt32(0).ToString("0.00");
                }
                else
                {
                    return (narzut / (cenaZakupu * ilosc) * 100).ToString("0.00");
                }
            }

            if (CLOgolne.NettoBrutto)
            {
                return narzut.ToString("0.00");
            }
            else
            {
                // The amount is grossed up with the VAT percentage for nrStawkiVat. For example,
                // 40 with rate 23 gives "49.20".
                return (narzut * (1 + (StawkiVat.ZwrocWartoscVat()[nrStawkiVat] / 100))).ToString("0.00");
            }
        }

        /// <summary>
        /// Marża lub narzut uwzględniający ewentualny rabat nabywcy, w zależności od tego co ma wyświetlone w ustawieniach ogólnych.
        /// </summary>
        public string NarzutRabatTekst
        {
            get
            {
                // Computes the markup for one unit at the discounted price DetalRabat, measured
                // against the chosen purchase cost. Example: 85 * 1 - 68 = 17, and 17 / 68 * 100 =
                // "25.00". A zero cost gives "0.00" in percentage mode.
                decimal narzut = new decimal();
                decimal cenaZakupu = new decimal();

                if (CLOgolne.CenaZakupu == CenaZakupuRodzaj.FIFO)
                {
                    cenaZakupu = Magazyny[NrMagazynu].CenaZakupuFIFO;
                }

                if (CLOgolne.CenaZakupu == CenaZakupuRodzaj.Srednia)
                {
                    cenaZakupu = Magazyny[NrMagazynu].CenaZakupuSrednia;
                }

                if (CLOgolne.CenaZakupu == CenaZakupuRodzaj.Ostatnia)
                {
                    cenaZakupu = Magazyny[NrMagazynu].CenaZakupuOstatnia;
                }

                narzut = DetalRabat * KursExportowy - cenaZakupu;

                if (CLOgolne.TypMarzyNarzutu == TypOblMarzyNarzutu.Procent)
                {
                    if (cenaZakupu == 0)
                    {
                        return Convert.ToInt32(0).ToString("0.00");
                    }
                    else
                    {
                        return (narzut / cenaZakupu * 100).ToString("0.00");
                    }
                }

                if (CLOgolne.NettoBrutto)
                {
                    return narzut.ToString("0.00");
                }
                else
                {
                    return (narzut * (1 + (StawkiVat.ZwrocWartoscVat()[NrStawkiVat] / 100))).ToString("0.00");
                }
            }
        }

        private decimal detal_rabat;

		/// <summary>
		/// Net price after the buyer's discount. The row constructor reads it from position 39 and
		/// derives Rabat from it and CenaDetaliczna.
		/// </summary>
		public decimal DetalRabat
        {
            get { return detal_rabat; }
            set { detal_rabat = value; }
        }

		public string DetalRabatTekst
        {
            get
            {
                if (CLOgolne.NettoBrutto)
                    return DetalRabat.ToString("0.00");
                else
                    return (DetalRabat * (1 + (StawkiVat.ZwrocWartoscVat()[NrStawkiVat] / 100))).ToString("0.00");
            }
        }
        
        private decimal cena_specjalna;

		public decimal CenaSpecjalna
        {
            get { return cena_specjalna; }
            set { cena_specjalna = value; }
        }
                                
        private DateTime data_od = DateTime.Now;

		/// <summary>
		/// The getter drops the time part, so comparisons in SprawdzZmiany and AktualizujArtykul
		/// work on whole days. The setter keeps whatever time is given.
		/// </summary>
		public DateTime CenaSpecDataOd
        {
            get { return data_od.Date; }
            set { data_od = value; }
        }

        /// <summary>
        /// Defaults to DateTime.MaxValue, so a special price without an end date has no upper
        /// limit.
        /// </summary>
        private DateTime data_do = DateTime.MaxValue;

		public DateTime CenaSpecDataDo
        {
            get { return data_do.Date; }
            set { data_do = value; }
        }

        private decimal rabat_nabywcy;

        /// <summary>
        /// Rabat nabywcy
        /// </summary>
		public decimal Rabat
        {
            get { return rabat_nabywcy; }
            set { rabat_nabywcy = value; }
        }

		public string RabatTekst
        {
            get
            {
                decimal Nowa = Rabat;              
                return Nowa.ToString("0.00");
            }
        }

        private int record_update;

		public int RecordUpdate
        {
            get { return record_update; }
            set { record_update = value; }
        }

        private bool nie_zwracalny;

		public bool NieZwracalny
        {
            get { return nie_zwracalny; }
            set { nie_zwracalny = value; }
        }

        private int nr_magazynu;
                
		/// <summary>
		/// Key into Magazyny used by every price and margin text property. The ZwrocArtykul methods
		/// set it to the requested warehouse number after filling Magazyny.
		/// </summary>
		public int NrMagazynu
        {
            get { return nr_magazynu; }
            set { nr_magazynu = value; }
        }

		/// <summary>
		/// Chooses the purchase price the same way as the margin helpers, and leaves it at 0 when
		/// no setting matches. In gross mode it adds VAT for NrStawkiVat: 80 with rate 23 gives
		/// "98.40".
		/// </summary>
		public string CenaZakupuTekst
        {
            get 
            {
                decimal cenaZakupu = new decimal();
               
                if (CLOgolne.CenaZakupu == CenaZakupuRodzaj.FIFO)
                {
                    cenaZakupu = Magazyny[NrMagazynu].CenaZakupuFIFO;
                }

                if (CLOgolne.CenaZakupu == CenaZakupuRodzaj.Srednia)
                {
                    cenaZakupu = Magazyny[NrMagazynu].CenaZakupuSrednia;
                }

                if (CLOgolne.CenaZakupu == CenaZakupuRodzaj.Ostatnia)
                {
                    cenaZakupu = Magazyny[NrMagazynu].CenaZakupuOstatnia;
                }               
             
          	   if (CLOgolne.NettoBrutto)
                    return cenaZakupu.ToString("0.00");
                else
                    return (cenaZakupu * (1 + (StawkiVat.ZwrocWartoscVat()[NrStawkiVat] / 100))).ToString("0.00");
            }       
        }

        /// <summary>
        /// Unformatted net purchase price for the selected warehouse, chosen by
        /// CLOgolne.CenaZakupu. It throws KeyNotFoundException if NrMagazynu is not a key of
        /// Magazyny.
        /// </summary>
        public decimal CenaZakupuNetto
        {
            get
            {
                decimal cenaZakupu = new decimal();
                if (CLOgolne.CenaZakupu == CenaZakupuRodzaj.FIFO)
                {
                    cenaZakupu = Magazyny[NrMagazynu].CenaZakupuFIFO;
                }

                if (CLOgolne.CenaZakupu == CenaZakupuRodzaj.Srednia)
                {
                    cenaZakupu = Magazyny[NrMagazynu].CenaZakupuSrednia;
                }

                if (CLOgolne.CenaZakupu == CenaZakupuRodzaj.Ostatnia)
                {
                    cenaZakupu = Magazyny[NrMagazynu].CenaZakupuOstatnia;
                }
                return cenaZakupu;
            }
        }
        
        private int regeneracja_id;

		public int Regeneracja_id
        {
            get { return regeneracja_id; }
            set { regeneracja_id = value; }
        }

        private bool modyf_cen_det;

		public bool ModyfCenDet
        {
            get { return modyf_cen_det; }
            set { modyf_cen_det = value; }
        }
        
        private bool automatyczna_aktualizacja = false;

		public bool Automatyczna_aktualizacja
        {
            get { return automatyczna_aktualizacja; }
            set { automatyczna_aktualizacja = value; }
        }

        /// <summary>
        /// Per-warehouse data keyed by warehouse number. The parameterless constructor fills one
        /// entry per known warehouse. The row constructor starts it empty, and the lookup methods
        /// then add one entry. The two field-list constructors leave it null.
        /// </summary>
        public Dictionary<int, CLDaneMagazynowe> Magazyny
        {
            get { return magazyny; }
            set { magazyny = value; }
        }
        private Dictionary<int, CLDaneMagazynowe> magazyny;

        public enum RodzajNumeru
        {
            OE = 0,
            Producenta = 1,
            Inny = 2
        }

        public Dictionary<RodzajNumeru, List<string>> DodatkoweNumery
        {
            get { return dodatkoweNumery; }
            set { dodatkoweNumery = value; }
        }
        private Dictionary<RodzajNumeru, List<string>> dodatkoweNumery;
     
        public string KodKreskowyMP { get; set; }

        public List<CLKodKreskowy> KodyKreskowe { get; set; }

        public int ArtIdOrg { get; set; }

        public int GenerykId { get; set; }
        
        public bool Wyprzedaz { get; set; }

        public string WysylkaKurier { get; set; }

        public int ArtKatalogId { get; set; }

        public bool NiezwracalneKontr { get; set; }

        public DateTime WyprzedazDataOd { get; set; }

        public DateTime WyprzedazDataDo { get; set; }

        public int WyprzedazStan { get; set; }
        
        public decimal WyprzedazCena { get; set; }

        public decimal CenaBezWyprzedazy { get; set; }
        
        public int Zestaw_id { get; set; }

        /// <summary>
        /// Dotyczy Zestawów, ustawienie AktualizacjaCenyZbytuZestawu
        /// </summary>
        public bool AktualizcjaCenyZbytuZest
        {
            // Reads bit 1 of the stored mask, while the setter writes a separate bool. A value set
            // here shows up in this getter only after the Znacznik_cen_zestawu getter has rebuilt
            // the mask.
            get { return (this.znacznik_cen_zestawu & (int)ZnacznikCenZestawu.AktualizacjaCenyZbytuZestawu) == (int)ZnacznikCenZestawu.AktualizacjaCenyZbytuZestawu; }
            set { aktualizacjaCenyZbytuZestawu = value; }
        }
        private bool aktualizacjaCenyZbytuZestawu;


        /// <summary>
        /// Dotyczy Zestawów, ustawienie AktualizacjaCenZakupuZestawu
        /// </summary>
        public bool AktualizcjaCenZakupuZest
        {
            // Tests bit 2 of the stored mask. The setter feeds only the bool that
            // Znacznik_cen_zestawu later folds back into the mask.
            get { return (this.znacznik_cen_zestawu & (int)ZnacznikCenZestawu.AktualizacjaCenZakupuZestawu) == (int)ZnacznikCenZestawu.AktualizacjaCenZakupuZestawu; }
            set { aktualizacjaCenZakupuZestawu = value; }
        }
        private bool aktualizacjaCenZakupuZestawu;

        /// <summary>
        /// Dotyczy Zestawów, ustawienie AktualizacjaCenyBazowejZestawu
        /// </summary>
        public bool AktualizcjaCenyBazowejZest
        {
            // Tests bit 4 of the stored mask, with the same setter-to-mask order as the other two
            // kit flags.
            get { return (this.znacznik_cen_zestawu & (int)ZnacznikCenZestawu.AktualizacjaCenyBazowejZestawu) == (int)ZnacznikCenZestawu.AktualizacjaCenyBazowejZestawu; }
            set { aktualizacjaCenyBazowejZestawu = value; }
        }
        private bool aktualizacjaCenyBazowejZestawu;

        /// <summary>
        /// Dotyczy Zestawów
        /// </summary>
        public int Znacznik_cen_zestawu
        {
            // Rebuilds the mask from the three bool fields and stores it, replacing any value set
            // directly or parsed from a row. Example: Zbytu and Bazowej true with Zakupu false
            // gives 1 + 4 = 5. A mask read by the row constructor survives only until this getter
            // runs, because the bools start false.
            get
            {
                znacznik_cen_zestawu = 0;
                if (this.aktualizacjaCenyZbytuZestawu)
                    znacznik_cen_zestawu += (int)ZnacznikCenZestawu.AktualizacjaCenyZbytuZestawu;
                
                if (this.aktualizacjaCenZakupuZestawu)  
                    znacznik_cen_zestawu += (int)ZnacznikCenZestawu.AktualizacjaCenZakupuZestawu;
                
                if (this.aktualizacjaCenyBazowejZestawu)
                    znacznik_cen_zestawu += (int)ZnacznikCenZestawu.AktualizacjaCenyBazowejZestawu;

                return znacznik_cen_zestawu;
            }
            set { znacznik_cen_zestawu = value; }
        }

        private int znacznik_cen_zestawu;

        /// <summary>
        /// Dotyczy Zestawów
        /// </summary>
        public List<CLSkladowaZestawu> ListaSkladowychZestawu
        {
            get { return listaSkladowychZestawu; }
            set { listaSkladowychZestawu = value; }
        }
        private List<CLSkladowaZestawu> listaSkladowychZestawu;
        /// <summary>
        /// Creates empty collections and one CLDaneMagazynowe for every warehouse number from
        /// ObiektyDanych.Magazyny, so the price properties can index any known warehouse.
        /// ArtykulNiebezpieczny is still false here, so only a blank hazardous-data object with id
        /// 0 is made.
        /// </summary>
        public CLArtykul()
        {
            Magazyny = new Dictionary<int, CLDaneMagazynowe>();
            DodatkoweNumery = new Dictionary<RodzajNumeru, List<string>>();
            ListaSkladowychZestawu = new List<CLSkladowaZestawu>();
            KodyKreskowe = new List<CLKodKreskowy>();

            // Ladowanie magazynow w tym miejscu - z ObiektyDanych.Magazyny
            foreach (int nrMag in ObiektyDanych.Magazyny.ZwrocMagazyny().Keys)
            {
                CLDaneMagazynowe daneMag = new CLDaneMagazynowe(nrMag);
                Magazyny[nrMag] = daneMag;
            }

            ArtykulNiebezpiecznyDanePobierz();
        }
        

        /// <summary>
        /// Builds a lightweight article from a few fields and sets AktualizujDetal to true.
        /// Magazyny, DodatkoweNumery, the kit list and KodyKreskowe stay null, so properties that
        /// index Magazyny cannot be used until a caller assigns it.
        /// </summary>
        public CLArtykul(int artId, string prefiks, string indeks, string nazwa, int nrMagazynu, int nrStawkiVat, char rodzaj,
            int walutaBazowa, int walutaZbytu, decimal cenaZbytu, decimal cenaBazowa, decimal detal_eur)
        {
            Art_id = artId;
            Prefiks = prefiks;
            Indeks = indeks;
            Nazwa = nazwa;            
            NrStawkiVat = nrStawkiVat;
            NrMagazynu = nrMagazynu;
			Rodzaj = rodzaj;
            WalutaZbytu = walutaZbytu;
            CenaBazowa = cenaBazowa;
            PodstawowaCenaZbytu = cenaZbytu;
            AktualizujDetal = true;
            ArtykulNiebezpiecznyDanePobierz();
        }    

        /// <summary>
        /// Copies every parameter into the matching property. wysylka_kurier is stored as "T" or
        /// "N", and CenaBezWyprzedazy starts at 0. Magazyny and the lists are not created, which is
        /// why Kopiuj assigns a new dictionary. ArtykulNiebezpieczny is set before the hazardous
        /// data is loaded, so a true flag with a nonzero id triggers a database read.
        /// </summary>
        public CLArtykul(int Art_id, string Prefiks, string Indeks, string Prefiks_Indeks, string Nazwa, int nr_jednostki_miary,
    decimal podstawowa_cena_zbytu, decimal ilosc_sprzedazna, int id_dostawcy_wiodacego, string dostawcaWiodacy, string nr_Oryginalu, string nr_dostawcy,
    string nr_cyvedor, bool aktywny, string rotacja, int nr_waluty_zbytu, string kod_kraju,
    char rodzaj, string opis, string pkwiu, string producent, string taryfa_Celna,
    decimal kaucja, int nr_stawki_vat, int nr_grupy_rabatowej, decimal ilosc_w_Opakowaniu, DateTime data_Zalozenia, string uwagi,
    int manager_uzyt_id, int zast_id, decimal ilosc_Z_Palety, bool oferowany, bool nie_zwr,
    decimal cena_Spec, DateTime cena_spec_dataod, DateTime cena_spec_datado, 
    decimal waga, bool modyf_cen_det, decimal il_opakA, bool automatyczna_aktualizacja, bool wyprzedaz, bool wysylka_kurier,bool niezwraclneKontr, Uri LinkZewenetrzny,
            bool artykulNiebezpieczny, DateTime wyp_data_od, DateTime wyp_data_do, int wyp_stan, decimal wyp_cena, bool aktualizujDetal)
        {
            this.Art_id = Art_id;
            this.Prefiks = Prefiks;
            this.Indeks = Indeks;
            this.PrefiksIndeks = Prefiks_Indeks;
            this.Nazwa = Nazwa;
            this.nrJM = nr_jednostki_miary;
            this.PodstawowaCenaZbytu = podstawowa_cena_zbytu;
            this.IlSprzedazna = ilosc_sprzedazna;
            this.DostawcaId = id_dostawcy_wiodacego;
            this.Dostawca = dostawcaWiodacy;
            this.NrOryginalu = nr_Oryginalu;
            this.NrDostawcy = nr_dostawcy;
            this.NrCyveDor = nr_cyvedor;
            this.Aktywny = aktywny;
            this.Rotacja = rotacja;
            this.WalutaZbytu = nr_waluty_zbytu;
            this.KodKraju = kod_kraju;
            this.Rodzaj = rodzaj;
            this.Opis = opis;
            this.PKWIU = pkwiu;
            this.Producent = producent;
            this.TaryfaCelna = taryfa_Celna;
            this.Kaucja = kaucja;
            this.NrStawkiVat = nr_stawki_vat;
            this.GrupaRabatowa = nr_grupy_rabatowej;
            this.IlOpakowanieM = ilosc_w_Opakowaniu;
            this.DataZalozenia = data_Zalozenia;
            this.Uwagi = uwagi;
            this.ManagerUzytID = manager_uzyt_id;
            this.IdZastepnika = zast_id;
            this.IlZPalety = ilosc_Z_Palety;
            this.Oferowany = oferowany;
            this.NieZwracalny = nie_zwr;
            this.CenaSpecjalna = cena_Spec;
            this.CenaSpecDataOd = cena_spec_dataod;
            this.CenaSpecDataDo = cena_spec_datado;
            this.Waga = waga;
            this.ModyfCenDet = modyf_cen_det;
            this.IlOpakowanieA = il_opakA;
            this.Automatyczna_aktualizacja = automatyczna_aktualizacja;
            this.Wyprzedaz = wyprzedaz;
            this.WysylkaKurier = wysylka_kurier ? "T" : "N";
            this.NiezwracalneKontr = niezwraclneKontr;
            this.Link = LinkZewenetrzny;
            this.ArtykulNiebezpieczny = artykulNiebezpieczny;
            this.WyprzedazCena = wyp_cena;
            this.WyprzedazDataOd = wyp_data_od;
            this.WyprzedazDataDo = wyp_data_do;
            this.WyprzedazStan = wyp_stan;
            this.CenaBezWyprzedazy = 0m;
            this.AktualizujDetal = aktualizujDetal;

            ArtykulNiebezpiecznyDanePobierz();
        }

        /// <summary>
        /// Parses one '|'-split row in the layout returned by the ZWArtykul lookups. Decimals use a
        /// clone of the installed UI culture's number format with '.' forced as the separator, so
        /// rows parse the same on any machine culture. The Parse calls throw FormatException or
        /// IndexOutOfRangeException on bad or short rows. Positions such as 22, 26 and 30 are not
        /// read.
        /// </summary>
        public CLArtykul(string[] art)
        {
            NumberFormatInfo myNfi = null;
            CultureInfo ci = CultureInfo.InstalledUICulture;
            myNfi = (NumberFormatInfo)ci.NumberFormat.Clone();
            myNfi.NumberDecimalSeparator = ".";

            art_id                  = int.Parse(art[0]);
            Prefiks                 = art[1];
            Indeks                  = art[2];
            PrefiksIndeks           = art[3];
            Nazwa                   = art[4];
            nr_jm                   = int.Parse(art[5]);
            podstawowa_cena_zbytu   = decimal.Parse(art[6], myNfi);
            ilosc_sprzedazna        = decimal.Parse(art[7], myNfi);
            dostawca_wiodacy        = art[8];
            nr_oryginalu            = art[9];
            nr_dostawcy             = art[10];
            nr_cyvedor              = art[11];
            // Flags are true only for the exact text "T". Any other text, including an empty
            // string, reads as false.
            aktywny                 = (art[12] == "T") ? true : false;
            Rotacja                 = art[13];
            cena_zbytu_netto        = decimal.Parse(art[14], myNfi);
            kurs_exportowy          = decimal.Parse(art[15], myNfi);
            kurs_detaliczny         = decimal.Parse(art[16], myNfi);
            kod_kraju               = art[17];
            rodzaj                  = char.Parse(art[18]);
            opis                    = art[19];
            pkwiu                   = art[20];
            producent               = art[21];

            taryfa_celna            = art[23];
            Kaucja_kwota            = decimal.Parse(art[24],myNfi);
            cena_bazowa             = decimal.Parse(art[25],myNfi);
            nr_stawki_vat           = int.Parse(art[27]);
            grupa_rabatowa          = int.Parse(art[28]);
            Il_opakowanieM          = decimal.Parse(art[29],myNfi);
            
            // TryParse writes the field through its out argument on every call. On failure it
            // stores DateTime.MinValue there.
            DataZalozenia = DateTime.Now; 
            DateTime.TryParse(art[31],out data_Zalozenia); 
           
            uwagi                   = art[32]; 
           
            // On failure int.TryParse leaves 0 in the field. The sales currency at position 37
            // behaves the same way.
            int.TryParse(art[33], out manager_uzyt_id);
            id_zastepnika           = int.Parse(art[34]);
            ilosc_z_palety          = decimal.Parse(art[35],myNfi);
            oferowany               = (art[36] == "T") ? true : false;

            int.TryParse(art[37], out waluta_zbytu);
            dostawca_wiodacy_id     = int.Parse(art[38]);
            detal_rabat             = decimal.Parse(art[39],myNfi);

            // The discount percentage is derived rather than read. Price 100 and discounted price
            // 85 give (1 - 0.85) * 100 = 15. With a zero price it stays 0, and the division is
            // skipped.
            if (cena_zbytu_netto != 0)
            {
                rabat_nabywcy = (1 - (detal_rabat / cena_zbytu_netto)) * 100;
            }

            cena_specjalna          = decimal.Parse(art[40],myNfi);
            nie_zwracalny           = (art[41] == "T") ? true : false;
            // The kit mask is stored raw. The bool fields behind the kit setters stay false.
            znacznik_cen_zestawu    = int.Parse(art[43]);
            Zestaw_id               = int.Parse(art[44]);
            RecordUpdate            = int.Parse(art[45]);
            // Both special-price dates are stored as tick counts, so the row must carry Int64
            // text, not formatted dates.
            data_od                 = new DateTime(Int64.Parse(art[46]));
            data_do                 = new DateTime(Int64.Parse(art[47]));
            waga                    = decimal.Parse(art[48],myNfi);
            Regeneracja_id          = int.Parse(art[49]);
            this.StanMP            = PBExtensions.ToInt(art[51]);
            ModyfCenDet             = (art[52] == "T") ? true : false;
            IlOpakowanieA           = decimal.Parse(art[53],myNfi);
            ArtIdOrg                =  Convert.ToInt32(art[54]);
            Automatyczna_aktualizacja = (art[55] == "T" ? true : false);
            // An empty id field means 0. Any other text must parse as an int.
            GenerykId               = art[56] == string.Empty ? 0 : int.Parse(art[56]);
            Wyprzedaz               = art[57] == "T";
            ArtKatalogId            = art[58] == string.Empty ? 0 : int.Parse(art[58]);
            WysylkaKurier           = art[59];
            zdjecie                 = art[60] == "T"; 
            NiezwracalneKontr       = art[61] == "T";

            Uri LinkWL;
            // Only an absolute URI is accepted. Anything else leaves Link null.
            if (Uri.TryCreate(art[62], UriKind.Absolute, out LinkWL))
            {
                link = LinkWL;
                }

            ArtykulNiebezpieczny = !String.IsNullOrEmpty(art[63]) && art[63] == "T";
            this.WyprzedazCena = PBExtensions.ToDecimal(art[64]);
            this.WyprzedazDataOd = new DateTime(Int64.Parse(art[65]));
            this.WyprzedazDataDo = new DateTime(Int64.Parse(art[66]));
            this.WyprzedazStan = PBExtensions.ToInt(art[67]);
            this.CenaBezWyprzedazy = PBExtensions.ToDecimal(art[68]);
            this.AktualizujDetal = art[70] == "T";

            // The collections are created empty. ZwrocArtykul and the kit and replacement loaders
            // then add the single warehouse entry parsed from the same reply.
            Magazyny = new Dictionary<int, CLDaneMagazynowe>();
            DodatkoweNumery = new Dictionary<RodzajNumeru, List<string>>();
            ListaSkladowychZestawu = new List<CLSkladowaZestawu>();
            KodyKreskowe = new List<CLKodKreskowy>();

            // Runs after art_id and ArtykulNiebezpieczny are set, so a flagged article with a real
            // id gets its hazardous data loaded.
            ArtykulNiebezpiecznyDanePobierz();
        }

        /// <summary>
        /// Loads an article by id through ZWArtykul.DajArtykul, whose '|' layout differs from the
        /// row constructor's: position 1 is the active flag and 3 the prefix. Convert.ToInt32 and
        /// ToDecimal use the current culture. Empty optional fields become 0. Magazyny and the
        /// lists stay null, and the hazardous flag is still false when the loader runs.
        /// </summary>
        public CLArtykul(int idArtykulu)
        {
            ZWArtykul zwArtykul = new ZWArtykul();

            string s = zwArtykul.DajArtykul(idArtykulu);
            string[] Art = s.Split('|');

            art_id = int.Parse(Art[0].ToString());
            aktywny = Art[1].ToString()=="T"?true:false;          
            rodzaj= char.Parse(Art[2].ToString());
            prefiks = Art[3].ToString();
            indeks = Art[4].ToString();
            prefiks_indeks = Art[5].ToString();           
            nr_oryginalu = Art[6].ToString();
            nr_cyvedor = Art[7].ToString();
            nazwa = Art[8].ToString();
            opis = Art[9].ToString();
            pkwiu = Art[10].ToString();
            producent = Art[11].ToString();
            taryfa_celna = Art[12].ToString();

            cena_bazowa = Art[13].ToString() == "" ? 0 : PBExtensions.ToDecimal(Art[13]); 
            nr_stawki_vat = System.Convert.ToInt32(Art[15]);
            grupa_rabatowa = string.IsNullOrEmpty(Art[16]) ? 0 : System.Convert.ToInt32(Art[16]);
            nr_jm = System.Convert.ToInt32(Art[17]);
            ilosc_min = string.IsNullOrEmpty(Art[18]) ? 0 : System.Convert.ToDecimal(Art[18]);
            ilosc_sprzedazna = string.IsNullOrEmpty(Art[19]) ? 0 : System.Convert.ToDecimal(Art[19]); 
            // Only the first character is kept. An empty or null field gives 'N'.
            ceny_wlasna = string.IsNullOrEmpty(Art[20]) ? 'N' : Art[20][0];
            podstawowa_cena_zbytu = System.Convert.ToDecimal(Art[21]); 
            waluta_zbytu = System.Convert.ToInt32(Art[22]);
            id_zastepnika = string.IsNullOrEmpty(Art[23]) ? 0 : System.Convert.ToInt32(Art[23]);
            dostawca_wiodacy_id = string.IsNullOrEmpty(Art[24]) ? 0 : System.Convert.ToInt32(Art[24]);
            nr_dostawcy = Art[25];
            Kaucja_kwota = string.IsNullOrEmpty(Art[26]) ? 0 : System.Convert.ToDecimal(Art[26]); 
            rotacja = Art[27];
            uwagi = Art[30].ToString();
            oferowany = Art[31] == "T";

            ArtykulNiebezpiecznyDanePobierz();
        }       
        /// <summary>
        /// Sprawdza czy artykuł przechowywany w obecnym obiekcie ObiektyDanych.CLArtykul zwiera zmiany względem podanego ArtykułuEdytowanego
        /// </summary>
        /// <param name="ArtykulEdytowany">Obiekt ObiektyDanych.CLArtykul z którym dokonywane jest porównanie</param>
        public bool SprawdzZmiany(CLArtykul ArtykulEdytowany)
        {
            // Returns true at the first differing field, checked in a fixed order, and returns
            // false only if every compared field matches. CenaBazowa, Link, ArtykulNiebezpieczny,
            // the sale price, dates and stock, and AktualizujDetal are not compared, so a change
            // confined to them returns false. String comparison with != is ordinal and
            // case-sensitive, and null differs from an empty string.
            if (Prefiks != ArtykulEdytowany.Prefiks)
            {
                return true;
            }

            if (Indeks != ArtykulEdytowany.Indeks)
            {
                return true;
            }

            if (PrefiksIndeks != ArtykulEdytowany.PrefiksIndeks)
            {
                return true;
            }

            if (Nazwa != ArtykulEdytowany.Nazwa)
            {
                return true;
            }

            if (nrJM != ArtykulEdytowany.nrJM)
            {
                return true;
            }

            if ((PodstawowaCenaZbytu != ArtykulEdytowany.PodstawowaCenaZbytu))
            {
                return true;
            }

            if (IlSprzedazna != ArtykulEdytowany.IlSprzedazna)
            {
                return true;
            }

            if (DostawcaId != ArtykulEdytowany.DostawcaId)
            {
                return true;
            }

            if (NrOryginalu != ArtykulEdytowany.NrOryginalu)
            {
                return true;
            }

            if (NrDostawcy != ArtykulEdytowany.NrDostawcy)
            {
                return true;
            }

            if (NrCyveDor != ArtykulEdytowany.NrCyveDor)
            {
                return true;
            }

            if (Aktywny != ArtykulEdytowany.Aktywny)
            {
                return true;
            }

            if (Rotacja != ArtykulEdytowany.Rotacja)
            {
                return true;
            }

            if (WalutaZbytu != ArtykulEdytowany.WalutaZbytu)
            {
                return true;
            }

            if (KodKraju != ArtykulEdytowany.KodKraju)
            {
                return true;
            }

            if (Rodzaj != ArtykulEdytowany.Rodzaj)
            {
                return true;
            }

            if (Opis != ArtykulEdytowany.Opis)
            {
                return true;
            }

            if (PKWIU != ArtykulEdytowany.PKWIU)
            {
                return true;
            }

            if (Producent != ArtykulEdytowany.Producent)
            {
                return true;
            }

            if (TaryfaCelna != ArtykulEdytowany.TaryfaCelna)
            {
                return true;
            }

            if (Kaucja != ArtykulEdytowany.Kaucja)
            {
                return true;
            }

            if (NrStawkiVat != ArtykulEdytowany.NrStawkiVat)
            {
                return true;
            }

            if (GrupaRabatowa != ArtykulEdytowany.GrupaRabatowa)
            {
                return true;
            }

            if (IlOpakowanieM != ArtykulEdytowany.IlOpakowanieM)
            {
                return true;
            }

            if (Uwagi != ArtykulEdytowany.Uwagi)
            {
                return true;
            }

            if (ManagerUzytID != ArtykulEdytowany.ManagerUzytID)
            {
                return true;
            }

            if (IdZastepnika != ArtykulEdytowany.IdZastepnika)
            {
                return true;
            }

            if (IlZPalety != ArtykulEdytowany.IlZPalety)
            {
                return true;
            }

            if (Oferowany != ArtykulEdytowany.Oferowany)
            {
                return true;
            }

            if (NieZwracalny != ArtykulEdytowany.NieZwracalny)
            {
                return true;
            }

            if (CenaSpecjalna != ArtykulEdytowany.CenaSpecjalna)
            {
                return true;
            }

            if (CenaSpecDataOd != ArtykulEdytowany.CenaSpecDataOd)
            {
                return true;
            }

            if (CenaSpecDataDo.Date != ArtykulEdytowany.CenaSpecDataDo.Date)
            {
                return true;
            }

            if (Waga != ArtykulEdytowany.Waga)
            {
                return true;
            }

            if (ModyfCenDet != ArtykulEdytowany.ModyfCenDet)
            {
                return true;
            }

            if (IlOpakowanieA != ArtykulEdytowany.IlOpakowanieA)
            {
                return true;
            }

            if (Automatyczna_aktualizacja != ArtykulEdytowany.Automatyczna_aktualizacja)
            {
                return true;
            }
            if (Wyprzedaz != ArtykulEdytowany.Wyprzedaz)
            {
                return true;
            }

            if (this.WysylkaKurier != ArtykulEdytowany.WysylkaKurier)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Passes only Art_id to ZWArtykul and returns its answer unchanged.
        /// </summary>
        public bool SprawdzRuchNaArtykule()
        {
            ZWArtykul s = new ZWArtykul();

            return s.SprawdzRuchNaArtykule(this.Art_id);
        }
        /// <summary>
        /// Zapisuje do bazy danych wartości artykułu zapisane wgranym argumencie ArtykulEdytowany (Używa argumentu Kontr_id 0)
        /// </summary>
        /// <param name="ArtykulEdytowany">ObiektyDaych.CLartykul których wartości zostaną zapisane do bazy danych</param>
        /// <returns>Wartość char 'a' w wypadku gdy zmodyfikowano przynajmniej jeden artykuł bieżącego obiektu CLartykuł przez wywołanie funkcji. Wartość 'o' gdy żadne zmiany nie zostały wprowadzone. Wartość 'i' gdy w trakcie edycji artykułu zostanie wykryty błąd.</returns>
        public char AktualizujArtykul(CLArtykul ArtykulEdytowany)
        {
            return AktualizujArtykul(ArtykulEdytowany, 0);
        }
        /// <summary>
        /// Zapisuje do bazy danych wartości artykułu zapisane wgranym argumencie ArtykulEdytowany.
        /// </summary>
        /// <param name="ArtykulEdytowany">ObiektyDaych.CLartykul których wartości zostaną zapisane do bazy danych</param>
        /// <param name="Kontr_id">Numer id kontrahenta dla którego tworzony jest artykuł specjalny</param>
        /// <returns>Wartość char 'a' w wypadku gdy zmodyfikowano przynajmniej jeden artykuł bieżącego obiektu CLartykuł przez wywołanie funkcji. Wartość 'o' gdy żadne zmiany nie zostały wprowadzone. Wartość 'i' gdy w trakcie edycji artykułu zostanie wykryty błąd.</returns>
        public char AktualizujArtykul(CLArtykul ArtykulEdytowany, int Kontr_id)
        {
            // The receiver holds the values to write, and ArtykulEdytowany holds the ones they
            // replace. The argument's Art_id and RecordUpdate identify the row passed to
            // ZWArtykul. Each changed field adds an entry "Column=newValue|oldValue". Text is
            // quoted, with apostrophes doubled in the new value only.
            CultureInfo ci = CultureInfo.InstalledUICulture;

            DateTimeFormatInfo dtfi = (DateTimeFormatInfo)ci.DateTimeFormat.Clone();

            // With ShortDatePattern set to yyyy-MM-dd, ToString(dtfi) uses the general pattern.
            // Sale dates are therefore written as that date followed by the culture's long time
            // pattern.
            dtfi.ShortDatePattern = "yyyy-MM-dd";

            List<string> l = new List<string>();

            bool check_prefiks = false;

            bool Prefixchanged = false; 

            if (Prefiks != ArtykulEdytowany.Prefiks)
            {
                l.Add("Prefiks='" + EscapujApostrofy(Prefiks) + "'|" + ArtykulEdytowany.Prefiks);              
                Prefixchanged = true;
            }

            if (Indeks != ArtykulEdytowany.Indeks)
            {
                l.Add("Indeks='" + EscapujApostrofy(Indeks) + "'|" + ArtykulEdytowany.Indeks);                
            }

            // check_prefiks tells ZWArtykul that the combined prefix-index changed.
            // this.PrefiksIndeks is passed alongside it as the new value.
            if (PrefiksIndeks != ArtykulEdytowany.PrefiksIndeks)
            {
                l.Add("Prefiks_Indeks='" + EscapujApostrofy(PrefiksIndeks) + "'|" + ArtykulEdytowany.PrefiksIndeks);
                check_prefiks = true;
            }

            if (Nazwa != ArtykulEdytowany.Nazwa)
            {
                // Nazwa, Opis and Uwagi call Replace directly, so a null value in any of them
                // throws NullReferenceException. The fields passed through EscapujApostrofy do
                // not.
                l.Add("Nazwa='" + Nazwa.Replace("'", "''") + "'|" + ArtykulEdytowany.Nazwa);
            }            

            if (nrJM != ArtykulEdytowany.nrJM)
            {
                l.Add("Nr_Jednostki_Miary=" + nrJM + "|" + ArtykulEdytowany.nrJM);
            }

            // Decimals are written with ToString() and any comma swapped for '.', so 12,5 in a
            // comma culture becomes 12.5. The old value after '|' keeps the culture's format.
            if ((PodstawowaCenaZbytu != ArtykulEdytowany.PodstawowaCenaZbytu))
            {
                l.Add("Podstawowa_Cena_Zbytu=" + PodstawowaCenaZbytu.ToString().Replace(',', '.') + "|" + ArtykulEdytowany.PodstawowaCenaZbytu);
            }

            if (IlSprzedazna != ArtykulEdytowany.IlSprzedazna)
            {
                l.Add("Ilosc_Sprzedazna=" + IlSprzedazna.ToString().Replace(',', '.') + "|" + ArtykulEdytowany.IlSprzedazna);
            }

            // When the new supplier id is 0, the entry carries the argument's id and has no '|'
            // part. The name entry still uses this article's Dostawca in both branches.
            if (DostawcaId != ArtykulEdytowany.DostawcaId)
            {
                if (DostawcaId==0)
                {
                    l.Add("Dostawca_Wiodacy_Id=" + ArtykulEdytowany.DostawcaId);
                    l.Add(string.Format("Dostawca_Wiodacy='{0}'|{1}", EscapujApostrofy(Dostawca), ArtykulEdytowany.Dostawca));
                }
                else
                {
                    l.Add("Dostawca_Wiodacy_Id=" + DostawcaId + "|" + ArtykulEdytowany.DostawcaId);
                    l.Add(string.Format("Dostawca_Wiodacy='{0}'|{1}", EscapujApostrofy(Dostawca), ArtykulEdytowany.Dostawca));
                }
                
            }

            if (NrOryginalu != ArtykulEdytowany.NrOryginalu)
            {
                l.Add("Nr_Oryginalu='" + EscapujApostrofy(NrOryginalu) + "'|" + ArtykulEdytowany.NrOryginalu);
            }

            if (NrDostawcy != ArtykulEdytowany.NrDostawcy)
            {
                l.Add("Nr_Dostawcy='" + EscapujApostrofy(NrDostawcy) + "'|" + ArtykulEdytowany.NrDostawcy);
            }

            if (NrCyveDor != ArtykulEdytowany.NrCyveDor)
            {
                l.Add("Nr_CyveDor='" + EscapujApostrofy(NrCyveDor) + "'|" + ArtykulEdytowany.NrCyveDor);
            }

            if (Aktywny != ArtykulEdytowany.Aktywny)
            {
                // Booleans are stored as 'T' or 'N' on both sides of the '|', matching the format
                // the row constructor reads back.
                l.Add("Aktywny='" + (Aktywny?"T":"N") + "'|" + (ArtykulEdytowany.Aktywny?"T":"N"));
            }

            if (Rotacja != ArtykulEdytowany.Rotacja)
            {
                l.Add("Rotacja='" + EscapujApostrofy(Rotacja) + "'|" + ArtykulEdytowany.Rotacja);
            }

            if (WalutaZbytu != ArtykulEdytowany.WalutaZbytu)
            {
                l.Add("Waluta_Zbytu=" + WalutaZbytu + "|" + ArtykulEdytowany.WalutaZbytu);
            }

            if (KodKraju != ArtykulEdytowany.KodKraju)
            {
                l.Add("Kod_Kraju='" + EscapujApostrofy(KodKraju) + "'|" + ArtykulEdytowany.KodKraju);
            }

            if (Rodzaj != ArtykulEdytowany.Rodzaj)
            {
                l.Add("Rodzaj='" + Rodzaj.ToString() + "'|" + ArtykulEdytowany.Rodzaj.ToString());
            }

            if (Opis != ArtykulEdytowany.Opis)
            {
                l.Add("Opis='" + Opis.Replace("'", "''") + "'|" + ArtykulEdytowany.Opis);
            }

            if (PKWIU != ArtykulEdytowany.PKWIU)
            {
                l.Add("PKWIU='" + EscapujApostrofy(PKWIU) + "'|" + ArtykulEdytowany.PKWIU);
            }

            if (Producent != ArtykulEdytowany.Producent)
            {
                l.Add("Producent='" + EscapujApostrofy(Producent) + "'|" + ArtykulEdytowany.Producent);
            }

            if (TaryfaCelna != ArtykulEdytowany.TaryfaCelna)
            {
                l.Add("Taryfa_Celna='" + EscapujApostrofy(TaryfaCelna) + "'|" + ArtykulEdytowany.TaryfaCelna);
            }

            if (Kaucja != ArtykulEdytowany.Kaucja)
            {
                l.Add("Kaucja_Kwota=" + Kaucja.ToString().Replace(',', '.') + "|" + ArtykulEdytowany.Kaucja);
            }

            if (NrStawkiVat != ArtykulEdytowany.NrStawkiVat)
            {
                l.Add("Nr_Stawki_Vat=" + NrStawkiVat + "|" + ArtykulEdytowany.NrStawkiVat);
            }

            if (GrupaRabatowa != ArtykulEdytowany.GrupaRabatowa)
            {
                l.Add("Nr_Grupy_Rabatowej=" + GrupaRabatowa + "|" + ArtykulEdytowany.GrupaRabatowa);
            }

            if (IlOpakowanieM != ArtykulEdytowany.IlOpakowanieM)
            {
                l.Add("Ilosc_W_Opakowaniu=" + IlOpakowanieM.ToString().Replace(',', '.') + "|" + ArtykulEdytowany.IlOpakowanieM);
            }

            if (Uwagi != ArtykulEdytowany.Uwagi)
            {
                l.Add("Uwagi='" + Uwagi.Replace("'", "''") + "'|" + ArtykulEdytowany.Uwagi);
            }

            if (ManagerUzytID != ArtykulEdytowany.ManagerUzytID)
            {
                l.Add("Manager_Uzyt_ID=" + ManagerUzytID + "|" + ArtykulEdytowany.ManagerUzytID);
            }

            if (IdZastepnika != ArtykulEdytowany.IdZastepnika)
            {               

                // Follows the same rule as the supplier id: a new value of 0 writes the argument's
                // id without an old-value part.
                if (IdZastepnika == 0)
                {
                    l.Add("Id_Zastepnika=" + ArtykulEdytowany.IdZastepnika);
                }
                else
                {
                    l.Add("Id_Zastepnika=" + IdZastepnika + "|" + ArtykulEdytowany.IdZastepnika);
                }
            }

            if (IlZPalety != ArtykulEdytowany.IlZPalety)
            {
                l.Add("Ilosc_Z_Palety=" + IlZPalety.ToString().Replace(',', '.') + "|" + ArtykulEdytowany.IlZPalety);
            }

            if (Oferowany != ArtykulEdytowany.Oferowany)
            {
                l.Add("Oferowany='" + (Oferowany ? 'T' : 'N') + "'|" + (ArtykulEdytowany.Oferowany ? 'T' : 'N'));
            }

            if (NieZwracalny != ArtykulEdytowany.NieZwracalny)
            {
                l.Add("Nie_Zwracalny='" + (NieZwracalny ? 'T' : 'N') + "'|" + (ArtykulEdytowany.NieZwracalny ? 'T' : 'N'));
            }           

            if (Waga != ArtykulEdytowany.Waga)
            {
                l.Add("Waga_J_H=" + Waga.ToString().Replace(',', '.') + "|" + ArtykulEdytowany.Waga);
            }

            if (ModyfCenDet != ArtykulEdytowany.ModyfCenDet)
            {
                l.Add("Modyfikacja_Ceny_Det='" + (ModyfCenDet?"T":"N") + "'|" + (ArtykulEdytowany.ModyfCenDet?"T":"N"));
            }

            if (Automatyczna_aktualizacja != ArtykulEdytowany.Automatyczna_aktualizacja)
            {
                l.Add("Automatyczna_aktualizacja='" + (Automatyczna_aktualizacja ? "T" : "N") + "'|" + (ArtykulEdytowany.Automatyczna_aktualizacja ? "T" : "N"));
            }
            if (Wyprzedaz != ArtykulEdytowany.Wyprzedaz)
            {
                l.Add("Wyprzedaz='" + (Wyprzedaz ? "T" : "N") + "'|" + (ArtykulEdytowany.Wyprzedaz ? "T" : "N"));
            }
            if (this.WysylkaKurier != ArtykulEdytowany.WysylkaKurier)
            {
                l.Add("Wysylka_Kurier='" + EscapujApostrofy(this.WysylkaKurier) + "'|" + ArtykulEdytowany.WysylkaKurier);
            }

        

            if (IlOpakowanieA != ArtykulEdytowany.IlOpakowanieA)
            {
                l.Add("Ilosc_W_Opakowaniu_A=" + IlOpakowanieA.ToString().Replace(',', '.') + "|" + ArtykulEdytowany.IlOpakowanieA);
            }

            // Links are compared as strings, with null treated as empty. Removing a link therefore
            // writes an empty quoted value, while ZapiszArtykul would write SQL null.
            var linkObecny = string.Empty;
            if (this.Link != null)
            {
                linkObecny = this.Link.ToString();
            }
            var newLink = string.Empty;
            if (ArtykulEdytowany.Link != null)
            {
                newLink = ArtykulEdytowany.Link.ToString();
            }
            if (linkObecny != newLink)
            {
                l.Add("Link_Strony_Producenta='" + EscapujApostrofy(linkObecny) + "'|" + newLink);
            }

            if (ArtykulNiebezpieczny != ArtykulEdytowany.ArtykulNiebezpieczny)
            {
                l.Add("Artykul_Niebezpieczny_Flg='" + (ArtykulNiebezpieczny ? "T" : "N") + "'|" + (ArtykulEdytowany.ArtykulNiebezpieczny ? "T" : "N"));

            }

            // Both sides of the sale price use '.' as the separator. The other decimals convert
            // only the new value.
            if (WyprzedazCena != ArtykulEdytowany.WyprzedazCena)
            {
                l.Add("Wyprzedaz_Cena=" + WyprzedazCena.ToString().Replace(',', '.') + "|" + ArtykulEdytowany.WyprzedazCena.ToString().Replace(',', '.'));
            }

            if (WyprzedazDataOd != ArtykulEdytowany.WyprzedazDataOd)
            {
                l.Add("Wyprzedaz_DataOd='" + WyprzedazDataOd.ToString(dtfi) + "'|" + ArtykulEdytowany.WyprzedazDataOd.ToString(dtfi));
            }

            if (WyprzedazDataDo != ArtykulEdytowany.WyprzedazDataDo)
            {
                l.Add("Wyprzedaz_DataDo='" + WyprzedazDataDo.ToString(dtfi) + "'|" + ArtykulEdytowany.WyprzedazDataDo.ToString(dtfi));
            }

            if (WyprzedazStan != ArtykulEdytowany.WyprzedazStan)
            {
                l.Add("Wyprzedaz_Stan=" + WyprzedazStan.ToString().Replace(',', '.') + "|" +
                    ArtykulEdytowany.WyprzedazStan.ToString().Replace(',', '.'));
            }

            // Returns 'o' when no column changed and the special price and its dates are equal.
            // AktualizujDetal is also compared here, so a change in it alone is still saved.
            if (l.Count == 0 && ArtykulEdytowany.CenaSpecjalna == CenaSpecjalna && ArtykulEdytowany.CenaSpecDataOd == CenaSpecDataOd && ArtykulEdytowany.CenaSpecDataDo == CenaSpecDataDo && ArtykulEdytowany.AktualizujDetal == AktualizujDetal)
            {
                return 'o';
            }

            if (AktualizujDetal != ArtykulEdytowany.AktualizujDetal)
            {
                l.Add("Aktualizuj_Detal='" + (AktualizujDetal ? "T" : "N") + "'|" + (ArtykulEdytowany.AktualizujDetal ? "T" : "N"));
            }

            // The special price and its dates go to ZWArtykul outside the list, along with the
            // argument's special price and the current user's id. This is why the early return
            // also compares them.
            ZWArtykul z = new ZWArtykul();
           return z.AktualizujArtykul(l, this.PrefiksIndeks, check_prefiks, ArtykulEdytowany.Art_id, ArtykulEdytowany.RecordUpdate, CenaSpecjalna, CenaSpecDataOd, CenaSpecDataDo, Kontr_id, User.CurrentUser.Uzyt_id, ArtykulEdytowany.CenaSpecjalna);
            
        }

        /// <summary>
        /// Doubles single quotes so a value such as a'b becomes a''b inside a quoted SQL literal.
        /// Null passes through as null, which string concatenation then renders as nothing.
        /// </summary>
        private static string EscapujApostrofy(string wartosc)
        {
            return wartosc == null ? null : wartosc.Replace("'", "''");
        }

        /// <summary>
        /// Saves with contractor id 0.
        /// </summary>
        public char ZapiszArtykul()
        {
            return ZapiszArtykul(0);
        }

        /// <summary>
        /// Builds the full column list for a new row. Prefix, index, unit, Rodzaj, deposit, base
        /// price, VAT, discount group, creator, creation date, weight, the flags, courier and link
        /// are always written. Most other text fields are written only when not empty, and most
        /// numbers only when not 0. art_id is passed by ref so ZWArtykul can set the new id on this
        /// object.
        /// </summary>
        public char ZapiszArtykul(int kontr_id)
        {
            List<string> string_list = new List<string>();

            string_list.Add("Prefiks=" + "'" + EscapujApostrofy(Prefiks) + "'");

            string_list.Add("Indeks=" + "'" + EscapujApostrofy(Indeks) + "'");

            string_list.Add("Prefiks_Indeks=" + "'" + EscapujApostrofy(PrefiksIndeks) + "'");

            // A null Nazwa passes this check and is written as ''. The same holds for the other
            // text fields tested against string.Empty.
            if (Nazwa != string.Empty)
            {
                string_list.Add("Nazwa=" + "'" + EscapujApostrofy(Nazwa) + "'");
            }

            string_list.Add("Nr_Jednostki_Miary=" + nrJM);

            if (PodstawowaCenaZbytu != 0)
            {
                // Decimals here use the invariant culture, so '.' is the separator, as in
                // AktualizujArtykul.
                string_list.Add("Podstawowa_Cena_Zbytu=" + PodstawowaCenaZbytu.ToString(CultureInfo.InvariantCulture));
            }

            if (IlSprzedazna != 0)
            {
                string_list.Add("Ilosc_Sprzedazna=" + IlSprzedazna.ToString(CultureInfo.InvariantCulture));
            }

            // Both supplier columns are written only when there is a name and a positive id.
            // Otherwise the supplier columns are omitted.
            if (Dostawca != string.Empty)
            {
                if (DostawcaId > 0)
                {
                    string_list.Add("Dostawca_Wiodacy_Id=" + DostawcaId);
                    string_list.Add("Dostawca_Wiodacy=" + "'" + EscapujApostrofy(Dostawca) + "'");
                }
            }

            if (NrOryginalu != string.Empty)
            {
                string_list.Add("Nr_Oryginalu=" + "'" + EscapujApostrofy(NrOryginalu) + "'");
            }

            if (NrDostawcy != string.Empty)
            {
                string_list.Add("Nr_Dostawcy=" + "'" + EscapujApostrofy(NrDostawcy) + "'");
            }

            if (NrCyveDor != string.Empty)
            {
                string_list.Add("Nr_CyveDor=" + "'" + EscapujApostrofy(NrCyveDor) + "'");
            }

            if (Aktywny)
            {
                string_list.Add("Aktywny='T'");
            }

            else
            {
                string_list.Add("Aktywny='N'");
            }

            if (Rotacja != string.Empty)
            {
                string_list.Add("Rotacja='" + EscapujApostrofy(Rotacja) + "'");
            }

            if (WalutaZbytu != 0)
            {
                string_list.Add("Waluta_Zbytu=" + WalutaZbytu);
            }

            if (KodKraju != string.Empty)
            {
                string_list.Add("Kod_Kraju=" + "'" + EscapujApostrofy(KodKraju) + "'");
            }

            string_list.Add("Rodzaj='" + Rodzaj.ToString() + "'");

            if (Opis != string.Empty)
            {
                string_list.Add("Opis=" + "'" + EscapujApostrofy(Opis) + "'");
            }

            if (PKWIU != string.Empty)
            {
                string_list.Add("PKWIU=" + "'" + EscapujApostrofy(PKWIU) + "'");
            }

            if (Producent != string.Empty)
            {
                string_list.Add("Producent=" + "'" + EscapujApostrofy(Producent) + "'");
            }

            if (TaryfaCelna != string.Empty)
            {
                string_list.Add("Taryfa_Celna=" + "'" + EscapujApostrofy(TaryfaCelna) + "'");
            }

            string_list.Add("Kaucja_Kwota=" + Kaucja.ToString(CultureInfo.InvariantCulture));
            string_list.Add("Cena_Bazowa=" + this.CenaBazowa.ToString(CultureInfo.InvariantCulture));            
            string_list.Add("Nr_Stawki_Vat=" + NrStawkiVat);
            string_list.Add("Nr_Grupy_Rabatowej=" + GrupaRabatowa);

            if (IlOpakowanieM != 0)
            {
                string_list.Add("Ilosc_W_Opakowaniu=" + IlOpakowanieM.ToString(CultureInfo.InvariantCulture));
            }     

            if (Uwagi != string.Empty)
            {
                string_list.Add("Uwagi=" + "'" + EscapujApostrofy(Uwagi) + "'");
            }

            if (ManagerUzytID!=0)
            {
                string_list.Add("Manager_Uzyt_Id=" + ManagerUzytID);
            }

            string_list.Add("Utworzyl_Uzyt_Id=" + User.CurrentUser.Uzyt_id);
         
            if (IdZastepnika!=0)
            {
                string_list.Add("Id_Zastepnika=" + IdZastepnika);
            }            

            if (IlZPalety!=0)
            {
                string_list.Add("Ilosc_Z_Palety=" + IlZPalety.ToString(CultureInfo.InvariantCulture));
            }           
            
            if (Oferowany)
            {
                string_list.Add("Oferowany='T'");
            }
            else
            {
                string_list.Add("Oferowany='N'");
            }
            // Unlike the decimals, the creation date uses DateTime's default ToString, so its text
            // follows the current culture.
            string_list.Add("Data_Zalozenia='" + DataZalozenia + "'");
            if (NieZwracalny)
            {
                string_list.Add("Nie_Zwracalny='T'");
            }
            else
            {
                string_list.Add("Nie_Zwracalny='N'");
            }                                    

            string_list.Add("Waga_J_H=" + Waga.ToString(CultureInfo.InvariantCulture));

            if (ModyfCenDet)
            {
                string_list.Add("Modyfikacja_Ceny_Det ='T'");
            }
            else
            {
                string_list.Add("Modyfikacja_Ceny_Det ='N'");
            }

            if (Automatyczna_aktualizacja)
            {
                string_list.Add("Automatyczna_aktualizacja ='T'");
            }
            else
            {
                string_list.Add("Automatyczna_aktualizacja ='N'");
            }
            if (Wyprzedaz)
            {
                string_list.Add("Wyprzedaz ='T'");
            }
            else
            {
                string_list.Add("Wyprzedaz ='N'");
            }

            string_list.Add("Wysylka_Kurier='" + EscapujApostrofy(WysylkaKurier) + "'");

            if (IlOpakowanieA !=0)
            {
                string_list.Add("Ilosc_W_Opakowaniu_A=" + IlOpakowanieA.ToString(CultureInfo.InvariantCulture));
            }                       

            // A null Link writes SQL null rather than an empty string.
            if (this.Link != null && Link != null)
            { 
              string_list.Add("Link_Strony_Producenta='" + EscapujApostrofy(Link.ToString()) + "'");
            }
            else
            {
                string_list.Add("Link_Strony_Producenta=null");
            }

            string_list.Add("Artykul_Niebezpieczny_Flg='" + (ArtykulNiebezpieczny ? "T" : "N") + "'");

            // The sale price is written only when positive, the sale dates only when not
            // DateTime.MinValue, and the stock only when 0 or more. Negative stock values are left
            // out.
            if (WyprzedazCena > 0)
            {
                string_list.Add("Wyprzedaz_Cena=" + WyprzedazCena.ToString(CultureInfo.InvariantCulture));
            }

            if (WyprzedazDataOd != DateTime.MinValue)
            {
                string_list.Add("Wyprzedaz_DataOd='" + WyprzedazDataOd + "'");
            }

            if (WyprzedazDataDo != DateTime.MinValue)
            {
                string_list.Add("Wyprzedaz_DataDo='" + WyprzedazDataDo + "'");
            }

            if (WyprzedazStan > -1)
            {
                string_list.Add("Wyprzedaz_Stan=" + WyprzedazStan);
            }

            if (AktualizujDetal)
            {
                string_list.Add("Aktualizuj_Detal='T'");
            }
            else
            {
                string_list.Add("Aktualizuj_Detal='N'");
            }

            ZWArtykul z = new ZWArtykul();

            return z.ZapiszArtykul(string_list, PrefiksIndeks,CenaSpecjalna,CenaSpecDataOd,CenaSpecDataDo,kontr_id,User.CurrentUser.Uzyt_id, ref art_id);           
        }

        /// <summary>
        /// Tworzy nową instancję obiektu ObiektyDanych.CLArtykuł i zwraca jej referencję. Wszystkie wartości obiektu (oprócz Art_Id, Indeks, RecordUpdate) są kopiowane do nowo utworzonej instancji
        /// </summary>
        /// <returns>Zwraca nową skopiowaną instancję ObiektyDanych.CLArtykuł bez ustawionego id i indeksu</returns>
        public CLArtykul Kopiuj()
        {
            // Builds a copy through the field-list constructor with id 0 and an empty index,
            // prefix-index, supplier numbers and customs tariff. The copy also gets base price 0,
            // the default VAT rate, the current user as manager and no link. Sales and purchase
            // state in Magazyny is not carried over.
            CLArtykul a =  new CLArtykul(
                 0//Art_id
                ,this.Prefiks
                ,string.Empty//Indeks
                ,string.Empty//Prefiks_Indeks
                ,this.Nazwa 
                ,this.nrJM
                ,0 //podstawowa_cena_zbytu
                ,this.IlSprzedazna
                ,this.DostawcaId
                ,  this.Dostawca
                , this.NrOryginalu
                ,string.Empty// nr_dostawcy
                , string.Empty//nr_cyvedor
                ,this.Aktywny
                ,this.Rotacja
                ,this.WalutaZbytu
                ,this.KodKraju
                ,this.Rodzaj
                ,this.Opis
                ,this.PKWIU
                ,this.Producent
                , string.Empty//taryfa_Celna
                ,this.Kaucja
                , StawkiVat.ZwrocNrStawkiVatDomyslnej()//nr_stawki_vat
                ,this.GrupaRabatowa
                , this.IlOpakowanieM
                ,this.DataZalozenia
                ,this.Uwagi
                ,User.CurrentUser.Uzyt_id
                ,this.IdZastepnika
                , this.IlZPalety
                , this.Oferowany
                ,this.NieZwracalny
                ,this.CenaSpecjalna
                ,this.CenaSpecDataOd
                ,this.CenaSpecDataDo
                , this.Waga
                , this.ModyfCenDet
                , this.IlOpakowanieA
                , this.Automatyczna_aktualizacja
                , this.Wyprzedaz
                , this.WysylkaKurier == "T" ? true : false,
                this.NiezwracalneKontr,
                 null,
                this.ArtykulNiebezpieczny,
                this.WyprzedazDataOd,this.WyprzedazDataDo,this.WyprzedazStan,this.WyprzedazCena,this.AktualizujDetal                 
                );

            // The field-list constructor leaves Magazyny null, so the copy gets an empty
            // dictionary with the same NrMagazynu. Stock and purchase prices are therefore not
            // copied.
            a.Magazyny = new Dictionary<int, CLDaneMagazynowe>();
            a.NrMagazynu = this.NrMagazynu;
            // Hazardous data is copied field by field into a new object. It keeps the source
            // article's Art_id, not the copy's id 0.
            a.ArtykulNiebezpiecznyDane = new CLArtykulNiebezpieczny
            {
                ArtId = Art_id,
                MaterialOdpadu = ArtykulNiebezpiecznyDane.MaterialOdpadu,
                RodzajOdpadu = ArtykulNiebezpiecznyDane.RodzajOdpadu,
                Waga = ArtykulNiebezpiecznyDane.Waga
            };

            return a; 
        }


        public enum TrybKopiowania
        {
            ND,
            TYLKO_ART,
            ZAMIENNIKI
        }
        /// <summary>
        /// Deletes by art_id through ZWArtykul and returns its result unchanged.
        /// </summary>
        public bool Usun()
        {
            ZWArtykul Z = new ZWArtykul();

            return Z.UsunArtykul(art_id);
        }
    
        /// <summary>
        /// Zwraca słownik wartości argumentów obiektu ObiektyDanych.CLArtykuł. Argumentem słownika jest nazwa wartości obiektu, a wartością jest wartość tej zmiennej  
        /// </summary>
        /// <returns>Słownik par string (nazwa wartości) - string (wartość zmiennej)</returns>
        public Dictionary<string, string> ZwrocSlownikPoleWartosc()
        {
            // Keys are column-style names. Numbers and the date use the current culture's
            // ToString, unlike the '.'-separated values written by AktualizujArtykul and
            // ZapiszArtykul. Link, prices other than the base price, and sale data are not
            // included.
            Dictionary<string, string> SlownikPoleWartosc = new Dictionary<string, string>();

            SlownikPoleWartosc["Prefiks"] = Prefiks;
            SlownikPoleWartosc["Indeks"] = Indeks;
            SlownikPoleWartosc["Prefiks_Indeks"] = PrefiksIndeks;
            SlownikPoleWartosc["Nazwa"] = Nazwa;
            SlownikPoleWartosc["Nr_Jednostki_Miary"] = nrJM.ToString();
            SlownikPoleWartosc["Podstawowa_Cena_Zbytu"] = PodstawowaCenaZbytu.ToString();
            SlownikPoleWartosc["Ilosc_Sprzedazna"] = IlSprzedazna.ToString();
            SlownikPoleWartosc["Dostawca_Wiodacy_ID"] = DostawcaId.ToString();
            SlownikPoleWartosc["Nr_Oryginalu"] = NrOryginalu;
            SlownikPoleWartosc["Nr_Dostawcy"] = NrDostawcy;
            SlownikPoleWartosc["Nr_CyveDor"] = NrCyveDor;
            SlownikPoleWartosc["Aktywny"] = Aktywny ? "T" : "N";
            SlownikPoleWartosc["Rotacja"] = Rotacja;
            SlownikPoleWartosc["Waluta_Zbytu"] = WalutaZbytu.ToString();
            SlownikPoleWartosc["Kod_Kraju"] = KodKraju;
            SlownikPoleWartosc["Rodzaj"] = Rodzaj.ToString();
            SlownikPoleWartosc["Opis"] = Opis;
            SlownikPoleWartosc["PKWIU"] = PKWIU;
            SlownikPoleWartosc["Producent"] = Producent;
            SlownikPoleWartosc["Taryfa_Celna"] = TaryfaCelna;
            SlownikPoleWartosc["Kaucja_Kwota"] = Kaucja.ToString();
            SlownikPoleWartosc["Nr_Stawki_Vat"] = NrStawkiVat.ToString();
            SlownikPoleWartosc["Nr_Grupy_Rabatowej"] = GrupaRabatowa.ToString();
            SlownikPoleWartosc["Ilosc_W_Opakowaniu"] = IlOpakowanieM.ToString();
            SlownikPoleWartosc["Data_Zalozenia"] = DataZalozenia.ToString();
            // Uwagi.ToString() throws NullReferenceException when Uwagi is null. Other null text
            // fields are simply stored as null.
            SlownikPoleWartosc["Uwagi"] = Uwagi.ToString();
            SlownikPoleWartosc["Manager_Uzyt_ID"] = ManagerUzytID.ToString();
            SlownikPoleWartosc["Id_Zastepnika"] = IdZastepnika.ToString();
            SlownikPoleWartosc["Ilosc_Z_Palety"] = IlZPalety.ToString();
            SlownikPoleWartosc["Oferowany"] = Oferowany?"T":"N";
            SlownikPoleWartosc["Nie_Zwracalny"] = NieZwracalny ? "T" : "N";
            SlownikPoleWartosc["Waga"] = Waga.ToString();
            SlownikPoleWartosc["Modyfikacja_Ceny_Det"] = ModyfCenDet ? "T" : "N";
            SlownikPoleWartosc["Ilosc_W_Opakowaniu_A"] = IlOpakowanieA.ToString();
            SlownikPoleWartosc["Automatyczna_aktualizacja"] = Automatyczna_aktualizacja ? "T" : "N";
            SlownikPoleWartosc["Wyprzedaz"] = Wyprzedaz ? "T" : "N";
            SlownikPoleWartosc["Wysylka_Kurier"] = WysylkaKurier;
            SlownikPoleWartosc["Aktualizuj_Detal"] = AktualizujDetal ? "T" : "N";
            return SlownikPoleWartosc;
        }

        /// <summary>
        /// Returns ZWArtykul's UtraconaSprzedaz figure for this Art_id and the given date range,
        /// unchanged.
        /// </summary>
        public decimal UtraconaSprzedaz(DateTime dataOd, DateTime dataDo)
        {
            ZWArtykul z = new ZWArtykul();
            return z.UtraconaSprzedaz(this.Art_id, dataOd, dataDo);
        }
        /// <summary>
        /// Czyta z bazy danych informacje o artykule niebezpiecznym oraz ustawia instancję ArtykulNiebezpiecznyDane.
        /// </summary>
        private void ArtykulNiebezpiecznyDanePobierz()
        {

            // First replaces ArtykulNiebezpiecznyDane with a new object for this id, so it is
            // non-null after every constructor. It reads the database only for a flagged article
            // with a real id. The reply is "weight|kind|material" split on '|'. Empty parts become
            // 0, and an empty reply keeps the blank object.
            this.ArtykulNiebezpiecznyDane = new CLArtykulNiebezpieczny
            {
                ArtId = Art_id
            };

            if (!ArtykulNiebezpieczny)
            {
                return;
            }
            if (art_id == 0 || art_id == int.MinValue) //int.MinValue - nowej artykuł
            {
                return;
             }
            ZWArtykul zw = new ZWArtykul();
            String result = zw.ZwrocDaneArtykuluNiebezpiecznego(art_id);
            if (string.IsNullOrEmpty(result))
            {
                return;
            }

            // Convert.ToInt32 uses the current culture and throws FormatException on non-numeric
            // parts.
            String[] resultSplit = result.Split('|');
            Int32 waga = string.IsNullOrEmpty(resultSplit[0]) ? 0 : Convert.ToInt32(resultSplit[0]);
            Int32 rodzajOdpadu = string.IsNullOrEmpty(resultSplit[1]) ? 0 : Convert.ToInt32(resultSplit[1]);
            Int32 materialOdpadu = string.IsNullOrEmpty(resultSplit[2]) ? 0 : Convert.ToInt32(resultSplit[2]);

            this.ArtykulNiebezpiecznyDane.Waga = waga;
            this.ArtykulNiebezpiecznyDane.RodzajOdpadu = rodzajOdpadu;
            this.ArtykulNiebezpiecznyDane.MaterialOdpadu = materialOdpadu;
        }

        /// <summary>
        /// Zwraca identyfikatory artykułów zastepowanych
        /// </summary>
        public Int32[] ZwrocArtykulyZastepowane()
        {
            // Passes art_id to ZWArtykul and returns its id array unchanged.
            ZWArtykul zwArtykul = new ZWArtykul();
            return zwArtykul.ZwrocArtykulyZastepowane(art_id);
        }
        
        /// <summary>
        /// Dotyczy Zestawów
        /// </summary>
        public bool ZapiszZestaw()
        {
            // Sends each component as "artId|quantity" together with the mask from the
            // Znacznik_cen_zestawu getter. That getter rebuilds the mask from the three bool
            // setters, so those must be set before saving. The quantity uses the current culture's
            // decimal format.
            List<string> listaSkladowychId = new List<string>();

            foreach (CLSkladowaZestawu skl in ListaSkladowychZestawu)
            {
                listaSkladowychId.Add(skl.Artykul.Art_id.ToString() + "|" + skl.Ilosc);
            }
            ZWArtykul zwArtykul = new ZWArtykul();
            return zwArtykul.ZapiszArtykulZestaw(Art_id, this.Znacznik_cen_zestawu, listaSkladowychId.ToArray());
        }

        /// <summary>
        /// Dotyczy Zestawów
        /// </summary>
        public void ZwrocListeSkladowychZestawu()
        {
            // Loads the kit components from ZWArtykul in the default currency for NrMagazynu and
            // replaces ListaSkladowychZestawu. Depending on the kit flags, it resets and then sums
            // the sales and purchase prices, each weighted by component quantity. It finally sets
            // each warehouse's StanCalkowity to the number of whole kits ZwrocIloscZestawow
            // allows. The flags are read from the stored mask, not from the bool setters.
            CLSkladowaZestawu SkladowaZestawu;
            ZWArtykul zWArtykul = new ZWArtykul();

            // This local shadows the property. The field is replaced only after every row is
            // parsed, so an exception mid-loop leaves the previous list in place.
            List<CLSkladowaZestawu> ListaSkladowychZestawu = new List<CLSkladowaZestawu>();

            string[] Skladniki = zWArtykul.ZwrocListeSkladowychZestawu(this.Art_id, CLOgolne.WalutaDomyslna, CLOgolne.WalutaDomyslna, this.NrMagazynu,
                PrzelicznikiPrefiks.ZwrocPrzelicznikPrefiks(),
                ObiektyDanych.KursExportowy.ZwrocKursyExportowe(), ObiektyDanych.KursDetaliczny.ZwrocKursyDetaliczne(), CLOgolne.Galvavex);

            // Prices are zeroed before summing, so repeated calls do not add to an earlier total.
            if (AktualizcjaCenyZbytuZest)
            {
                this.CenaDetaliczna = 0;
                this.PodstawowaCenaZbytu = 0;
                this.PodstawowaCenaZbytuPLN = 0;
            }

            // Purchase prices are zeroed in every warehouse entry before the components are added
            // in.
            if (this.AktualizcjaCenZakupuZest)
            {            
                foreach (CLDaneMagazynowe daneMag in this.Magazyny.Values)
                {
                    daneMag.CenaZakupuFIFO = 0;
                    daneMag.CenaZakupuOstatnia = 0;
                    daneMag.CenaZakupuSrednia = 0;
                }
            }

            Dictionary<String, Decimal> wyliczanie = new Dictionary<string, decimal>();

            foreach (string s in Skladniki)
            {
                // Each row is "quantity$article row$warehouse row". The article part goes through
                // the row constructor, and the warehouse part becomes its single Magazyny entry.
                string[] skladnik = s.Split('$');
                decimal ilosc = PBExtensions.ToDecimal(skladnik[0]);

                string[] dane = skladnik[1].Split('|');
                string[] danemagazynowe = skladnik[2].Split('|');

                CLArtykul artykul = new CLArtykul(dane);
                CLDaneMagazynowe doSkladowe = new CLDaneMagazynowe(danemagazynowe);
                artykul.Magazyny[doSkladowe.NrMagazynu] = doSkladowe;                
                artykul.NrMagazynu = doSkladowe.NrMagazynu;
                SkladowaZestawu = new CLSkladowaZestawu(artykul, ilosc);

                // Component prices are multiplied by their quantity. Example: a component at 50
                // with quantity 2 and one at 30 with quantity 1 give a kit price of 130.
                if (this.AktualizcjaCenyZbytuZest)
                {
                    this.CenaDetaliczna += artykul.CenaDetaliczna * ilosc;
                    this.PodstawowaCenaZbytu += artykul.PodstawowaCenaZbytu * ilosc;
                    this.PodstawowaCenaZbytuPLN += artykul.PodstawowaCenaZbytuPLN * ilosc;

                }          

                // Each warehouse number of this kit is looked up in the component's Magazyny,
                // which holds only the one warehouse parsed from its row. The two must match, or
                // the indexer throws KeyNotFoundException.
                foreach (CLDaneMagazynowe daneMag in this.Magazyny.Values)
                {
                    if (this.AktualizcjaCenZakupuZest)
                    {
                        daneMag.CenaZakupuFIFO += artykul.Magazyny[daneMag.NrMagazynu].CenaZakupuFIFO * ilosc;
                        daneMag.CenaZakupuOstatnia += artykul.Magazyny[daneMag.NrMagazynu].CenaZakupuOstatnia * ilosc;
                        daneMag.CenaZakupuSrednia += artykul.Magazyny[daneMag.NrMagazynu].CenaZakupuSrednia * ilosc;
                    }
                    // Free stock is total minus reservations minus WZ, clamped at 0: 10 - 3 - 2
                    // gives 5. The key "artId$warehouse" makes Add throw ArgumentException if a
                    // component appears twice.
                    decimal StanDostepny = Math.Max(0, artykul.Magazyny[daneMag.NrMagazynu].StanCalkowity - artykul.Magazyny[daneMag.NrMagazynu].StanRezerwacji-artykul.Magazyny[daneMag.NrMagazynu].StanWZ);
                    wyliczanie.Add(SkladowaZestawu.Artykul.Art_id + "$" + daneMag.NrMagazynu, StanDostepny);
                
                }

                ListaSkladowychZestawu.Add(SkladowaZestawu);
            }

            this.listaSkladowychZestawu = ListaSkladowychZestawu;

            // With no components, the warehouse stock figures keep their previous values.
            if (ListaSkladowychZestawu.Count == 0)
                return;

            // Each warehouse's total stock is overwritten with the count of kits that can be
            // assembled there.
            foreach (var nrMag in Magazyny.Keys)
            {
                Magazyny[nrMag].StanCalkowity = ZwrocIloscZestawow(nrMag);
            }
        }

        /// <summary>
        /// Counts whole kits by repeatedly taking each component's quantity from its free stock
        /// (total minus reservations minus WZ) in warehouse nrMag until one component runs short.
        /// Components of Rodzaj 'U' are ignored, and if all are 'U' or the list is empty the result
        /// is 0. Example: A needs 2 of 5 free and B needs 1 of 3. The rounds leave 3 and 2, then 1
        /// and 1, then A fails, so the result is 2.
        /// </summary>
        public decimal ZwrocIloscZestawow(int nrMag)
        {
            Dictionary<int, decimal> iloscSkladowychWMagazynie = new Dictionary<int, decimal>();
            foreach (CLSkladowaZestawu skladowa in ListaSkladowychZestawu)
            {
                // Add throws ArgumentException if the same non-'U' article appears twice in the
                // list. Magazyny of each component must contain nrMag.
                if (skladowa.Artykul.Rodzaj != 'U')
                {
                    iloscSkladowychWMagazynie.Add(skladowa.Artykul.Art_id, (skladowa.Artykul.Magazyny[nrMag].StanCalkowity - skladowa.Artykul.Magazyny[nrMag].StanRezerwacji - skladowa.Artykul.Magazyny[nrMag].StanWZ));
                }     
            }

            bool czyMogeDodacZestawDoMagazynowy = true;
            int iloscDostepnychZestawow = 0;

            if (iloscSkladowychWMagazynie.Count > 0)
            {
                while (czyMogeDodacZestawDoMagazynowy)
                {
                    foreach (CLSkladowaZestawu skladowa in ListaSkladowychZestawu)
                    {
                        if (skladowa.Artykul.Rodzaj != 'U')
                        {
                            // A round that fails partway has already reduced earlier components.
                            // This does not affect the count, because counting stops at that
                            // round.
                            if (skladowa.Ilosc <= iloscSkladowychWMagazynie[skladowa.Artykul.Art_id])
                            {
                                iloscSkladowychWMagazynie[skladowa.Artykul.Art_id] -= skladowa.Ilosc;
                            }
                            else
                            {
                                czyMogeDodacZestawDoMagazynowy = false;
                                break;
                            }
                        }
                    }
                    if (czyMogeDodacZestawDoMagazynowy)
                    {
                        iloscDostepnychZestawow++;
                    }
                }
            }
            return iloscDostepnychZestawow;
        }

        /// <summary>
        /// Zapisuje Ceny i stany. Ceny takie jak w if-ach powyżej. Np. gdy zaznaczymy CenyZbytu, to PCZ będzie zapisane, pozostałe pozostaną w bazie aktualne
        /// </summary>
        public void ZapiszCenyStanyZestawu()
        {
            // Snapshots this kit into a new article a before anything changes. When the
            // sales-price flag is set, it then zeroes this article's PodstawowaCenaZbytu and calls
            // a.AktualizujArtykul(this). In that call a's summed price is the new value and 0 is
            // the old one, so a nonzero sum counts as changed and is written. With the flag off
            // both prices match and no price entry is made.
            CLArtykul a = new CLArtykul(this.Art_id, this.Prefiks, this.Indeks, this.PrefiksIndeks, this.Nazwa, this.nrJM,
                this.PodstawowaCenaZbytu, this.IlSprzedazna, this.DostawcaId, this.Dostawca, this.NrOryginalu,this.NrDostawcy, this.NrCyveDor, this.Aktywny,
                this.Rotacja, this.WalutaZbytu, this.KodKraju, this.Rodzaj, this.Opis, this.PKWIU, this.Producent, this.TaryfaCelna, this.Kaucja,
                this.NrStawkiVat, this.GrupaRabatowa, this.IlOpakowanieM, this.DataZalozenia, this.Uwagi, this.ManagerUzytID, this.IdZastepnika,
                this.IlZPalety, this.Oferowany, this.NieZwracalny, this.CenaSpecjalna, this.CenaSpecDataOd, this.CenaSpecDataDo,
                this.Waga, this.ModyfCenDet, this.IlOpakowanieA, this.Automatyczna_aktualizacja, this.Wyprzedaz, this.WysylkaKurier == "T" ? true : false,this.NiezwracalneKontr,
                this.Link, this.ArtykulNiebezpieczny, this.WyprzedazDataOd, this.WyprzedazDataDo, this.WyprzedazStan, this.WyprzedazCena,
                this.AktualizujDetal);

            if (this.AktualizcjaCenyZbytuZest)
            {
               PodstawowaCenaZbytu = 0;
            }            

                a.AktualizujArtykul(this);

            // Each warehouse entry then saves its own stock and purchase data by Mag_id,
            // independently of the article update above.
            foreach (KeyValuePair<int, CLDaneMagazynowe> item in Magazyny)
            {
                item.Value.AktualizujDaneMagazynowe(item.Value.Mag_id);
            }
                     

        }

        /// <summary>
        /// Czy już jest w zestawie
        /// Dotyczy zestawów
        /// </summary>
        /// <param name="art"></param>
        /// <returns></returns>
        public bool SprawdzCzyJestWZestawie(CLArtykul art)
        {
            // Matches by Art_id only, so a different object for the same article counts as already
            // in the kit.
            foreach (CLSkladowaZestawu skl in ListaSkladowychZestawu)
            {
                if (art.Art_id == skl.Artykul.Art_id)
                    return true;
            }
            return false;
        }


            

        /// <summary>
        /// Zapisuje Zamiennik (dwukierunkowy(jeżeli z poziomu zamienniki) lub jednokierunkowy(jeżeli z poziomu części zamiennych dla obu artykułów))
        /// </summary>
        /// <param name="zam_id">Identyfikator artykułu zamiennego</param>
        /// <param name="typ_zamiennika">Typ zamiennika: 1 - Dwukierunkowy; 2 - Jednokierunkowy (Używany i Zamieniany)</param>
        public bool ZapiszZamiennik(int zam_id, int typ_zamiennika)
        {
            // Sends this article's id, zam_id and typ_zamiennika to ZWArtykul unchanged and
            // returns its result.
            ZWArtykul zw = new ZWArtykul();

            return zw.ZapiszZamiennik(this.Art_id, zam_id, typ_zamiennika);         
        }

        /// <summary>
        /// Usuwa Zamiennik
        /// </summary>
        /// <param name="zam_id">Identyfikator artykułu zamiennego</param>
        /// <param name="typ_zamiennika">Typ zamiennika: 1 - Dwukierunkowy; 2 - Jednokierunkowy (Używany i Zamieniany)</param>
        public bool UsunZamiennik(int zam_id, int typ_zamiennika)
        {
            // Removes the link between this Art_id and zam_id for the given type through
            // ZWArtykul.
            ZWArtykul zw = new ZWArtykul();
            return zw.UsunZamiennik(this.Art_id, zam_id, typ_zamiennika);           
        }

        /// <summary>
        /// Zwraca listę artykułów zamiennych dla wywołującego je artykułu
        /// </summary>
        /// <param name="nr_Magazynu">Numer identyfikacyjny magazynu z którego mają zostać pobrane stany</param>       
        /// <param name="tylkoNiezerowe">Filtr, wybierający czy artykuły o stanie zerowym mają zostać umieszczone na liście</param>       
        public List<CLZamiennik> ZwrocListeZamiennikow(int nr_Magazynu, bool tylkoNiezerowe)
        {
            // Uses contractor 0, 'N' for negative discount, the default currency, loaded prices
            // and a fixed sort specification passed through unchanged.
            return ZwrocListeZamiennikow(0, 'N', CLOgolne.WalutaDomyslna, true, nr_Magazynu, "$|$N$2|Dostepna|DESC$&&$", tylkoNiezerowe);
        }

        /// <summary>
        /// Zwraca listę artykułów zamiennych dla wywołującego je artykułu
        /// </summary>
        /// <param name="kontr_id">Numer identyfikacyjny kontrahenta nabywcy na, którego rabacie będą wykalkulowane poszczególne artykuły zamienne</param>
        /// <param name="ujemny_rabat">Flaga. T która pozwoli wyszukać artykuły zamienne o ujemnym rabacie dla kontrahenta</param>
        /// <param name="waluta">numer id waluty w której mają być wyliczone koszty</param>
        /// <param name="zaladuj_ceny">filtr analizujący czy koszty mają zostać wyliczone</param>
        /// <param name="nr_Magazynu">Numer identyfikacyjny magazynu z którego mają zostać pobrane stany</param>      
        /// <param name="pole_sort">Kolejność wyświetlania artykułów, oraz kierunek (Próśba zapoznania się z obsługą wymaganego parametrem stringu)</param>
        /// <param name="tylkoNiezerowe">Filtr, wybierający czy artykuły o stanie zerowym mają zostać umieszczone na liście</param>       
        public List<CLZamiennik> ZwrocListeZamiennikow(int kontr_id, char ujemny_rabat, int waluta, bool zaladuj_ceny, int nr_Magazynu, string pole_sort, bool tylkoNiezerowe)
        {
            // Fetches replacements with the current prefix multipliers, the export and retail rate
            // tables and CLOgolne.Galvavex. Each one becomes a CLZamiennik around an article
            // parsed by the row constructor, holding its single warehouse entry.
            List<CLZamiennik> l = new List<CLZamiennik>();

            ZWArtykul zw = new ZWArtykul();

            CLZamiennik Z = null;

            string[] tablica = zw.ZwrocListeZamiennikow(this.Art_id, kontr_id, ujemny_rabat, waluta, CLOgolne.WalutaDomyslna, zaladuj_ceny, nr_Magazynu,
                PrzelicznikiPrefiks.ZwrocPrzelicznikPrefiks(), ObiektyDanych.KursExportowy.ZwrocKursyExportowe(), ObiektyDanych.KursDetaliczny.ZwrocKursyDetaliczne(), CLOgolne.Galvavex);

            foreach (string z in tablica)
            {
                // Each row is "kind$article row$warehouse row", split first on '$' and then on
                // '|'.
                string[] Zanalizowany = z.Split('$');

                string Rodzaj = Zanalizowany[0];

                string[] tablicaArtykulu = Zanalizowany[1].Split('|');

                string[] tablicaMagazyn = Zanalizowany[2].Split('|');

                CLZamiennik.RodzajZamiennika rz;
                CLZamiennik.TypZamiennika tz;
               
                // "OE" rows are always two-way. Any other kind text is parsed as the integer value
                // of TypZamiennika, and non-numeric text throws FormatException.
                if (Rodzaj == "OE")
                {
                    rz = CLZamiennik.RodzajZamiennika.OE;
                    tz = CLZamiennik.TypZamiennika.Dwukierunkowy;
                }
                else
                {
                    rz = CLZamiennik.RodzajZamiennika.Zwykly;
                    tz = (CLZamiennik.TypZamiennika)int.Parse(Rodzaj);
                }

                CLArtykul art = new CLArtykul(tablicaArtykulu);

                CLDaneMagazynowe daneMagazynowe = new CLDaneMagazynowe(tablicaMagazyn);

                art.Magazyny[daneMagazynowe.NrMagazynu] = daneMagazynowe;

                art.NrMagazynu = daneMagazynowe.NrMagazynu;

                Z = new CLZamiennik(tz, rz, art);

                // When tylkoNiezerowe is set, rows with zero total stock or zero free stock (total
                // minus reservations minus WZ) are skipped. Negative free stock is kept.
                if (tylkoNiezerowe)
                {
                    if (daneMagazynowe.StanCalkowity == Decimal.Zero)
                    {
                        continue;
                    }
                    if ((daneMagazynowe.StanCalkowity - daneMagazynowe.StanRezerwacji-daneMagazynowe.StanWZ) == Decimal.Zero)
                    {
                        continue;
                    }
                }


                l.Add(Z);
            }

            return l;
        }
        
        /// <summary>
        /// Asks ZWArtykul for a number for Prefiks, builds a 13-character code from it with the
        /// prefix id and a check digit, and sends it for this article with flag "T".
        /// </summary>
        public void ZapiszEdytujKodKreskowy(bool zapisz)
        {
            ZWArtykul z = new ZWArtykul();

            z.ZapiszEdytujKodKreskowy(ZapiszPobierzNumerKoduKreskowego(Prefiks, ZwrocNumerKoduKreskowego(Prefiks)),this.Art_id, zapisz, "T");
        }

        /// <summary>
        /// Saves the given code for this article with flag "N" and adds it to KodyKreskowe as a
        /// non-main code. KodyKreskowe is null after the field-list constructors, so Add would
        /// throw there.
        /// </summary>
        public void DodajKodKreskowy(string kod)
        {
            ZWArtykul z = new ZWArtykul();
            z.ZapiszEdytujKodKreskowy(kod, Art_id, true, "N");
            
            CLKodKreskowy Nowy = new CLKodKreskowy(kod, "N", false);

            KodyKreskowe.Add(Nowy);
        }

        /// <summary>
        /// For an import batch, it builds lookup keys and asks ZWArtykul which articles lack a
        /// code. Each reply is then rearranged as fields 2 and 3, a flag, and fields 0 and 1, and
        /// the results are saved in one call.
        /// </summary>
        public static string[] AktualizujKodyKreskoweImport(List<string> paczkaArt, int indeksKodu)
        {
            List<string> artWKodzieKreskowymImport = new List<string>();

            ZWArtykul z = new ZWArtykul();

            List<string> bezKoduImport = ZapiszPobierzNumerKoduKreskowegoImport(paczkaArt, indeksKodu);
            foreach (string zwrotArg in z.ZwrocListeArtykulowBezKoduImport(bezKoduImport.ToArray()))
            {
                string[] zwrotArgSplit = zwrotArg.Split('|');
                // When the batch has no code column, every reply is skipped and an empty array is
                // saved.
                if (indeksKodu == int.MinValue )//Brak kodow w importowanym pliku, generowana na podstawie istniejacego unikalne kody
                {
                    continue;
                }
                // The flag is "N" when the code is exactly 13 characters long and "T" otherwise.
                artWKodzieKreskowymImport.Add(zwrotArgSplit[2] + "|" + zwrotArgSplit[3] + "|" + (zwrotArgSplit[3].Length == 13 ? "N" : "T") + "|" + zwrotArgSplit[0] + "|" + zwrotArgSplit[1]);
            }

            return z.ZapiszListeKodowImport(artWKodzieKreskowymImport.ToArray());
        }

        private static List<string> ZapiszPobierzNumerKoduKreskowegoImport(List<string> paczkaArt, int indeksKodu)
        {
            List<string> lista = new List<string>();
            // With no code column, the entries carry only the first two fields. Otherwise the
            // field at indeksKodu is appended as the third. Example: "A|B|X|Y" with indeksKodu 3
            // gives "A|B|Y".
            if (indeksKodu == int.MinValue)
            {
                foreach(string art in paczkaArt)
            {
                string[] artSplit = art.Split('|');
                lista.Add(string.Format("{0}|{1}",artSplit[0],artSplit[1]));
            }
            return lista;
            }
            foreach (string art in paczkaArt)
            {
                string[] artSplit = art.Split('|');
                lista.Add(string.Format("{0}|{1}|{2}", artSplit[0], artSplit[1], artSplit[indeksKodu]));
            }
            return lista;
        }

        /// <summary>
        /// Builds the code as "10", then the prefix's Pref_id padded to 4 digits, then the number
        /// padded to 6 digits, and appends a check digit. Example: Pref_id 1 and number 1 give
        /// "100001000001" with check digit 8, so the code is "1000010000018". PadLeft never
        /// truncates, so longer values make a longer code. The prefix must exist in
        /// Prefiksy.OdswiezPrefiksy.
        /// </summary>
        private static string ZapiszPobierzNumerKoduKreskowego(string prefiks, int artId)
        {
            CLPrefiks prefiksObj = Prefiksy.OdswiezPrefiksy()[prefiks];

            string kodGotowy = "1" + "0";

            kodGotowy += prefiksObj.Pref_id.ToString().PadLeft(4, '0'); ;
            kodGotowy += artId.ToString().PadLeft(6, '0');

            kodGotowy += ZapiszPobierzNumerKoduKreskowego(kodGotowy);
            return kodGotowy;
        }

        /// <summary>
        /// Weights each digit by its position counted from the left: 5 for even positions and 2 for
        /// odd ones, walking from the last digit back to the first. In "100001000001", positions 1,
        /// 6 and 12 hold 1, giving 2 + 5 + 5 = 12. A non-digit character makes Convert.ToInt32
        /// throw FormatException.
        /// </summary>
        private static int ZapiszPobierzNumerKoduKreskowego(string kodKreskowy)
        {
            int sum = 0;
            int vatValue = 0;
            int countValue = kodKreskowy.Length;

            while (countValue >= 1)
            {
                vatValue = Convert.ToInt32(kodKreskowy.Substring(countValue - 1, 1));

                if (countValue % 2 == 0)
                {
                    sum = sum + vatValue * 5;
                }
                else
                {
                    sum = sum + vatValue * 2;
                }
                countValue = countValue - 1;
            }

            // (10 - sum % 10) % 10 keeps the result between 0 and 9. A sum of 12 gives 8, and a
            // sum of 20 gives 0 rather than 10.
            return (10 - sum % 10) % 10;
        }

        private static int ZwrocNumerKoduKreskowego(string prefiks)
        {           
            
            ZWArtykul z = new ZWArtykul();
            return z.ZwrocNumerKoduKreskowego(prefiks);
        }

        /// <summary>
        /// Replaces KodyKreskowe with the codes from ZWArtykul, each given as "code|flag|main".
        /// KodKreskowyMP is set only when a main code is found, so it keeps its earlier value
        /// otherwise. With several main codes, the last one read wins.
        /// </summary>
        public void WczytajListeKodowKreskowych()
        {
            KodyKreskowe = new List<CLKodKreskowy>();

            ZWArtykul z = new ZWArtykul();

            foreach (string kod in z.ZwrocListeKodowKreskowych(Art_id))
            {
                string[] kodSplit = kod.Split('|');

                CLKodKreskowy kodKreskowy = new CLKodKreskowy(kodSplit[0], kodSplit[1], kodSplit[2] == "T");

                if (kodKreskowy.Glowny)
                {
                    KodKreskowyMP = kodKreskowy.Kod;
                }

                KodyKreskowe.Add(kodKreskowy);
            }
        }
               
        /// <summary>
        /// Na podstawie prefiks_indeks zwraca obiekt ObiektyDanych.CLArtykul
        /// </summary>
        /// <param name="prefiks_indeks">prefiks i indeks artykułu zwracanego przez funckję</param>
        /// <param name="kontr_Id">id kontrhenta dla którego zawrócony zostanie artykuł</param>
        /// <param name="waluta">id waluty dla której zostanie zwrócony obiekt ObiektyDaych.CLArtykuł</param>
        /// <param name="zaladuj_ceny">Filtr decydujący o wyliczniu cen</param>
        /// <returns>Obiekt ObiektyDaych.CLArtykul</returns>
        public static CLArtykul ZwrocArtykul(string prefiks_indeks, int kontr_Id, int waluta, bool zaladuj_ceny, int nrMagazynu)
        {
            // A waluta of 0 means CLOgolne.WalutaDomyslna. An empty reply returns null. Otherwise
            // the reply is "article row$warehouse row", parsed by the row constructor and
            // CLDaneMagazynowe.
            ZWArtykul z = new ZWArtykul();

            if (waluta == 0)
            {
                waluta = CLOgolne.WalutaDomyslna;
            }

            string result = z.ZwrocArtykul(prefiks_indeks, kontr_Id, waluta, zaladuj_ceny, nrMagazynu, CLOgolne.Galvavex);
            if (result.Length == 0)
            {
                return null;
            }

            string[] wzorzec = result.Split('$');

            string[] tablicaArtykul = wzorzec[0].Split('|');

            string[] tablicaMagazyny = wzorzec[1].Split('|');

            CLArtykul  ps = new CLArtykul(tablicaArtykul);

            CLDaneMagazynowe ss = new CLDaneMagazynowe(tablicaMagazyny);

            ps.Magazyny[ss.NrMagazynu] = ss;

            // NrMagazynu is set to the requested number, while the entry is keyed by the number
            // parsed from the reply. The price text properties find the entry only when the two
            // agree.
            ps.NrMagazynu = nrMagazynu;

            return ps;
        }               
       
        /// <summary>
        /// Na podstawie art_id zwraca obiekt ObiektyDanych.CLArtykul
        /// </summary>
        /// <param name="art_id">id artykułu zwracanego przez funckję</param>
        /// <param name="kontr_Id">id kontrhenta dla którego zawrócony zostanie artykuł</param>
        /// <param name="waluta">id waluty dla której zostanie zwrócony obiekt ObiektyDaych.CLArtykuł</param>
        /// <param name="zaladuj_ceny">Filtr decydujący o wyliczniu cen</param>
        /// <returns>Obiekt ObiektyDaych.CLArtykul</returns>
        public static CLArtykul ZwrocArtykul(int art_id, int kontr_Id, int waluta, bool zaladuj_ceny, int nr_magazynu)
        {
            // Works the same way as the prefix-index lookup but by id, including the currency
            // default and the NrMagazynu rule.
            ZWArtykul z = new ZWArtykul();

            if (waluta == 0)
            {
                waluta = CLOgolne.WalutaDomyslna;
            }

            string result = z.ZwrocArtykul(art_id, kontr_Id, waluta, zaladuj_ceny,nr_magazynu,CLOgolne.Galvavex);
            if (result.Length == 0)
            {
                return null;
            }

            string[] wzorzec = result.Split('$');

            string[] tablicaArtykul = wzorzec[0].Split('|');

            string[] tablicaMagazyny = wzorzec[1].Split('|');

            CLArtykul ps = new CLArtykul(tablicaArtykul);

            CLDaneMagazynowe ss = new CLDaneMagazynowe(tablicaMagazyny);
         
            ps.Magazyny[ss.NrMagazynu] = ss;

            ps.NrMagazynu = nr_magazynu;

            return ps;
        }

        /// <summary>
        /// Na podstawie kodu kreskowego zwraca obiekt ObiektyDanych.CLArtykul
        /// </summary>
        /// <param name="kodKreskowy">Kod kreskowy artykułu zwracanego przez funckję</param>
        /// <param name="kontrId">id kontrhenta dla którego zawrócony zostanie artykuł</param>
        /// <param name="zaladujCeny">Filtr decydujący o wyliczniu cen</param>
        /// <param name="nrMagazynu">numer magazynu z którego stan zostanie umieszczony w obiekcie ObiektyDanych.CLDaneMagazynowe</param>
        /// <returns>Obiekt ObiektyDaych.CLArtykul</returns>
        public static CLArtykul ZwrocArtykul(string kodKreskowy, int kontrId, bool zaladujCeny, int nrMagazynu)
        {
            // Resolves the barcode to an id first. A negative id, an empty reply or any exception
            // gives null, so callers cannot tell a missing article from a failure. Prices are
            // always in the default currency.
            CLArtykul Artykul = null;
            CLDaneMagazynowe DaneMagazynowe = null;
            ZWArtykul z = new ZWArtykul();

            try
            {
                int artikelId = z.ZwrocArtId(kodKreskowy);

                if (artikelId < 0)
                {
                    return null;
                }

                string result = z.ZwrocArtykul(artikelId, kontrId, CLOgolne.WalutaDomyslna, zaladujCeny, nrMagazynu, CLOgolne.Galvavex);
                if (result.Length == 0)
                {
                    return null;
                }

                string[] wzorzec = result.Split('$');

                string[] tablicaArtykul = wzorzec[0].Split('|');

                string[] tablicaMagazyny = wzorzec[1].Split('|');

                Artykul = new CLArtykul(tablicaArtykul);

                DaneMagazynowe = new CLDaneMagazynowe(tablicaMagazyny);

                Artykul.Magazyny[DaneMagazynowe.NrMagazynu] = DaneMagazynowe;

                Artykul.NrMagazynu = nrMagazynu;

                return Artykul;

            }
            catch
            {
                return null;
            }           
        }

        /// <summary>
        /// Na podstawie reg_id zwraca obiekt ObiektyDanych.CLArtykul
        /// </summary>
        /// <param name="reg_id">id regeneracji artykułu zwracanego przez funckję</param>
        /// <param name="kontrId">id kontrhenta dla którego zawrócony zostanie artykuł</param>
        /// <param name="waluta">id waluty dla której zostanie zwrócony obiekt ObiektyDaych.CLArtykuł</param>
        /// <returns>Obiekt ObiektyDaych.CLArtykul</returns>
        public static CLArtykul ZwrocArtykulRegenerowany(int reg_id, int kontrId, int waluta,  int nr_magazynu)
        {
            // Looks up by regeneration id with prices always loaded, and otherwise follows the id
            // lookup, including a null result on an empty reply.
            ZWArtykul z = new ZWArtykul();

            if (waluta == 0)
            {
                waluta = CLOgolne.WalutaDomyslna;
            }

            string result = z.ZwrocArtykulRegenerowany(reg_id, kontrId, waluta, true, nr_magazynu,CLOgolne.Galvavex);
            
            if (result.Length == 0)
            {
                return null;
            }

            string[] wzorzec = result.Split('$');
        
            string[] tablicaArtykul = wzorzec[0].Split('|');

            string[] tablicaMagazyny = wzorzec[1].Split('|');

            CLArtykul ps = new CLArtykul(tablicaArtykul);

            CLDaneMagazynowe ss = new CLDaneMagazynowe(tablicaMagazyny);

            ps.Magazyny[ss.NrMagazynu] = ss;

            ps.NrMagazynu = nr_magazynu;

            return ps;
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy. Magazyny and its CLDaneMagazynowe entries, the
        /// lists, Link and ArtykulNiebezpiecznyDane are shared with the original, so changing them
        /// through either object affects both.
        /// </summary>
        public CLArtykul ZwrocKopie()
        {
            return (CLArtykul)MemberwiseClone();
        }
    }
}
