using System;
using System.Collections.Generic;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Sums a document's lines into totals for each VAT rate (net, VAT, gross, in the document
    /// currency and in PLN) for the values before, after and as a change of a correction. The
    /// results stay in public fields that are never reset, so each instance should be computed
    /// once.
    /// </summary>
    public class CLObliczenia
    {
        /// <summary>
        /// Sum of quantities of lines not marked as deleted; it never takes part in the value
        /// totals.
        /// </summary>
        public decimal SumaIlosci = 0;

        // suma (netto / brutto) bez uwzglêdnienia rabatu w poszczególnych grupach vat
        Dictionary<decimal, decimal> SumaIlosciPoVat = new Dictionary<decimal, decimal>();

        // suma (netto / brutto) przed korektami kwot i rabatów bez uwzglêdnienia rabatu w poszczególnych grupach vat
        Dictionary<decimal, decimal> SumaIlosciPrzedVat = new Dictionary<decimal, decimal>();

        // suma (netto / brutto) po korektach kwot i rabatów bez uwzglêdnienia rabatu w poszczególnych grupach vat
        Dictionary<decimal, decimal> SumaIlosciPoKorekcieVat = new Dictionary<decimal, decimal>();

        /// <summary>
        /// dla poszczególnych stawek VAT podaje wartoœc NETTO w danej stawce VAT (dok_wartosci.netto)
        /// </summary>
        public Dictionary<decimal, decimal> WartoscDlaStawki_Netto = new Dictionary<decimal, decimal>();

        /// <summary>
        /// dla poszczególnych stawek VAT podaje wartoœc PLN dla NETTO w danej stawce VAT (dok_wartosci.nettopln)
        /// </summary>
        public Dictionary<decimal, decimal> WartoscDlaStawki_NettoPLN = new Dictionary<decimal, decimal>();

        /// <summary>
        /// dla poszczególnych stawek VAT podaje wartoœc BRUTTO w danej stawce VAT (dok_wartosci.brutto)
        /// </summary>
        public Dictionary<decimal, decimal> WartoscDlaStawki_Brutto = new Dictionary<decimal, decimal>();

        /// <summary>
        /// dla poszczególnych stawek VAT podaje wartoœc PLN dla BRUTTO w danej stawce VAT (dok_wartosci.bruttopln)
        /// </summary>
        public Dictionary<decimal, decimal> WartoscDlaStawki_BruttoPLN = new Dictionary<decimal, decimal>();

        /// <summary>
        /// dla poszczególnych stawek VAT podaje wartoœc VAT w danej stawce VAT (dok_wartosci.brutto - dok_wartosci.netto)
        /// </summary>
        public Dictionary<decimal, decimal> WartoscDlaStawki_Vat = new Dictionary<decimal, decimal>();

        /// <summary>
        /// dla poszczególnych stawek VAT podaje wartoœc PLN dla VAT w danej stawce VAT (dok_wartosci.vatpln)
        /// </summary>
        public Dictionary<decimal, decimal> WartoscDlaStawki_VatPLN = new Dictionary<decimal, decimal>();

        /// <summary>
        /// dla poszczególnych stawek VAT podaje wartoœc NETTO w danej stawce VAT przed korektami (dok_wartosci.netto)
        /// </summary>
        public Dictionary<decimal, decimal> WartoscDlaStawki_PrzedNetto = new Dictionary<decimal, decimal>();
        /// <summary>
        /// dla poszczególnych stawek VAT podaje wartoœc PLN dla NETTO w danej stawce VAT przed korektami (dok_wartosci.nettopln)
        /// </summary>
        public Dictionary<decimal, decimal> WartoscDlaStawki_PrzedNettoPLN = new Dictionary<decimal, decimal>();
        /// <summary>
        /// dla poszczególnych stawek VAT podaje wartoœc BRUTTO w danej stawce VAT przed korektami (dok_wartosci.brutto)
        /// </summary>
        public Dictionary<decimal, decimal> WartoscDlaStawki_PrzedBrutto = new Dictionary<decimal, decimal>();
        /// <summary>
        /// dla poszczególnych stawek VAT podaje wartoœc PLN dla BRUTTO w danej stawce VAT przed korektami (dok_wartosci.bruttopln)
        /// </summary>
        public Dictionary<decimal, decimal> WartoscDlaStawki_PrzedBruttoPLN = new Dictionary<decimal, decimal>();
        /// <summary>
        /// dla poszczególnych stawek VAT podaje wartoœc VAT w danej stawce VAT przed korektami (dok_wartosci.brutto - dok_wartosci.netto)
        /// </summary>
        public Dictionary<decimal, decimal> WartoscDlaStawki_PrzedVat = new Dictionary<decimal, decimal>();
        /// <summary>
        /// dla poszczególnych stawek VAT podaje wartoœc PLN dla VAT w danej stawce VAT przed korektami (dok_wartosci.vatpln)
        /// </summary>
        public Dictionary<decimal, decimal> WartoscDlaStawki_PrzedVatPLN = new Dictionary<decimal, decimal>();

        /// <summary>
        /// dla poszczególnych stawek VAT podaje wartoœc NETTO w danej stawce VAT po korektach (dok_wartosci.netto)
        /// </summary>
        public Dictionary<decimal, decimal> WartoscDlaStawki_PoNetto = new Dictionary<decimal, decimal>();
        /// <summary>
        /// dla poszczególnych stawek VAT podaje wartoœc PLN dla NETTO w danej stawce VAT po korektach (dok_wartosci.nettopln)
        /// </summary>
        public Dictionary<decimal, decimal> WartoscDlaStawki_PoNettoPLN = new Dictionary<decimal, decimal>();
        /// <summary>
        /// dla poszczególnych stawek VAT podaje wartoœc BRUTTO w danej stawce VAT po korektach (dok_wartosci.brutto)
        /// </summary>
        public Dictionary<decimal, decimal> WartoscDlaStawki_PoBrutto = new Dictionary<decimal, decimal>();
        /// <summary>
        /// dla poszczególnych stawek VAT podaje wartoœc PLN dla BRUTTO w danej stawce VAT po korektach (dok_wartosci.bruttopln)
        /// </summary>
        public Dictionary<decimal, decimal> WartoscDlaStawki_PoBruttoPLN = new Dictionary<decimal, decimal>();
        /// <summary>
        /// dla poszczególnych stawek VAT podaje wartoœc VAT w danej stawce VAT po korektach (dok_wartosci.brutto - dok_wartosci.netto)
        /// </summary>
        public Dictionary<decimal, decimal> WartoscDlaStawki_PoVat = new Dictionary<decimal, decimal>();
        /// <summary>
        /// dla poszczególnych stawek VAT podaje wartoœc PLN dla VAT w danej stawce VAT po korektach (dok_wartosci.vatpln)
        /// </summary>
        public Dictionary<decimal, decimal> WartoscDlaStawki_PoVatPLN = new Dictionary<decimal, decimal>();


        /// <summary>
        /// dok.netto
        /// </summary>
        public decimal WartoscNettoSuma = 0;
        /// <summary>
        /// dok.nettopln
        /// </summary>
        public decimal WartoscNettoSumaPLN = 0;
        /// <summary>
        /// dok.vat
        /// </summary>
        public decimal WartoscVatSuma = 0;
        /// <summary>
        /// dok.vatpln
        /// </summary>
        public decimal WartoscVatSumaPLN = 0;
        /// <summary>
        /// dok.brutto
        /// </summary>
        public decimal WartoscBruttoSuma = 0;
        /// <summary>
        /// dok.bruttopln
        /// </summary>
        public decimal WartoscBruttoSumaPLN = 0;
        /// <summary>
        /// dok.netto przed korektami
        /// </summary>
        public decimal WartoscNettoPrzedKorektaSuma = 0;
        /// <summary>
        /// dok.nettopln przed korektami
        /// </summary>
        public decimal WartoscNettoPrzedKorektaSumaPLN = 0;
        /// <summary>
        /// dok.vat przed korektami
        /// </summary>
        public decimal WartoscVatPrzedKorektaSuma = 0;
        /// <summary>
        /// dok.vatpln przed korektami
        /// </summary>
        public decimal WartoscVatPrzedKorektaSumaPLN = 0;
        /// <summary>
        /// dok.brutto przed korektami
        /// </summary>
        public decimal WartoscBruttoPrzedKorektaSuma = 0;
        /// <summary>
        /// dok.bruttopln przed korektami
        /// </summary>
        public decimal WartoscBruttoPrzedKorektaSumaPLN = 0;
     
        /// <summary>
        /// dok.netto po korektach
        /// </summary>
        public decimal WartoscNettoPoKorekcieSuma = 0;
        /// <summary>
        /// dok.nettopln po korektach
        /// </summary>
        public decimal WartoscNettoPoKorekcieSumaPLN = 0;
        /// <summary>
        /// dok.vat po korektach
        /// </summary>
        public decimal WartoscVatPoKorekcieSuma = 0;
        /// <summary>
        /// dok.vatpln po korektach
        /// </summary>
        public decimal WartoscVatPoKorekcieSumaPLN = 0;
        /// <summary>
        /// dok.brutto po korektach
        /// </summary>
        public decimal WartoscBruttoPoKorekcieSuma = 0;
        /// <summary>
        /// dok.bruttopln po korektach
        /// </summary>
        public decimal WartoscBruttoPoKorekcieSumaPLN = 0;
        private decimal Kurs;

        /// <summary>
        /// czy to korekta datowana
        /// </summary>
        private bool Korekta;

        /// <summary>
        /// sposób przeliczania brutto i netto dla dokumentów
        /// </summary>
        private PrzeliczanieDok przelicz_dok;

        /// <summary>
        /// Lista pozycji do rozliczenia
        /// </summary>
        private Dictionary<int, DocumentLine> Pozycje;

        private bool nowySposobPrzeliczaniaDostawy;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_lista"></param>
        /// <param name="_kurs"></param>
        /// <param name="_korekta"></param>
        /// <param name="_przelicz_dok">sposób przeliczania brutto i netto dla dokumentów.</param>
        public CLObliczenia(Dictionary<int, DocumentLine> _lista, decimal _kurs, bool _korekta, PrzeliczanieDok _przelicz_dok, bool nowySposobPrzeliczaniaDostawy)
        {
            // Kurs multiplies document-currency values into PLN; with 0 every PLN value comes out
            // 0.
            Kurs = _kurs;
            Pozycje = _lista;
            Korekta = _korekta;
            przelicz_dok = _przelicz_dok;
            // When true, the document PLN totals of a plain document computed from net are summed
            // from the lines' own PLN values instead of being converted from the document totals
            // at the end.
            this.nowySposobPrzeliczaniaDostawy = nowySposobPrzeliczaniaDostawy;
        }

        /// <summary>
        /// dla zakupu
        /// </summary>
        public void WykonajObliczenia()
        {
            // With an empty list no rate keys are made and every total stays 0.
            foreach (DocumentLine item in Pozycje.Values)
            {
                // Deleted lines add no quantity, but they still get rate keys and their values are
                // still computed.
                if (item.Skasowana == false)
                {
                    SumaIlosci += item.Ilosc;
                }

                #region -------------------- Listy dla wielu stawek vat -----------------------

                // Every rate key is created in all dictionaries before anything is added, so the
                // += steps below and the later loops over the keys never meet a missing key.
                if (SumaIlosciPoVat.ContainsKey(item.ProcentVat) == false) SumaIlosciPoVat[item.ProcentVat] = 0;
                if (SumaIlosciPrzedVat.ContainsKey(item.ProcentVat) == false) SumaIlosciPrzedVat[item.ProcentVat] = 0;
                if (SumaIlosciPoKorekcieVat.ContainsKey(item.ProcentVat) == false) SumaIlosciPoKorekcieVat[item.ProcentVat] = 0;

                // po korekcie
                if (WartoscDlaStawki_Brutto.ContainsKey(item.ProcentVat) == false) WartoscDlaStawki_Brutto[item.ProcentVat] = 0;
                if (WartoscDlaStawki_BruttoPLN.ContainsKey(item.ProcentVat) == false) WartoscDlaStawki_BruttoPLN[item.ProcentVat] = 0;

                // przed korekta
                if (WartoscDlaStawki_PrzedBrutto.ContainsKey(item.ProcentVat) == false) WartoscDlaStawki_PrzedBrutto[item.ProcentVat] = 0;
                if (WartoscDlaStawki_PrzedBruttoPLN.ContainsKey(item.ProcentVat) == false) WartoscDlaStawki_PrzedBruttoPLN[item.ProcentVat] = 0;

                // korekta
                if (WartoscDlaStawki_PoBrutto.ContainsKey(item.ProcentVat) == false) WartoscDlaStawki_PoBrutto[item.ProcentVat] = 0;
                if (WartoscDlaStawki_PoBruttoPLN.ContainsKey(item.ProcentVat) == false) WartoscDlaStawki_PoBruttoPLN[item.ProcentVat] = 0;


                // jw dla NETTO
                if (WartoscDlaStawki_Netto.ContainsKey(item.ProcentVat) == false) WartoscDlaStawki_Netto[item.ProcentVat] = 0;
                if (WartoscDlaStawki_NettoPLN.ContainsKey(item.ProcentVat) == false) WartoscDlaStawki_NettoPLN[item.ProcentVat] = 0;

                if (WartoscDlaStawki_PrzedNetto.ContainsKey(item.ProcentVat) == false) WartoscDlaStawki_PrzedNetto[item.ProcentVat] = 0;
                if (WartoscDlaStawki_PrzedNettoPLN.ContainsKey(item.ProcentVat) == false) WartoscDlaStawki_PrzedNettoPLN[item.ProcentVat] = 0;

                if (WartoscDlaStawki_PoNetto.ContainsKey(item.ProcentVat) == false) WartoscDlaStawki_PoNetto[item.ProcentVat] = 0;
                if (WartoscDlaStawki_PoNettoPLN.ContainsKey(item.ProcentVat) == false) WartoscDlaStawki_PoNettoPLN[item.ProcentVat] = 0;

                // dla vat'a
                if (WartoscDlaStawki_Vat.ContainsKey(item.ProcentVat) == false) WartoscDlaStawki_Vat[item.ProcentVat] = 0;
                if (WartoscDlaStawki_VatPLN.ContainsKey(item.ProcentVat) == false) WartoscDlaStawki_VatPLN[item.ProcentVat] = 0;

                if (WartoscDlaStawki_PrzedVat.ContainsKey(item.ProcentVat) == false) WartoscDlaStawki_PrzedVat[item.ProcentVat] = 0;
                if (WartoscDlaStawki_PrzedVatPLN.ContainsKey(item.ProcentVat) == false) WartoscDlaStawki_PrzedVatPLN[item.ProcentVat] = 0;

                if (WartoscDlaStawki_PoVat.ContainsKey(item.ProcentVat) == false) WartoscDlaStawki_PoVat[item.ProcentVat] = 0;
                if (WartoscDlaStawki_PoVatPLN.ContainsKey(item.ProcentVat) == false) WartoscDlaStawki_PoVatPLN[item.ProcentVat] = 0;

                #endregion

                // Must run before the line's values are read below, since it fills them from Kurs
                // and the computation mode.
                item.WykonajObliczenia(Kurs, przelicz_dok);

                #region ------------ liczenie listy kwot rozbitej wg stawki Vat --------------

                // The per-rate sums hold gross values in Brutto mode and net values otherwise, and
                // the second half of the method reads them accordingly.
                if (przelicz_dok == PrzeliczanieDok.Brutto)
                {
                    // In a correction the rate sum is the change (after minus before), and deleted
                    // lines are not skipped here. For example, before 100 and after 80 add -20.
                    if (Korekta == true)
                    {
                        SumaIlosciPoVat[item.ProcentVat] += (item.WartoscBruttoSkonto - item.WartoscBruttoPrzedKorektaSkonto);
                        SumaIlosciPrzedVat[item.ProcentVat] += item.WartoscBruttoPrzedKorektaSkonto;

                        SumaIlosciPoKorekcieVat[item.ProcentVat] += item.WartoscBruttoSkonto;

                        WartoscDlaStawki_PrzedBrutto[item.ProcentVat] += item.WartoscBruttoPrzedKorektaSkonto;
                    }
                    else
                    {
                        if (item.Skasowana == false)
                        {
                            SumaIlosciPoVat[item.ProcentVat] += item.WartoscBruttoSkonto;
                        }
                    }
                }
                else
                {
                    if (Korekta == true)
                    {
                        SumaIlosciPoVat[item.ProcentVat] += (item.WartoscNettoSkonto - item.WartoscNettoPrzedKorektaSkonto);
                        SumaIlosciPrzedVat[item.ProcentVat] += item.WartoscNettoPrzedKorektaSkonto;

                        SumaIlosciPoKorekcieVat[item.ProcentVat] += item.WartoscNettoSkonto;
                    }
                    else
                    {
                        if (item.Skasowana == false)
                        {
                            SumaIlosciPoVat[item.ProcentVat] += item.WartoscNettoSkonto;

                            // In the old mode the line PLN sums are skipped, because the document
                            // PLN totals are converted from the document totals after the loops.
                            if (nowySposobPrzeliczaniaDostawy == false)
                                continue;

                            // In the new mode these document PLN totals are the only PLN document
                            // totals filled. They are summed only for a plain document computed
                            // from net; otherwise they are converted from the document totals
                            // after the loops.
                            WartoscNettoSumaPLN += item.WartoscNettoSkontoPLN;
                            WartoscVatSumaPLN += item.WartoscVatSkontoPLN;
                            WartoscBruttoSumaPLN += item.WartoscBruttoSkontoPLN;
                            WartoscNettoPrzedKorektaSumaPLN += item.WartoscNettoPrzedKorektaSkontoPLN;
                            WartoscVatPrzedKorektaSumaPLN += item.WartoscVatPrzedKorektaSkontoPLN;
                            WartoscBruttoPrzedKorektaSumaPLN += item.WartoscBruttoPrzedKorektaSkontoPLN;
                            WartoscNettoPoKorekcieSumaPLN += item.WartoscNettoSkontoPLN;
                            WartoscVatPoKorekcieSumaPLN += item.WartoscVatSkontoPLN;
                            WartoscBruttoPoKorekcieSumaPLN += item.WartoscBruttoSkontoPLN;
                        }
                    }
                }
                #endregion
            }

            decimal tmpNetto = 0;

            // In gross mode the net is taken back from the gross per rate and VAT is whatever is
            // left over. Net plus VAT then always equals gross, with no extra rounding step.
            if (przelicz_dok == PrzeliczanieDok.Brutto)
            {
                foreach (decimal stawka in SumaIlosciPoVat.Keys)
                {
                    decimal tmpStawka = stawka;

                    // Rate -1 is computed as 0% but keeps -1 as its dictionary key.
                    if (tmpStawka == -1)
                        tmpStawka = 0;

                    decimal tmpSuma = SumaIlosciPoVat[stawka];
                    // For example, gross 123.00 at 23% gives 123.00 / 1.23 = 100.00 net and 23.00
                    // VAT. Gross 10.00 at 8% gives 9.259… rounded to 9.26 net and 0.74 VAT.
                    decimal tmpNettoStawki = Math.Round(tmpSuma / (1 + tmpStawka / 100), 2, MidpointRounding.AwayFromZero);

                    tmpNetto += tmpNettoStawki;

                    WartoscBruttoSuma += tmpSuma;
                    WartoscDlaStawki_Brutto[stawka] = tmpSuma;
                    WartoscDlaStawki_Netto[stawka] = tmpNettoStawki;
                    WartoscDlaStawki_Vat[stawka] = tmpSuma - tmpNettoStawki;

                    // Each PLN value is rounded on its own, so PLN net plus PLN VAT may differ
                    // from PLN gross by a grosz.
                    WartoscDlaStawki_BruttoPLN[stawka] = Math.Round(tmpSuma * Kurs, 2, MidpointRounding.AwayFromZero);
                    WartoscDlaStawki_NettoPLN[stawka] = Math.Round(tmpNettoStawki * Kurs , 2, MidpointRounding.AwayFromZero);
                    WartoscDlaStawki_VatPLN[stawka] = Math.Round((tmpSuma - tmpNettoStawki) * Kurs, 2, MidpointRounding.AwayFromZero);
                }

                // liczenie pozosta³ych wartoœci
                WartoscVatSuma = WartoscBruttoSuma - tmpNetto;
                WartoscNettoSuma = tmpNetto;

                // dla przed korekta
                tmpNetto = 0;

                foreach (decimal stawka in SumaIlosciPrzedVat.Keys)
                {
                    decimal tmpStawka = stawka;

                    if (tmpStawka == -1)
                        tmpStawka = 0;

                    decimal tmpSuma = SumaIlosciPrzedVat[stawka];
                    decimal tmpNettoStawki = Math.Round(tmpSuma / (1 + tmpStawka / 100), 2, MidpointRounding.AwayFromZero);

                    tmpNetto += tmpNettoStawki;

                    WartoscBruttoPrzedKorektaSuma += tmpSuma;
                    WartoscDlaStawki_PrzedBrutto[stawka] = tmpSuma;
                    WartoscDlaStawki_PrzedNetto[stawka] = tmpNettoStawki;
                    WartoscDlaStawki_PrzedVat[stawka] = tmpSuma - tmpNettoStawki;

                    WartoscDlaStawki_PrzedBruttoPLN[stawka] = Math.Round(tmpSuma * Kurs, 2, MidpointRounding.AwayFromZero);
                    WartoscDlaStawki_PrzedNettoPLN[stawka] = Math.Round(tmpNettoStawki * Kurs, 2, MidpointRounding.AwayFromZero);
                    WartoscDlaStawki_PrzedVatPLN[stawka] = Math.Round((tmpSuma - tmpNettoStawki) * Kurs, 2, MidpointRounding.AwayFromZero);
                }

                // liczenie pozosta³ych wartoœci
                WartoscVatPrzedKorektaSuma = WartoscBruttoPrzedKorektaSuma - tmpNetto;
                WartoscNettoPrzedKorektaSuma = tmpNetto;

                // dla po korekta
                tmpNetto = 0;

                foreach (decimal stawka in SumaIlosciPoKorekcieVat.Keys)
                {
                    decimal tmpStawka = stawka;

                    if (tmpStawka == -1)
                        tmpStawka = 0;

                    decimal tmpSuma = SumaIlosciPoKorekcieVat[stawka];
                    decimal tmpNettoStawki = Math.Round(tmpSuma / (1 + tmpStawka / 100), 2, MidpointRounding.AwayFromZero);

                    tmpNetto += tmpNettoStawki;

                    WartoscBruttoPoKorekcieSuma += tmpSuma;
                    WartoscDlaStawki_PoBrutto[stawka] = tmpSuma;
                    WartoscDlaStawki_PoNetto[stawka] = tmpNettoStawki;
                    WartoscDlaStawki_PoVat[stawka] = tmpSuma - tmpNettoStawki;

                    WartoscDlaStawki_PoBruttoPLN[stawka] = Math.Round(tmpSuma * Kurs, 2, MidpointRounding.AwayFromZero);
                    WartoscDlaStawki_PoNettoPLN[stawka] = Math.Round(tmpNettoStawki * Kurs, 2, MidpointRounding.AwayFromZero);
                    WartoscDlaStawki_PoVatPLN[stawka] = Math.Round((tmpSuma - tmpNettoStawki) * Kurs, 2, MidpointRounding.AwayFromZero);
                }

                // liczenie pozosta³ych wartoœci
                WartoscVatPoKorekcieSuma = WartoscBruttoPoKorekcieSuma - tmpNetto;
                WartoscNettoPoKorekcieSuma = tmpNetto;
            }
            else
            {
                #region ------------ netto przeliczane na brutto -----------

                // In net mode VAT is rounded once per rate and gross is net plus VAT. For example,
                // net 10.05 at 23% gives 2.3115, rounded to 2.31, so gross is 12.36.
                foreach (decimal stawka in SumaIlosciPoVat.Keys)
                {
                    decimal tmpStawka = stawka;

                    if (tmpStawka == -1)
                        tmpStawka = 0;

                    WartoscNettoSuma += SumaIlosciPoVat[stawka];
                    // Document VAT is the sum of the per-rate VAT values that were already
                    // rounded, not VAT rounded once on the total net.
                    WartoscVatSuma += Math.Round(SumaIlosciPoVat[stawka] * tmpStawka / 100, 2, MidpointRounding.AwayFromZero);

                    // dla po korekcie
                    WartoscDlaStawki_Netto[stawka] = SumaIlosciPoVat[stawka];
                    WartoscDlaStawki_Vat[stawka] = Math.Round(SumaIlosciPoVat[stawka] * tmpStawka / 100, 2, MidpointRounding.AwayFromZero);
                    WartoscDlaStawki_Brutto[stawka] = WartoscDlaStawki_Netto[stawka] + WartoscDlaStawki_Vat[stawka];

                    WartoscDlaStawki_BruttoPLN[stawka] = Math.Round(WartoscDlaStawki_Brutto[stawka] * Kurs, 2, MidpointRounding.AwayFromZero);
                    WartoscDlaStawki_NettoPLN[stawka] = Math.Round(WartoscDlaStawki_Netto[stawka] * Kurs, 2, MidpointRounding.AwayFromZero);
                    WartoscDlaStawki_VatPLN[stawka] = Math.Round(WartoscDlaStawki_Vat[stawka] * Kurs, 2, MidpointRounding.AwayFromZero);
                }

                // liczenie pozosta³ych wartoœci
                WartoscBruttoSuma = WartoscNettoSuma + WartoscVatSuma;

                // dla przed korekta
                foreach (decimal stawka in SumaIlosciPrzedVat.Keys)
                {
                    decimal tmpStawka = stawka;

                    if (tmpStawka == -1)
                        tmpStawka = 0;

                    WartoscNettoPrzedKorektaSuma += SumaIlosciPrzedVat[stawka];
                    WartoscVatPrzedKorektaSuma += Math.Round(SumaIlosciPrzedVat[stawka] * tmpStawka / 100, 2, MidpointRounding.AwayFromZero);

                    WartoscDlaStawki_PrzedNetto[stawka] = SumaIlosciPrzedVat[stawka];
                    WartoscDlaStawki_PrzedVat[stawka] = Math.Round(SumaIlosciPrzedVat[stawka] * tmpStawka / 100, 2, MidpointRounding.AwayFromZero);
                    WartoscDlaStawki_PrzedBrutto[stawka] = WartoscDlaStawki_PrzedNetto[stawka] + WartoscDlaStawki_PrzedVat[stawka];

                    WartoscDlaStawki_PrzedBruttoPLN[stawka] = Math.Round(WartoscDlaStawki_PrzedBrutto[stawka] * Kurs, 2, MidpointRounding.AwayFromZero);
                    WartoscDlaStawki_PrzedNettoPLN[stawka] = Math.Round(WartoscDlaStawki_PrzedNetto[stawka] * Kurs, 2, MidpointRounding.AwayFromZero);
                    WartoscDlaStawki_PrzedVatPLN[stawka] = Math.Round(WartoscDlaStawki_PrzedVat[stawka] * Kurs, 2, MidpointRounding.AwayFromZero);
                }

                // liczenie pozosta³ych wartoœci
                WartoscBruttoPrzedKorektaSuma = WartoscNettoPrzedKorektaSuma + WartoscVatPrzedKorektaSuma;

                // dla po korekta
                foreach (decimal stawka in SumaIlosciPoKorekcieVat.Keys)
                {
                    decimal tmpStawka = stawka;

                    if (tmpStawka == -1)
                        tmpStawka = 0;

                    WartoscNettoPoKorekcieSuma += SumaIlosciPoKorekcieVat[stawka];
                    WartoscVatPoKorekcieSuma += Math.Round(SumaIlosciPoKorekcieVat[stawka] * tmpStawka / 100, 2, MidpointRounding.AwayFromZero);

                    // dla po korekcie
                    WartoscDlaStawki_PoNetto[stawka] = SumaIlosciPoKorekcieVat[stawka];
                    WartoscDlaStawki_PoVat[stawka] = Math.Round(SumaIlosciPoKorekcieVat[stawka] * tmpStawka / 100, 2, MidpointRounding.AwayFromZero);
                    WartoscDlaStawki_PoBrutto[stawka] = WartoscDlaStawki_PoNetto[stawka] + WartoscDlaStawki_PoVat[stawka];

                    WartoscDlaStawki_PoBruttoPLN[stawka] = Math.Round(WartoscDlaStawki_PoBrutto[stawka] * Kurs, 2, MidpointRounding.AwayFromZero);
                    WartoscDlaStawki_PoNettoPLN[stawka] = Math.Round(WartoscDlaStawki_PoNetto[stawka] * Kurs, 2, MidpointRounding.AwayFromZero);
                    WartoscDlaStawki_PoVatPLN[stawka] = Math.Round(WartoscDlaStawki_PoVat[stawka] * Kurs, 2, MidpointRounding.AwayFromZero);
                }

                // liczenie pozosta³ych wartoœci
                WartoscBruttoPoKorekcieSuma = WartoscNettoPoKorekcieSuma + WartoscVatPoKorekcieSuma;
                #endregion
            }

            // For a plain document computed from net, the new mode keeps the PLN totals summed
            // from the lines and skips the conversion below.
            if (nowySposobPrzeliczaniaDostawy && Korekta == false && przelicz_dok != PrzeliczanieDok.Brutto)
                return;

            // Net and VAT are converted to PLN and rounded separately, and PLN gross is their sum,
            // not gross times Kurs. For example, net 1.00 and VAT 0.23 at Kurs 4.3333 give 4.33 +
            // 1.00 = 5.33.
            WartoscNettoSumaPLN = Math.Round(WartoscNettoSuma * Kurs, 2, MidpointRounding.AwayFromZero);
            WartoscVatSumaPLN = Math.Round(WartoscVatSuma * Kurs, 2, MidpointRounding.AwayFromZero);
            WartoscBruttoSumaPLN = WartoscNettoSumaPLN + WartoscVatSumaPLN;

            WartoscNettoPrzedKorektaSumaPLN = Math.Round(WartoscNettoPrzedKorektaSuma * Kurs, 2, MidpointRounding.AwayFromZero);
            WartoscVatPrzedKorektaSumaPLN = Math.Round(WartoscVatPrzedKorektaSuma * Kurs, 2, MidpointRounding.AwayFromZero);
            WartoscBruttoPrzedKorektaSumaPLN = WartoscNettoPrzedKorektaSumaPLN + WartoscVatPrzedKorektaSumaPLN;
            
            WartoscNettoPoKorekcieSumaPLN = Math.Round(WartoscNettoPoKorekcieSuma * Kurs, 2, MidpointRounding.AwayFromZero);
            WartoscVatPoKorekcieSumaPLN = Math.Round(WartoscVatPoKorekcieSuma * Kurs, 2, MidpointRounding.AwayFromZero);
            WartoscBruttoPoKorekcieSumaPLN = WartoscNettoPoKorekcieSumaPLN + WartoscVatPoKorekcieSumaPLN;
        }
    }
}
