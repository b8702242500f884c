/*
 * Tests customer records end to end. Zapisz builds a CLKontrahent with a unique marker in Nazwa,
 * Skrot and Fiks, saves it and returns the new id. Tests then add rows straight into MagazynDanych
 * tables and load the customer again. The constructor sets User.CurrentUser and Dispose restores
 * the earlier user. The "StanGlobalny" collection keeps these tests from running alongside other
 * classes in that collection. The last tests check the NIP and PESEL check functions.
 */
using System;
using System.Collections.Generic;
using SelroTro.ObiektyDanych;
using SelroTro.Zwrotnica;
using Xunit;

namespace SelroTro.Tests
{
    /// <summary>
    /// Customers through CLKontrahent / CLPesele as the host uses them, with a current user set
    /// and restored.
    /// </summary>
    [Collection("StanGlobalny")]
    public class KontrahenciTests : IDisposable
    {
        private readonly User poprzedni = User.CurrentUser;
        /// <summary>
        /// Eight hex characters of a new Guid keep each test's customer apart from rows saved by
        /// other tests.
        /// </summary>
        private readonly string znacznik = "K" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public KontrahenciTests()
        {
            // Set before any save; the lock test later switches to user 902 to act as someone
            // else.
            User.CurrentUser = new User { Uzyt_id = 901, NazwiskoImie = "Kontrahentowy Jan" };
        }

        public void Dispose() => User.CurrentUser = poprzedni;

        private int Zapisz(Action<CLKontrahent> ustaw = null)
        {
            var k = new CLKontrahent
            {
                Nazwa = "Firma " + znacznik, Skrot = znacznik, Nipx = "1234563218", Fiks = znacznik, Kod = "00-950",
                Miejscowosc = "Warszawa", Max_przeterminowanie_faktury = 2, Skonto = 1.5m,
                Rabaty = new Dictionary<int, CLRabat>
                {
                    [5] = new CLRabat(5, 12.5m, "", "ZRODLO=KONTRAHENT", "NIE"),
                    [6] = new CLRabat(6, 3m, "", "GRUPA", "TAK")
                }
            };
            ustaw?.Invoke(k);
            // 's' is the answer expected from a successful save; the new id comes back through the
            // out parameter.
            Assert.Equal('s', k.ZapiszKontrahenta(out int id));
            return id;
        }

        [Fact]
        public void ZapiszIZaladuj_ZRabatamiIPeselami()
        {
            int id = Zapisz(k => { k.GP = "TAK"; k.FiliaGlowna = "T"; });
            new CLPesele(id);
            // Rows are added directly to the MagazynDanych table with positional values; this one
            // links the PESEL under key 1 to the new customer.
            MagazynDanych.Tabela("KONTRAHENT_PESEL").Rows.Add(1, id, "44051401359", "Jan", "Nowak");

            var k2 = CLKontrahent.ZaladujKontrahenta(id);

            // Aktywny comes back as "TAK" though Zapisz never sets it; GP keeps the "TAK" set in
            // the callback.
            Assert.Equal(new[] { "Firma " + znacznik, "1234563218", "TAK", "TAK" }, new[] { k2.Nazwa, k2.Nipx, k2.Aktywny, k2.GP });
            Assert.Equal(1.5m, k2.Skonto);
            // Only the customer's own discount is sent; its margin control NIE goes with it.
            Assert.Equal(new[] { 5 }, k2.Rabaty.Keys);
            Assert.Equal(new object[] { 12.5m, "NIE" }, new object[] { k2.Rabaty[5].Rabat, k2.Rabaty[5].KontrolaMarzy });
            Assert.Equal("44051401359|Jan|Nowak", k2.NumeryPesel[0].Pesel + "|" + k2.NumeryPesel[0].Imie + "|" + k2.NumeryPesel[0].Nazwisko);
            Assert.True(CLKontrahent.SprawdzKontrahentAktywny(id));
            Assert.Equal("T", k2.ZwrocFilieGlowna());
        }

        [Fact]
        public void DostawaKurierem()
        {
            int id = Zapisz();
            Assert.False(CLKontrahent.ZaladujKontrahenta(id).SprawdzDostaweKurier());
            // Random.Next excludes its upper bound, so the id falls in [100000, int.MaxValue),
            // away from low existing ids.
            int dostawa = new Random().Next(100000, int.MaxValue);
            MagazynDanych.Tabela("DOSTAWY").Rows.Add(dostawa, "Kurier " + znacznik, 1, "KURIER");
            MagazynDanych.Tabela("KONTRAHENT_DOSTAWY").Rows.Add(id, dostawa);

            Assert.True(CLKontrahent.ZaladujKontrahenta(id).SprawdzDostaweKurier());
        }

