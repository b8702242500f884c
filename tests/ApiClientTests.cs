/*
 * Tests ApiClient.GetFirmRequest against a local HTTP server that serves fixed bodies by path and
 * records the last path and Authorization header it got. The constructor points the global client
 * settings (address and key) at that server and registers the responses. Dispose stops the server
 * and clears those settings so no later test inherits them.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using SelroTro.Ogolne;
using Xunit;

namespace SelroTro.Tests
{
    /// <summary>
    /// The company register answers from an HttpListener on 127.0.0.1: a known NIP gets a company,
    /// 0000000000 gets 404 and 1111111111 gets "null".
    /// </summary>
    public class ApiClientTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own listener and
        /// its own record of the last request.
        /// </summary>
        private readonly SerwerHttp _serwer = new SerwerHttp();

        public ApiClientTests()
        {
            CLOgolne.PelledorAdres1 = _serwer.Adres;
            CLOgolne.PelledorHaslo = "klucz-testowy";
            _serwer.Pliki["/firm/GetFirmBirByNip/5260250995"] = Encoding.UTF8.GetBytes("{\"Nazwa\":\"Firma\",\"Nip\":\"5260250995\"}");
            _serwer.Pliki["/firm/GetFirmBirByNip/1111111111"] = Encoding.UTF8.GetBytes("null");
        }

        public void Dispose()
        {
            _serwer.Dispose();
            CLOgolne.PelledorAdres1 = null;
            CLOgolne.PelledorHaslo = null;
        }

        [Fact]
        public async Task DaneFirmy_PobieranePoNipZNaglowkiemAuthorization()
        {
            object firma = null;
            string blad = null;

            await new ApiClient().GetFirmRequest("5260250995", f => firma = f, b => blad = b);

            Assert.Null(blad);
            Assert.NotNull(firma);
            Assert.Equal("/firm/GetFirmBirByNip/5260250995", _serwer.OstatniaSciezka);
            Assert.Equal("klucz-testowy", _serwer.OstatniaAutoryzacja);
        }

        [Theory]
        [InlineData("0000000000")]
        [InlineData("1111111111")]
        public async Task NieznanyNip_TrafiaDoObslugiBledu(string nip)
        {
            object firma = "brak";
            string blad = null;

            await new ApiClient().GetFirmRequest(nip, f => firma = f, b => blad = b);

            Assert.False(string.IsNullOrEmpty(blad));
            // Only the callbacks write to firma. For 0000000000 no body is registered, so it keeps
            // its sentinel "brak". For 1111111111 the body "null" reaches the success callback as
            // null, and the error callback also runs.
            Assert.Equal(nip == "1111111111" ? null : "brak", firma);
        }
    }
}
