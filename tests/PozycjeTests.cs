/*
 * Checks how entry amounts are worked out: net, VAT and gross per entry from the net or the gross
 * unit price, corrections as differences from the corrected entry, quantity corrections, per-rate
 * totals and margin arithmetic, all rounded to two decimals.
 */
using SelroTro.Ogolne.Pozycje;
using SelroTro.Ogolne.Sales;
using Xunit;

namespace SelroTro.Tests
{
    public class PozycjeTests
    {
        /// <summary>
        /// Every entry built here has a unit price of 1.10 with a 10% skonto, so only the quantity,
        /// the calculator and the VAT rate differ between entries.
        /// </summary>
        private static EntryWorth Pozycja(decimal ilosc, ICalculateEntryWorth kalkulator, decimal stawka = 23m) =>
            new EntryWorth(new EntryUnitPrice(1.10m, stawka, 10m), ilosc, kalkulator);

        private static void Kwoty(decimal netto, decimal vat, decimal brutto, decimal n, decimal v, decimal b) =>
            Assert.Equal(new[] { netto, vat, brutto }, new[] { n, v, b });

        [Fact]
        public void WartoscPozycji_OdNettoIOdBrutto()
        {
            // 1.10 less 10% skonto = 0.99 net, 1.22 gross per unit.
            var cena = new EntryUnitPrice(1.10m, 23m, 10m);
            Assert.Equal(new[] { 0.99m, 1.22m }, new[] { cena.NetPriceAfterSkonto, cena.GrossPriceAfterSkonto });

            var odNetto = new EntryWorth(cena, 7, new EntryWorthFromNetPriceCalculator());
            // From net: 7 × 0.99 = 6.93, VAT 6.93 × 0.23 = 1.5939 → 1.59, gross 6.93 + 1.59 =
            // 8.52.
            Kwoty(6.93m, 1.59m, 8.52m, odNetto.NetWorth, odNetto.VatWorth, odNetto.GrossWorth);

            var odBrutto = new EntryWorth(cena, 7, new EntryWorthFromGrossPriceCalculator());
            // From gross: 7 × 1.22 = 8.54, net 8.54 / 1.23 = 6.943 → 6.94, and VAT is the
            // remaining 1.60, so the two calculators give results a cent apart in net and two
            // cents apart in gross.
            Kwoty(6.94m, 1.60m, 8.54m, odBrutto.NetWorth, odBrutto.VatWorth, odBrutto.GrossWorth);
        }

        [Fact]
        public void Korekta_RoznicaWzgledemPozycjiKorygowanej()
        {
            var korekta = Pozycja(5, new EntryWorthFromNetPriceCalculator());
            // With no corrected entry, the values after correction are the entry's own: 5 × 0.99 =
            // 4.95, VAT 1.1385 → 1.14, gross 6.09.
            Kwoty(4.95m, 1.14m, 6.09m, korekta.NetWorthAfterCorrection, korekta.VatWorthAfterCorrection, korekta.GrossWorthAfterCorrection);

            korekta.CorrectedEntry = Pozycja(7, new EntryWorthFromNetPriceCalculator());
            // Against 7 units (6.93 / 1.59 / 8.52) they become 4.95 − 6.93 = −1.98, 1.14 − 1.59 =
            // −0.45 and 6.09 − 8.52 = −2.43.
            Kwoty(-1.98m, -0.45m, -2.43m, korekta.NetWorthAfterCorrection, korekta.VatWorthAfterCorrection, korekta.GrossWorthAfterCorrection);
        }

        [Fact]
        public void Ilosc_RoznicaTylkoGdyIloscSieZmienila()
        {
            var ilosc = new EntryQuantity(5m);
            Assert.Equal(5m, ilosc.QuantityAfterCorrection);
            ilosc.CorectedEntry = new EntryQuantity(5m);
            Assert.Equal(5m, ilosc.QuantityAfterCorrection);
            ilosc.CorectedEntry = new EntryQuantity(7m);
            Assert.Equal(-2m, ilosc.QuantityAfterCorrection);
        }

        [Fact]
        public void Sumy_TylkoPozycjeDanejStawki_OdNettoIOdBrutto()
        {
            var brutto = new EntryWorthFromGrossPriceCalculator();
            var korekta = Pozycja(3, brutto);
            korekta.CorrectedEntry = Pozycja(7, brutto);
            // At 23%: two entries of net 6.94 / gross 8.54; the correction changes 7 units to 3
            // (net 2.98 - 6.94). The 8% entry is left out.
            var pozycje = new[] { Pozycja(7, brutto), Pozycja(7, brutto), Pozycja(7, brutto, 8m), korekta };

            var odNetto = new TotalWorthFromNetWorthCalculator().Calculate(23m, pozycje);
            // Net sum 6.94 + 6.94 + (2.98 − 6.94) = 9.92, VAT 9.92 × 0.23 = 2.2816 → 2.28, gross
            // 12.20.
            Kwoty(9.92m, 2.28m, 12.20m, odNetto.NetWorth, odNetto.VatWorth, odNetto.GrossWorth);

            // From the gross sum 17.08 the net is 13.89; from the net sum 13.88 the gross would be 17.07.
            var odBrutto = new TotalWorthFromGrossWorthCalculator().Calculate(23m, new[] { pozycje[0], pozycje[1], pozycje[2] });
            Kwoty(13.89m, 3.19m, 17.08m, odBrutto.NetWorth, odBrutto.VatWorth, odBrutto.GrossWorth);

            // A rate that no entry carries gives zero amounts rather than an error.
            var brak = new TotalWorthFromNetWorthCalculator().Calculate(5m, pozycje);
            Kwoty(0m, 0m, 0m, brak.NetWorth, brak.VatWorth, brak.GrossWorth);
        }

        [Fact]
        public void Marza_NarzutIWartoscMarzy()
        {
            var kalkulator = new MarginCalculator();
            // The test expects the margin as a share of the selling price, (100 − 80) / 100 = 20%,
            // and the mark-up as a share of the cost, (100 − 80) / 80 = 25%; 25 / 75 rounds to
            // 33.33.
            Assert.Equal(20m, kalkulator.CalculateMargin(80m, 100m));
            Assert.Equal(25m, kalkulator.CalculateMarkUp(80m, 100m));
            Assert.Equal(33.33m, kalkulator.CalculateMarkUp(75m, 100m));
            // The margin worth is the unit difference times the quantity: (100 − 80) × 3 = 60. A
            // price below cost gives (97.5 − 100) × 3 = −7.5.
            Assert.Equal(60m, kalkulator.CalculateMarginWorth(80m, 100m, 3m));
            Assert.Equal(-7.5m, kalkulator.CalculateMarginWorth(100m, 97.5m, 3m));
            // A zero price gives no margin and a zero cost gives no mark-up; both come back as
            // null, not as a division error.
            Assert.Null(kalkulator.CalculateMargin(80m, 0m));
            Assert.Null(kalkulator.CalculateMarkUp(0m, 100m));
        }
    }
}
