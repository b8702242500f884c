// Stand-in for the suppliers' web-service clients (SelroTro.UslugiZewnetrzne), which can't be had
// here: the order and stock/price clients of the two suppliers' services answer alike, from the
// in-memory store DostawcaWS.
using SelroTro.UslugiZewnetrzne.WCFProfiKlient;

namespace SelroTro.UslugiZewnetrzne
{
    public class CLDostZamStanCenaMP
    {
        private readonly PolaczenieWS ws;

        public CLDostZamStanCenaMP(string ws1, string ws2, string fiks, string user, string pin)
        {
            ws = new PolaczenieWS(ws1, ws2, fiks, user, pin);
        }

        public StanCenaZamowienieOdpowiedz ZamowTowary(string[] prefIndIl, string klientFiks) { return ws.Zamow(prefIndIl, false); }
        public StanCenaZamowienieOdpowiedz ZamowTowaryGP(string[] prefIndIl, string klientFiks) { return ws.Zamow(prefIndIl, true); }
        public StanCenaZamowienieOdpowiedz PotwierdzZamowienie(string guid) { return ws.Potwierdz(guid); }
        public StanCenaZamowienieOdpowiedz ZwrocStanCeny(string[] prefiksIndeksy) { return ws.StanCeny(prefiksIndeksy); }
    }

    public class CLDostZamStanCenaPB
    {
        private readonly PolaczenieWS ws;

        public CLDostZamStanCenaPB(string ws1, string ws2, string fiks, string user, string pin)
        {
            ws = new PolaczenieWS(ws1, ws2, fiks, user, pin);
        }

        public StanCenaZamowienieOdpowiedz ZamowTowary(string[] prefIndIl, string klientFiks) { return ws.Zamow(prefIndIl, false); }
        public StanCenaZamowienieOdpowiedz PotwierdzZamowienie(string guid) { return ws.Potwierdz(guid); }
        public StanCenaZamowienieOdpowiedz ZwrocStanCeny(string[] prefiksIndeksy) { return ws.StanCeny(prefiksIndeksy); }
    }
}
