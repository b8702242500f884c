using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using SelroTro.Ogolne;
using Xunit;

namespace SelroTro.Tests
{
    /// <summary>
    /// CLMail sets only the host, so the client talks to the default SMTP port 25: the test
    /// listens there on 127.0.0.1 and answers like a server that accepts AUTH PLAIN.
    /// </summary>
    public class MailTests
    {
        /// <summary>
        /// Builds a new message per call; the nested initializer fills From and To on the
        /// MailMessage held in Mail.
        /// </summary>
        private static CLMail List(string temat) => new CLMail
        {
            Host = "127.0.0.1",
            Uzytkownik = "nadawca",
            Haslo = "haslo1",
            Temat = temat,
            Tresc = "Tresc listu",
            Mail = { From = new MailAddress("biuro@test.example"), To = { new MailAddress("klient@test.example") } }
        };

        /// <summary>
        /// Serves the given number of connections; each one before the last is refused at once.
        /// </summary>
        private static Task<string> Serwer(TcpListener serwer, int polaczen) => Task.Run(() =>
        {
            // Only the connection served in full adds lines; refused ones add nothing.
            var zapis = new StringBuilder();
            for (int i = 1; i <= polaczen; i++)
            {
                using (var klient = serwer.AcceptTcpClient())
                using (var strumien = klient.GetStream())
                {
                    var r = new StreamReader(strumien, Encoding.ASCII);
                    var w = new StreamWriter(strumien, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                    // Every connection before the last gets 421 before any greeting and is closed
                    // by the using blocks, so the client must connect again.
                    if (i < polaczen)
                    {
                        w.WriteLine("421 zajety");
                        continue;
                    }
                    w.WriteLine("220 localhost");
                    bool dane = false;
                    string linia;
                    // The loop ends on QUIT or when the client closes the stream and ReadLine
                    // returns null.
                    while ((linia = r.ReadLine()) != null)
                    {
                        zapis.AppendLine(linia);
                        string polecenie = linia.ToUpperInvariant();
                        // Inside DATA, every line, headers and body alike, is only recorded; a
                        // lone dot ends the message with 250. EHLO advertises AUTH PLAIN, so the
                        // client authenticates.
                        if (dane) { if (linia == ".") { dane = false; w.WriteLine("250 przyjety"); } }
                        else if (polecenie.StartsWith("EHLO")) { w.WriteLine("250-localhost"); w.WriteLine("250 AUTH PLAIN"); }
                        else if (polecenie.StartsWith("AUTH")) w.WriteLine("235 ok");
                        else if (polecenie.StartsWith("DATA")) { dane = true; w.WriteLine("354 dalej"); }
                        else if (polecenie.StartsWith("QUIT")) { w.WriteLine("221 do widzenia"); break; }
                        else w.WriteLine("250 ok");
                    }
                }
            }
            return zapis.ToString();
        });

        [Fact]
        public async Task Wyslij_ListZZalacznikiemDocieraDoSerwera()
        {
            var serwer = new TcpListener(IPAddress.Loopback, 25);
            serwer.Start();
            try
            {
                var odebrane = Serwer(serwer, 1);
                var mail = List("Temat testowy");
                mail.Attatch = new Attachment(new MemoryStream(Encoding.ASCII.GetBytes("zalacznik")), "plik.txt");

                Assert.True(mail.Wyslij());

                string sesja = await odebrane;
                // AUTH PLAIN carries base64 of NUL, user, NUL, password, matching Uzytkownik and
                // Haslo from List.
                Assert.Contains("AUTH PLAIN " + Convert.ToBase64String(Encoding.ASCII.GetBytes("\0nadawca\0haslo1")), sesja);
                Assert.Contains("RCPT TO:<klient@test.example>", sesja);
                Assert.Contains("Subject: Temat testowy", sesja);
                Assert.Contains("Tresc listu", sesja);
                Assert.Contains("plik.txt", sesja);
                // Once sent, the message holds no attachments any more.
                Assert.Empty(mail.Mail.Attachments);
            }
            finally
            {
                serwer.Stop();
            }
        }

        [Fact]
        public async Task Wyslij_PonawiaPoOdmowie_ANaKoniecZwracaFalse()
        {
            var serwer = new TcpListener(IPAddress.Loopback, 25);
            serwer.Start();
            try
            {
                var odebrane = Serwer(serwer, 2);
                // Two connections are served and the first is refused, yet Wyslij returns true, so
                // it connected again.
                Assert.True(List("Drugie podejscie").Wyslij());
                Assert.Contains("Subject: Drugie podejscie", await odebrane);
            }
            finally
            {
                serwer.Stop();
            }

            // After Stop nothing listens on port 25; the failing call must take at least 4000 ms
            // before returning false.
            var czas = Stopwatch.StartNew();
            Assert.False(List("Bez serwera").Wyslij());
            Assert.True(czas.ElapsedMilliseconds >= 4000);
        }
    }
}
