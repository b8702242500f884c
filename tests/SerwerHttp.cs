using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace SelroTro.Tests
{
    /// <summary>
    /// An HttpListener on 127.0.0.1 (a free port) that serves the bytes a test put under a path
    /// (404 for any other path). Given a login, it asks for Basic authorization and answers 401
    /// to other credentials. It checks them itself: Mono's listener, asked to, loses now and then the
    /// request that follows its own 401.
    /// </summary>
    internal sealed class SerwerHttp : IDisposable
    {
        private readonly HttpListener _serwer = new HttpListener();
        public readonly Dictionary<string, byte[]> Pliki = new Dictionary<string, byte[]>();
        public readonly string Adres;
        public string OstatniaSciezka, OstatniaAutoryzacja;

        public SerwerHttp(string login = null, string haslo = null)
        {
            var wolny = new TcpListener(IPAddress.Loopback, 0);
            wolny.Start();
            Adres = "http://127.0.0.1:" + ((IPEndPoint)wolny.LocalEndpoint).Port + "/";
            wolny.Stop();
            _serwer.Prefixes.Add(Adres);
            _serwer.Start();
            Task.Run(() =>
            {
                while (_serwer.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = _serwer.GetContext(); } catch { return; }
                    OstatniaSciezka = ctx.Request.Url.AbsolutePath;
                    OstatniaAutoryzacja = ctx.Request.Headers["Authorization"];
                    byte[] tresc;
                    if (login != null && OstatniaAutoryzacja != "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(login + ":" + haslo)))
                    {
                        ctx.Response.StatusCode = 401;
                        ctx.Response.AddHeader("WWW-Authenticate", "Basic realm=\"Katalog\"");
                    }
                    else if (!Pliki.TryGetValue(OstatniaSciezka, out tresc))
                        ctx.Response.StatusCode = 404;
                    else
                        ctx.Response.OutputStream.Write(tresc, 0, tresc.Length);
                    ctx.Response.Close();
                }
            });
        }

        public void Dispose()
        {
            _serwer.Close();
        }
    }
}
