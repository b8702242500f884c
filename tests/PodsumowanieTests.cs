/*
 * Checks summaries that ClFactoryPodsumowanie builds from invoice and receipt lines: rows per
 * rate, totals, a split by delivery month, currency and NBP conversion, merged corrections and
 * is/should-be columns. It also covers ClObliczeniaKurs, CalculateWzValue, skonto rules per line
 * and amounts in words. Fa builds an invoice line dated Marzec with skonto 0, its WZ date
 * defaulting to the same day. Faktura gives a fixed three-line document that several tests reuse.
 * Kwoty reads the three amount columns, which hold is, should be and correction for correction
 * summaries.
 */
using System;
using System.Linq;
using SelroTro.Ogolne.Prints;
using SelroTro.Ogolne.Prints.Podsumowanie;
using SelroTro.Ogolne.Prints.WartoscPozycja;
using Xunit;

namespace SelroTro.Tests
{
    public class PodsumowanieTests
    {
        private static readonly DateTime Marzec = new DateTime(2024, 3, 5);

        private static ClWartoscPozycja Fa(decimal ilosc, decimal stawka, string ozn, decimal cena, DateTime? wz = null) =>
            new ClWartoscPozycjaFakturowa(0m, 'T', Marzec, ilosc, stawka, ozn, wz ?? Marzec, cena);

        private static ClWartoscPozycja[] Faktura() => new[] { Fa(1, 8, "B", 50m), Fa(1, 23, "A", 10.02m), Fa(1, 23, "A", 10.02m) };

        private static void Kwoty(ClPodsumowaniePozycja p, decimal netto, decimal vat, decimal brutto)
        {
            Assert.Equal(new[] { netto, vat, brutto }, new[] { p.WartoscNettoLubJest, p.WartoscVatLubWinnoByc, p.WartoscBruttoLubKorekta });
        }

        [Fact]
        public void Faktura_StawkiOdNajwyzszej_VatZSumyNetto_RazemZWierszy()
        {
            var p = ClFactoryPodsumowanie.DajPodsumowanie(Faktura(), false);

            // 23% first; its VAT is taken from the summed net 20.04 (4.61), not from the lines (2.30 + 2.30).
            Assert.Equal(new[] { "A", "B" }, p.PodsumowaniePoStawkach.Select(t => t.Item1));
            // 20.04 × 23% = 4.6092 → 4.61, gross 24.65; the 8% row is 50 → 4, gross 54.
            Kwoty(p.PodsumowaniePoStawkach[0].Item2, 20.04m, 4.61m, 24.65m);
            Kwoty(p.PodsumowaniePoStawkach[1].Item2, 50m, 4m, 54m);
            Kwoty(p.SumaCalkowita, 70.04m, 8.61m, 78.65m);
            // Ilosc sums the quantities 1 + 1 + 1; the Pkwiu column carries the total label, in
            // German when the fourth argument is true.
            Assert.Equal(3m, p.SumaCalkowita.Ilosc);
            Assert.Equal("Razem:", p.SumaCalkowita.Pkwiu);
            Assert.Equal("Insgesamt", ClFactoryPodsumowanie.DajPodsumowanie(Faktura(), false, false, true).SumaCalkowita.Pkwiu);
        }

        [Fact]
        public void Paragon_NettoWyliczaneZSumyBrutto()
        {
            // A receipt line rounds its gross: 10.02 × 1.23 = 12.3246 → 12.32.
            var linia = new ClWartoscPozycjaParagonowa(0m, 'T', Marzec, 1, 23, "A", Marzec, 10.02m);
            Assert.Equal(12.32m, linia.WartoscBruttoZeSkontem);

            var p = ClFactoryPodsumowanie.DajPodsumowanie(new ClWartoscPozycja[] { linia, linia }, true);

            // Two lines give gross 24.64; net is 24.64 / 1.23 = 20.032 → 20.03 and VAT the
            // remaining 4.61.
            Kwoty(p.PodsumowaniePoStawkach.Single().Item2, 20.03m, 4.61m, 24.64m);
            Kwoty(p.SumaCalkowita, 20.03m, 4.61m, 24.64m);
        }

