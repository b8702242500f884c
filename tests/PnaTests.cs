using System;
using System.Linq;
using SelroTro.ObiektyDanych;
using Xunit;

namespace SelroTro.Tests
{
    [Collection("StanGlobalny")]
    public class PnaTests
    {
        private readonly string miasto = "Pnatowo" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly string kod = "97-531";

        private CLPna Pna(string kodPna, string gmina) =>
            new CLPna { Pna = kodPna, Miejscowosc = miasto, Gmina = gmina, Powiat = "Powiat", Wojewodztwo = "MAZOWIECKIE" };

        [Fact]
        public void DodajZnajdzStronicujUsun()
        {
            var slownik = CLSlownikPna.Instancja;
            var pna = Pna(kod, "G1");
            Assert.True(slownik.SprawdzUnikalnoscPna(pna));
            Assert.True(slownik.ZapiszNowyPna(pna));
            Assert.True(slownik.ZapiszNowyPna(Pna(kod, "G2")));
            Assert.True(slownik.ZapiszNowyPna(Pna("99-999", "G3")));

            Assert.Contains(slownik.ZwrocListeMiejscowosciDlaKodu(kod), p => p.Miejscowosc == miasto && p.Gmina == "G1");
            Assert.Equal(new[] { kod, kod, "99-999" }, slownik.ZwrocListeKodowDlaMiejscowosci(miasto).Select(p => p.Pna).OrderBy(k => k));

            var strona = slownik.ZwrocStronePna(1, 5, "Gmina", "DESC", miasto);
            Assert.Equal(new[] { "G2", "G1" }, strona.Select(p => p.Gmina));
            Assert.Equal(new[] { 2, 3 }, strona.Select(p => p.RN));

            Assert.True(slownik.UsunPna(pna));
            Assert.DoesNotContain(slownik.ZwrocListeMiejscowosciDlaKodu(kod), p => p.Miejscowosc == miasto && p.Gmina == "G1");
        }

        [Fact]
        public void DuplikatOdrzucony()
        {
            var slownik = CLSlownikPna.Instancja;
            Assert.True(slownik.ZapiszNowyPna(Pna(kod, "G1")));

            Assert.False(slownik.SprawdzUnikalnoscPna(Pna(kod, "g1")));
            Assert.False(slownik.ZapiszNowyPna(Pna(kod, "G1")));
        }

        [Fact]
        public void AktualizujIWykorzystanie()
        {
            var slownik = CLSlownikPna.Instancja;
            var stary = Pna(kod, "G1");
            slownik.ZapiszNowyPna(stary);
            var nowy = Pna(kod, "G9");
            nowy.Powiat = "Inny";

            Assert.True(slownik.AktualizujIstniejacyPna(stary, nowy));
            Assert.Equal("Inny", slownik.ZwrocListeKodowDlaMiejscowosci(miasto).Single().Powiat);

            Assert.False(slownik.SprawdzWykorzystaniePna(nowy));
            var k = new CLKontrahent { Skrot = miasto, F_kod = kod, F_miejscowosc = miasto, Rabaty = new System.Collections.Generic.Dictionary<int, CLRabat>() };
            var poprzedni = User.CurrentUser;
            User.CurrentUser = new User();
            try { k.ZapiszKontrahenta(out int id); }
            finally { User.CurrentUser = poprzedni; }
            Assert.True(slownik.SprawdzWykorzystaniePna(kod, miasto));
        }
    }
}
