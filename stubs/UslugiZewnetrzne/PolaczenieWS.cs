// Stand-in for the suppliers' web-service clients (SelroTro.UslugiZewnetrzne), which can't be had
// here: what the clients share. It picks the service from the store (DostawcaWS), checks the
// account and answers from the service's data.
using System;
using System.Collections.Generic;
using System.Linq;
using SelroTro.UslugiZewnetrzne.WCFProfiKlient;

namespace SelroTro.UslugiZewnetrzne
{
    internal class PolaczenieWS
    {
        private readonly string ws1, ws2, login, haslo, numer;

        public PolaczenieWS(string ws1, string ws2, string login, string haslo, string numer)
        {
            this.ws1 = ws1; this.ws2 = ws2; this.login = login; this.haslo = haslo; this.numer = numer;
        }

        /// <summary>
        /// The first of WS1, WS2 the store knows; empty when it knows neither.
        /// </summary>
        public string AktywnyAdres()
        {
            lock (DostawcaWS.Zamek)
            {
                foreach (string ws in new[] { ws1, ws2 })
                    if (ws != null && DostawcaWS.Serwisy.ContainsKey(ws))
                        return ws;
                return string.Empty;
            }
        }

        /// <summary>
        /// The service, or an exception as for a service that does not answer. Callers hold the lock.
        /// </summary>
        private DostawcaWS.Serwis Serwis()
        {
            string adres = AktywnyAdres();
            if (adres == string.Empty)
                throw new InvalidOperationException("Brak usługi: " + ws1 + " / " + ws2);
            return DostawcaWS.Serwisy[adres];
        }

        private bool Autoryzacja(DostawcaWS.Serwis s)
        {
            return s.Konta.Contains(login + "|" + haslo + "|" + numer);
        }

        public NiepobraneFakturyOdpowiedz NiepobraneFaktury()
        {
            lock (DostawcaWS.Zamek)
            {
                DostawcaWS.Serwis s = Serwis();
                bool ok = Autoryzacja(s);
                return new NiepobraneFakturyOdpowiedz
                {
                    Autoryzacja = ok,
                    Blad = string.Empty,
                    Faktury = ok ? s.Faktury.Where(f => f.Login == login).Select(f => f.Naglowek.Kopia()).ToArray() : new NiepobranaFaktura[0]
                };
            }
        }

        private DostawcaWS.Faktura Faktura(DostawcaWS.Serwis s, Func<NiepobranaFaktura, bool> warunek)
        {
            return s.Faktury.FirstOrDefault(f => f.Login == login && warunek(f.Naglowek));
        }

        public PozycjeFakturyOdpowiedz PozycjeFaktury(int dokumentId)
        {
            lock (DostawcaWS.Zamek)
            {
                DostawcaWS.Serwis s = Serwis();
                DostawcaWS.Faktura f = Autoryzacja(s) ? Faktura(s, n => n.DokumentID == dokumentId) : null;
                if (f == null)
                    return new PozycjeFakturyOdpowiedz { Blad = Autoryzacja(s) ? "Brak dokumentu " + dokumentId : "Błędne dane autoryzacji", Pozycje = new PozycjaFaktury[0] };
                return new PozycjeFakturyOdpowiedz { Blad = string.Empty, Pozycje = (PozycjaFaktury[])f.Pozycje.Clone() };
            }
        }

        /// <summary>
        /// Null for an article the service does not know or a wrong account.
        /// </summary>
        public ArtykulDane DaneArtykulu(string prefiksIndeks)
        {
            lock (DostawcaWS.Zamek)
            {
                DostawcaWS.Serwis s = Serwis();
                ArtykulDane a;
                return Autoryzacja(s) && s.Artykuly.TryGetValue(prefiksIndeks, out a) ? a : null;
            }
        }

        public void PotwierdzOdbior(string numerFaktury)
        {
            lock (DostawcaWS.Zamek)
            {
                DostawcaWS.Serwis s = Serwis();
                DostawcaWS.Faktura f = Autoryzacja(s) ? Faktura(s, n => n.Numer == numerFaktury) : null;
                if (f != null)
                    f.Naglowek.StatusPobrania = "T";
            }
        }

