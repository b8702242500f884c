// Stand-in for the suppliers' web-service clients (SelroTro.UslugiZewnetrzne), which can't be had
// here: one in-memory store of suppliers' services, keyed by the service's address (WS1 or WS2).
// A test or the example fills it through the public methods below; the clients answer from it.
using System.Collections.Generic;
using SelroTro.UslugiZewnetrzne.WCFProfiKlient;

namespace SelroTro.UslugiZewnetrzne
{
    public static class DostawcaWS
    {
        internal class Faktura
        {
            public string Login;
            public NiepobranaFaktura Naglowek;
            public PozycjaFaktury[] Pozycje;
        }

        internal class Serwis
        {
            /// <summary>
            /// Accounts as "login|haslo|numer" (the order service: "fiks|cyvedor|pin").
            /// </summary>
            public HashSet<string> Konta = new HashSet<string>();
            /// <summary>
            /// The offer, keyed by prefix + index.
            /// </summary>
            public Dictionary<string, StanCenaZamowienie> Oferta = new Dictionary<string, StanCenaZamowienie>();
            public Dictionary<string, ArtykulDane> Artykuly = new Dictionary<string, ArtykulDane>();
            public List<Faktura> Faktury = new List<Faktura>();
            /// <summary>
            /// Orders taken, keyed by the order's guid.
            /// </summary>
            public Dictionary<string, StanCenaZamowienie[]> Zamowienia = new Dictionary<string, StanCenaZamowienie[]>();
            public string Blokada = string.Empty;
        }

        internal static readonly object Zamek = new object();
        internal static readonly Dictionary<string, Serwis> Serwisy = new Dictionary<string, Serwis>();

        private static Serwis Daj(string ws)
        {
            Serwis s;
            if (!Serwisy.TryGetValue(ws, out s))
                Serwisy[ws] = s = new Serwis();
            return s;
        }

        /// <summary>
        /// An account of the service at ws. The three values are those the clients are made with
        /// after the two addresses: login, password, number for the invoice clients; Fiks, Cyvedor,
        /// PIN for the order clients.
        /// </summary>
        public static void DodajKonto(string ws, string login, string haslo, string numer)
        {
            lock (Zamek) Daj(ws).Konta.Add(login + "|" + haslo + "|" + numer);
        }

        /// <summary>
        /// An article of the offer (stock, prices), under its prefix + index.
        /// </summary>
        public static void DodajOferte(string ws, string prefiksIndeks, StanCenaZamowienie pozycja)
        {
            lock (Zamek) Daj(ws).Oferta[prefiksIndeks] = pozycja;
        }

        /// <summary>
        /// The article data the invoice service gives for prefix + index.
        /// </summary>
        public static void DodajArtykul(string ws, ArtykulDane artykul)
        {
            lock (Zamek) Daj(ws).Artykuly[artykul.Prefiks + artykul.Indeks] = artykul;
        }

        /// <summary>
        /// An e-invoice with its lines for the account with that login.
        /// </summary>
        public static void DodajFakture(string ws, string login, NiepobranaFaktura faktura, params PozycjaFaktury[] pozycje)
        {
            lock (Zamek) Daj(ws).Faktury.Add(new Faktura { Login = login, Naglowek = faktura, Pozycje = pozycje });
        }

        /// <summary>
        /// The block code the order service reports ("E1", "E5"; empty = none).
        /// </summary>
        public static void UstawBlokade(string ws, string blokada)
        {
            lock (Zamek) Daj(ws).Blokada = blokada;
        }

        /// <summary>
        /// Forgets the service at ws.
        /// </summary>
        public static void Usun(string ws)
        {
            lock (Zamek) Serwisy.Remove(ws);
        }
    }
}
