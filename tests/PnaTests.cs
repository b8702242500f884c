/*
 * Adds a postal-code entry with a random town name to the shared CLSlownikPna instance, finds it
 * by code, deletes it and checks it is gone. The StanGlobalny collection keeps it from running
 * alongside other tests in that collection.
 */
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

        [Fact]
        public void DodajZnajdzUsun()
        {
            var slownik = CLSlownikPna.Instancja;
            var pna = new CLPna { Pna = kod, Miejscowosc = miasto, Gmina = "G1", Powiat = "Powiat", Wojewodztwo = "MAZOWIECKIE" };
            Assert.True(slownik.ZapiszNowyPna(pna));
            Assert.Contains(slownik.ZwrocListeMiejscowosciDlaKodu(kod), p => p.Miejscowosc == miasto && p.Gmina == "G1");

            Assert.True(slownik.UsunPna(pna));
            Assert.DoesNotContain(slownik.ZwrocListeMiejscowosciDlaKodu(kod), p => p.Miejscowosc == miasto);
        }
    }
}
