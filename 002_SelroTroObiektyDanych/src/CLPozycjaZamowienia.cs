using System;
using System.Data;
using SelroTro.Zwrotnica;
using SelroTro.UslugiZewnetrzne;
using SelroTro.UslugiZewnetrzne.WCFProfiKlient;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Reprezentuje pojedyńczą pozycję Zamawianego artykułu.
    /// </summary>
    public class CLPozycjaZamowienia
    {
        /// <summary>
        /// Builds a line from a query row. Numeric columns must be non-null and parseable in the
        /// current culture. The substitute fields are set only when ZastArtKodId is not null, so
        /// otherwise Zastepnik_id stays null.
        /// </summary>
        public CLPozycjaZamowienia(DataRow dr)
        {            
            Poz_id = int.Parse(dr["PozID"].ToString());
            Zam_id = int.Parse(dr["ZamID"].ToString());
            Art_id = int.Parse(dr["ArtID"].ToString());
            Prefiks = dr["PrefiksKatalog"].ToString();
            Indeks = dr["IndksProdu"].ToString();
            Nazwa = dr["NazwaPrys"].ToString();
            Nr_dostawcy = dr["NumeryCentr"].ToString();
            IloscZamawiana = decimal.Parse(dr["IlosZama"].ToString());
            Cena = decimal.Parse(dr["Cena"].ToString());
            IloscZrealizowana = decimal.Parse(dr["IlosMag"].ToString());
            IloscZamowiona = decimal.Parse(dr["IlosZam"].ToString());
            IloscZamowionaMP = decimal.Parse(dr["IlosZamMpf"].ToString());
            CenaZakupu = decimal.Parse(dr["CenaZakupSkonto"].ToString());
            Status = (STATUS)int.Parse(dr["StatusRek"].ToString());
            if (!dr.IsNull("ZastArtKodId"))
            {
                Zastepnik_id = int.Parse(dr["ZastArtKodId"].ToString());
                Zastepnik_prefiks = dr["ZastPrefiksKatalog"].ToString();
                Zastepnik_indeks = dr["ZastIndksProdu"].ToString();
            }
            // The direct (string) cast requires UwagiPozZan to hold a string when it is not null.
            Uwagi = dr.IsNull("UwagiPozZan") ? string.Empty : (string)dr["UwagiPozZan"];
            UzytIdRZO = dr.IsNull("UzytIdRZO") ? 0 : dr["UzytIdRZO"].ToInt();
            UzytNazwaRZO = dr.IsNull("UzytNazwaRZO") ? string.Empty : dr["UzytNazwaRZO"].ToString();
            IloscSprzedazna = decimal.Parse(dr["IlosSprze"].ToString());
            // Zrodlo is not read from the row, so a line loaded this way always has an empty
            // source.
            Zrodlo = string.Empty;
            
        }

        /// <summary>
        /// Konstruktor pozycji zamówienia.
        /// PozId, ZamId, NrMagazynu ustawiane osobno.
        /// </summary>
        /// <param name="_art_id">Id artykułu</param>
        /// <param name="_zam_id">Id zamówienia do którego nalezy nowa pozycja</param>
        /// <param name="_ilosc">Zamawiana ilosc</param>
        /// <param name="_cena">Proponowana cena zakupu</param>
        public CLPozycjaZamowienia(int _art_id, int _zam_id, decimal _ilosc, decimal _iloscZreal, decimal _cena, 
            string _zrodlo, string _uwagi, int _uzyt_id_rzo, decimal iloscSprzedazna)
        {            
            // Poz_id stays 0 until it is set separately. New lines always start as niezamówiony.
            Zam_id = _zam_id;
            Art_id = _art_id;
            IloscZamawiana = _ilosc;
            Cena = _cena;
            IloscZrealizowana = _iloscZreal;
            Status = STATUS.niezamówiony;
            Zrodlo = _zrodlo;
            Uwagi = _uwagi;
            UzytIdRZO = _uzyt_id_rzo;
            IloscSprzedazna = iloscSprzedazna;
        } 

        /// <summary>
        /// Status pozycji zamówienia
        /// </summary>
        public enum STATUS { skasowany = -1, zamówiony = 0, niezamówiony = 1, brak_w_ofercie = 2 }

        private int poz_id;
        /// <summary>
        /// Id pozycji zamówienia
        /// </summary>
        public int Poz_id { get { return poz_id; } set { poz_id = value; } }

        private int zam_id;
        /// <summary>
        /// Id zamówienia
        /// </summary>
        public int Zam_id { get { return zam_id; } set { zam_id = value; } }

        private int art_id;
        /// <summary>
        /// Id artykułu
        /// </summary>
        public int Art_id { get { return art_id; } set { art_id = value; } }

        private string prefiks;
        /// <summary>
        /// Prefiks artykułu
        /// </summary>
        public string Prefiks { get { return prefiks; } set { prefiks = value; } }

        private string indeks;
        /// <summary>
        /// Indeks artykułu
        /// </summary>
        public string Indeks { get { return indeks; } set { indeks = value; } }

        private string nr_dostawcy;
        /// <summary>
        /// Numer dostawcy artykułu
        /// </summary>
        public string Nr_dostawcy { get { return nr_dostawcy; } set { nr_dostawcy = value; } }

        private string nazwa;
        /// <summary>
        /// Nazwa artykułu
        /// </summary>
        public string Nazwa { get { return nazwa; } set { nazwa = value; } }

        private decimal iloscZamawiana;
        /// <summary>
        /// Zamawiana ilość
        /// </summary>
        public decimal IloscZamawiana { get { return iloscZamawiana; } set { iloscZamawiana = value; } }

        private decimal cena;
        /// <summary>
        /// Cena pozycji zamówienia
        /// </summary>
        public decimal Cena { get { return cena; } set { cena = value; } }

        private decimal iloscZrealizowana;
        /// <summary>
        /// Ilość zrealizowana artykułu
        /// </summary>
        /// <example>
        /// Ilość która została zamówiona, potwierdzona 
        /// </example>
        public decimal IloscZrealizowana { get { return iloscZrealizowana; } set { iloscZrealizowana = value; } }

        private decimal iloscZamowiona;
        /// <summary>
        /// Ilosc w całości zamówiona dla danego artykułu
        /// </summary>
        /// <example>
        /// Sumarycznie zamówiona ilosc dla wszystkich zamówień danego artykułu, wzięta z tabeli Towar
        /// </example>
        public decimal IloscZamowiona { get { return iloscZamowiona; } set { iloscZamowiona = value; } }

        private decimal iloscZamowionaMP;        
        /// <summary>
        /// Ilość całkowita artykułu zamówiona w MP
        /// </summary>
        /// <example>
        /// Ilość która została zamówiona w MP, wzięta z pozycji zamówienia z tabeli PozZamo - V3.7
        /// </example>
        public decimal IloscZamowionaMP { get { return iloscZamowionaMP; } set { iloscZamowionaMP = value; } }

        private decimal cenaZakupu;
        /// <summary>
        /// Cena zakupu towaru, pobrana z toawru towarów, którego zamówiony jest artykuł
        /// </summary>
        public decimal CenaZakupu { get { return cenaZakupu; } set { cenaZakupu = value; } }

        private STATUS status;
        /// <summary>
        /// Status pozycji zamówienia, określa, w jakim momencie procesu zamawiania znajduje się dany artykuł.
        /// </summary>
        public STATUS Status { get { return status; } set { status = value; } }

        private int? zastepnik_id;
        /// <summary>
        /// Id artykułu zastępczego w przypadku gdy dany artykuł ma status STATUS.brak_w_ofercie
        /// </summary>
        public int? Zastepnik_id { get { return zastepnik_id; } set { zastepnik_id = value; } }

        private string zastepnik_prefiks;
        /// <summary>
        /// Prefix artykułu zastępczego w przypadku gdy dany artykuł ma status STATUS.brak_w_ofercie
        /// </summary>
        public string Zastepnik_prefiks { get { return zastepnik_prefiks; } set { zastepnik_prefiks = value; } }

        private string zastepnik_indeks;
        /// <summary>
        /// Indeks artykułu zastępczego w przypadku gdy dany artykuł ma status STATUS.brak_w_ofercie
        /// </summary>
        public string Zastepnik_indeks { get { return zastepnik_indeks; } set { zastepnik_indeks = value; } }      

        private string zrodlo;
        /// <summary>
        /// Określa w formie stringa, czego (jakiego artykułu) ta pozycja zamówienia dotyczy. Wpisanie i zapis do bazy 
        /// danego stringu umożliwia m.in. późniejsze usprawnienie przeglądania obcych magazynów td.
        /// </summary>
        public string Zrodlo { get { return zrodlo; } set { zrodlo = value; } }

        /// <summary>
        /// Uwagi użytkownika wpisywane do danej pozycji zamówienia.
        /// </summary>
        private string uwagi = string.Empty;
        /// <summary>
        /// Uwagi użytkownika wpisywane do danej pozycji zamówienia.
        /// </summary>
        public string Uwagi { get { return uwagi; } set { uwagi = value; } }

        /// <summary>
        /// Id uzytkownika z bazy RZO, ktory doprowadzil do utworzenia danej pozycji zamowienia.
        /// </summary>
        private int used = 0;
        /// <summary>
        /// Id uzytkownika z bazy RZO, ktory doprowadzil do utworzenia danej pozycji zamowienia.
        /// </summary>
        public int UzytIdRZO { get { return used; } set { used = value; } }

        /// <summary>
        /// Nazwa uzytkownika z bazy RZO, ktory doprowadzil do utworzenia danej pozycji zamowienia.
        /// </summary>
        private string unrzo;
        /// <summary>
        /// Nazwa uzytkownika z bazy RZO, ktory doprowadzil do utworzenia danej pozycji zamowienia.
        /// </summary>
        public string UzytNazwaRZO { get { return unrzo; } set { unrzo = value; } }

        /// <summary>
        /// Ilość sprzedazna - liczona w zaleznosci od srednich sprzedazy za xx miesiecy aktualny
        /// poziom stanu minimalnego
        /// </summary>
        private decimal iloscSprzedazna;
        /// <summary>
        /// Ilość sprzedazna - liczona w zaleznosci od srednich sprzedazy za xx miesiecy aktualny
        /// poziom stanu minimalnego
        /// </summary>
        public decimal IloscSprzedazna { get { return iloscSprzedazna; } set { iloscSprzedazna = value; } }
        

        #region Metody Usługowe


        /// <summary>
        /// Zapisuje (dodaje) nową pozycję zamówienia.
        /// </summary>
        public bool Zapisz(int nr_magazynu)
        {
            // Saves under the currently logged-in user (User.CurrentUser) in addition to
            // UzytIdRZO. A Status other than niezamówiony is saved as it stands.
            ZWZamowienie zwm = new ZWZamowienie();
            bool dodany = zwm.ZapiszPozycjeZamowienia(Art_id, nr_magazynu, Zam_id, IloscZamawiana, Cena, (int)Status, Zrodlo, User.CurrentUser.Uzyt_id, Uwagi, UzytIdRZO);
            return dodany;
        }

        /// <summary>
        /// Dokonuje edycji pozycji zamówienia. Uwzględnia potwierdzenia, tzn. łącznie z rezerwacją towaru.
        /// </summary>
        /// <param name="ilosc_zam">Nowa zamawiana ilość</param>
        /// <param name="ilosc_potw">Nowa potwierdzona ilość</param>
        /// <param name="nr_magazynu">Numer magazynu</param>
        /// <param name="status_old">Poprzedni status pozycji zamówienia</param>
        public bool Edytuj(decimal ilosc_zam, decimal ilosc_potw, int nr_magazynu, STATUS status_old)
        {
            ZWZamowienie zwm = new ZWZamowienie();
            // Passes the quantities given as arguments, not the object's IloscZamawiana. The
            // object's quantity fields are not updated here, only Uwagi is taken from the object.
            bool edytowano = zwm.EdytujPozycjeZamowienia(Art_id, nr_magazynu, Poz_id, Zam_id, ilosc_zam, ilosc_potw, (int)status_old, Uwagi);
            return edytowano;
        }

        public void ZapiszZastepnikArtykulNaPozycji(CLArtykul art)
        {            
            // The database is written first. If that call throws, the substitute fields on this
            // object keep their old values.
            ZWZamowienie zwz = new ZWZamowienie();
            zwz.ZapiszZastepnikArtykulNaPozycji(art.Art_id, poz_id);
            Zastepnik_id = art.Art_id;
            Zastepnik_prefiks = art.Prefiks;
            Zastepnik_indeks = art.Indeks;
        }

        /// <summary>
        /// Usuwa pozycję zamówienia
        /// </summary>
        public bool Usun(int zam_id, int nr_Magazynu)
        {
            ZWZamowienie zwm = new ZWZamowienie();
            // Uses the object's own Zam_id, IloscZamawiana and Cena rather than the zam_id
            // argument.
            bool edytowano = zwm.UsunPozycjeZamowienia(Art_id, nr_Magazynu, Poz_id, Zam_id, IloscZamawiana, Cena);
            return edytowano;
        }

        /// <summary>
        /// Zwraca wszystkie pozycje zamówienia z danego zamówienia identyfikowanego przez id_zamowienia
        /// </summary>
        public static DataTable ZwrocPozycjeZamowienia(int zam_id)
        {
            DataTable dt = new ZWZamowienie().ZwrocPozycjeZamowienia(zam_id);
            return dt;
        }

        /// <summary>
        /// Aktualizuje status swojej pozycji zamówienia
        /// </summary>
        public void AktualizujStatusPozycji(int nr_Magazynu)
        {
            ZWZamowienie zwz = new ZWZamowienie();
            // Sends the current Status, so it must be set on the object before this call.
            zwz.AktualizujStatusPozycji(Poz_id, Art_id, nr_Magazynu, (int)Status);
        }

        /// <summary>
        /// Same call as EdytujZamowionePozycje, except that the price and the added ordered
        /// quantity come from the object's CenaZakupu and IloscZamowiona.
        /// </summary>
        internal void EdytujStatusZamowionejPozycji(int _NrMagazynu, CLPozycjaZamowienia.STATUS _StatusOld)
        {
            ZWZamowienie zwz = new ZWZamowienie();
            // The cast to int truncates IloscZamowionaMP, so 2.7 is sent as 2.
            zwz.EdytujZamowionePozycje(Poz_id, Art_id, _NrMagazynu, Zam_id, CenaZakupu, IloscZamowiona, IloscZamawiana, (int)_StatusOld, (int)IloscZamowionaMP, Uwagi);
        }

        /// <summary>
        /// Zmieniają CenaZakupu i Status, odpowiednio na wartości przekazane jako argumenty, oraz modyfikuje
        /// ilosc IloscZamowiona w magazynie
        /// </summary>
        /// <param name="cena_zakupu">Nowa wartość pola CenaZakupu</param>
        /// <param name="ilosc_zamowiona">Ilość dodana do ogólnej zamawianej ilości tego samego artykułu w magazynie</param>
        /// <param name="status_old">Poprzedni stan użyty przy wyszukiwaniu w bazie PlusB do pobrania pozostałych danych takich jak
        /// IDobiektu med_ArtMag Primary key for med_obie specyfic keys (med_obie.KlasaOb_id = 9). To z kolei użyte jest do
        /// uaktualnienia ilości z zamówieniach lokalnie w bazie RZO, w tabelach Towar i TowToMag</param>
        public void EdytujZamowionePozycje(decimal cena_zakupu, decimal ilosc_zamowiona, int nr_magazynu, STATUS status_old)
        {
            ZWZamowienie zwz = new ZWZamowienie();
            // IloscZamowionaMP is truncated to an int here too, so 2.7 becomes 2.
            zwz.EdytujZamowionePozycje(Poz_id, Art_id, nr_magazynu, Zam_id, cena_zakupu, ilosc_zamowiona, IloscZamawiana, (int)status_old, (int)IloscZamowionaMP, Uwagi);
        }



        /// <summary>
        /// Queries a supplier's web service for stock and price of the given articles. It returns a
        /// response with Autoryzacja false when authorization fails, and throws when the service
        /// reports an error.
        /// </summary>
        public static CLOdpowiedz ZwrocStanCene(CLDostawcaOnLine DostOnLine, string[] cyvedor, int dostnumery_id)
        {
            // The default result is authorized, with no error and an empty list. It is always
            // replaced by one of the two calls below.
            StanCenaZamowienieOdpowiedz wynik = new StanCenaZamowienieOdpowiedz
            {
                Autoryzacja = true,
                Blokada = string.Empty,
                Blad = String.Empty,
                ListaStanCenaZam = new StanCenaZamowienie[0],
            };

            // A supplier with GP "NIE" is replaced by the main branch supplier. The checks below
            // then use the replacement's GP and MPF.
            if (DostOnLine.GP == "NIE") DostOnLine = CLDostawcaOnLine.ZwrocDostawceMPFGlownaFilia();

            string polaczenie = string.Empty;
            // A positive dostnumery_id picks that specific set of numbers. Zero or a negative
            // value falls back to the supplier's main numbers.
            if (dostnumery_id > 0)
            {
                polaczenie = DostOnLine.Numery.ZwrocNumery(dostnumery_id);
            }
            else
            {
                polaczenie = DostOnLine.Numery.ZwrocGlowneNumery();
            }
            // The numbers string must split on " / " (as CLDostOnLineNumery joins it) into at least
            // three parts, or indexing below throws IndexOutOfRangeException.
            string[] czesciPolaczenia = polaczenie.Split(new[] { " / " }, StringSplitOptions.None);

            // Either flag set to "NIE" selects the MP client; only when both are something else is
            // the PB client used.
            if (DostOnLine.MPF == "NIE" || DostOnLine.GP == "NIE")
            {
                CLDostZamStanCenaMP DostZamStanCena = new CLDostZamStanCenaMP(DostOnLine.WS1, DostOnLine.WS2, czesciPolaczenia[0], czesciPolaczenia[1], czesciPolaczenia[2]);
                wynik = DostZamStanCena.ZwrocStanCeny(cyvedor);
            }
            else
            {
                CLDostZamStanCenaPB DostZamStanCena = new CLDostZamStanCenaPB(DostOnLine.WS1, DostOnLine.WS2, czesciPolaczenia[0], czesciPolaczenia[1], czesciPolaczenia[2]);
                wynik = DostZamStanCena.ZwrocStanCeny(cyvedor);
            }

            // The authorization check comes before the error check, so an unauthorized reply
            // returns quietly even if Blad is filled in.
            if (!wynik.Autoryzacja)
            {
                CLOdpowiedz OdpAutoryzacja = new CLOdpowiedz();
                OdpAutoryzacja.Autoryzacja = false;
                return OdpAutoryzacja;
            }

            // Any non-empty Blad is raised as a plain Exception with the service's message. The
            // caller must catch it.
            if (wynik.Blad != string.Empty)
                throw new Exception(wynik.Blad);

            CLOdpowiedz Odpowiedz = CLOdpowiedz.OdczytajOdpowiedzStanCena(wynik);

            return Odpowiedz;
        }

        #endregion
    }
}
