using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using Xunit;

namespace SelroTro.Tests
{
    /// <summary>
    /// CLConfig keeps Config.xml in the current folder (the repo root under test.sh); CLLicencja
    /// reads Key.txt next to Application.ExecutablePath (xunit.console.exe). A file already there
    /// is moved aside for the test and put back.
    /// </summary>
    public class KonfiguracjaTests : IDisposable
    {
        private static readonly string config = Path.GetFullPath("Config.xml");
        private static readonly string klucz = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Key.txt");

        public KonfiguracjaTests()
        {
            foreach (string plik in new[] { config, klucz })
                if (File.Exists(plik))
                    File.Move(plik, plik + ".przedtestem");
        }

        public void Dispose()
        {
            foreach (string plik in new[] { config, klucz })
            {
                File.Delete(plik);
                if (File.Exists(plik + ".przedtestem"))
                    File.Move(plik + ".przedtestem", plik);
            }
        }

        [Fact]
        public void Config_KluczeIWartosciNiejawne()
        {
            Assert.Equal(string.Empty, CLConfig.OdczytajWartosc("Drukarka"));
            CLConfig.ZapiszKlucz("Drukarka 'A'", "HP");
            CLConfig.ZapiszKlucz("Kasa", "1");
            CLConfig.ZapiszKlucz("Drukarka 'A'", "Zebra");
            Assert.Equal(new[] { "Zebra", "1", "" }, new[] { CLConfig.OdczytajWartosc("Drukarka 'A'"), CLConfig.OdczytajWartosc("Kasa"), CLConfig.OdczytajWartosc("Brak") });

            // Stored encrypted with a key bound to this machine.
            CLConfig.ZapiszWartoscNiejawna("Haslo", "tajne ąę");
            string zapisana = CLConfig.OdczytajWartosc("Haslo");
            Assert.DoesNotContain("tajne", zapisana);
            Assert.Equal("tajne ąę", CLConfig.OdczytajWartoscNiejawna("Haslo"));
            // A wrong key fails the padding check, or (about once in 256 random salts) passes it with other bytes.
            string innymKluczem;
            try { innymKluczem = HSzyfr.DecryptString(zapisana, "inny komputer"); }
            catch (CryptographicException) { innymKluczem = null; }
            Assert.NotEqual("tajne ąę", innymKluczem);
            Assert.Equal(string.Empty, CLConfig.OdczytajWartoscNiejawna("Brak"));
        }

        [Fact]
        public void UstawieniaGlobalne_TekstIData()
        {
            string pole = "Pole" + Guid.NewGuid().ToString("N");
            CLConfig.ZapiszWartoscGlobal(pole, "wartosc", false);
            Assert.Equal("wartosc", CLConfig.OdczytajWartoscGlobal(pole));
            CLConfig.ZapiszWartoscGlobal(pole + "D", "2024-03-05 13:45", true);
            Assert.Equal("2024-03-05", CLConfig.OdczytajWartoscGlobal(pole + "D"));
            Assert.Equal(new DateTime(2024, 3, 5), CLConfig.OdczytajWartoscGlobal(pole + "D", true));
            Assert.Equal(DateTime.MinValue, CLConfig.OdczytajWartoscGlobal(pole + "Brak", true));
        }

        [Fact]
        public void Licencja_OdmawiaBezKlucza()
        {
            Assert.ThrowsAny<IOException>(() => new CLLicencja());
        }
    }
}