        [Fact]
        public void PodzialNaMiesiace_NaglowekDostawyIWierszeWTym()
        {
            var kwiecien = new DateTime(2024, 4, 1);
            // The third argument groups lines by WZ date: a "Dostawa MM-yyyy" header per month,
            // then "W tym" rows per rate. The first month is 2 × 10 at 23%; the second is 50 at 8%
            // plus 10 at 23% = 60 net, VAT 4 + 2.3 = 6.3.
            var p = ClFactoryPodsumowanie.DajPodsumowanie(new[] { Fa(2, 23, "A", 10m), Fa(1, 8, "B", 50m, kwiecien), Fa(1, 23, "A", 10m, kwiecien) }, false, true);

            Assert.Equal(new[] { "Dostawa 03-2024", "W tym", "Dostawa 04-2024", "W tym", "W tym" }, p.PodsumowaniePoStawkach.Select(t => t.Item1));
            Kwoty(p.PodsumowaniePoStawkach[0].Item2, 20m, 4.6m, 24.6m);
            Kwoty(p.PodsumowaniePoStawkach[2].Item2, 60m, 6.3m, 66.3m);
            Kwoty(p.SumaCalkowita, 80m, 10.9m, 90.9m);
            Assert.Equal(4m, p.SumaCalkowita.Ilosc);

            var paragon = new ClWartoscPozycjaParagonowa(0m, 'T', Marzec, 1, 23, "A", Marzec, 10.02m);
            var paragony = ClFactoryPodsumowanie.DajPodsumowanie(new ClWartoscPozycja[] { paragon, paragon,
                new ClWartoscPozycjaParagonowa(0m, 'T', Marzec, 1, 23, "A", kwiecien, 10.02m) }, true, true);
            Assert.Equal(new[] { "Dostawa 03-2024", "W tym", "Dostawa 04-2024", "W tym" }, paragony.PodsumowaniePoStawkach.Select(t => t.Item1));
            // Receipts: 24.64 gross in the first month and 12.32 in the second make 36.96. Net is
            // 20.03 + 10.02 (12.32 / 1.23 = 10.016 → 10.02) = 30.05.
            Kwoty(paragony.SumaCalkowita, 30.05m, 6.91m, 36.96m);
        }

        [Fact]
        public void Waluta_SumaStawkiPrzeliczanaKursemIZaokraglanaRaz()
        {
            // Net 10 × 4.3215 = 43.215 → 43.22 and VAT 2.3 × 4.3215 = 9.93945 → 9.94; gross 53.16
            // is their sum, not 12.3 × 4.3215 rounded.
            var p = ClFactoryPodsumowanie.DajPodsumowanieWaluta(new[] { Fa(1, 23, "A", 10m) }, false, 4.3215m);

            Kwoty(p.PodsumowaniePoStawkach.Single().Item2, 43.22m, 9.94m, 53.16m);
            Kwoty(p.SumaCalkowita, 43.22m, 9.94m, 53.16m);
        }

        [Fact]
        public void Korekta_ScalaPodsumowaniaPoOznaczeniuVat()
        {
            var dokument = ClFactoryPodsumowanie.DajPodsumowanie(Faktura(), false);
            var korekta = ClFactoryPodsumowanie.DajPodsumowanie(new[] { Fa(-1, 23, "A", 10.02m) }, false);

            // Merging adds rows that share a VAT mark: A is 20.04 − 10.02 = 10.02 net, 4.61 − 2.30
            // = 2.31 VAT and 24.65 − 12.32 = 12.33 gross.
            var p = ClFactoryPodsumowanie.DajPodsumowanie(new[] { dokument, korekta });

            Assert.Equal(new[] { "A", "B" }, p.PodsumowaniePoStawkach.Select(t => t.Item1));
            Kwoty(p.PodsumowaniePoStawkach[0].Item2, 10.02m, 2.31m, 12.33m);
            Kwoty(p.SumaCalkowita, 60.02m, 6.31m, 66.33m);
        }

