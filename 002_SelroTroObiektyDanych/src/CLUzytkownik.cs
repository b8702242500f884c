using System;
using System.Data;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Klasa do przechowywania informacji o uzytkowniku systemu
    /// </summary>
    public class User
    {
        #region Zmienne

        /// <summary>
        /// Okresla czy uzytkownik jest zalogowany 
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _zalogowany;
        /// <summary>
        /// Przechowuje nazwe komuputera, z ktorego uzytkownik jest zalogowany
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _zalogowanyPc;
        
        /// <summary>
        /// Kod kreskowy na opakowaniu identyfikujacy uzytkownika
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _kodKreskowy;

       
        /// <summary>
        /// Przechowuje czy uzytkownik dostaje raporty wierzytelnosci
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _raportWierz;
        /// <summary>
        /// Okresla czy raport wierzytelnosci dlojny jest skladac tylko z przeterminowanych pozycji
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _rw_TylkoPrzeterminowane;
        /// <summary>
        /// Dzien wyslania raportu wierzytelnosci
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _rw_dw;
        /// <summary>
        /// Temat raportu przychodzacego na skrzynke mailowa
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _rw_temat;

        /// <summary>
        /// Identyfikator uzytkownika
        /// </summary>
        private int _uzyt_id;
        /// <summary>
        /// Nazwisko i imie uzytkownika
        /// </summary>
        private string _nazwiskoImie;
        /// <summary>
        /// Login uzytkownika
        /// </summary>
        private string _login;
        /// <summary>
        /// Haslo uzytkownika
        /// </summary>
        private string _haslo;
        /// <summary>
        /// Nr profilu uzytkownika
        /// </summary>
        private int _nrProfilu;
        /// <summary>
        /// Okresla czy uzytkownik jest administratorem
        /// </summary>
        private bool _admin;
        /// <summary>
        /// Okresla czy uzytkownik jest zablokowany do uzytku
        /// </summary>
        private bool _blokada;
        /// <summary>
        /// Jezyk systemu dla uzytkownika
        /// </summary>
        private string _jezyk;
        /// <summary>
        /// Skrot literowy uzytkownika
        /// </summary>
        private string _skrot;
        /// <summary>
        /// Email uzytkownika
        /// </summary>
        private string _email;
        /// <summary>
        /// Telefon uzytkownika
        /// </summary>
        private string _telefon;
        /// <summary>
        /// Okresla czy uzytkownik otrzymuje powiadomienia email
        /// </summary>
        private bool _powiadomieniaEmail;
        /// <summary>
        /// Okresla czy uzytkownik otrzymuje powiadomienia sms
        /// </summary>
        private bool _powiadomieniaSMS;
        /// <summary>
        /// Okresla czy uzytkownik obsluguje kontrahentow
        /// </summary>
        private bool _obslugaKontrahenta;
        /// <summary>
        /// Okresla czy uzytkownik obsluguje artykuly
        /// </summary>
        private bool _obslugaArtykulu;
        /// <summary>
        /// Login uzytkownika do programu Windows
        /// </summary>
        private string _winLogin;
        /// <summary>
        /// Przechowuje prefiksy z uprawnieniami uzytkownika
        /// </summary>
        private List<string> _prefiksy;
        /// <summary>
        /// Przechowuje wybrane uprawnienia uzytkownika
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<string> _uprawnienia;

        /// <summary>
        /// Id filii, ktora ma byc wybrana jako domyslna
        /// </summary>
        private int _filia_id_domyslny;

        /// <summary>
        /// Id wpisu w tabeli z logowaniami użytkownika
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _log_id;

        /// <summary>
        /// unikalny idnetyfikator danego uzytkownika, inny dla kazdego uruchomienia
        /// </summary>
        private Guid _guid_uzytkownika;

        /// <summary>
        /// Aktualnie zalogowany uzytkownik
        /// </summary>
        public static User CurrentUser;

        #endregion

        #region Konstruktory

        public User()
        {

        }

        /// <summary>
        /// Tworzy instancje klasy User i wypelnia ja danymi wymienionymi w parametrach
        /// </summary>
        /// <param name="ID_Uzytkownika">ID uzytkownika w bazie danych</param>
        /// <param name="NazwiskoImie">Nazwisko i imie uzytkownika</param>
        /// <param name="Login">Login</param>
        /// <param name="Haslo">Haslo</param>
        /// <param name="NrProfilu">Nr profilu uzytkownika</param>
        /// <param name="Admin">Czy uzytkownik jest administratorem sytemu</param>
        /// <param name="Blokada">Czy uzytkownik jest zablokowany do uzytku</param>
        /// <param name="Jezyk">Jezyk systemu dla uzytkownika (PL, ENG...)</param>
        /// <param name="Skrot">Skrot literowy uzytkownika - nazwisko</param>
        /// <param name="Email">Email uzytkownika</param>
        /// <param name="Telefon">Telefon uzytkownika</param>
        /// <param name="PowiadomieniaEmail">Czy uzytkownik otrzymuje powiadomienia email</param>
        /// <param name="PowiadomieniaSMS">Czy uzytkownik otrzymuje powiadomienia sms</param>
        /// <param name="ObslugaKontrahenta">Czy uzytkownik obsluguje kontrahentow</param>
        /// <param name="ObslugaArtykulu">Czy uzytkownik obsluguje artykuly</param>
        /// <param name="WinLogin">Login uzytkownika do programu SelroTro Windows</param>
        /// <param name="raport_wierz">Czy uzytkownik dostaje raporty wierzytelnosci</param>
        /// <param name="tylko_przeterm">Czy raport wierzytelnosci ma zawierac wszystkie faktury czy tylko przeterminowane</param>
        /// <param name="rw_dw">Dzien wyslania rw</param>
        /// <param name="rw_temat">Temat rw</param>
        /// <param name="kodKreskowy">Kod kreskowy na opakowaniu identyfikujący uzytkownika</param>
        public User(int ID_Uzytkownika, string NazwiskoImie, string Login, string Haslo, int NrProfilu, bool Admin, bool Blokada, string Jezyk, string Skrot, string Email,
                                string Telefon, bool PowiadomieniaEmail, bool PowiadomieniaSMS, bool ObslugaKontrahenta, bool ObslugaArtykulu, string WinLogin, bool raport_wierz, bool tylko_przeterm, string rw_dw, string rw_temat, string kodKreskowy)
        {
            Uzyt_id = ID_Uzytkownika;
            this.NazwiskoImie = NazwiskoImie;
            this.Login = Login;
            this.Haslo = Haslo;
            this.NrProfilu = NrProfilu;
            this.Admin = Admin;
            this.Blokada = Blokada;
            this.Jezyk = Jezyk;
            this.Skrot = Skrot;
            this.Email = Email;
            this.Telefon = Telefon;
            this.PowiadomieniaEmail = PowiadomieniaEmail;
            this.PowiadomieniaSMS = PowiadomieniaSMS;
            this.ObslugaKontrahenta = ObslugaKontrahenta;
            this.ObslugaArtykulu = ObslugaArtykulu;
            this.WinLogin = WinLogin;
            this.RaportWierz = raport_wierz;
            this.RW_TylkoPrzeterminowane = tylko_przeterm;
            this.RW_DW = rw_dw;
            this.RW_Temat = rw_temat;
            this.KodKreskowy = kodKreskowy;
        }

        /// <summary>
        ///  Tworzy instancje klasy User jako aktualnego uzytkownika i wypelnia ja danymi z tabeli w parametrze
        /// </summary>
        /// <param name="dt">Tabela, o jednym wierszu, zawierajaca dane o uzytkowniku</param>
        public User(DataTable dt)
        {
            // Only the first row is read; an empty table throws here. This constructor fills the
            // static CurrentUser, not the instance being built, so the object returned by "new
            // User(dt)" itself stays empty and callers should read User.CurrentUser afterwards.
            DataRow dr = dt.Rows[0];
            CurrentUser = new User();
            // Int32.Parse throws if the column is DBNull or not numeric, so Uzyt_id,
            // Uzyt_NrProfilu and Filia_ID must always be filled in the row.
            CurrentUser.Uzyt_id = Int32.Parse(dr["Uzyt_id"].ToString());
            CurrentUser.NazwiskoImie = dr["NazwiskoImie"].ToString();
            CurrentUser.Login = dr["Uzyt_Login"].ToString();
            CurrentUser.Haslo = dr["Uzyt_Haslo"].ToString();
            CurrentUser.NrProfilu = Int32.Parse(dr["Uzyt_NrProfilu"].ToString());
            // Flags are stored as "T"/"N" text; any value other than exactly "T", including DBNull
            // (which gives an empty string), reads as false.
            CurrentUser.Admin = dr["Uzyt_Admin"].ToString() == "T" ? true : false;
            CurrentUser.Blokada = dr["Uzyt_Blokada"].ToString() == "T" ? true : false;
            CurrentUser.Jezyk = dr["Uzyt_Jezyk"].ToString();
            CurrentUser.Skrot = dr["Skrot"].ToString();
            CurrentUser.Email = dr["Uzyt_Email"].ToString();
            CurrentUser.Telefon = dr["Uzyt_Telefon"].ToString();
            CurrentUser.PowiadomieniaEmail = dr["Uzyt_PowiadomieniaEmail"].ToString() == "T" ? true : false;
            CurrentUser.ObslugaKontrahenta = dr["Uzyt_ObslugaKontrahenta"].ToString() == "T" ? true : false;
            CurrentUser.ObslugaArtykulu = dr["Uzyt_ObslugaArtykulu"].ToString() == "T" ? true : false;
            CurrentUser.PowiadomieniaSMS = dr["Uzyt_PowiadomieniaSMS"].ToString() == "T" ? true : false;
            CurrentUser.WinLogin = dr["Uzyt_WinLogin"].ToString();
            CurrentUser.FiliaDomyslna_id = Int32.Parse(dr["Filia_ID"].ToString());
            // The default branch becomes the currently selected branch at login, so the permission
            // codes loaded below are those of that branch. Changing this order would load
            // permissions for whatever branch was selected before.
            SelroTro.Ogolne.CLOgolne.AktualnieWybranaFilia = CurrentUser.FiliaDomyslna_id; 

            CurrentUser.RaportWierz = dr["Uzyt_RaportWierz"].ToString() == "T" ? true : false;
            CurrentUser.RW_DW = dr["Uzyt_RW_DW"].ToString();
            CurrentUser.RW_Temat = dr["Uzyt_RW_Temat"].ToString();
            CurrentUser.RW_TylkoPrzeterminowane = dr["Uzyt_RW_TylkoPrzeterminowane"].ToString() == "T" ? true : false;
            CurrentUser.KodKreskowy = dr["Uzyt_KodKreskowy"].ToString();

            SelroTro.Zwrotnica.ZWUprawnienia uprawnienia = new SelroTro.Zwrotnica.ZWUprawnienia();
            List<string> list = new List<string>();
            // Permission codes depend on user id, profile number and the selected branch, so they
            // must be reloaded whenever the branch changes (see
            // PrzeladujUprawnieniaAktualnieWybranejFilii).
            list.AddRange(uprawnienia.ZwrocKodyUprawnien(CurrentUser._uzyt_id, CurrentUser._nrProfilu, SelroTro.Ogolne.CLOgolne.AktualnieWybranaFilia));
            // Written to the field directly because the Uprawnienia property is private; without
            // this list SprawdzDostep would throw for non-admin users.
            CurrentUser._uprawnienia = list;
            list = new List<string>();
            // Prefixes are fetched by user id only, so they do not change with the selected
            // branch.
            list.AddRange(uprawnienia.ZwrocUprawnieniaPrefiks(CurrentUser._uzyt_id));
            CurrentUser.Prefiksy = list;
        }

        /// <summary>
        /// Tworzy instancje klasy User i wypelnia ja danymi z wiersza w tabeli w parametrze
        /// </summary>
        /// <param name="dr">Wiersz z tabeli, zawierajacej dane o uzytkowniku</param>
        public User(DataRow dr)
        {
            // Unlike the DataTable constructor, this one fills the instance itself and loads no
            // permissions or prefixes, so SprawdzDostep on such an object works only when Admin is
            // true.
            Uzyt_id = Int32.Parse(dr["Uzyt_id"].ToString());
            NazwiskoImie = dr["NazwiskoImie"].ToString();
            Login = dr["Uzyt_Login"].ToString();
            Haslo = dr["Uzyt_Haslo"].ToString();
            NrProfilu = Int32.Parse(dr["Uzyt_NrProfilu"].ToString());
            Admin = dr["Uzyt_Admin"].ToString() == "T" ? true : false;
            Blokada = dr["Uzyt_Blokada"].ToString() == "T" ? true : false;
            Jezyk = dr["Uzyt_Jezyk"].ToString();
            Skrot = dr["Skrot"].ToString();
            Email = dr["Uzyt_Email"].ToString();
            Telefon = dr["Uzyt_Telefon"].ToString();
            PowiadomieniaEmail = dr["Uzyt_PowiadomieniaEmail"].ToString() == "T" ? true : false;
            ObslugaKontrahenta = dr["Uzyt_ObslugaKontrahenta"].ToString() == "T" ? true : false;
            ObslugaArtykulu = dr["Uzyt_ObslugaArtykulu"].ToString() == "T" ? true : false;
            PowiadomieniaSMS = dr["Uzyt_PowiadomieniaSMS"].ToString() == "T" ? true : false;
            WinLogin = dr["Uzyt_WinLogin"].ToString();
            FiliaDomyslna_id = Int32.Parse(dr["Filia_ID"].ToString());

            RaportWierz = dr["Uzyt_RaportWierz"].ToString() == "T" ? true : false;
            RW_DW = dr["Uzyt_RW_DW"].ToString();
            RW_Temat = dr["Uzyt_RW_Temat"].ToString();
            RW_TylkoPrzeterminowane = dr["Uzyt_RW_TylkoPrzeterminowane"].ToString() == "T" ? true : false;
            KodKreskowy = dr["Uzyt_KodKreskowy"].ToString();


            // A non-null Tylko_Login column marks an active login and holds the computer name it
            // came from; the row must contain this column or the indexer throws.
            Zalogowany = false;
            if (!dr.IsNull("Tylko_Login"))
            {
                Zalogowany = true;
                Zalogowany_PC = dr["Tylko_Login"].ToString();
            }
        }

        /// <summary>
        /// Tworzy instancję klasy User, gdy jest administratorem
        /// </summary>
        /// <param name="admin">Czy uzytkownik jest administratorem</param>
        public User(bool admin) 
        {
            // Id 0 is used for this admin-only object; it is not the id 2 that SuperAdmin and
            // UzytIdLubAdmin treat specially.
            Uzyt_id = 0;
            Admin = admin;
        }

        #endregion

        #region Wlasnosci

        /// <summary>
        /// ID uzytkownika w bazie danych
        /// </summary>
        public int Uzyt_id
        {
            get { return _uzyt_id; }
            set { _uzyt_id = value; }
        }

        /// <summary>
        /// Nazwisko i imie uzytkownika
        /// </summary>
        public string NazwiskoImie
        {
            get { return _nazwiskoImie; }
            set { _nazwiskoImie = value; }
        }

        /// <summary>
        /// Login uzytkownika
        /// </summary>
        public string Login
        {
            get { return _login; }
            set { _login = value; }
        }

        /// <summary>
        /// Haslo uzytkownika
        /// </summary>
        public string Haslo
        {
            get { return _haslo; }
            set { _haslo = value; }
        }

        /// <summary>
        /// Nr profilu uzytkownika
        /// </summary>
        public int NrProfilu
        {
            get { return _nrProfilu; }
            set { _nrProfilu = value; }
        }

        /// <summary>
        /// Okresla czy uzytkownik jest administratorem sytemu
        /// </summary>
        public bool Admin
        {
            get { return _admin; }
            set { _admin = value; }
        }

        /// <summary>
        /// Okresla czy uzytkownik jest zablokowany do uzytku
        /// </summary>
        public bool Blokada
        {
            get { return _blokada; }
            set { _blokada = value; }
        }

        /// <summary>
        /// Jezyk systemu dla uzytkownika (PL, ENG...)
        /// </summary>
        public string Jezyk
        {
            get { return _jezyk; }
            set { _jezyk = value; }
        }

        /// <summary>
        /// Skrot literowy uzytkownika - nazwisko
        /// </summary>
        public string Skrot
        {
            get { return _skrot; }
            set { _skrot = value; }
        }

        /// <summary>
        /// Email uzytkownika
        /// </summary>
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        /// <summary>
        /// Telefon uzytkownika
        /// </summary>
        public string Telefon
        {
            get { return _telefon; }
            set { _telefon = value; }
        }

        /// <summary>
        /// Okresla czy uzytkownik otrzymuje powiadomienia email
        /// </summary>
        public bool PowiadomieniaEmail
        {
            get { return _powiadomieniaEmail; }
            set { _powiadomieniaEmail = value; }
        }

        /// <summary>
        /// Okresla czy uzytkownik otrzymuje powiadomienia sms
        /// </summary>
        public bool PowiadomieniaSMS
        {
            get { return _powiadomieniaSMS; }
            set { _powiadomieniaSMS = value; }
        }

        /// <summary>
        /// Okresla czy uzytkownik obsluguje kontrahentow
        /// </summary>
        public bool ObslugaKontrahenta
        {
            get { return _obslugaKontrahenta; }
            set { _obslugaKontrahenta = value; }
        }

        /// <summary>
        /// Okresla czy uzytkownik obsluguje artykuly
        /// </summary>
        public bool ObslugaArtykulu
        {
            get { return _obslugaArtykulu; }
            set { _obslugaArtykulu = value; }
        }


        /// <summary>
        /// Loginu uzytkownika do programu SelroTro Windows
        /// </summary>
        public string WinLogin
        {
            get { return _winLogin; }
            set { _winLogin = value; }
        }

        private List<string> Uprawnienia
        {
            get { return _uprawnienia; }
            set { _uprawnienia = value; }
        }

        /// <summary>
        /// Prefiksy dla tabel w bazie danych, przechowuje informacje o rodzajach uprawnien do danej funkcji w programie.
        /// </summary>
        public List<string> Prefiksy
        {
            get { return _prefiksy; }
            set { _prefiksy = value; }
        }

        /// <summary>
        /// Id filii wywietlanej domyslnie po zalogowanu
        /// </summary>
        public int FiliaDomyslna_id
        {
            get { return _filia_id_domyslny; }
            set { _filia_id_domyslny = value; }
        }

        /// <summary>
        /// Okresla czy uzytkownik jest zalogowany
        /// </summary>
        public bool Zalogowany
        {
            get { return _zalogowany; }
            set { _zalogowany = value; }
        }
        /// <summary>
        /// Przechowuje nazwe komuputera, z ktorego uzytkownik jest zalogowany
        /// </summary>
        public string Zalogowany_PC
        {
            get { return _zalogowanyPc; }
            set { _zalogowanyPc = value; }
        }

        /// <summary>
        /// Kod kreskowy na opakowaniu identyfikujący uzytkownika
        /// </summary>
        public string KodKreskowy
        {
            get { return _kodKreskowy; }
            set { _kodKreskowy = value; }
        }

        /// <summary>
        /// Stwierdza czy uzytkownik jest superadministratorem 
        /// </summary>
        public bool SuperAdmin
        {
            get
            {
                // Only the account with database id 2 counts as super administrator; the Admin
                // flag plays no part here.
                if (this.Uzyt_id == 2)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Zwraca ID zalogowanego uzytkownika, lub ID admina, gdy uzytkownik ma uprawnienia administratora
        /// </summary>
        public int UzytIdLubAdmin
        {
            // Any admin is mapped to id 2, the same id SuperAdmin checks, so admins share that
            // account's identity wherever this value is used. Example: Admin = true, Uzyt_id = 15
            // gives 2; Admin = false gives 15.
            get { return (this.Admin == true ? 2 : this.Uzyt_id); }
        }
        /// <summary>
        /// Przechowuje czy uzytkownik dostaje raporty wierzytelnosci
        /// </summary>
        public bool RaportWierz
        {
            get { return _raportWierz; }
            set { _raportWierz = value; }
        }

        /// <summary>
        /// Okresla czy raport wierzytelnosci dlojny jest skladac tylko z przeterminowanych pozycji
        /// </summary>
        public bool RW_TylkoPrzeterminowane
        {
            get { return _rw_TylkoPrzeterminowane; }
            set { _rw_TylkoPrzeterminowane = value; }
        }
        /// <summary>
        /// Dzien wyslania raportu wierzytelnosci
        /// </summary>
        public string RW_DW
        {
            get { return _rw_dw; }
            set { _rw_dw = value; }
        }
        /// <summary>
        /// Temat raportu przychodzacego na skrzynke mailowa
        /// </summary>
        public string RW_Temat
        {
            get { return _rw_temat; }
            set { _rw_temat = value; }
        }

        /// <summary>
        /// Id wpisu w tabeli z logowaniami użytkownika
        /// </summary>
        public int Log_id
        {
            get { return _log_id; }
            set { _log_id = value; }
        }

        /// <summary>
        /// Unikalny idnetyfikator danego uzytkownika, inny dla kazdego uruchomienia.
        /// </summary>
        public Guid Guid
        {
            get { return _guid_uzytkownika; }
            set { _guid_uzytkownika = value; }
        }
        #endregion

        #region Metody
        /// <summary>
        /// Sprawdza czy uzytkownik posiada prawo do danej funkcji
        /// </summary>
        /// <param name="kod">Unikalny kod uprawnienia</param>
        /// <returns>Zwraca prawde lub falsz</returns>
        public bool SprawdzDostep(string kod)
        {
            // Admins pass every check without consulting the permission list, which may then be
            // null.
            if (Admin)
                return true;
            // The check is an exact, case-sensitive match against the codes loaded for the branch
            // selected at load or reload time.
            bool yes = this.Uprawnienia.Contains(kod);
            return yes;
        }

        /// <summary>
        /// Zapisuje uzytkownika w bazie danych
        /// </summary>
        /// <returns>Zwraca 'o' w gdy wporwadzenie danych nie powiodlo sie, wpp. 'n'</returns>
        public char ZapiszUzytkownika()
        {
            // Each entry ends with ", " so the service can receive the entries as one change
            // description; the password is always written as *** so it never reaches the log.
            List<string> log = new List<string>();
            log.Add("NazwiskoImie: " + this.NazwiskoImie + ", ");
            log.Add("Login: " + this.Login + ", ");
            log.Add("Haslo: ***, ");
            log.Add("NrProfilu: " + this.NrProfilu + ", ");
            if (this.Admin)
                log.Add("Admin(T), ");
            else
                log.Add("Admin(N), ");
            if (this.Blokada)
                log.Add("Blokada(T), ");
            else
                log.Add("Blokada(N), ");
            log.Add("Jezyk: " + this.Jezyk + ", ");
            log.Add("Skrot: " + this.Skrot + ", ");
            log.Add("Email: " + this.Email + ", ");
            log.Add("Tel: " + this.Telefon + ", ");
            if (this.PowiadomieniaEmail)
                log.Add("PowiadomieniaEmail(T), ");
            else
                log.Add("PowiadomieniaEmail(N), ");
            if (this.PowiadomieniaSMS)
                log.Add("PowiadomieniaSMS(T), ");
            else
                log.Add("PowiadomieniaSMS(N), ");
            if (this.ObslugaKontrahenta)
                log.Add("Obsługa kontrahenta(T), ");
            else
                log.Add("Obsługa kontrahenta(N), ");
            if (this.ObslugaArtykulu)
                log.Add("Obsługa artykułu(T), ");
            else
                log.Add("Obsługa artykułu(N), ");
            log.Add("WinLogin: " + this.WinLogin + ", ");

            if (this.RaportWierz)
                log.Add("RaportWierz: (T), ");
            else
                log.Add("RaportWierz: (N), ");
            if (this.RW_TylkoPrzeterminowane)
                log.Add("RaportWierzTylkoPizdyBurak: (T), ");
            else
                log.Add("RaportWierzTylkoPizdyBurak: (N), ");
            log.Add("DzienWyslania: " + this.RW_DW + ", ");
            log.Add("TematRW: " + this.RW_Temat + ", ");

            // The list always has entries at this point, so this early 'o' return is never taken.
            if (log.Count == 0)
                return 'o';

            SelroTro.Zwrotnica.UserService w = new SelroTro.Zwrotnica.UserService();
            // The id is passed by ref so the service can write back the id assigned to the new
            // user into _uzyt_id.
            return w.ZapiszUzytkownika(log.ToArray(), this.Login, this.Haslo, ref this._uzyt_id);
        }

        /// <summary>
        /// Edytuje danego uzytkownika w bazie danych
        /// </summary>
        /// <param name="UzytkownikEdytowany">Klasa reprezentujaca uzytkownika przed edycja na wypadek pomylki</param>
        /// <returns></returns>
        public char EdytujUzytkownika(User UzytkownikEdytowany)
        {
            // "this" holds the values before the edit and the argument holds the new ones, so each
            // entry reads old->new; the save uses the argument's id, login and password.
            List<string> log = new List<string>();
            bool zalogujPonownie = false;
            if (this.NazwiskoImie != UzytkownikEdytowany.NazwiskoImie)
                log.Add("NazwiskoImie: " + this.NazwiskoImie + "->" + UzytkownikEdytowany.NazwiskoImie);
            if (this.Login != UzytkownikEdytowany.Login)
            {
                log.Add("Login: " + this.Login + "->" + UzytkownikEdytowany.Login);
                // A change of login or password sets the flag that is passed to the service as the
                // re-login request.
                zalogujPonownie = true;
            }
            if (this.Haslo != UzytkownikEdytowany.Haslo)
            {
                // Only the fact of a password change is logged, never its value.
                log.Add("Haslo: ***->***");
                zalogujPonownie = true;
            }
            if (this.NrProfilu != UzytkownikEdytowany.NrProfilu)
                log.Add("NrProfilu: " + this.NrProfilu + "->" + UzytkownikEdytowany.NrProfilu);
            if (this.Admin != UzytkownikEdytowany.Admin)
                log.Add("Admin: " + (this.Admin ? "T" : "N") + "->" + UzytkownikEdytowany.Admin.ToString());
            if (this.Blokada != UzytkownikEdytowany.Blokada)
                log.Add("Blokada: " + (this.Blokada ? "T" : "N") + "->" + UzytkownikEdytowany.Blokada.ToString());
            if (this.Jezyk != UzytkownikEdytowany.Jezyk)
                log.Add("Jezyk: " + this.Jezyk + "->" + UzytkownikEdytowany.Jezyk);
            if (this.Skrot != UzytkownikEdytowany.Skrot)
                log.Add("Skrot: " + this.Skrot + "->" + UzytkownikEdytowany.Skrot);
            if (this.Email != UzytkownikEdytowany.Email)
                log.Add("Email: " + this.Email + "->" + UzytkownikEdytowany.Email);
            if (this.Telefon != UzytkownikEdytowany.Telefon)
                log.Add("Tel: " + this.Telefon + "->" + UzytkownikEdytowany.Telefon);
            if (this.PowiadomieniaEmail != UzytkownikEdytowany.PowiadomieniaEmail)
                log.Add("PowiadomieniaEmail: " + (this.PowiadomieniaEmail ? "T" : "N") + "->" + UzytkownikEdytowany.PowiadomieniaEmail.ToString());
            if (this.PowiadomieniaSMS != UzytkownikEdytowany.PowiadomieniaSMS)
                log.Add("PowiadomieniaSMS: " + (this.PowiadomieniaSMS ? "T" : "N") + "->" + UzytkownikEdytowany.PowiadomieniaSMS.ToString());
            if (this.ObslugaKontrahenta != UzytkownikEdytowany.ObslugaKontrahenta)
                log.Add("Obsługa kontrahenta: " + (this.ObslugaKontrahenta ? "T" : "N") + "->" + UzytkownikEdytowany.ObslugaKontrahenta.ToString());
            if (this.ObslugaArtykulu != UzytkownikEdytowany.ObslugaArtykulu)
                log.Add("Obsługa artykułu: " + (this.ObslugaArtykulu ? "T" : "N") + "->" + UzytkownikEdytowany.ObslugaArtykulu.ToString());
            if (this.WinLogin != UzytkownikEdytowany.WinLogin)
                log.Add("WinLogin: " + this.WinLogin + "->" + UzytkownikEdytowany.WinLogin);
            if (this.RaportWierz != UzytkownikEdytowany.RaportWierz)
                log.Add("RaportWierz: " + (this.RaportWierz ? "T" : "N") + "->" + UzytkownikEdytowany.RaportWierz.ToString());
            if (this.RW_DW != UzytkownikEdytowany.RW_DW)
                log.Add("DzienWyslania: " + this.RW_DW + "->" + UzytkownikEdytowany.RW_DW);
            if (this.RW_Temat != UzytkownikEdytowany.RW_Temat)
                log.Add("TematRW: " + this.RW_Temat + "->" + UzytkownikEdytowany.RW_Temat);
            if (this.RW_TylkoPrzeterminowane != UzytkownikEdytowany.RW_TylkoPrzeterminowane)
                log.Add("RaportWierzTylkoBoBurak: " + (this.RW_TylkoPrzeterminowane ? "T" : "N") + "->" + UzytkownikEdytowany.RW_TylkoPrzeterminowane.ToString());
            // Unlike the other entries, the barcode entry holds only the new value.
            if (this.KodKreskowy != UzytkownikEdytowany.KodKreskowy)
                log.Add("Kod kreskowy: " + UzytkownikEdytowany.KodKreskowy);

            // With no differences the service is not called and 'o' is returned.
            if (log.Count == 0)
                return 'o';

            SelroTro.Zwrotnica.UserService w = new SelroTro.Zwrotnica.UserService();
            return w.AktualizujUzytkownika(log.ToArray(), UzytkownikEdytowany.Uzyt_id, UzytkownikEdytowany.Login, UzytkownikEdytowany.Haslo, zalogujPonownie);
        }

        /// <summary>
        /// Pobiera z bazy danych uzytkownika o danym ID
        /// </summary>
        /// <param name="uzyt_id">ID uzytkownika, ktorego chcemy uzyskac  w bazie danych</param>
        /// <returns>Klasa User uzupełniona o informacje z bazy danych</returns>
        public static User ZwrocUzytkownika(int uzyt_id)
        {
            SelroTro.Zwrotnica.UserService w = new SelroTro.Zwrotnica.UserService();
            DataTable dt = w.ZwrocUzytkownika(uzyt_id);
            // Takes the first row without checking the count; an unknown id gives an empty table
            // and this throws. The result has no permissions loaded.
            User uzyt = new User(dt.Rows[0]);

            return uzyt;
        }

        /// <summary>
        /// Sprawdza uprawnienia użytkownika do odczytu danych na wskazanej filii. Pomija konieczność posiadania uprawnień do edycji danej operacji. Obecnie zwraca:
        /// 'A' - Admin
        /// 'W' - zapis na wybranej filii
        /// 'O' - odczyt na wybranej filii
        /// 'B' - brak uprawnienia do odczytu wlasciwego 
        /// </summary>
        /// <param name="filia_id">Id filii, do której uprawnienia chcemy sprawdzić</param>
        /// <returns>Zwraca char z uprawnieniem na sprawdzonej filii</returns>
        public char ZwrocUprawnienieDoFilii(int filia_id)
        {
            // The dictionary comes from the branch list; a branch missing from it is treated as no
            // access ('B').
            Dictionary<int, CLFilia> filie = CLListaFilii.ZwrocSlownikIdFilia(false);
            if (!filie.ContainsKey(filia_id))
                return 'B';
            CLFilia f = filie[filia_id];
            // Only the first character of the branch permission string is returned, so the string
            // must not be empty.
            return f.Uprawnienie[0];
        }

        /// <summary>
        /// Odblokowuje użytkownika
        /// </summary>
        public void OdblokujUzytkownika()
        {
            SelroTro.Zwrotnica.UserService w = new SelroTro.Zwrotnica.UserService();
            // Unlocking means removing the user's login entry; Blokada is not changed by this
            // call.
            w.UsunLogowanieUzytkownika(this.Uzyt_id);
        }

        /// <summary>
        /// Metoda przeladowujaca uprawnienia aktualnego uzytkownika dla aktualnie wybranej filii.
        /// </summary>
        public void PrzeladujUprawnieniaAktualnieWybranejFilii()
        {
            SelroTro.Zwrotnica.ZWUprawnienia uprawnienia = new SelroTro.Zwrotnica.ZWUprawnienia();
            List<string> list = new List<string>();
            // Works on CurrentUser regardless of which instance it is called on; call it after
            // changing CLOgolne.AktualnieWybranaFilia so SprawdzDostep reflects the new branch.
            list.AddRange(uprawnienia.ZwrocKodyUprawnien(CurrentUser._uzyt_id, CurrentUser._nrProfilu, SelroTro.Ogolne.CLOgolne.AktualnieWybranaFilia));
            CurrentUser._uprawnienia = list;
        }

        /// <summary>
        /// Metoda wyszukujące filie na których danemu użytkownikowi pozwala się wykonać daną operację
        /// </summary>
        /// <param name="kodUprawnienia">Kod uprawnienia w bazie danych</param>
        /// <returns>Lista filii (id filii - nazwa filii) na których użytkownik posiada uprawnienie do danej operacji</returns>
        public static Dictionary<int, string> ZwrocFilieZUprawnieniem(string kodUprawnienia)
        {
            Dictionary<int, string> filie = CLListaFilii.GetFilieWithPermission(kodUprawnienia);
            return filie;
        }

        #endregion

        #region ENUM

        /// <summary>
        /// Określa tryb edycji obiektu
        /// </summary>
        public enum Tryb
        { 
            Dodaj,

            Edycja,

            Podglad
        }
        #endregion
    }

    /// <summary>
    /// Warehouse user holding only an id and a name; the static field holds the one currently in
    /// use.
    /// </summary>
    public class CLUzytkownikMagazynowy
    {
        #region Zmienne

        private int _mag_uzyt_id;
        private string _nazwiskoImie;

        public static CLUzytkownikMagazynowy UzytkownikMagazynowy;

        #endregion

        #region Konstruktory

        public CLUzytkownikMagazynowy(int _mag_uzyt_id, string _nazwiskoImie)
        {
            this._mag_uzyt_id = _mag_uzyt_id;
            this._nazwiskoImie = _nazwiskoImie;
        }

        /// <summary>
        /// A warehouse user built from a system user always gets id 0, and admins get " (ADMIN)"
        /// appended to the name for display.
        /// </summary>
        public CLUzytkownikMagazynowy(User uzyt)
        {
            this._mag_uzyt_id = 0;
            this._nazwiskoImie = uzyt.NazwiskoImie;
            if (uzyt.Admin)
                this._nazwiskoImie += " (ADMIN)";
        }

        #endregion

        #region Propercje

        public int Mag_Uzyt_id
        {
            get { return _mag_uzyt_id; }
            set { _mag_uzyt_id = value; }
        }

        public string NazwiskoImie
        {
            get { return _nazwiskoImie; }
            set { _nazwiskoImie = value; }
        }

        #endregion
    }

    /// <summary>
    /// Obsluga walut
    /// </summary>
    public class CLWaluta
    {
        #region Zmienne
        
        private int _nrWaluty;
        private bool _aktywna;
        private string _symbol;
        private string _panstwo;

        /// <summary>
        /// A currency is not the default unless a database row marks it with "T".
        /// </summary>
        private bool _domyslna = false;

        #endregion

        #region Konstruktory

        /// <summary>
        /// Konstruktor CLWALUTA tworzy nam pojedyncza instancje z danymi o walucie wziete z bazy danych.
        /// </summary>
        /// <param name="dr">Wiersz z danymi waluty</param>
        public CLWaluta(DataRow dr)
        {
            // Wal_ID must be numeric and non-null or Int32.Parse throws; flags are "T"/"N" text as
            // for users.
            this._nrWaluty = Int32.Parse(dr["Wal_ID"].ToString());
            this._aktywna = dr["Wal_Aktywna"].ToString() == "T" ? true : false;
            this._symbol = dr["Wal_Symbol"].ToString();
            this._panstwo = dr["Wal_Panstwo"].ToString();
            this._domyslna = dr["Wal_Domyslna"].ToString() == "T" ? true : false;
        }

        /// <summary>
        /// Konstruktor CLWALUTA tworzy nam pojedyncza instancje z jedna walutą
        /// </summary>
        /// <param name="_Symbol">Symbol waluty np. PLN</param>
        /// <param name="_Panstwo">Państwo stosujące jego walutę np. Polska</param>
        /// <param name="_Aktywna">Czy waluta jest do uzytku w firmie</param>
        public CLWaluta(string _Symbol, string _Panstwo, bool _Aktywna)
        {
            this._symbol = _Symbol;
            this._panstwo = _Panstwo;
            this._aktywna = _Aktywna;
            this._domyslna = false;
        }
        #endregion

        #region Propercje
        /// <summary>
        /// Numer waluty z bazy danych
        /// </summary>
        public int NrWaluty
        {
            get { return _nrWaluty; }
            set { _nrWaluty = value; }
        }

        /// <summary>
        /// Zwraca informacje czy dana waluta jest do uzytku
        /// </summary>
        public bool Aktywna
        {
            get { return _aktywna; }
            set { _aktywna = value; }
        }
        /// <summary>
        /// Zwraca informacje czy dana waluta jest do uzytku
        /// </summary>
        public char AktywnaChar
        {
            // Gives the flag back in the "T"/"N" form used by the database columns.
            get { return _aktywna == true ? 'T' : 'N'; }
        }
        
        /// <summary>
        /// Zwraca Symbol Waluty
        /// </summary>
        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        /// <summary>
        /// Zwraca Panstwo w ktorym jest stosowane te waluta
        /// </summary>
        public string Panstwo
        {
            get { return _panstwo; }
            set { _panstwo = value; }
        }
        
        /// <summary>
        /// Zwraca informacje czy dana waluta jest domyslna
        /// </summary>
        public bool Domyslna
        {
            get { return _domyslna; }
            set { _domyslna = value; }
        }
        /// <summary>
        /// Zwraca informacje czy dana waluta jest domyslna
        /// </summary>
        public char DomyslnaChar
        {
            get { return _domyslna == true ? 'T' : 'N'; }
        }
        #endregion

    }

    /// <summary>
    /// Obiekt reprezentujący wersje terminalowych lub pokrewnych programów przy logowaniu
    /// </summary>
    public class CLWersjaTerminal
    {
        #region Zmienne

        /// <summary>
        /// Id wersji z bazy
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int _wersjaId;
        /// <summary>
        /// Nazwa aplikacji
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _aplikacja;
        /// <summary>
        /// Nr wersji
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _nrWersji;
        /// <summary>
        /// Sciezka do folderu z wersja i instalacja
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _sciezkaDoWersji;
        /// <summary>
        /// Data publikacji wersji
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        DateTime _dataWersji;
        /// <summary>
        /// Czy wersja została przerzucona do folderu roboczego
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _zaktualizowano;
        #endregion

        #region Konstruktory

        /// <summary>
        /// Tworzy instancję klasy CLWersjaTerminal
        /// </summary>
        public CLWersjaTerminal()
        {
        }

        /// <summary>
        /// Expects at least six fields separated by '|' in this order: id, application, version
        /// number, path, date, updated flag. Fewer fields throw IndexOutOfRangeException; a bad id
        /// or date throws a FormatException, and the date is parsed with the current culture.
        /// </summary>
        public CLWersjaTerminal(string wierszDanych)
        {
            string[] dane = wierszDanych.Split('|');
            WersjaId = Convert.ToInt32(dane[0]);
            Aplikacja = dane[1];
            NrWersji = dane[2];
            SciezkaDoWersji = dane[3];
            DataWersji = Convert.ToDateTime(dane[4]);
            Zaktualizowano = dane[5];
        }
        #endregion

        #region Właściwości

        /// <summary>
        /// Id wersji z bazy
        /// </summary>
        public int WersjaId
        {
            get { return _wersjaId; }
            set { _wersjaId = value; }
        }
        /// <summary>
        /// Nazwa aplikacji
        /// </summary>
        public string Aplikacja
        {
            get { return _aplikacja; }
            set { _aplikacja = value; }
        }
        /// <summary>
        /// Nr wersji
        /// </summary>
        public string NrWersji
        {
            get { return _nrWersji; }
            set { _nrWersji = value; }
        }
        /// <summary>
        /// Sciezka do folderu z wersja i instalacja
        /// </summary>
        public string SciezkaDoWersji
        {
            get { return _sciezkaDoWersji; }
            set { _sciezkaDoWersji = value; }
        }
        /// <summary>
        /// Data publikacji wersji
        /// </summary>
        public DateTime DataWersji
        {
            get { return _dataWersji; }
            set { _dataWersji = value; }
        }
        /// <summary>
        /// Czy wersja została przerzucona do folderu roboczego
        /// </summary>
        public string Zaktualizowano
        {
            get { return _zaktualizowano; }
            set { _zaktualizowano = value; }
        }
        #endregion
    }
}
