// Stand-in for the suppliers' web-service clients (SelroTro.UslugiZewnetrzne), which can't be had
// here: the e-invoice clients of the two suppliers' services answer alike, from the in-memory store
// DostawcaWS.
using SelroTro.UslugiZewnetrzne.WCFProfiKlient;

namespace SelroTro.UslugiZewnetrzne
{
    public interface IDostawcaFaktura
    {
        PozycjeFakturyOdpowiedz ZwrocPozycjeFaktury(int dokumentId);
        ArtykulDane ZwrocDaneArtykulu(string prefiksIndeks);
        void PotwierdzenieOdbioruFaktury(string numer);
    }

    public class CLDostawcaFakturaMP : IDostawcaFaktura
    {
        private readonly PolaczenieWS ws;

        public CLDostawcaFakturaMP(string ws1, string ws2, string login, string haslo, string numer)
        {
            ws = new PolaczenieWS(ws1, ws2, login, haslo, numer);
        }

        public NiepobraneFakturyOdpowiedz ZwrocNiepobraneFaktury() { return ws.NiepobraneFaktury(); }
        public PozycjeFakturyOdpowiedz ZwrocPozycjeFaktury(int dokumentId) { return ws.PozycjeFaktury(dokumentId); }
        public ArtykulDane ZwrocDaneArtykulu(string prefiksIndeks) { return ws.DaneArtykulu(prefiksIndeks); }
        public void PotwierdzenieOdbioruFaktury(string numer) { ws.PotwierdzOdbior(numer); }
    }

    public class CLDostawcaFakturaPB : IDostawcaFaktura
    {
        private readonly PolaczenieWS ws;

        public CLDostawcaFakturaPB(string ws1, string ws2, string login, string haslo, string numer)
        {
            ws = new PolaczenieWS(ws1, ws2, login, haslo, numer);
        }

        public NiepobraneFakturyOdpowiedz ZwrocNiepobraneFaktury() { return ws.NiepobraneFaktury(); }
        public PozycjeFakturyOdpowiedz ZwrocPozycjeFaktury(int dokumentId) { return ws.PozycjeFaktury(dokumentId); }
        public ArtykulDane ZwrocDaneArtykulu(string prefiksIndeks) { return ws.DaneArtykulu(prefiksIndeks); }
        public void PotwierdzenieOdbioruFaktury(string numer) { ws.PotwierdzOdbior(numer); }
    }
}
