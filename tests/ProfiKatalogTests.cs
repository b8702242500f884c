/*
 * Runs the Profi catalogue client against a local HTTP server that requires a login. A card is
 * read from JSON, and its image and PDF ids are then fetched as thumbnails, full files and a
 * stream. A client with the wrong password gets nulls or exceptions. A second case checks the pair
 * of keys that CLProfiID derives from a data record and verifies against that record.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using SelroTro.ObiektyDanych;
using Xunit;

namespace SelroTro.Tests
{
    /// <summary>
    /// The Profi catalogue answers from a SerwerHttp that asks for Basic authorization.
    /// </summary>
    public class ProfiKatalogTests
    {
        /// <summary>
        /// Builds a PNG two pixels high with the given width, so each image the server returns can
        /// be identified by its width.
        /// </summary>
        private static byte[] Png(int szerokosc)
        {
            using (var obraz = new Bitmap(szerokosc, 2))
            using (var ms = new MemoryStream())
            {
                obraz.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        [Fact]
        public void KartaMiniaturyPlikIPdf_ZKataloguZHaslem()
        {
            using (var serwer = new SerwerHttp("profi", "tajne"))
            {
                // The card's JPG ids 11 and 12 and its PDF id 21 point at the paths registered
                // below.
                serwer.Pliki["/api/Katalog/Karta/7"] = Encoding.UTF8.GetBytes("{\"ElId\":7,\"ElNumerDD\":\"0 986 4\",\"CzyPdf\":true,\"Parametry\":[[\"Dlugosc\",\"20\"]],"
                    + "\"NumeryUzytkowe\":[\"A1\"],\"ListaGrafIdJPG\":[11,12],\"ListaGrafIdPDF\":[21]}");
                serwer.Pliki["/api/Katalog/Miniatura/11"] = Png(3);
                serwer.Pliki["/api/Katalog/Miniatura/12"] = Png(5);
                serwer.Pliki["/api/Katalog/Plik/11"] = Png(40);
                serwer.Pliki["/api/Katalog/Pdf/21"] = Encoding.ASCII.GetBytes("%PDF-1.4 karta");
                using (var katalog = new ClProfiKatalog(serwer.Adres, "profi", "tajne"))
                {
                    CLProfiKatalogArtykul karta = katalog.Get(7);
                    Assert.Equal(new object[] { 7, "0 986 4", true, "Dlugosc|20", "A1", 21 },
                        new object[] { karta.ElId, karta.ElNumerDD, karta.CzyPdf, string.Join("|", karta.Parametry.Single()), karta.NumeryUzytkowe.Single(), karta.ListaGrafIdPDF.Single() });
                    // Thumbnails come back in the order the ids were asked for: widths 3, then 5.
                    Assert.Equal(new[] { 3, 5 }, katalog.Miniatury(karta.ListaGrafIdJPG).Select(m => m.Width));
                    Assert.Equal(new[] { 11, 12 }, katalog.SlownikMiniatur(karta.ListaGrafIdJPG).Keys);
                    Assert.Equal(5, katalog.Miniatura(12).Width);
                    // Plik reads the full image from its own path, 40 pixels wide, not the
                    // thumbnail with the same id.
                    Assert.Equal(40, katalog.Plik(11).Width);
                    using (var pdf = new StreamReader(katalog.Pdf(karta.ListaGrafIdPDF.Single())))
                        Assert.Equal("%PDF-1.4 karta", pdf.ReadToEnd());

                    // Ids of 0 are not sent; an unknown card or PDF gives null, an unknown image throws.
                    Assert.Equal(new object[] { null, null, null, null }, new object[] { katalog.Get(0), katalog.Miniatura(0), katalog.Pdf(0), katalog.Get(8) });
                    // No path is registered for image 99, so the server's 404 surfaces as an
                    // HttpRequestException.
                    Assert.Throws<HttpRequestException>(() => katalog.Plik(99));
                }
                // Same login with the wrong password: the server answers 401 to every request, and
                // the client reacts differently per call.
                using (var obcy = new ClProfiKatalog(serwer.Adres, "profi", "zle"))
                {
                    Assert.Null(obcy.Get(7));
                    Assert.Null(obcy.Pdf(21));
                    Assert.Throws<HttpRequestException>(() => obcy.Miniatura(11));
                }
            }
        }

        [Fact]
        public void KluczeProfi_SprawdzanePrzeciwDanymIDrugiemuKluczowi()
        {
            var id = new CLProfiID();
            var dane = new CLProfiDane { Fiks = "F1", Cyvedor = "C2" };
            CLProfiKody kody = id.DajKlucze(dane);

            // Key2 is expected to be 15 capital letters and Key1 64 hexadecimal digits.
            Assert.Matches("^[A-Z]{15}$", kody.Key2);
            Assert.Matches("^[0-9A-F]{64}$", kody.Key1);
            Assert.True(id.SprawdzKlucze(new CLProfiDane { Fiks = "F1", Cyvedor = "C2" }, kody));
            Assert.False(id.SprawdzKlucze(new CLProfiDane { Fiks = "F1", Cyvedor = "C3" }, kody));
            // A Key2 from a second DajKlucze call, paired with the first Key1, fails the check. So
            // the two keys from one call belong together, and a second call produces a different
            // Key2.
            Assert.False(id.SprawdzKlucze(dane, new CLProfiKody { Key1 = kody.Key1, Key2 = id.DajKlucze(dane).Key2 }));
        }
    }
}
