/*
 * Checks price and document arithmetic: margin and mark-up texts and sale prices from CLArtykul,
 * the CLObiekty switch that saves MarzaNarzut to Config.xml, and CLObliczenia sums per VAT rate in
 * document currency and PLN. The CLOgolne settings are static, so ZUstawieniami sets them only for
 * the call it wraps and restores them in finally. Vat23 finds or creates a 23% rate and returns
 * its number for calls that take one. Magazyn holds fixed purchase prices, so each expected string
 * traces back to a single setting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using Xunit;

namespace SelroTro.Tests
{
    public class ObliczeniaTests
    {
        /// <summary>
        /// Number of a 23% VAT rate in StawkiVat; when the cached dictionary has none, the rate is
        /// stored and the cache made to load again (the host reads the rates at start).
        /// </summary>
        private static int Vat23()
        {
            foreach (var s in StawkiVat.ZwrocWartoscVat())
                if (s.Value == 23m)
                    return s.Key;
            new ZWSlowniki().ZapiszStawkeVat("A", 23m, false, 0);
            // Clearing the private _this field makes the next ZwrocWartoscVat load again, so the
            // recursive call finds the rate just saved.
            typeof(StawkiVat).GetField("_this", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return Vat23();
        }

        private static T ZUstawieniami<T>(CenaZakupuRodzaj cena, TypOblMarzyNarzutu typ, bool netto, MarzaNarzut marzaNarzut, Func<T> f)
        {
            // Captures the four settings as a tuple and writes them back even if f throws, so a
            // failing assertion leaves other tests the original settings.
            var przed = (CLOgolne.CenaZakupu, CLOgolne.TypMarzyNarzutu, CLOgolne.NettoBrutto, CLOgolne.MarzaNarzut);
            CLOgolne.CenaZakupu = cena;
            CLOgolne.TypMarzyNarzutu = typ;
            CLOgolne.NettoBrutto = netto;
            CLOgolne.MarzaNarzut = marzaNarzut;
            try
            {
                return f();
            }
            finally
            {
                (CLOgolne.CenaZakupu, CLOgolne.TypMarzyNarzutu, CLOgolne.NettoBrutto, CLOgolne.MarzaNarzut) = przed;
            }
        }

        // Purchase prices: FIFO 80, last 50, average 40.
        private static readonly CLDaneMagazynowe Magazyn = new CLDaneMagazynowe(1, 1, 80m, 50m, 40m, 0, 0, 0, 0, 0, "");

        /// <summary>
        /// Sale price 25 at rate 4 is 100 PLN. FIFO 80 gives margin 20/100 = 20% and mark-up 20/80
        /// = 25%; last price 50 gives 50% and 100%. In Wartosc mode, average 40 gives 100 − 40 =
        /// 60. In gross mode the FIFO difference 20 becomes 20 × 1.23 = 24.60.
        /// </summary>
        [Theory]
        [InlineData(CenaZakupuRodzaj.FIFO, TypOblMarzyNarzutu.Procent, true, "20.00", "25.00")]
        [InlineData(CenaZakupuRodzaj.Ostatnia, TypOblMarzyNarzutu.Procent, true, "50.00", "100.00")]
        [InlineData(CenaZakupuRodzaj.Srednia, TypOblMarzyNarzutu.Wartosc, true, "60.00", "60.00")]
        [InlineData(CenaZakupuRodzaj.FIFO, TypOblMarzyNarzutu.Wartosc, false, "24.60", "24.60")]
        public void MarzaINarzut_OdCenyZakupuWgUstawien(CenaZakupuRodzaj cena, TypOblMarzyNarzutu typ, bool netto, string marza, string narzut)
        {
            int vat = Vat23();
            var wynik = ZUstawieniami(cena, typ, netto, MarzaNarzut.MARZA, () => new[]
            {
                CLArtykul.WyznaczMarzaTekst(Magazyn, 25m, 4m, vat), CLArtykul.WyznaczNarzutTekst(Magazyn, 25m, 4m, vat)
            });
            Assert.Equal(new[] { marza, narzut }, wynik);
        }

        [Fact]
        public void MarzaINarzut_DlaIlosciIBezCeny()
        {
            // The last argument, 3, is a quantity: FIFO Wartosc gives 100 − 80 = 20 per unit,
            // times 3 = 60.00.
            Assert.Equal(new[] { "60.00", "60.00" }, ZUstawieniami(CenaZakupuRodzaj.FIFO, TypOblMarzyNarzutu.Wartosc, true, MarzaNarzut.MARZA,
                () => new[] { CLArtykul.WyznaczMarzaTekst(Magazyn, 100m, 1m, 0, 3m), CLArtykul.WyznaczNarzutTekst(Magazyn, 100m, 1m, 0, 3m) }));
            // A zero sale price gives margin 0.00, and a CLDaneMagazynowe made from its first
            // argument alone gives mark-up 0.00.
            Assert.Equal(new[] { "0.00", "0.00" }, ZUstawieniami(CenaZakupuRodzaj.FIFO, TypOblMarzyNarzutu.Procent, true, MarzaNarzut.MARZA,
                () => new[] { CLArtykul.WyznaczMarzaTekst(Magazyn, 0m, 1m, 0), CLArtykul.WyznaczNarzutTekst(new CLDaneMagazynowe(1), 10m, 1m, 0) }));
        }

        /// <summary>
        /// The sale price from a margin gives that margin back (WyznaczMarzaTekst), from a mark-up
        /// that mark-up (WyznaczNarzutTekst); in the article's currency at rate 4.
        /// </summary>
        [Theory]
        [InlineData(MarzaNarzut.MARZA, TypOblMarzyNarzutu.Procent, 20, "100.00", "123.00", "25.00")]
        [InlineData(MarzaNarzut.Narzut, TypOblMarzyNarzutu.Procent, 25, "100.00", "123.00", "25.00")]
        [InlineData(MarzaNarzut.MARZA, TypOblMarzyNarzutu.Wartosc, 20, "100.00", "123.00", "25.00")]
        public void CenyZbytu_ZMarzyLubNarzutu(MarzaNarzut marzaNarzut, TypOblMarzyNarzutu typ, int m, string nettoPln, string bruttoPln, string netto)
        {
            // Margin 20% on FIFO 80 gives net 80 / 0.8 = 100 PLN, gross 123 at 23% and 25.00 at
            // rate 4. Mark-up 25% gives 80 × 1.25 = 100, and Wartosc 20 gives 80 + 20 = 100.
            // Feeding n back must return m.
            int vat = Vat23();
            var wynik = ZUstawieniami(CenaZakupuRodzaj.FIFO, typ, true, marzaNarzut, () =>
            {
                CLArtykul.WyznaczCenyZbytuNaPodstawieMarzyNarzutu(Magazyn, m, 4m, vat, 1m, out string n, out string nPln, out string bPln);
                string zwrot = marzaNarzut == MarzaNarzut.MARZA ? CLArtykul.WyznaczMarzaTekst(Magazyn, decimal.Parse(n), 4m, vat)
                    : CLArtykul.WyznaczNarzutTekst(Magazyn, decimal.Parse(n), 4m, vat);
                return new[] { nPln, bPln, n, zwrot };
            });
            Assert.Equal(new[] { nettoPln, bruttoPln, netto, m.ToString("0.00") }, wynik);
        }

        [Fact]
        public void CenyZbytu_BezCenyZakupuNieWyznaczane()
        {
            // With no purchase price, all three outputs stay null rather than becoming strings.
            CLArtykul.WyznaczCenyZbytuNaPodstawieMarzyNarzutu(new CLDaneMagazynowe(1), 20m, 1m, 0, 1m, out string n, out string nPln, out string bPln);
            Assert.Equal(new string[] { null, null, null }, new[] { n, nPln, bPln });
        }

        [Fact]
        public void ZmienMarzaNarzut_PrzelaczaIZapisujeUstawienie()
        {
            // Config.xml is deleted afterwards only when the test created it.
            bool byl = File.Exists("Config.xml");
            MarzaNarzut przed = CLOgolne.MarzaNarzut;
            try
            {
                CLOgolne.MarzaNarzut = MarzaNarzut.MARZA;
                // Each call flips the setting and saves it: Narzut as "2", MARZA as "1".
                CLObiekty.ZmienMarzaNarzut();
                Assert.Equal(new object[] { MarzaNarzut.Narzut, "2" }, new object[] { CLOgolne.MarzaNarzut, CLConfig.OdczytajWartosc("MarzaNarzut") });
                CLObiekty.ZmienMarzaNarzut();
                Assert.Equal(new object[] { MarzaNarzut.MARZA, "1" }, new object[] { CLOgolne.MarzaNarzut, CLConfig.OdczytajWartosc("MarzaNarzut") });
            }
            finally
            {
                CLOgolne.MarzaNarzut = przed;
                if (!byl)
                    File.Delete("Config.xml");
            }
        }

        /// <summary>
        /// Keys are the zero-based positions of the lines.
        /// </summary>
        private static Dictionary<int, DocumentLine> Pozycje(params DocumentLine[] linie) =>
            linie.Select((l, i) => (l, i)).ToDictionary(p => p.i, p => p.l);

        [Fact]
        public void Obliczenia_SumyDlaDwochStawekVat_OdNetto()
        {
            // At rate 4 the PLN totals are 90.15 × 4 = 360.60, 10.93 × 4 = 43.72 and 404.32.
            // SumaIlosci is 1 + 2 + 1 + 1 = 5, without the deleted line's quantity.
            var o = new CLObliczenia(Pozycje(
                new DocumentLine(10.05m, 1, 23, "A", 0, 0, 0, false, false),
                new DocumentLine(10.05m, 2, 23, "A", 0, 0, 0, false, false),
                new DocumentLine(50m, 1, 8, "B", 0, 0, 0, false, false),
                new DocumentLine(99m, 1, 8, "B", 0, 0, 0, true, false),
                new DocumentLine(10m, 1, 0, "0 NP", 0, 0, 0, false, false)), 4m, false, PrzeliczanieDok.OD_NETTO, false);
            o.WykonajObliczenia();

            // 23%: net 30.15, VAT 6.9345 rounded once: 6.93; 8%: 50 and 4 (the deleted line left out); NP: 0%.
            Assert.Equal(new[] { 30.15m, 6.93m, 37.08m, 50m, 4m, 54m, 10m, 0m }, new[] { o.WartoscDlaStawki_Netto[23], o.WartoscDlaStawki_Vat[23],
                o.WartoscDlaStawki_Brutto[23], o.WartoscDlaStawki_Netto[8], o.WartoscDlaStawki_Vat[8], o.WartoscDlaStawki_Brutto[8],
                o.WartoscDlaStawki_Netto[-1], o.WartoscDlaStawki_Vat[-1] });
            Assert.Equal(new[] { 90.15m, 10.93m, 101.08m, 360.60m, 43.72m, 404.32m, 5m }, new[] { o.WartoscNettoSuma, o.WartoscVatSuma,
                o.WartoscBruttoSuma, o.WartoscNettoSumaPLN, o.WartoscVatSumaPLN, o.WartoscBruttoSumaPLN, o.SumaIlosci });
        }

        [Fact]
        public void Obliczenia_OdBrutto_NettoZSumyBruttoStawki()
        {
            var linie = Enumerable.Repeat(0, 5).Select(_ => new DocumentLine(1.01m, 1, 23, "A", 0, 0, 0, false, false))
                .Append(new DocumentLine(10m, 1, 8, "B", 0, 0, 5, false, false)).ToArray();
            var o = new CLObliczenia(Pozycje(linie), 1m, false, PrzeliczanieDok.Brutto, false);
            o.WykonajObliczenia();

            // 23%: five lines of 1.24 gross, 6.20 / 1.23 = 5.04 net (the lines' net is 5.05); 8%: 10 less 5% skonto = 9.50 net, 10.26 gross.
            Assert.Equal(new[] { 6.20m, 5.04m, 1.16m, 10.26m, 9.50m, 16.46m, 14.54m, 1.92m }, new[] { o.WartoscDlaStawki_Brutto[23],
                o.WartoscDlaStawki_Netto[23], o.WartoscDlaStawki_Vat[23], o.WartoscDlaStawki_Brutto[8], o.WartoscDlaStawki_Netto[8],
                o.WartoscBruttoSuma, o.WartoscNettoSuma, o.WartoscVatSuma });

            // The new mode converts the PLN totals of a gross document from its totals too.
            var n = new CLObliczenia(Pozycje(linie), 2m, false, PrzeliczanieDok.Brutto, true);
            // With rate 2 and the last flag set, the PLN totals are the document totals doubled:
            // 14.54 × 2 = 29.08, 1.92 × 2 = 3.84, 16.46 × 2 = 32.92.
            n.WykonajObliczenia();
            Assert.Equal(new[] { 29.08m, 3.84m, 32.92m }, new[] { n.WartoscNettoSumaPLN, n.WartoscVatSumaPLN, n.WartoscBruttoSumaPLN });
        }
    }
}