        [Fact]
        public void ZaladujZBlokada_WatekLiczyPrzeterminowanie()
        {
            int id = Zapisz();
            // Loaded with the third argument true: 0 overdue invoices before any arrears row, then
            // 3 invoices and 250.40 after the KONTRAHENT_ZALEGLOSCI row, with Odblokowany false.
            Assert.Equal(0, CLKontrahent.ZaladujKontrahenta(id, 0, true).AktualniePrzeterminowaneFaktury);
            MagazynDanych.Tabela("KONTRAHENT_ZALEGLOSCI").Rows.Add(id, 3, 250.40m, 1, 0, 0m);

            var k = CLKontrahent.ZaladujKontrahenta(id, 0, true);

            Assert.Equal(3, k.AktualniePrzeterminowaneFaktury);
            Assert.Equal(250.40m, k.AktualnieNiesplaconaKwota);
            Assert.False(k.Odblokowany);
        }

        [Fact]
        public void Aktualizuj_WysylaTylkoZmianyINieWolaBezZmian()
        {
            int id = Zapisz(k => k.Nr_faktora = 4);
            var zrodlowy = CLKontrahent.ZaladujKontrahenta(id);
            var edytowany = CLKontrahent.ZaladujKontrahenta(id);
            var bezZmian = CLKontrahent.ZaladujKontrahenta(id);
            edytowany.Nazwa = "Nowa|" + znacznik;
            // Nr_faktora goes from 4 to 0, so the update also covers a field changed to zero.
            edytowany.Nr_faktora = 0;

            Assert.Equal('s', edytowany.AktualizujKontrahenta(zrodlowy));

            var po = CLKontrahent.ZaladujKontrahenta(id);
            // The '|' typed into the name comes back as '?', and each successful update raises
            // Record_update by one.
            Assert.Equal("Nowa?" + znacznik, po.Nazwa);
            Assert.Equal(0, po.Nr_faktora);
            Assert.Equal(zrodlowy.Record_update + 1, po.Record_update);
            // Against the now stale version: unchanged answers 'o' without a call, changed is refused.
            Assert.Equal('o', bezZmian.AktualizujKontrahenta(zrodlowy));
            edytowany.Telefon = "123";
            Assert.Equal('b', edytowany.AktualizujKontrahenta(zrodlowy));
        }

        [Fact]
        public void Blokada_ZakladanaIZwalniana()
        {
            int id = Zapisz();
            Assert.True(CLKontrahent.ZablokujKontrahenta(id));
            // Locking twice as the same user succeeds both times.
            Assert.True(CLKontrahent.ZablokujKontrahenta(id));

            CLKontrahent.ZaladujKontrahenta(id).OdblokujKontrahenta();

            // Another user gets the lock without a warning only once it is released.
            User.CurrentUser = new User { Uzyt_id = 902, NazwiskoImie = "Inny Adam" };
            // After the unlock through a loaded instance, user 902 gets the lock.
            Assert.True(CLKontrahent.ZablokujKontrahenta(id));
        }

        [Theory]
        [InlineData("1234563218", true)]
        [InlineData("1234563217", false)]
        [InlineData("123456321", false)]
        public void SprawdzPoprawnoscNip(string nip, bool poprawny)
        {
            // The valid NIP fails once its last digit changes, and a nine-digit NIP fails.
            Assert.Equal(poprawny, CLKontrahent.SprawdzPoprawnoscNip(nip));
        }

        [Fact]
        public void PustyNipKontrahentaJestPoprawny()
        {
            // The instance check accepts an empty NIP, unlike the static check given a wrong
            // length.
            Assert.True(new CLKontrahent { Nipx = "" }.SprawdzPoprawnoscNip());
        }

        [Theory]
        [InlineData("44051401359", true)]
        [InlineData("44051401358", false)]
        [InlineData("4405140135", false)]
        public void SprawdzPoprawnoscPesel(string pesel, bool poprawny)
        {
            // The valid PESEL fails once its last digit changes, and a ten-digit PESEL fails.
            Assert.Equal(poprawny, CLPesele.SprawdzPoprawnoscPesel(pesel));
        }
    }
}
