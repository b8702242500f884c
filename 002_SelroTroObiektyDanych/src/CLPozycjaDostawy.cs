/*
 * Models two kinds of document line items. CLPozycjaDostawy holds one delivery position and gets
 * it either from explicit values or from a data row. The data row also supplies the position's
 * article and that article's stock data for one warehouse. Its net, VAT and gross amounts are
 * computed on each read from quantity, price, exchange rate and VAT rate number. DocumentLine
 * takes prices and quantities before and after a correction, plus a discount and a VAT percentage,
 * and WykonajObliczenia fills its result fields, rounding each step to two decimals. Those results
 * stay zero until WykonajObliczenia is called and are not refreshed when inputs change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Reprezentuje jedną pozycję Dostawy.
    /// </summary>
    public class CLPozycjaDostawy
    {
        /// <summary>
        /// Set only by the DataRow constructor, so it stays 0 for positions built from explicit
        /// values; ZwrocStringDoListy emits it as the first field.
        /// </summary>
        private int poz_id;
        /// <summary>
        /// Id pozycji Dostawy z tablicy TabPozDost.PozID
        /// </summary>
        public int Poz_id { get { return poz_id; } set { poz_id = value; } }

        private int _lp;
        /// <summary>
        /// Kolejny numer Lp na formatce
        /// </summary>
        public int Lp { get { return _lp; } set { _lp = value; } }

        private CLArtykul art;
        /// <summary>
        /// Pozycji dostawy odpowiada jeden artykuł i odwrotnie
        /// </summary>
        public CLArtykul Artykul { get { return art; } set { art = value; } }        

        /// <summary>
        /// Drives WartoscNetto and WartoscNettoPLN, and through WartoscNettoPLN also WartoscVat and
        /// WartoscBruttoPLN.
        /// </summary>
        private decimal iloscZDok;
        /// <summary>
        /// Ilość zawarta w dokumencie Dostawy.
        /// </summary>
        /// <example>
        /// Zadana ilość przyjęcia w Dostawie
        /// </example>
        public decimal IloscZDokumentu { get { return iloscZDok; } set { iloscZDok = value; } }

        /// <summary>
        /// When the row holds a negative value, the DataRow constructor replaces it with the
        /// document quantity.
        /// </summary>
        private decimal iloscWDost;
        /// <summary>
        /// Ilość w Dostawie, która została już zrealizowana
        /// </summary>
        /// <example>
        /// Zrealizowana ilość podczas przyjęci artykułu w Dostawie
        /// </example>
        public decimal IloscWDostawie { get { return iloscWDost; } set { iloscWDost = value; } }

        /// <summary>
        /// Stays 0 for articles of kind 'U' and for positions built from explicit values.
        /// </summary>
        private decimal iloscNaStanie;
        /// <summary>
        /// Ilość aktualnie znajdująca się na magazynie finalnym
        /// </summary>
        /// <example>
        /// Ilość znajdująca się na stanie w magazynie finalnym. W przypadku przeszła na magazyn finalny (MS), ilość 
        /// z magazynu startowego. W przypadku przyjęcia z zakupu, ilość 0.
        /// </example>
        public decimal IloscNaStanie { get { return iloscNaStanie; } set { iloscNaStanie = value; } }

        private decimal cenaNetto;
        /// <summary>
        /// Cena Netto zakupu artykułu
        /// </summary>
        public decimal CenaNetto { get { return cenaNetto; } set { cenaNetto = value; } }

        /// <summary>
        /// Exchange-rate multiplier for every PLN amount; it defaults to 1 and is set only by the
        /// DataRow constructor, so positions built from explicit values treat the price as PLN.
        /// </summary>
        public decimal Kurs = decimal.One;

        /// <summary>
        /// The getter recomputes on every read, e.g. CenaNetto 10 and Kurs 4.5 give 45.
        /// </summary>
        private decimal cenaNettoPLN;
        /// <summary>
        /// Cena Netto w PLN, wyliczona: CenaNetto * Kurs
        /// </summary>
        public decimal CenaNettoPLN { get { return cenaNetto * Kurs; } set { cenaNettoPLN = value; } }

        /// <summary>
        /// Number of the VAT rate, used by WartoscVat as the index into the table returned by
        /// StawkiVat.ZwrocWartoscVat().
        /// </summary>
        private int _stawka_vat_nr;
        public int Stawka_vat_nr { get { return _stawka_vat_nr; } set { _stawka_vat_nr = value; } }

        /// <summary>
        /// Uses the document quantity and the unconverted price, e.g. 2 × 10 = 20.
        /// </summary>
        private decimal wartNetto;
        /// <summary>
        /// Wartość netto artykułu, wyliczona: iloscZDok * cena
        /// </summary>
        public decimal WartoscNetto { get { return iloscZDok * cenaNetto; } set { wartNetto = value; } }
        
        /// <summary>
        /// Same as WartoscNetto but with the realised quantity instead of the document quantity.
        /// </summary>
        private decimal wartNettoIloscWDostawie;
        /// <summary>
        /// Wartość netto artykułu, wyliczona: iloscWDostawie * cena
        /// </summary>
        public decimal WartoscNettoIloscWDostawie { get { return iloscWDost * cenaNetto; } set { wartNettoIloscWDostawie = value; } }
        
        /// <summary>
        /// Computed on read: with 2 pieces at 10, Kurs 4.5 and a looked-up rate of 23,
        /// WartoscNettoPLN is 90 and VAT is 90 × 23 / 100 = 20.7, with no rounding.
        /// </summary>
        private decimal wartVat;
        /// <summary>
        /// Wartość vatu artykułu, wyliczona: WartoscNettoPLN * stawkaVAT
        /// </summary>
        public decimal WartoscVat { get { return WartoscNettoPLN * StawkiVat.ZwrocWartoscVat()[_stawka_vat_nr] / 100; } set { wartVat = value; } }        

        /// <summary>
        /// Wartość netto artykułu, wyliczona: iloscZDok * CenaNettoPLN
        /// </summary>
        public decimal WartoscNettoPLN { get { return iloscZDok * CenaNettoPLN; } set { wartNettoPLN = value; } }

        /// <summary>
        /// The getter below adds the two computed amounts, so the example above gives 90 + 20.7 =
        /// 110.7.
        /// </summary>
        private decimal wartNettoPLN;        
        /// <summary>
        /// Wartość brutto artykułu, wyliczona: WartoscNettoPLN + WartoscVat
        /// </summary>
        public decimal WartoscBruttoPLN { get { return WartoscNettoPLN + WartoscVat; } set { wartBruttoPLN = value; } }        

        private decimal wartBruttoPLN;

        /// <summary>
        /// Stays 0 when the row's RegenID is null.
        /// </summary>
        private int regeneracja_id;
        /// <summary>
        /// Przyporządkowanie regeneratu do dokumentu przyjcia, hurt.
        /// </summary>
        public int Regeneracja_id { get { return regeneracja_id; } set { regeneracja_id = value; } }
        
        /// <summary>
        /// Ustalona cena zbytu
        /// </summary>
        private decimal ceneZbytu = 0;
        /// <summary>
        /// Ustalona cena zbytu
        /// </summary>
        public decimal UstalonaCenaZbytu { get { return ceneZbytu; } set { ceneZbytu = value; } }

        /// <summary>
        /// Pełny numer PZ z którego Artykuł pochodzi.
        /// </summary>
        private string numerPZ = string.Empty;
        /// <summary>
        /// Pełny numer PZ z którego Artykuł pochodzi.
        /// </summary>
        public string NumerPZ { get { return numerPZ; } set { numerPZ = value; } }

        /// <summary>
        /// Skrót nazwy odbiorcy z dokumentu PZ.
        /// </summary>
        private string odbiorsk;
        /// <summary>
        /// Skrót nazwy odbiorcy z dokumentu PZ.
        /// </summary>
        public string OdbiorcaSkrot { get { return odbiorsk; } set { odbiorsk = value; } }  

        /// <summary>
        /// Określa, czy artykuł został zaznaczony do bezpośredniego dodania z Dostawy Bezpośredniej,
        /// do nowego, tworzonego dokumentu PZ.
        /// </summary>
        private bool zaznaczoneDoPZ = false;
        /// <summary>
        /// Określa, czy artykuł został zaznaczony do bezpośredniego dodania z Dostawy Bezpośredniej,
        /// do nowego, tworzonego dokumentu PZ.
        /// </summary>
        public bool ZaznaczoneDoPZ { get { return zaznaczoneDoPZ; } set { zaznaczoneDoPZ = value; } }

        /// <summary>
        /// Leaves Poz_id, IloscNaStanie and Regeneracja_id at 0 and Kurs at 1.
        /// </summary>
        public CLPozycjaDostawy(CLArtykul art, decimal iloscDok, decimal iloscDost, decimal cena, int vat_nr, string odbiorca, decimal ustalonaCenaZbytu)
        {            
            Artykul = art;
            IloscZDokumentu = iloscDok;
            IloscWDostawie = iloscDost;
            CenaNetto = cena;
            Stawka_vat_nr = vat_nr;
            OdbiorcaSkrot = odbiorca;
            UstalonaCenaZbytu = ustalonaCenaZbytu;
        }
        
        /// <summary>
        /// Each column is read through ToString and parsed, so a null in any column without an
        /// IsNull check gives an empty string and the parse throws.
        /// </summary>
        public CLPozycjaDostawy(DataRow dr, int nrmag, decimal _kurs)
        {
            Kurs = _kurs;
            Poz_id = int.Parse(dr["PozID"].ToString());

            // Only ZastArtKodId falls back to 0 when null; char.Parse on Rodzaj throws unless the
            // text is exactly one character.
            Artykul = new CLArtykul(int.Parse(dr["ArtID"].ToString()), dr["PrefiksKatalog"].ToString(), 
                dr["IndksProdu"].ToString(), dr["NazwaPrys"].ToString(), nrmag, 
                int.Parse(dr["StawkaVATNr"].ToString()), char.Parse(dr["Rodzaj"].ToString()), 
                dr.IsNull("ZastArtKodId") ? 0 : dr["ZastArtKodId"].ToInt(),
                int.Parse(dr["VersD2ID"].ToString()), decimal.Parse(dr["BazCena"].ToString()), 
                decimal.Parse(dr["BazCeRo"].ToString()), decimal.Zero);

            // The new dictionary holds just the warehouse nrmag, so stock data for other
            // warehouses is not available on this article.
            Artykul.Magazyny = new Dictionary<int, CLDaneMagazynowe>();

            Artykul.Magazyny.Add(nrmag, new CLDaneMagazynowe(Convert.ToInt32(dr["ArtMagId"].ToString()),
                Convert.ToInt32(dr["Alternatywny"].ToString()), Convert.ToDecimal(dr["IlosWTran"].ToString()),
                Convert.ToDecimal(dr["SaldoZak"].ToString()), Convert.ToDecimal(dr["SaldoRez"].ToString()), 
                Convert.ToDecimal(dr["Zapotrze"].ToString()), Convert.ToDecimal(dr["ZapKZam"].ToString()),
                Convert.ToDecimal(dr["CenaRoczn"].ToString()), Convert.ToDecimal(dr["Srednia"].ToString()), 
                Convert.ToDecimal(dr["WybraFRoz"].ToString()), dr["Polka"].ToString()));

            // Assigns the article kind again from the first character, which the check on
            // IloscNaStanie below reads.
            Artykul.Rodzaj = dr["Rodzaj"].ToString()[0];          
            
            IloscZDokumentu = decimal.Parse(dr["Ilosc"].ToString());
            IloscWDostawie = decimal.Parse(dr["IloscWDostawie"].ToString());
            // A negative value marks a quantity not yet set; e.g. Ilosc 5 and IloscWDostawie −1
            // leave 5 as realised.
            if (IloscWDostawie < decimal.Zero) IloscWDostawie = IloscZDokumentu;
            if (Artykul.Rodzaj != 'U') 
                IloscNaStanie = decimal.Parse(dr["IloscNaStanie"].ToString());
            CenaNetto = decimal.Parse(dr["CenaZakupu"].ToString());
            Stawka_vat_nr = int.Parse(dr["StawkaVATNr"].ToString());
            if (!dr.IsNull("RegenID")) Regeneracja_id =  int.Parse(dr["RegenID"].ToString());
            UstalonaCenaZbytu = decimal.Parse(dr["CenaZbytu"].ToString());
            NumerPZ = dr["numerPZ"].ToString();
            OdbiorcaSkrot = string.Empty;
        }

        /// <summary>
        /// Joins the fields with "||"; only CenaNetto has commas changed to dots, while the
        /// quantities and WartoscVat keep the current culture's decimal separator.
        /// </summary>
        public string ZwrocStringDoListy() { return Poz_id + "||" + Artykul.Art_id + "||" + Artykul.NrMagazynu + "||" + CenaNetto.ToString().Replace(',', '.') + 
            "||" + WartoscVat + "||" + Artykul.NrStawkiVat + "||" + IloscZDokumentu + "||" + IloscWDostawie; }
    }

    /// <summary>
    /// Input fields are set by the constructor, and the results are filled only by
    /// WykonajObliczenia.
    /// </summary>
    public class DocumentLine
    {
        #region Obliczane

        /// <summary>
        /// Price and quantity after correction, before the discount is applied.
        /// </summary>
        public decimal CenaNetto = 0;
        public decimal CenaNettoSkonto = 0;
        public decimal CenaNettoSkontoPLN = 0;
        public decimal Ilosc = 0;
        public decimal ProcentVat = 0;


        /// <summary>
        /// Inputs describing the line before correction; WykonajObliczenia runs the same formulas
        /// on them as on the corrected values.
        /// </summary>
        public decimal CenaNettoPrzedKorekta = 0;
        public decimal CenaBruttoPrzedKorektaSkonto = 0;
        public decimal CenaNettoPrzedKorektaSkonto = 0;
        public decimal CenaBruttoPrzedKorektaSkontoPLN = 0;
        public decimal CenaNettoPrzedKorektaSkontoPLN = 0;
        public decimal IloscPrzedKorekta = 0;
        /// <summary>
        /// Discounted gross unit prices, filled by WykonajObliczenia in both calculation modes.
        /// </summary>
        public decimal CenaBruttoSkonto = 0;
        public decimal CenaBruttoSkontoPLN = 0;

        /// <summary>
        /// Pre-correction discounted values, in document currency and in PLN.
        /// </summary>
        public decimal WartoscNettoPrzedKorektaSkonto = 0;
        public decimal WartoscBruttoPrzedKorektaSkonto = 0;
        public decimal WartoscVatPrzedKorektaSkonto = 0;
        public decimal WartoscNettoPrzedKorektaSkontoPLN = 0;
        public decimal WartoscBruttoPrzedKorektaSkontoPLN = 0;
        public decimal WartoscVatPrzedKorektaSkontoPLN = 0;

        /// <summary>
        /// Corrected discounted values, in document currency and in PLN.
        /// </summary>
        public decimal WartoscNettoSkonto = 0;
        public decimal WartoscBruttoSkonto = 0;
        public decimal WartoscVatSkonto = 0;
        public decimal WartoscNettoSkontoPLN = 0;
        public decimal WartoscBruttoSkontoPLN = 0;
        public decimal WartoscVatSkontoPLN = 0;
        #endregion Obliczane

        /// <summary>
        /// Stored only; WykonajObliczenia does not read it.
        /// </summary>
        public bool Skasowana = false;

        public DocumentLine(decimal cenaNetto, decimal ilosc, decimal procentVat, string oznaczenie_vat, 
            decimal cenaNettoPrzedKorekta, decimal iloscPrzedKorekta, decimal _skonto, bool skasowana, 
            bool skonto_dla_reg_po_staremu)
        {
            CenaNetto = cenaNetto;
            Ilosc = ilosc;
            ProcentVat = procentVat;
            CenaNettoPrzedKorekta = cenaNettoPrzedKorekta;
            IloscPrzedKorekta = iloscPrzedKorekta;                
            Skasowana = skasowana;
            // Converts a percentage discount to a multiplier, e.g. 2 gives 0.98 and 0 gives 1.
            _skonto_reg = decimal.One - _skonto / 100;

            // With this flag the discount is ignored and prices stay undiscounted.
            if (skonto_dla_reg_po_staremu)
                _skonto_reg = decimal.One;

            // The match is case-insensitive and needs a space before "np"; −1 marks the rate, and
            // WykonajObliczenia treats it as 0 %.
            if (oznaczenie_vat.ToLower().IndexOf(" np") != -1)
                ProcentVat = -1;
        }

        /// <summary>
        /// Initialised to 0 but always overwritten by the constructor, which runs after field
        /// initialisers.
        /// </summary>
        private decimal _skonto_reg = 0;
        //jesli 2 to cenabrutto
        //jesli 1 to cena netto
        public void WykonajObliczenia(decimal kurs, PrzeliczanieDok przelicz_dok)
        {
            //jesli nie ma cen pokazowych makroprocedura miala dane zle i uploadowala w cenie brutto i netto miala to samo wtedy tam wpisane -1 oznaczalo ze w przypadku np nie mozna przeliczc ceny netto
            decimal procVat = this.ProcentVat;
            // Works on a local copy, so ProcentVat keeps −1 after the calculation.
            if (procVat == -1) procVat = 0; 

            // The PLN price is derived from the already rounded discounted price, e.g. 10.00 ×
            // 0.98 = 9.80, then × 4.5 = 44.10.
            CenaNettoSkonto = Math.Round(this.CenaNetto * _skonto_reg, 2, MidpointRounding.AwayFromZero);
            CenaNettoSkontoPLN = Math.Round(this.CenaNettoSkonto * kurs, 2, MidpointRounding.AwayFromZero);

            CenaNettoPrzedKorektaSkonto = Math.Round(CenaNettoPrzedKorekta * _skonto_reg, 2, MidpointRounding.AwayFromZero);
            CenaNettoPrzedKorektaSkontoPLN = Math.Round(CenaNettoPrzedKorektaSkonto * kurs, 2, MidpointRounding.AwayFromZero);

            // Gross mode derives net from rounded gross, and any other value takes the net-first
            // path below.
            if (przelicz_dok == PrzeliczanieDok.Brutto)
            {
                CenaBruttoSkonto = Math.Round(CenaNettoSkonto * (decimal.One + procVat / 100), 2, MidpointRounding.AwayFromZero);
                CenaBruttoSkontoPLN = Math.Round(CenaBruttoSkonto * kurs, 2, MidpointRounding.AwayFromZero);

                // Gross value comes from the rounded gross unit price, e.g. 9.80 × 1.23 = 12.054
                // rounds to 12.05, then × 3 = 36.15.
                WartoscBruttoSkonto = Math.Round(CenaBruttoSkonto * Ilosc, 2, MidpointRounding.AwayFromZero);
                WartoscBruttoSkontoPLN = Math.Round(WartoscBruttoSkonto * kurs, 2, MidpointRounding.AwayFromZero);

                // Dividing back gives 36.15 / 1.23 = 29.390… → 29.39; the PLN net is divided from
                // the PLN gross, not converted from 29.39.
                WartoscNettoSkonto = Math.Round(WartoscBruttoSkonto / (decimal.One + procVat / 100), 2, MidpointRounding.AwayFromZero);
                WartoscNettoSkontoPLN = Math.Round(WartoscBruttoSkontoPLN / (decimal.One + procVat / 100), 2, MidpointRounding.AwayFromZero);

                // Taken as a difference so that net plus VAT equals gross exactly, here 36.15 −
                // 29.39 = 6.76.
                WartoscVatSkonto = WartoscBruttoSkonto - WartoscNettoSkonto;
                WartoscVatSkontoPLN = WartoscBruttoSkontoPLN - WartoscNettoSkontoPLN;

                // Repeats the gross-first steps for the pre-correction price and quantity.
                CenaBruttoPrzedKorektaSkonto = Math.Round(CenaNettoPrzedKorektaSkonto * (decimal.One + procVat / 100), 2, MidpointRounding.AwayFromZero);
                CenaBruttoPrzedKorektaSkontoPLN = Math.Round(CenaBruttoPrzedKorektaSkonto * kurs, 2, MidpointRounding.AwayFromZero);

                WartoscBruttoPrzedKorektaSkonto = Math.Round(CenaBruttoPrzedKorektaSkonto * IloscPrzedKorekta, 2, MidpointRounding.AwayFromZero);
                WartoscBruttoPrzedKorektaSkontoPLN = Math.Round(WartoscBruttoPrzedKorektaSkonto * kurs, 2, MidpointRounding.AwayFromZero);

                WartoscNettoPrzedKorektaSkonto = Math.Round(WartoscBruttoPrzedKorektaSkonto / (decimal.One + procVat / 100), 2, MidpointRounding.AwayFromZero);
                WartoscNettoPrzedKorektaSkontoPLN = Math.Round(WartoscBruttoPrzedKorektaSkontoPLN / (decimal.One + procVat / 100), 2, MidpointRounding.AwayFromZero);

                WartoscVatPrzedKorektaSkonto = WartoscBruttoPrzedKorektaSkonto - WartoscNettoPrzedKorektaSkonto;
                WartoscVatPrzedKorektaSkontoPLN = WartoscBruttoPrzedKorektaSkontoPLN - WartoscNettoPrzedKorektaSkontoPLN;
            }
            else
            {
                // The gross unit price uses the same formula as gross mode, so it matches across
                // modes.
                CenaBruttoSkonto = Math.Round(CenaNettoSkonto * (decimal.One + procVat / 100), 2, MidpointRounding.AwayFromZero);
                CenaBruttoSkontoPLN = Math.Round(CenaBruttoSkonto * kurs, 2, MidpointRounding.AwayFromZero);

                // Net value first: 9.80 × 3 = 29.40.
                WartoscNettoSkonto = Math.Round(CenaNettoSkonto * Ilosc, 2, MidpointRounding.AwayFromZero);
                WartoscNettoSkontoPLN = Math.Round(WartoscNettoSkonto * kurs, 2, MidpointRounding.AwayFromZero);

                // VAT is rounded from net, e.g. 29.40 × 23 / 100 = 6.762 → 6.76, and the PLN VAT
                // comes from the PLN net.
                WartoscVatSkonto = Math.Round(WartoscNettoSkonto * procVat / 100, 2, MidpointRounding.AwayFromZero);
                WartoscVatSkontoPLN = Math.Round(WartoscNettoSkontoPLN * procVat / 100, 2, MidpointRounding.AwayFromZero);

                // The sum gives 36.16 here, one cent more than gross mode gives for the same
                // input.
                WartoscBruttoSkonto = WartoscNettoSkonto + WartoscVatSkonto;
                WartoscBruttoSkontoPLN = WartoscNettoSkontoPLN + WartoscVatSkontoPLN;


                CenaBruttoPrzedKorektaSkonto = Math.Round(CenaNettoPrzedKorektaSkonto * (decimal.One + procVat / 100), 2, MidpointRounding.AwayFromZero);
                CenaBruttoPrzedKorektaSkontoPLN = Math.Round(CenaBruttoPrzedKorektaSkonto * kurs, 2, MidpointRounding.AwayFromZero);

                // Repeats the net-first steps for the pre-correction price and quantity.
                WartoscNettoPrzedKorektaSkonto = Math.Round(CenaNettoPrzedKorektaSkonto * IloscPrzedKorekta, 2, MidpointRounding.AwayFromZero);
                WartoscNettoPrzedKorektaSkontoPLN = Math.Round(WartoscNettoPrzedKorektaSkonto * kurs, 2, MidpointRounding.AwayFromZero);

                WartoscVatPrzedKorektaSkonto = Math.Round(WartoscNettoPrzedKorektaSkonto * procVat / 100, 2, MidpointRounding.AwayFromZero);
                WartoscVatPrzedKorektaSkontoPLN = Math.Round(WartoscNettoPrzedKorektaSkontoPLN * procVat / 100, 2, MidpointRounding.AwayFromZero);

                WartoscBruttoPrzedKorektaSkonto = WartoscNettoPrzedKorektaSkonto + WartoscVatPrzedKorektaSkonto;
                WartoscBruttoPrzedKorektaSkontoPLN = WartoscNettoPrzedKorektaSkontoPLN + WartoscVatPrzedKorektaSkontoPLN;
            }
        }
    }
}
