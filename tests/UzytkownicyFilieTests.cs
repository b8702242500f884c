/*
 * Saves, reads and edits users, branches and warehouses, checks rights per branch and branch
 * access levels, and checks the user and right dictionaries. Several static values change along
 * the way: the current user, the selected branch and CLListaFilii's private branch list. Each test
 * instance stores them in its fields and puts them back in Dispose. Names and logins carry a
 * random marker, so each test's rows can be picked out from those of other runs.
 */
using System;
using System.Linq;
using System.Reflection;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using Xunit;

namespace SelroTro.Tests
{
    /// <summary>
    /// Users, rights, branches and warehouses through User, MenuAction, CLListaFilii, CLFilia,
    /// CLMagazyn and the caches. The current user, the selected branch and the branch cache are
    /// restored afterwards.
    /// </summary>
    [Collection("StanGlobalny")]
    public class UzytkownicyFilieTests : IDisposable
    {
        /// <summary>
        /// Reflection handle on CLListaFilii's private static _LF, taken once for the class.
        /// </summary>
        private static readonly FieldInfo listaFilii = typeof(CLListaFilii).GetField("_LF", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly User poprzedni = User.CurrentUser;
        private readonly int poprzedniaFilia = CLOgolne.AktualnieWybranaFilia;
        /// <summary>
        /// Read when the instance is built, before the test runs, so Dispose can put the list back
        /// as it was.
        /// </summary>
        private readonly object poprzedniaLista = listaFilii.GetValue(null);
        private readonly string znacznik = "U" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public UzytkownicyFilieTests()
        {
            // Each test starts with user 903 as the current user.
            User.CurrentUser = new User { Uzyt_id = 903, NazwiskoImie = "Filiowy Jan" };
        }

        public void Dispose()
        {
            User.CurrentUser = poprzedni;
            CLOgolne.AktualnieWybranaFilia = poprzedniaFilia;
            listaFilii.SetValue(null, poprzedniaLista);
        }

        private User NowyUzytkownik(string email = "")
        {
            // The login is the marker plus the email, so two users made in one test differ when
            // one of them has an email.
            var u = new User { NazwiskoImie = "Nowak " + znacznik, Login = znacznik + email, Haslo = "h1", NrProfilu = 3, Jezyk = "PL", Skrot = "JN",
                Email = email, Telefon = "", WinLogin = "", RW_DW = "PN", RW_Temat = "", ObslugaKontrahenta = true, RW_TylkoPrzeterminowane = true };
            // The test expects 'n' when saving a new user, and the save gives the user an id,
            // checked below to be greater than 0.
            Assert.Equal('n', u.ZapiszUzytkownika());
            return u;
        }

        private int NowaFilia(string skrot, string nazwa = "Filia")
        {
            // Saved with id 0 as a new branch; its short name is then the only way to find its id.
            var f = new CLFilia(0, nazwa, skrot, "Prosta 1", "00-001", "Warszawa", "N", "", 0, "", "f@x.pl", 0, "", "", "", "", "", "T", "", "Punkt", 'N');
            Assert.Equal('s', f.ZapiszFilie());
            // Single relies on the short name being unique among all branches, which the marker
            // provides.
            return CLListaFilii.ZwrocWszystkieFilie().Values.Single(x => x.Skrot == skrot).FiliaId;
        }

        [Fact]
        public void Uzytkownik_ZapiszZaladujEdytujOdblokuj()
        {
            var u = NowyUzytkownik();
            Assert.True(u.Uzyt_id > 0);
            // A second user with the same login is refused with 'o'.
            Assert.Equal('o', new User { Login = u.Login, NazwiskoImie = "", Jezyk = "", Skrot = "", Email = "", Telefon = "", WinLogin = "", RW_DW = "", RW_Temat = "" }.ZapiszUzytkownika());

            var zaladowany = User.ZwrocUzytkownika(u.Uzyt_id);
            Assert.Equal(new object[] { u.NazwiskoImie, u.Login, 3, true, true, false },
                new object[] { zaladowany.NazwiskoImie, zaladowany.Login, zaladowany.NrProfilu, zaladowany.ObslugaKontrahenta, zaladowany.RW_TylkoPrzeterminowane, zaladowany.Admin });

            var zmieniony = User.ZwrocUzytkownika(u.Uzyt_id);
            zmieniony.Admin = true;
            zmieniony.Email = "jan@x.pl";
            zmieniony.Haslo = "h2";
            zmieniony.KodKreskowy = "2000001";
            // EdytujUzytkownika is called on the loaded user, with the changed user as its
            // argument.
            Assert.Equal('s', zaladowany.EdytujUzytkownika(zmieniony));
            var po = User.ZwrocUzytkownika(u.Uzyt_id);
            Assert.Equal(new object[] { true, "jan@x.pl", "h2", "2000001" }, new object[] { po.Admin, po.Email, po.Haslo, po.KodKreskowy });
            // With a barcode and nothing changed, nothing is sent.
            Assert.Equal('o', po.EdytujUzytkownika(User.ZwrocUzytkownika(u.Uzyt_id)));
            // Changing only the barcode is enough for the edit to be sent.
            var nowyKod = User.ZwrocUzytkownika(u.Uzyt_id);
            nowyKod.KodKreskowy = "2000002";
            Assert.Equal('s', po.EdytujUzytkownika(nowyKod));
            Assert.Equal("2000002", User.ZwrocUzytkownika(u.Uzyt_id).KodKreskowy);

            // Writes the login column directly into the store row; ZwrocUzytkownika returns it as
            // Zalogowany_PC.
            MagazynDanych.Tabela("UZYTKOWNICY").Select("Uzyt_id = " + u.Uzyt_id)[0]["Tylko_Login"] = "PC-7";
            Assert.Equal("PC-7", User.ZwrocUzytkownika(u.Uzyt_id).Zalogowany_PC);
            // Unlocking clears the logged-in state that is read back below.
            po.OdblokujUzytkownika();
            Assert.False(User.ZwrocUzytkownika(u.Uzyt_id).Zalogowany);
        }

        [Fact]
        public void PrawoSprawdzanePerFilia()
        {
            var u = NowyUzytkownik();
            int f1 = NowaFilia(znacznik + "A"), f2 = NowaFilia(znacznik + "B");
            User.CurrentUser = User.ZwrocUzytkownika(u.Uzyt_id);
            CLOgolne.AktualnieWybranaFilia = f1;
            // This first reload runs before the rights rows exist; the reload after the rows are
            // added picks them up.
            User.CurrentUser.PrzeladujUprawnieniaAktualnieWybranejFilii();
            var prawa = MagazynDanych.Tabela("UPRAWNIENIA");
            // -X is granted to this user's id on f1. -P is granted with user id 0 and the values 3
            // (this user's NrProfilu) on f2 and 4 on f1, and the checks below find -P only on f2.
            prawa.Rows.Add(u.Uzyt_id, 0, f1, znacznik + "-X");
            prawa.Rows.Add(0, 3, f2, znacznik + "-P");
            prawa.Rows.Add(0, 4, f1, znacznik + "-P");

            User.CurrentUser.PrzeladujUprawnieniaAktualnieWybranejFilii();
            Assert.True(MenuAction.SprawdzPrawo(znacznik + "-X"));
            Assert.False(MenuAction.SprawdzPrawo(znacznik + "-P"));
            // The administrator code is checked like any other; an empty code needs no right.
            Assert.False(MenuAction.SprawdzPrawo("PANEL-ADMINISTRATORA"));
            Assert.True(MenuAction.SprawdzPrawo(string.Empty));

            CLOgolne.AktualnieWybranaFilia = f2;
            User.CurrentUser.PrzeladujUprawnieniaAktualnieWybranejFilii();
            Assert.False(User.CurrentUser.SprawdzDostep(znacznik + "-X"));
            Assert.True(User.CurrentUser.SprawdzDostep(znacznik + "-P"));

            // Only f1, the branch where -X is granted, is listed.
            Assert.Equal(new[] { f1 }, User.ZwrocFilieZUprawnieniem(znacznik + "-X").Keys);
            User.CurrentUser.Admin = true;
            // An administrator passes even a code that has no row at all.
            Assert.True(MenuAction.SprawdzPrawo(znacznik + "-Y"));
        }

        [Fact]
        public void FilieUzytkownika_ZUprawnieniemDoFilii()
        {
            var u = NowyUzytkownik();
            int f1 = NowaFilia(znacznik + "A"), f2 = NowaFilia(znacznik + "B"), f3 = NowaFilia(znacznik + "C");
            CLListaFilii.ZwrocSlownikIdFilia(true);
            var prawa = MagazynDanych.Tabela("UPRAWNIENIA_FILII");
            // f1 gets a level string of W's, f2 the string "0", and f3 no row.
            prawa.Rows.Add(u.Uzyt_id, f1, "WWWWWWWWWWWW");
            prawa.Rows.Add(u.Uzyt_id, f2, "0");
            User.CurrentUser = User.ZwrocUzytkownika(u.Uzyt_id);

            // With the user passed in, the dictionary holds both branches that have a row; the
            // keys are sorted here because their order is not checked.
            Assert.Equal(new[] { f1, f2 }, CLListaFilii.ZwrocSlownikIdFilia(true, User.CurrentUser).Keys.OrderBy(k => k));
            // Only f1 comes back here; the branch with the "0" row is left out.
            Assert.Equal(new[] { f1 }, CLListaFilii.ZwrocFilieDlaUzytkownika(false).Keys);
            // f1's level is the first character of its row; a branch with no row gives 'B'.
            Assert.Equal(new[] { 'W', 'B' }, new[] { User.CurrentUser.ZwrocUprawnienieDoFilii(f1), User.CurrentUser.ZwrocUprawnienieDoFilii(f3) });

            User.CurrentUser.Admin = true;
            // For an administrator, even f3, which has no row, gets a level starting with 'T'.
            Assert.Equal('T', CLListaFilii.ZwrocSlownikIdFilia(true)[f3].Uprawnienie[0]);
        }

        [Fact]
        public void Filia_ZapiszAktualizujUsun()
        {
            // The apostrophe in the name checks that it survives the save and the read.
            int id = NowaFilia(znacznik, "Filia 'Prosta'");
            var zrodlowa = CLListaFilii.ZwrocWszystkieFilie()[id];
            Assert.Equal(new object[] { "Filia 'Prosta'", "Punkt", true }, new object[] { zrodlowa.Nazwa, zrodlowa.InfoPunkt, zrodlowa.KasyStanowiskowe });

            var edytowana = CLListaFilii.ZwrocWszystkieFilie()[id];
            edytowana.Nazwa = "Filia Nowa";
            edytowana.InfoPunkt = "Punkt 2";
            edytowana.Kasa_id = 7;
            // AktualizujFilie is called on the edited copy, with the saved branch as the original.
            Assert.Equal('s', edytowana.AktualizujFilie(zrodlowa));
            var po = CLListaFilii.ZwrocWszystkieFilie()[id];
            // Fields that were not edited, such as the postal code, keep their stored values.
            Assert.Equal(new object[] { "Filia Nowa", "Punkt 2", 7, "00-001" }, new object[] { po.Nazwa, po.InfoPunkt, po.Kasa_id, po.Kod });

            po.UsunFilie();
            Assert.False(CLListaFilii.ZwrocWszystkieFilie().ContainsKey(id));
        }

        [Fact]
        public void Magazyn_ZapiszAktualizujListy()
        {
            int filia = NowaFilia(znacznik);
            // The assertions below expect it to be stored with purchases on, sales off and a
            // delivery time of 3.
            var m = new CLMagazyn(0, true, "Mag " + znacznik, true, false, false, 3, false, "opis", "T", filia, false);
            Assert.Equal('s', m.ZapiszMagazyn());
            var zapisany = CLMagazyn.ZwrocMagazyny(filia).Single();
            Assert.Equal(new object[] { "Mag " + znacznik, 3, true, false }, new object[] { zapisany.Nazwa, zapisany.CzasDostawy, zapisany.Zakupy, zapisany.Sprzedaz });
            // The only warehouse of the branch becomes its main warehouse.
            Assert.Equal(zapisany.NrMagazynu, CLListaFilii.ZwrocWszystkieFilie()[filia].ZwrocMagazynGlowny().NrMagazynu);
            Assert.True(Magazyny.OdswiezMagazyny().ContainsKey(zapisany.NrMagazynu));
            // Listed by right, it appears for purchases, while the branch's sales list is empty.
            Assert.True(MagazynyDostepne.ZwrocMagazynyNazwa(false, filia, MagazynyDostepne.UprawnienieMagazyn.Zakupy).ContainsKey(zapisany.NrMagazynu));
            Assert.Empty(MagazynyDostepne.ZwrocMagazynyNazwa(false, filia, MagazynyDostepne.UprawnienieMagazyn.Sprzedaz));
            Assert.Equal(new[] { zapisany.NrMagazynu }, MagazynyDostepne.ZwrocMagazynyNazwaGlowny(false, filia, MagazynyDostepne.UprawnienieMagazyn.Pelne).Keys);

            var edytowany = CLMagazyn.ZwrocMagazyny(filia).Single();
            edytowany.Nazwa = "Mag 'N' " + znacznik;
            edytowany.CzasDostawy = 5;
            edytowany.Aktywny = false;
            Assert.Equal('s', edytowany.AktualizujMagazyn(zapisany));
            // Compared with itself, the warehouse shows no change, so 'o' comes back.
            Assert.Equal('o', edytowany.AktualizujMagazyn(edytowany));

            var po = CLMagazyn.ZwrocMagazyny(filia).Single();
            Assert.Equal(new object[] { "Mag 'N' " + znacznik, 5, false }, new object[] { po.Nazwa, po.CzasDostawy, po.Aktywny });
            // Once inactive, it drops out of MagazynyDlaFilii but still appears in the current
            // user's list.
            Assert.Empty(MagazynyDlaFilii.ZwrocMagazyny(filia));
            Assert.Contains(CLMagazyn.ZwrocMagazynyDlaUzytkownika(), x => x.NrMagazynu == po.NrMagazynu);
        }

        [Fact]
        public void SlownikiUzytkownikowIUprawnien()
        {
            var zEmailem = NowyUzytkownik("@x.pl");
            var bezEmaila = NowyUzytkownik();
            // Empties the Uzytkownicy cache so it is rebuilt with the two new users.
            typeof(Uzytkownicy).GetField("_klasaUzytkownicy", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Assert.Equal(bezEmaila.NazwiskoImie, Uzytkownicy.ZwrocUzytkownikow()[bezEmaila.Uzyt_id]);
            // The email dictionary holds only users with a non-empty email.
            Assert.Equal("@x.pl", Uzytkownicy.ZwrocUzytkownikowEmail()[zEmailem.Uzyt_id]);
            Assert.False(Uzytkownicy.ZwrocUzytkownikowEmail().ContainsKey(bezEmaila.Uzyt_id));

            int nr = new Random().Next(100000, int.MaxValue);
            // The rights dictionary is read before the row is added and shows the row on its next
            // ZwrocSlownikNumerNazwa call; for profiles, the test reads through
            // OdswiezProfileUprawnien.
            Uprawnienia.ZwrocSlownikNumerNazwa();
            MagazynDanych.Tabela("UPRAWNIENIA_SLOWNIK").Rows.Add(nr, "Prawo " + znacznik);
            Assert.Equal("Prawo " + znacznik, Uprawnienia.ZwrocSlownikNumerNazwa()[nr]);
            ProfileUprawnien.ZwrocProfileUprawnien();
            MagazynDanych.Tabela("PROFILE_UPRAWNIEN").Rows.Add(nr, "Profil " + znacznik);
            Assert.Equal("Profil " + znacznik, ProfileUprawnien.OdswiezProfileUprawnien()[nr]);
        }
    }
}
