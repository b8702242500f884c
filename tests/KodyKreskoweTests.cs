using System.Drawing;
using SelroTro.ObiektyDanych;
using Xunit;

namespace SelroTro.Tests
{
    public class KodyKreskoweTests
    {
        [Fact]
        public void Code128_ZnakiStartDaneSumaKontrolnaStop()
        {
            // Start C, zmiana na B, M P 1 2 3 (wartość znaku - 32), suma modulo 103, stop.
            int[] kody = new Code128Content("MP123").Codes;
            Assert.Equal(new[] { 105, 100, 45, 48, 17, 18, 19, 93, 106 }, kody);
        }
    }
}
