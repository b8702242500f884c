// Stand-in for the suppliers' web-service clients (SelroTro.UslugiZewnetrzne), which can't be had
// here: it answers from the in-memory store DostawcaWS.
namespace SelroTro.UslugiZewnetrzne
{
    public class CLDostawcaMP
    {
        private readonly PolaczenieWS ws;

        public CLDostawcaMP(string ws1, string ws2, string login, string haslo, string numer)
        {
            ws = new PolaczenieWS(ws1, ws2, login, haslo, numer);
        }

        /// <summary>
        /// The first of WS1, WS2 whose service answers; empty when neither does.
        /// </summary>
        public string ZwrocAktywnyAdresWS()
        {
            return ws.AktywnyAdres();
        }
    }
}