        private static StanCenaZamowienieOdpowiedz Odpowiedz(bool autoryzacja, string blokada, StanCenaZamowienie[] lista)
        {
            return new BladAutoryzacja { Autoryzacja = autoryzacja, Blad = string.Empty, Blokada = blokada, ListaStanCenaZam = lista };
        }

        private static StanCenaZamowienie ZOferty(DostawcaWS.Serwis s, string prefiksIndeks)
        {
            StanCenaZamowienie p;
            return s.Oferta.TryGetValue(prefiksIndeks, out p) ? p.Kopia() : new StanCenaZamowienie { IloscZamowiona = -1 };
        }

        public StanCenaZamowienieOdpowiedz StanCeny(string[] prefiksIndeksy)
        {
            lock (DostawcaWS.Zamek)
            {
                DostawcaWS.Serwis s = Serwis();
                if (!Autoryzacja(s))
                    return Odpowiedz(false, string.Empty, new StanCenaZamowienie[0]);
                return Odpowiedz(true, s.Blokada, prefiksIndeksy.Select(pi => ZOferty(s, pi)).ToArray());
            }
        }

        /// <summary>
        /// Lines "prefix+index=quantity&amp;" and one "guid==...==". Each line takes what the stock
        /// allows, as IloscZamowiona (or IloscZamowionaMP for a GP order), and the stock goes down
        /// by it. While the service is blocked nothing is taken: the reply lists the offer.
        /// </summary>
        public StanCenaZamowienieOdpowiedz Zamow(string[] prefIndIl, bool gp)
        {
            lock (DostawcaWS.Zamek)
            {
                DostawcaWS.Serwis s = Serwis();
                if (!Autoryzacja(s))
                    return Odpowiedz(false, string.Empty, new StanCenaZamowienie[0]);
                string guid = null;
                List<StanCenaZamowienie> lista = new List<StanCenaZamowienie>();
                foreach (string wpis in prefIndIl)
                {
                    if (wpis.StartsWith("guid=="))
                    {
                        guid = wpis.Substring(6).TrimEnd('=');
                        continue;
                    }
                    string linia = wpis.TrimEnd('&');
                    int rowne = linia.LastIndexOf('=');
                    string prefiksIndeks = linia.Substring(0, rowne);
                    StanCenaZamowienie p = ZOferty(s, prefiksIndeks);
                    if (s.Oferta.ContainsKey(prefiksIndeks) && s.Blokada == string.Empty)
                    {
                        decimal ilosc = Math.Max(0, Math.Min(decimal.Parse(linia.Substring(rowne + 1)), p.Stan));
                        s.Oferta[prefiksIndeks].Stan -= ilosc;
                        p.Stan -= ilosc;
                        p.IloscZamowiona = gp ? 0 : ilosc;
                        p.IloscZamowionaMP = gp ? ilosc : 0;
                    }
                    lista.Add(p);
                }
                if (guid != null && s.Blokada == string.Empty)
                    s.Zamowienia[guid] = lista.ToArray();
                return Odpowiedz(true, s.Blokada, lista.ToArray());
            }
        }

        /// <summary>
        /// The reply to the order with that guid again; an empty list when there is none.
        /// </summary>
        public StanCenaZamowienieOdpowiedz Potwierdz(string guid)
        {
            lock (DostawcaWS.Zamek)
            {
                DostawcaWS.Serwis s = Serwis();
                if (!Autoryzacja(s))
                    return Odpowiedz(false, string.Empty, new StanCenaZamowienie[0]);
                StanCenaZamowienie[] lista;
                if (!s.Zamowienia.TryGetValue(guid, out lista))
                    lista = new StanCenaZamowienie[0];
                return Odpowiedz(true, s.Blokada, lista.Select(p => p.Kopia()).ToArray());
            }
        }
    }
}
