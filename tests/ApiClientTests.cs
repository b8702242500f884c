using System;
using System.Net;
using System.Net.Sockets;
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
        private readonly HttpListener _serwer = new HttpListener();
        private string _sciezka, _autoryzacja;

        public ApiClientTests()
        {
            var wolny = new TcpListener(IPAddress.Loopback, 0);
            wolny.Start();
            int port = ((IPEndPoint)wolny.LocalEndpoint).Port;
            wolny.Stop();
            CLOgolne.PelledorAdres1 = "http://127.0.0.1:" + port + "/";
            CLOgolne.PelledorHaslo = "klucz-testowy";
            _serwer.Prefixes.Add(CLOgolne.PelledorAdres1);
            _serwer.Start();
            Task.Run(() =>
            {
                while (_serwer.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = _serwer.GetContext(); } catch { return; }
                    _sciezka = ctx.Request.Url.AbsolutePath;
                    _autoryzacja = ctx.Request.Headers["Authorization"];
                    string nip = _sciezka.Substring(_sciezka.LastIndexOf('/') + 1);
                    ctx.Response.StatusCode = nip == "0000000000" ? 404 : 200;
                    byte[] tresc = Encoding.UTF8.GetBytes(nip == "1111111111" ? "null" : "{\"Nazwa\":\"Firma\",\"Nip\":\"" + nip + "\"}");
                    ctx.Response.OutputStream.Write(tresc, 0, tresc.Length);
                    ctx.Response.Close();
                }
            });
        }

        public void Dispose()
        {
            _serwer.Close();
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
            Assert.Equal("/firm/GetFirmBirByNip/5260250995", _sciezka);
            Assert.Equal("klucz-testowy", _autoryzacja);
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
            Assert.Equal(nip == "1111111111" ? null : "brak", firma);
        }
    }
}