        private class LiniaKorekty : ClWartoscPozycjaFkzs
        {
            /// <summary>
            /// Each correction line is built from three invoice lines: is, should be, and their
            /// difference as the correction.
            /// </summary>
            public LiniaKorekty(decimal jest, decimal winnoByc, decimal stawka)
                : base(Fa(1, stawka, "A", jest), Fa(1, stawka, "A", winnoByc), Fa(1, stawka, "A", winnoByc - jest)) { }
        }

        [Fact]
        public void KorektaFkzs_JestWinnoBycIKorektaWWierszuSwojejStawki()
        {
            // The 23% row: is 10 → 12.30 gross, should be 8 → 9.84, correction −2 → −2.46; the 8%
            // row: 54, 43.20, −10.80.
            var p = ClFactoryPodsumowanie.DajPodsumowanie(new ClWartoscPozycjaFkzs[] { new LiniaKorekty(10m, 8m, 23), new LiniaKorekty(50m, 40m, 8) });

            // Columns: "is", "should be", correction (gross).
            Kwoty(p.PodsumowaniePoStawkach[0].Item2, 12.3m, 9.84m, -2.46m);
            Kwoty(p.PodsumowaniePoStawkach[1].Item2, 54m, 43.2m, -10.8m);
            Kwoty(p.SumaCalkowita, 66.3m, 53.04m, -13.26m);
        }

        [Fact]
        public void KursNbp_SumyWPlnTylkoGdyKursInnyNiz1()
        {
            // At rate 4.5 the PLN net is 70.04 × 4.5 = 315.18, and the PLN gross 353.93 is that
            // net plus VAT 38.75; document totals are unchanged.
            var nbp = ClFactoryPodsumowanie.DajPodsumowanie(Faktura(), 4.5m, "FA/1", "A/1", Marzec);
            Assert.Equal(new[] { 315.18m, 38.75m, 353.93m }, new[] { nbp.WartoscNettoPln, nbp.WartoscVatPln, nbp.WartoscBruttoPln });
            Kwoty(nbp.Podsumowanie.SumaCalkowita, 70.04m, 8.61m, 78.65m);

            var pln = ClFactoryPodsumowanie.DajPodsumowanie(Faktura(), 1m, "FA/2", "A/2", Marzec);
            // At rate 1 the PLN values stay 0.
            Assert.Equal(0m, pln.WartoscBruttoPln);

            // Summing two NBP summaries doubles both the PLN values and the document totals.
            var suma = ClFactoryPodsumowanie.DajPodsumowanie(new[] { nbp, nbp });
            Assert.Equal(new[] { 630.36m, 77.5m, 707.86m }, new[] { suma.WartoscNettoPln, suma.WartoscVatPln, suma.WartoscBruttoPln });
            Kwoty(suma.Podsumowanie.SumaCalkowita, 140.08m, 17.22m, 157.3m);
        }

        [Fact]
        public void ObliczeniaKurs_BruttoToSumaZaokraglonychCzesci()
        {
            var k = new ClObliczeniaKurs(4.3215m, 10m, 2.3m);
            Assert.Equal(new[] { 43.22m, 9.94m, 53.16m }, new[] { k.Netto, k.Vat, k.Brutto });
        }

        [Theory]
        [InlineData(true, 6.93, 1.59, 8.52)]
        [InlineData(false, 6.94, 1.60, 8.54)]
        public void WartoscWz_FakturaOdNetto_InneOdBrutto(bool faktura, decimal netto, decimal vat, decimal brutto)
        {
            var w = DocumentValueCalculator.CalculateWzValue(7, 1.10m, 2m, 23m, 10m, faktura);

            // 1.10 less 10% skonto = 0.99 net, 1.22 gross; retail 2.00 less 10% = 1.80, 2.21 gross.
            Assert.Equal(new[] { 0.99m, 1.22m, 1.80m, 2.21m }, new[] { w.NettoPrice, w.BruttoPrice, w.RetailPriceNetto, w.RetailPriceBrutto });
            // Quantity 7: an invoice works from net, 0.99 × 7 = 6.93 with VAT 1.5939 → 1.59 and
            // gross 8.52. Otherwise it works from gross, 1.22 × 7 = 8.54, with net 8.54 / 1.23 =
            // 6.943 → 6.94 and VAT 1.60.
            Assert.Equal(new[] { netto, vat, brutto }, new[] { w.NettoValue, w.VatValue, w.BruttoValue });
        }

