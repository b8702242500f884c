/*
 * Tests three static helpers of CLOgolne. The first tells whether a date is a day off: Sundays,
 * fixed holidays, Easter-based holidays, and Saturday only when the flag says so. The second
 * computes a payment date and moves it past days off. The third scrambles and restores the two
 * stored setting names. The last test changes static fields, so it puts them back in finally.
 */
using System;
using SelroTro.Ogolne;
using Xunit;

namespace SelroTro.Tests
{
    public class CLOgolneTests
    {
        [Theory]
        [InlineData("2024-04-01", false, true)]  // Poniedziałek Wielkanocny
        [InlineData("1981-04-20", false, true)]  // Wielkanoc 19 kwietnia (wyjątek c = 29, d = 6)
        [InlineData("1954-04-19", false, true)]  // Wielkanoc 18 kwietnia (wyjątek c = 28, d = 6)
        [InlineData("2024-05-30", false, true)]  // Boże Ciało
        [InlineData("2024-11-11", false, true)]  // święto stałe
        [InlineData("2024-04-07", false, true)]  // niedziela
        [InlineData("2024-04-06", true, true)]   // sobota wolna
        [InlineData("2024-04-06", false, false)] // sobota pracująca
        [InlineData("2024-04-02", true, false)]  // wtorek po Wielkanocy
        public void DzienWolny_SwietaIWeekend(string data, bool sobota, bool wolny)
        {
            Assert.Equal(wolny, CLOgolne.DzienWolny(DateTime.Parse(data), sobota));
        }

        [Theory]
        [InlineData("2024-03-25", 'L', 0, 0, 7, "2024-04-02")]  // +7 dni wypada w Poniedziałek Wielkanocny
        [InlineData("2024-03-29", 'L', 0, 0, 8, "2024-04-08")]  // sobota, niedziela
        [InlineData("2024-01-15", 'D', 1, 31, 0, "2024-02-29")] // dzień ponad długość miesiąca
        [InlineData("2024-04-10", 'D', 1, 0, 0, "2024-05-02")]  // dzień 0 to pierwszy, 1 maja wolny
        public void WyznaczDatePlatnosci_PomijaDniWolne(string wyst, char rodzaj, int miesiace, int dzien, int dni, string platnosc)
        {
            // 'L' adds the day count to the issue date. 'D' moves forward by months to the given
            // day, capped at the month's length, with 0 as the 1st; for example, 15 Jan plus 1
            // month on day 31 gives 29 Feb 2024. The result then moves forward past days off, so
            // Saturday 6 April goes on to Monday 8 April.
            Assert.Equal(DateTime.Parse(platnosc), CLOgolne.WyznaczDatePlatnosci(DateTime.Parse(wyst), rodzaj, miesiace, dzien, dni));
        }

        [Fact]
        public void Ustawienia_SzyfrowaneNazwyWracajaDoJawnych()
        {
            string n1 = CLOgolne.Nazwa1, n2 = CLOgolne.Nazwa2;
            try
            {
                // Each call scrambles its first argument into Nazwa1. It is called twice to get
                // scrambled forms of both strings.
                CLOgolne.ZamienNazwy("uzytkownik", "");
                string zaszyfrowane1 = CLOgolne.Nazwa1;
                CLOgolne.ZamienNazwy("tajne haslo", "");
                string zaszyfrowane2 = CLOgolne.Nazwa1;
                Assert.NotEqual("uzytkownik", zaszyfrowane1);

                // UstawNazwy takes the scrambled forms and stores the readable ones in Nazwa1 and
                // Nazwa2. PrzywrocNazwe gives the same result for a single value.
                CLOgolne.UstawNazwy(zaszyfrowane1, zaszyfrowane2);

                Assert.Equal("uzytkownik", CLOgolne.Nazwa1);
                Assert.Equal("tajne haslo", CLOgolne.Nazwa2);
                Assert.Equal("tajne haslo", new CLOgolne().PrzywrocNazwe(zaszyfrowane2));
            }
            finally
            {
                CLOgolne.Nazwa1 = n1;
                CLOgolne.Nazwa2 = n2;
            }
        }
    }
}