        [Fact]
        public void Pozycja_SkontoZeruja_ArtykulKDoDatyPrzejsciowej_IPozycjaZagregowana()
        {
            // Skonto 5% on 2 × 10 = 20 gives 19.00, and VAT 19 × 23% = 4.37; with the fifth
            // argument true, net stays 20.00.
            Assert.Equal(19.00m, new ClWartoscPozycjaFakturowa(5m, 2m, 23m, 10m).WartoscNettoZeSkontem);
            Assert.Equal(4.37m, new ClWartoscPozycjaFakturowa(5m, 2m, 23m, 10m).WartoscVatZeSkontem);
            Assert.Equal(20.00m, new ClWartoscPozycjaFakturowa(5m, 2m, 23m, 10m, true).WartoscNettoZeSkontem);
            // A 'K' article at the first date keeps 20.00 without skonto; the same kind a day
            // later, or a 'T' article on the first day, gets 19.00.
            Assert.Equal(20.00m, new ClWartoscPozycjaFakturowa(5m, 'K', new DateTime(2012, 9, 7, 15, 0, 0), 2m, 23m, "A", Marzec, 10m).WartoscNettoZeSkontem);
            Assert.Equal(19.00m, new ClWartoscPozycjaFakturowa(5m, 'K', new DateTime(2012, 9, 8), 2m, 23m, "A", Marzec, 10m).WartoscNettoZeSkontem);
            Assert.Equal(19.00m, new ClWartoscPozycjaFakturowa(5m, 'T', new DateTime(2012, 9, 7), 2m, 23m, "A", Marzec, 10m).WartoscNettoZeSkontem);
        }

        [Theory]
        [InlineData(1234.56, "jeden tysiąc dwieście trzydzieści cztery złote pięćdziesiąt sześć groszy")]
        [InlineData(12.13, "dwanaście złotych trzynaście groszy")]
        [InlineData(1.01, "jeden złoty jeden grosz")]
        [InlineData(5000000.25, "pięć milionów złotych dwadzieścia pięć groszy")]
        [InlineData(0.50, "zero złotych pięćdziesiąt groszy")]
        [InlineData(13022.345, "trzynaście tysięcy dwadzieścia dwa złote trzydzieści cztery grosze")]
        public void Slownie_Polski(decimal kwota, string slownie)
        {
            // The noun form follows the number: złoty after 1, złote after 2–4 (dwa, cztery,
            // dwadzieścia dwa), złotych otherwise. 13022.345 gives 34 groszy, so the third decimal
            // does not round up.
            Assert.Equal(slownie, new ClWartSlownie().WartoscSlownie(kwota));
        }

        [Fact]
        public void Slownie_NiemieckiIWaluty()
        {
            // German text writes tens after units as separate words and ends the EUR form with a
            // space. For USD the cents come as "elf /100" after two spaces.
            Assert.Equal("ein tausend zweihundert dreißig vier EUR fünfzig sechs cents ", new ClWartSlownie(true).WartoscSlownieWaluta(1234.56m, "EUR"));
            Assert.Equal("dreizehn millionen  elf /100", new ClWartSlownie(true).WartoscSlownieWaluta(13000000.11m, "USD"));
            // The PLN currency yields the same Polish wording as WartoscSlownie, including zero
            // złotych for amounts under one.
            Assert.Equal("dwa złote dwanaście groszy", new ClWartSlownie().WartoscSlownieWaluta(2.12m, "PLN"));
            Assert.Equal("zero złotych jeden grosz", new ClWartSlownie().WartoscSlownieWaluta(0.01m, "PLN"));
        }
    }
}
