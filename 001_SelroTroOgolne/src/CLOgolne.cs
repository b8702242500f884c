/*
 * Holds process-wide settings as static fields and properties, together with helpers. The helpers
 * cover DES string encryption that round-trips through Base64, an auth cookie builder, Polish
 * public holiday and payment due date calculation, barcode check digit validation, lookups from
 * document codes to text, and Win32 window imports. The cipher object and key live in instance
 * fields, so static setters that need encryption create a throwaway CLOgolne on each call. They
 * write their results into the static Nazwa1, Nazwa2 and CedigHaslo. UstawCiacho overwrites Nazwa1
 * on every call, so a value that UstawNazwy set earlier does not survive it. WyznaczDatePlatnosci
 * relies on DzienWolny to move due dates off weekends and holidays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Net;
using SelroTro.Ogolne.DataTypes;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace SelroTro.Ogolne
{
    public class CLOgolne
    {
        /// <summary>
        /// This is the Win32 nCmdShow value that makes ShowWindowAsync restore a minimized window
        /// to its former size and position. IsIconic reports whether a window is minimized, and
        /// SetForegroundWindow then brings it to the front.
        /// </summary>
        public const int SW_RESTORE = 9;

        public static int WalutaDomyslna;
        public static object Formatka_DDE;
        public static bool KasaPolcard;
        public static int LokalizacjaKomputera;
        /// <summary>
        /// Stays null until UstawKontrahentowTechnicznych assigns it, so readers must handle null.
        /// </summary>
        public static List<int> KontrahenciTechniczni;
        public static string AdresUslugiDokumentySvc;

        /// <summary>
        /// Each import returns the Win32 BOOL as a bool. ShowWindowAsync posts the show command to
        /// the window's thread and does not wait for that thread to act on it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ShowWindowAsync")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll", EntryPoint = "IsIconic")]
        public static extern bool IsIconic(IntPtr hWnd);

        /// <summary>
        /// True - blokada priorytetu
        /// </summary>
        public static bool PriotytetSprzedazy
        { get; set; }

        /// <summary>
        /// True - przy wyliczeniu salda uwzglednione zostana rozliczenia z kart. dostawców
        /// </summary>
        public static bool PomniejszSaldoOKorekty
        { get; set; }

        public static bool Deweloper
        { get; set; }

        /// <summary>
        /// Pokazuj panel loga
        /// </summary>

        public static bool PokazLogo
        { get; set; }

        /// <summary>
        /// Logo firmy
        /// </summary>

        public static System.Drawing.Image LogoFirmy
        { get; set; }

        public static System.Drawing.Image LogoWydrukow
        { get; set; }

        public static string LogoWydrukowURL
        { get; set; }

        public static System.Drawing.Image LogoKrd
        { get; set; }

        public static bool SprawdzajPesel
        { get; set; }

        /// <summary>
        /// True - bufor Cen włączony
        /// </summary>
        public static bool BuforCen
        { get; set; }

        /// <summary>
        /// True - włączony miesiąc dla rozliczeń VAT
        /// jesli true - rozliczenia wedlug miesiecy
        /// jesli false - rozliczenia wed³ug dat
        /// </summary>

        public static bool MiesiacVat
        { get; set; }

        /// <summary>
        /// True - remanent
        /// </summary>
        public static bool Remanent
        { get; set; }

        /// <summary>
        /// These strings are passed as the second argument to the decrypt and encrypt wrappers.
        /// PrzywrocNazwe passes numer. UstawNazwy, UstawCedigHaslo and ZamienNazwy pass numer1.
        /// UstawNazwy passes numer2 with its second value.
        /// </summary>
        internal static string numer = "typ#62mb";
        internal static string numer1 = "orgW4$16";
        internal static string numer2 = "psE40*x";

        /// <summary>
        /// First part of the key text. Decrypting and Encrypting both append the same second
        /// literal to it and pass the result through GetLegalKey, so both directions derive
        /// identical key bytes, which a round trip requires.
        /// </summary>
        private string klucz = "<K1>";
        /// <summary>
        /// A per-instance DES provider whose Key and IV are reassigned on every call. The static
        /// helpers construct a new CLOgolne each time, so no provider object is shared between
        /// their calls.
        /// </summary>
        private SymmetricAlgorithm mobjCryptoService = new DESCryptoServiceProvider();

        /// <summary>
        /// Scieżka przechowywania załączników reklamacji
        /// </summary>
        public static string ReklamacjeSciezkaZalacznikow
        { get; set; }

        /// <summary>
        /// Infinity - obsługa kodów PNA
        /// </summary>
        public static bool ObslugaPna
        { get; set; }

        /// <summary>
        /// Kierunek w jakim wyliczane są dane
        /// </summary>
        public static ZwrotnicaRodzaj KierunekDane = ZwrotnicaRodzaj.WS;

        /// <summary>
        /// Tryb w jakim pracuje PG
        /// </summary>
        public static TrybLogowania TrybLogowania = TrybLogowania.PB;

        /// <summary>
        /// Adres serwisu linfo
        /// </summary>
        public static string SerwerLinfoURL
        { get; set; }

        /// <summary>
        /// Wartoœciowy warunek podsumowania dokumentów
        /// </summary>
        public static SposobPodsumowaniaDokumentu SposobPodsumowania = SposobPodsumowaniaDokumentu.SUMA_VAT_CALOSC;

        /// <summary>
        /// Kalkulator reszty
        /// </summary>
        public static bool KalkulatorReszty
        { get; set; }

        /// <summary>
        /// Automatyczne generowanie raportów eliksir
        /// </summary>
        public static bool AutomatyczneGenerowanieEliksir
        { get; set; }

        /// <summary>
        /// Data od ktorej walutowe obliczenia zgodne s¹ z PZ
        /// </summary>
        public static DateTime ZmianaObliczenWalutowychNaPzDataOd
        { get; set; }

        public static int NowoscIleDni
        { get; set; }

        public static int LicznikNowosciIleGodzin
        { get; set; }

        /// <summary>
        /// The SMTP settings start as null strings, with port 0 and SSL false, until assigned.
        /// CLMail.Wyslij takes its host and credentials from its own fields instead.
        /// </summary>
        public static string SmtpSerwer
        { get; set; }

        public static string SmtpUzytkownik
        { get; set; }

        public static string SmtpHaslo
        { get; set; }

        public static int SmtpPort
        { get; set; }

        public static string SmtpMailOdAdres
        { get; set; }

        public static string SmtpMailOdNazwa
        { get; set; }

        public static bool SSL
        { get; set; }

        public static string CedigAdres1
        { get; set; }

        public static string CedigAdres2
        { get; set; }

        public static string CedigUzytkownik
        { get; set; }

        /// <summary>
        /// Besides direct assignment, UstawCedigHaslo writes this property by decrypting a Base64
        /// argument into it.
        /// </summary>
        public static string CedigHaslo
        { get; set; }

        /// <summary>
        /// Adres usługi danych firm (z ukośnikiem na końcu)
        /// </summary>
        public static string PelledorAdres1
        { get; set; }

        /// <summary>
        /// Wartość nagłówka Authorization usługi danych firm
        /// </summary>
        public static string PelledorHaslo
        { get; set; }

        /// <summary>
        /// Nazwa komputera
        /// </summary>
        public static string NazwaKomputera = "pc3";

        public static int AktualnieWybranaFilia = 3;

        public static bool NettoBrutto = false;
        public static bool PolaczonoMC = false;
        public static bool DrukujFizycznieWZ = false;
        public static bool DrukujFizyczniePZ = false;
        public static bool DrukujFizycznieRW = false;
        public static bool DrukujFizycznieRwR = false;
        public static bool DrukujFizyczniePzR = false;
        public static bool DrukujFizycznieWzR = false;
        public static bool DrukujFizycznieZD = false;
        public static bool DrukujKopieFaktury = true;
        public static bool DrukujKopieFK = true;
        public static bool DrukujKopieCS = true;
        public static bool DrukujKopieWz = true;
        public static bool DrukujKopieKorekty = true;
        public static bool DrukujOryginalWZBezCen = true;
        public static bool DrukujOryginalProformaBezCen = true;
        public static bool PytajRodzajLZDetal = false;
        public static bool PytajRodzajProformaDetal = false;
        public static bool UstawFilieKontrahenta = false;
        public static bool PokazUwagiKontrahenta = true;
        public static bool PokazZadluzenieKontrahenta = false;
        public static bool KorektyZbiorcze = false;
        public static bool DrukujKopieFKZ = false;
        public static bool AutoDrukKpKwl = false;
        /// <summary>
        /// Starts at DateTime.MinValue, which is earlier than any other DateTime value, until
        /// something assigns it.
        /// </summary>
        public static DateTime KorektyZbiorczeDataOd = DateTime.MinValue;
        public static bool DrukujDodatkowaKopieWZTrasa = false;
        public static bool DrukujKodGTU = false;
        /// <summary>
        /// Format wyświetlania cen netto
        /// </summary>
        public static string FormatCenaNetto = "0.00";
        /// <summary>
        /// Obsługa magazynowa (wydania przez magazyn)
        /// </summary>
        public static bool ObslugaMagazynowa = false;
        /// <summary>
        /// Baza Galvavex
        /// </summary>
        public static bool Galvavex = false;
        /// <summary>
        /// Tryb eksportu Cyrolia
        /// </summary>
        public static bool Cyrolia = false;
        public static string Nazwa1 = "";
        public static string Nazwa2 = "";
        public static string NazwaAplikacji = "ProfiBiznes";
        public static string WersjaAplikacji = "";
        public static CenaZakupuRodzaj CenaZakupu = CenaZakupuRodzaj.Srednia;
        public static TypStanuArtykulu TypStanu = TypStanuArtykulu.Calkowity;
        public static TypOblMarzyNarzutu TypMarzyNarzutu = TypOblMarzyNarzutu.Procent;
        public static bool DrukBezKontekstuFilii = false;
        public static int ZaokraglanieDetal = 2;
        public static decimal MarzaMinimalna = 0m;
        public static decimal MarzaDomyslna = 10m;
        public static PrzeliczanieDok PrzeliczanieDokumentow = PrzeliczanieDok.OD_NETTO;
        public static MarzaNarzut MarzaNarzut = MarzaNarzut.MARZA;
        public static decimal BlokadaKwotaDomyslna = 0m;
        public static int BlokadaDniDomyslna = 0;
        public static bool DrukarkaIglowa = false;
        public static int UzytkownikSprzedazyId = 0;
        public static bool ArtykulyWKoszyku = true;
        public static string ArtykulFR = "TTTT";
        public static int Kontr_braki_id = 0;
        public static bool Geparts = false;
        public static bool Kejparts = false;
        /// <summary>
        /// Starts null, unlike ObslugaTerminaliMagazyn, which starts as an empty dictionary. Code
        /// reading this field must check for null before any lookup.
        /// </summary>
        public static Dictionary<string, string> IdentyfikatorWydrZb = null;
        public static bool KontrolaDostaw_Skan = false;
        public static bool ListyPrzewozowe = false;
        /// <summary>
        /// Computed once, when the static fields are initialized, as seven days before that day. It
        /// does not move forward while the process keeps running past midnight.
        /// </summary>
        public static DateTime ListyPrzewozoweDataOd = DateTime.Today.AddDays(-7);
        public static bool WydrukFaBezPodzialuNaDatyDostawyVat = false;
        public static bool KorektaGotowka = false;
        public static bool Posrednik = false;
        public static bool Komis = false;
        public static bool KontrolaRegeneracji = true;
        public static bool KontrKasaPG = true;
        public static bool DokSpGotowka = false;
        public static int MaxPrzeterminowaneWzDefault = 30;
        public static bool PokazSkanInfoPzD = false;
        public static int KontrParts = 0;
        public static int ReklRynkPrzypomnienie = 3;
        public static bool ZapamietajWystawianieDokumentowZKoszyka = true;
        public static bool PrzeliczDetalDostawa = false;
        public static bool TaxfreeBezLimitu = false;
        public static int KontrIdTech = 0;
        public static bool PowiadomieniaORZInternetowych = false;
        public static bool PowiadomienieOPobraniuPlatnosci = false;
        public static bool TurnoverPR = false;
        public static int OpoznienieWydrukuHtmlKsef = 40;
        public static Dictionary<int, bool> ObslugaTerminaliMagazyn = new Dictionary<int, bool>();
        public static DateTime DataSkontaREG = new DateTime(2012, 9, 7);
        public static string DrukarkaReklamacje = null;
        public static int DniDoKonca = 0;
        public static int MaxIloscStanowisk = 0;
        public static bool TylkoDoUbiciaUzytkownika = false;
        public static string KluczProduktu = "";
        public static bool BlokadaTerminowa = true;
        public static bool BlokadaIloscStanowisk = true;
        public static string KasaPCID = "";
        public static string Drukarka_Zebra = "";
        public static string Skala_druku = "";
        public static string StanyPrzedRemamentem = "";
        /// <summary>
        /// UstawIdentyfikacjePB overwrites this from a numeric string.
        /// </summary>
        public static PB_ID PB_Identyfikacja = PB_ID.BRAK;
        public static string BazaMCOnline = "";
        public static bool EdycjaDostawyElektronicznej = true;
        public static bool Multiparts = false;
        public static decimal MinLogistyczne = 0m;
        /// <summary>
        /// Cache for the cookie domain. It stays empty until the first UstawCiacho call fills it
        /// from that call's URL host. After that, every later cookie uses that same host whatever
        /// URL is passed.
        /// </summary>
        public static string domena_http = "";

        public static DateTime DataNowePrzeliczeniaPz
        { get; set; } = new DateTime(2017, 1, 1);

        public static bool RabatWgNarzutu = true;
        public static bool Nastepna_Korekta = false;
        public static string SciezkaZdjeciaArtykulu = null;
        public static bool FunkcjaKontrahentNieIstnieje = false;
        public static string SciezkaRaportow = "";
        public static string SciezkaFaPDF = "";
        public static string SciezkaImportEksport = "";
        public static int ImportPaczka = 100;
        public static bool UwzglednijDomyslnaSciezke = false;

        /// <summary>
        /// Metoda do odszyfrowywania przerzuconych danych
        /// </summary>
        /// <param name="typ"></param>
        /// <returns></returns>
        public string PrzywrocNazwe(string typ)
        {
            // Decrypts a Base64 value produced by the matching encryption under the class key.
            // Text that is not valid Base64 throws FormatException, and data encrypted under a
            // different key can fail with CryptographicException when the padding is removed.
            return this.Decrypting(typ, numer);
        }

        /// <summary>
        /// Instance wrappers used by the static setters: DajNazwe decrypts and ZmienNazwe encrypts.
        /// </summary>
        internal string DajNazwe(string typ_danych, string nazwa)
        {
            return this.Decrypting(typ_danych, nazwa);
        }

        internal string ZmienNazwe(string typ_danych, string nazwa)
        {
            return this.Encrypting(typ_danych, nazwa);
        }

        private string Decrypting(string Source, string naz)
        {
            // The key and IV are built exactly as in Encrypting, which is what lets a value
            // encrypted there be read back here.
            string kluczPodstawowy = klucz;
            string kluczDodatkowy = "<K2>";
            byte[] daneWejsciowe = Convert.FromBase64String(Source);
            using (MemoryStream strumien = new MemoryStream(daneWejsciowe, 0, daneWejsciowe.Length))
            {
                byte[] kluczBajty = GetLegalKey(kluczPodstawowy + kluczDodatkowy);
                mobjCryptoService.Key = kluczBajty;
                mobjCryptoService.IV = kluczBajty;
                using (ICryptoTransform deszyfrator = mobjCryptoService.CreateDecryptor())
                {
                    // In Read mode, the CryptoStream decrypts as the StreamReader pulls bytes and
                    // strips the padding at the end. The reader decodes with its default UTF-8
                    // encoding, which reads the ASCII bytes written by Encrypting unchanged.
                    using (CryptoStream strumienSzyfru = new CryptoStream(strumien, deszyfrator, CryptoStreamMode.Read))
                    {
                        using (StreamReader czytnik = new StreamReader(strumienSzyfru))
                        {
                            return czytnik.ReadToEnd();
                        }
                    }
                }
            }
        }

        private string Encrypting(string Source, string naz)
        {
            string kluczPodstawowy = klucz;
            string kluczDodatkowy = "<K2>";
            // Encoding.ASCII replaces every character above 127 with '?', so Polish letters and
            // other non-ASCII text do not survive a round trip.
            byte[] daneWejsciowe = Encoding.ASCII.GetBytes(Source);
            using (MemoryStream strumien = new MemoryStream())
            {
                byte[] kluczBajty = GetLegalKey(kluczPodstawowy + kluczDodatkowy);
                mobjCryptoService.Key = kluczBajty;
                mobjCryptoService.IV = kluczBajty;
                using (ICryptoTransform szyfrator = mobjCryptoService.CreateEncryptor())
                {
                    using (CryptoStream strumienSzyfru = new CryptoStream(strumien, szyfrator, CryptoStreamMode.Write))
                    {
                        strumienSzyfru.Write(daneWejsciowe, 0, daneWejsciowe.Length);
                        // FlushFinalBlock pads and writes the last block. Without it, ToArray
                        // would lack the final bytes and Decrypting could not read the result.
                        strumienSzyfru.FlushFinalBlock();
                        // Base64 turns the encrypted bytes into text that can be stored in a
                        // string and fed back to Decrypting.
                        return Convert.ToBase64String(strumien.ToArray());
                    }
                }
            }
        }

        public static CookieContainer UstawCiacho(string url)
        {
            CookieContainer ciasteczka = new CookieContainer();
            Cookie ciacho = null;

            // Builds a text from the current hour, minute and second joined by fixed separators,
            // without zero padding (9:05:07 contributes 9, 5 and 7). It then encrypts that text
            // and stores the Base64 result in static Nazwa1, replacing whatever UstawNazwy put
            // there.
            ZamienNazwy(DateTime.Now.Hour.ToString() + @"Ax#N" + DateTime.Now.Minute.ToString() + @"C#yO" + DateTime.Now.Second.ToString(), @"2Wsd$4rF");

            // The cookie is named auth and carries the fresh Nazwa1, so its value differs from one
            // second to the next.
            ciacho = new Cookie("auth", Nazwa1);

            // An absolute URL yields only its host name, without scheme, port or path. A relative
            // or malformed url throws UriFormatException, but only on a call where domena_http is
            // still empty.
            if (domena_http == "")
                domena_http = new Uri(url).Host;

            ciacho.Domain = domena_http;
            ciasteczka.Add(ciacho);
            return ciasteczka;
        }

        /// <summary>
        /// Decrypts two Base64 values into Nazwa1 and Nazwa2. If the first decrypt throws, both
        /// values stay unchanged. If the second throws, Nazwa1 has already been replaced.
        /// </summary>
        public static void UstawNazwy(string ps1, string ps2)
        {
            CLOgolne ogol = new CLOgolne();
            Nazwa1 = ogol.DajNazwe(ps1, numer1);
            Nazwa2 = ogol.DajNazwe(ps2, numer2);
        }

        /// <summary>
        /// Uses the same decryption as UstawNazwy. On a failed decrypt the exception propagates and
        /// CedigHaslo keeps its previous value.
        /// </summary>
        public static void UstawCedigHaslo(string ps)
        {
            CLOgolne ogol = new CLOgolne();
            CedigHaslo = ogol.DajNazwe(ps, numer1);
        }

        /// <summary>
        /// Encrypts ps1 into Nazwa1 as Base64, the inverse of the first half of UstawNazwy.
        /// </summary>
        public static void ZamienNazwy(string ps1, string ps2)
        {
            CLOgolne ogol = new CLOgolne();
            Nazwa1 = ogol.ZmienNazwe(ps1, numer1);
        }

        public static void UstawKontrahentowTechnicznych(List<int> kontrahenciTechniczni)
        {
            // Stores the caller's list object itself, so later changes made through the caller's
            // reference are visible here too.
            KontrahenciTechniczni = kontrahenciTechniczni;
        }

        /// <summary>
        /// Sprawdza czy podana data jest dniem wolnym od pracy
        /// </summary>
        /// <param name="Data">Sprawdzana data</param>
        /// <returns>true - dzie jest dniem wolnym</returns>
        public static bool DzienWolny(DateTime Data, bool sobota)
        {
            //niedziele
            if (Data.DayOfWeek == DayOfWeek.Sunday) return true;
            // Sundays always count as free, and Saturdays only when sobota is true. Only the date
            // part matters: the month and day tests ignore the time of day, and the Easter
            // comparisons remove it with .Date.
            if (Data.DayOfWeek == DayOfWeek.Saturday && sobota) return true;

            //stale swieta ustawowo wolne od pracy

            if (Data.Month == 1 && Data.Day == 1) return true; //Nowy Rok
            if (Data.Month == 1 && Data.Day == 6) return true; //Trzech Kroli
            if (Data.Month == 5 && Data.Day == 1) return true; //Swieto pracy 
            if (Data.Month == 5 && Data.Day == 3) return true; //Konstytucja 3 maja 
            if (Data.Month == 8 && Data.Day == 15) return true; //Wniebowziecie NMP 
            if (Data.Month == 11 && Data.Day == 1) return true; //Wszystkich Swietych 
            if (Data.Month == 11 && Data.Day == 11) return true; //Swieto Niepodleglosci 
            if (Data.Month == 12 && Data.Day == 25) return true; //Boze Narodzenie 
            if (Data.Month == 12 && Data.Day == 26) return true; //Boze Narodzenie 

            //algorytm liczenia wielkanocy
            int rokMod19 = Data.Year % 19;
            // Computes Easter Sunday in the Gregorian calendar as 22 March plus c + d days, using
            // constants 24 and 5, which suit years 1900–2099. For 2024, the year mod 19 is 10, mod
            // 4 is 0 and mod 7 is 1. That gives c = 214 % 30 = 4 and d = 33 % 7 = 5, so Easter is
            // 22 March + 9 days = 31 March.
            int rokMod4 = Data.Year % 4;
            int rokMod7 = Data.Year % 7;
            int c = (19 * rokMod19 + 24) % 30;
            int d = (2 * rokMod4 + 4 * rokMod7 + 6 * c + 5) % 7;

            // Two exceptions move Easter one week earlier. A result of 26 April (c 29, d 6) always
            // moves. A result of 25 April (c 28, d 6) moves only when the year mod 19 exceeds 10.
            if (c == 29 && d == 6)
                c -= 7;
            if (c == 28 && d == 6 && rokMod19 > 10)
                c -= 7;

            // DateTime carries an overflow past 31 March into April. Easter Sunday and Pentecost
            // need no test of their own, because the Sunday check above already catches them.
            // Easter Monday is Easter + 1 and Corpus Christi is Easter + 60, which in the 2024
            // example are 1 April and 30 May.
            DateTime Wielkanoc = new DateTime(Data.Year, 3, 22).AddDays(c + d);

            //Poniedzialek Wielkanocny
            if (Data.Date.AddDays(-1) == Wielkanoc) return true;
            //Boze Cialo
            if (Data.Date.AddDays(-60) == Wielkanoc) return true;

            // Any other weekday, and a Saturday when sobota is false, is a working day.
            return false;
        }

        /// <summary>
        /// Sprawdz rodzaj na magazyn rezerwacyjny
        /// </summary>
        /// <param name="rodzaj"></param>
        /// <returns></returns>
        public static bool SprawdzMagSp(string rodzaj)
        {
            // The first set wins: any of its characters makes the result true even when the text
            // also holds one from the second set ('FP' gives true). The result is false only for
            // text that has second-set characters and none from the first. Text with neither,
            // including an empty string, gives true, and null throws NullReferenceException.
            if (rodzaj.IndexOfAny(new char[] { 'P', 'B', 'A', '4', 'W', '3', 'X', 'C', 'V', 'O', 'I', 'Y' }) != -1)
                return true;
            if (rodzaj.IndexOfAny(new char[] { 'F', 'K', 'G', 'T', 'M', 'R', 'Z', 'N', 'L', 'D', 'J', '5', '6', '@', '?', '{', '}', '*', 'Q' }) != -1)
                return false;
            return true;
        }

        /// <summary>
        /// Pokaż status wydrukowany
        /// </summary>
        /// <param name="s">Symbol statusu</param>
        /// <returns></returns>

        public static string ZwrocStatusWydrukowany(char s, CLKomunikaty Teksty)
        {
            // N maps to text 202, O to text 203, and every other character to text 204. Teksty
            // must be non-null here, because unlike ZwrocDocelowoTekst there is no fallback.
            if (s == 'N') return Teksty.ZwrocTekst(202);
            if (s == 'O') return Teksty.ZwrocTekst(203);
            if (s != 'N' && s != 'O') return Teksty.ZwrocTekst(204);
            return "";
        }

        /// <summary>
        /// Sprawdza czy zawiera ciagi tekstu
        /// </summary>
        /// <param name="source">Ciag sprawdzanego tekstu</param>
        /// <param name="sub1">Ciag tekstu do sprawdzenia</param>
        /// <param name="sub2">Ciag tekstu do sprawdzenia</param>
        public static bool StringExists(string source, string sub1, string sub2)
        {
            // Returns true only when source contains both substrings. An empty sub1 or sub2 always
            // matches, a null source throws NullReferenceException, and a null substring throws
            // ArgumentNullException.
            if (source.Contains(sub1) && source.Contains(sub2))
                return true;
            return false;
        }

        /// <summary>
        /// Pokaż docelowo
        /// </summary>
        /// <param name="kod">Symbol docelowo</param>
        /// <returns></returns>
        public static string ZwrocDocelowoTekst(string kod, CLKomunikaty Teksty = null)
        {
            // A missing Teksty is replaced by a new CLKomunikaty on every call.
            if (Teksty == null)
                Teksty = new CLKomunikaty();

            if (kod == "F") return Teksty.ZwrocTekst(315);
            if (kod == "G") return Teksty.ZwrocTekst(316);
            if (kod == "M") return Teksty.ZwrocTekst(433);
            if (kod == "N") return Teksty.ZwrocTekst(434);
            if (kod == "O") return Teksty.ZwrocTekst(603);
            if (kod == "A") return Teksty.ZwrocTekst(612);
            if (kod == "R") return Teksty.ZwrocTekst(613);
            if (kod == "Z") return Teksty.ZwrocTekst(614);
            // Codes 3 and 5 share text 878. The match is exact and case-sensitive, so "f",
            // unlisted codes and longer strings all return an empty string.
            if (kod == "3") return Teksty.ZwrocTekst(878);
            if (kod == "5") return Teksty.ZwrocTekst(878);
            return "";
        }

        /// <summary>
        /// Pokaż tytuł korekty
        /// </summary>
        /// <param name="tytul_id">Identyfikator tytułu korekty</param>
        /// <returns></returns>

        public static string ZwrocTytulKorekty(int tytul_id, CLKomunikaty Teksty)
        {
            // Only correction titles 1 and 2 have texts; any other id returns an empty string.
            if (tytul_id == 1) return Teksty.ZwrocTekst(720);
            if (tytul_id == 2) return Teksty.ZwrocTekst(721);
            return "";
        }

        /// <summary>
        /// Przeliczanie kodu 15 i 16 pozycyjnego suma kontrolna
        /// </summary>
        /// <param name="kod">
        /// 12 bateria
        /// 13 baterie Profi Biznes
        /// 15 kody kreskowe
        /// 16 kody kreskowe baterii</param>
        /// <returns></returns>
        public static bool PrzeliczSumeKontrolna(string kod)
        {
            // Accepts four shapes: any 12 or 13 characters, 15 characters starting with MP, or 16
            // starting with PBR. Anything else returns false before any digit is parsed.
            if (kod.Length != 12 && kod.Length != 13 && !(kod.Length == 15 && kod.Substring(0, 2) == "MP") && !(kod.Length == 16 && kod.Substring(0, 3) == "PBR"))
                return false;
            // A non-digit in the check position or among the weighted digits makes int.Parse or
            // Convert.ToInt32 throw, and the catch turns that into false.
            try
            {
                int sumaKontrolna = int.Parse(kod[kod.Length - 1].ToString());

                string kodBezSumy = "";

                // Strips the prefix and the check digit. For 16 characters this keeps positions
                // 3–14, and for 15 it keeps 2–13, which is 12 digits either way. Codes of 13 and
                // 12 characters lose only their last character, leaving 12 and 11 digits.
                if (kod.Length == 16)
                    kodBezSumy = kod.Substring(3, kod.Length - 4);
                else if (kod.Length == 15)
                    kodBezSumy = kod.Substring(2, kod.Length - 3);
                else
                    kodBezSumy = kod.Substring(0, kod.Length - 1);

                // For prefixed codes, digit positions counted from 1 at the left are weighted by 5
                // when even and by 2 when odd. Example: twelve 1s give 6×5 + 6×2 = 42, so the
                // check digit is (10 − 2) % 10 = 8.
                if (kod.Length == 15 || kod.Length == 16)
                {
                    int sumaKontrolnaWyliczenie = 0;
                    int wartosc = 0;
                    for (int i = kodBezSumy.Length; i >= 1; i--)
                    {
                        wartosc = Convert.ToInt32(kodBezSumy.Substring(i - 1, 1));
                        if (i % 2 == 0)
                            sumaKontrolnaWyliczenie = sumaKontrolnaWyliczenie + (wartosc * 5);
                        else
                            sumaKontrolnaWyliczenie = sumaKontrolnaWyliczenie + (wartosc * 2);
                    }
                    // The outer % 10 turns a sum already divisible by 10 into check digit 0
                    // instead of 10.
                    sumaKontrolnaWyliczenie = (10 - (sumaKontrolnaWyliczenie % 10)) % 10; //formalne ograniczenia EAN
                    return sumaKontrolnaWyliczenie == sumaKontrolna;
                }

                // Uses EAN-13 weighting: even positions ×3 and odd positions ×1. Example
                // 5901234123457: the odd digits 5,0,2,4,2,4 sum to 17, and the even digits
                // 9,1,3,1,3,5 sum to 22, which ×3 gives 66. The total is 83, so the check digit is
                // (10 − 3) % 10 = 7, which matches.
                if (kod.Length == 13)
                {
                    int sumaKontrolnaWyliczenie = 0;
                    int wartosc = 0;
                    for (int i = kodBezSumy.Length; i >= 1; i--)
                    {
                        wartosc = Convert.ToInt32(kodBezSumy.Substring(i - 1, 1));
                        if (i % 2 == 0)
                            sumaKontrolnaWyliczenie = sumaKontrolnaWyliczenie + (wartosc * 3);
                        else
                            sumaKontrolnaWyliczenie = sumaKontrolnaWyliczenie + wartosc;
                    }
                    sumaKontrolnaWyliczenie = (10 - (sumaKontrolnaWyliczenie % 10)) % 10; //formalne ograniczenia EAN
                    return sumaKontrolnaWyliczenie == sumaKontrolna;
                }

                // B.P.(Brak 1 Pozycji 11 Pozycji)
                if (kod.Length == 12)
                {
                    // Uses UPC-A weighting over 11 digits: odd positions ×3 and even positions ×1.
                    // Example 036000291452: the odd digits 0,6,0,2,1,5 sum to 14, which ×3 gives
                    // 42, and the even digits 3,0,0,9,4 sum to 16. The total is 58, so the check
                    // digit is 2.
                    int sumaKontrolnaWyliczenie = 0;
                    int wartosc = 0;
                    for (int i = 1; i <= kodBezSumy.Length; i++)
                    {
                        wartosc = Convert.ToInt32(kodBezSumy.Substring(i - 1, 1));
                        if (i % 2 == 0)
                            sumaKontrolnaWyliczenie = sumaKontrolnaWyliczenie + (wartosc * 1);
                        else
                            sumaKontrolnaWyliczenie = sumaKontrolnaWyliczenie + (wartosc * 3);
                    }
                    sumaKontrolnaWyliczenie = (10 - (sumaKontrolnaWyliczenie % 10)) % 10; //formalne ograniczenia EAN
                    return sumaKontrolnaWyliczenie == sumaKontrolna;
                }

                return false; //w ogóle mhm nie pasuje
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Starts from the provider's smallest legal key size and steps up by SkipSize until the
        /// key text's bits fit. It then pads with spaces to that many bytes; PadRight never
        /// shortens. For DES the only legal size is 64 bits, so a 5-character text becomes 8 bytes
        /// ending in three spaces.
        /// </summary>
        private byte[] GetLegalKey(string Key)
        {
            var key = "";
            if (mobjCryptoService.LegalKeySizes.Length > 0)
            {
                // Length (bity podzielone przez 8 na bajty)
                var keySize = mobjCryptoService.LegalKeySizes[0].MinSize;
                while (Key.Length * 8 > keySize)
                {
                    keySize += mobjCryptoService.LegalKeySizes[0].SkipSize;
                }
                key = Key.PadRight(keySize / 8, ' ');
            }
            else
            {
                key = Key;
            }
            // ASCII encoding turns any character above 127 into a '?' byte, so such characters in
            // the key text all map to the same byte.
            return System.Text.ASCIIEncoding.ASCII.GetBytes(key);
        }
        /// <summary>
        /// Zwraca slownie pole miesiac
        /// </summary>
        /// <param name="mies">pole miesiac</param>
        /// <returns></returns>
        public static string MiesiacSlownie(int mies)
        {
            // Month numbers 1–12 give Polish month names in the nominative case. Anything else,
            // including 0 and 13, gives an empty string.
            if (mies == 1)
                return "Styczeń";
            if (mies == 2)
                return "Luty";
            if (mies == 3)
                return "Marzec";
            if (mies == 4)
                return "Kwiecień";
            if (mies == 5)
                return "Maj";
            if (mies == 6)
                return "Czerwiec";
            if (mies == 7)
                return "Lipiec";
            if (mies == 8)
                return "Sierpień";
            if (mies == 9)
                return "Wrzesień";
            if (mies == 10)
                return "Październik";
            if (mies == 11)
                return "Listopad";
            if (mies == 12)
                return "Grudzień";
            return "";
        }

        /// <summary>
        /// Słownik rodzajów dokumentów
        /// </summary>
        public static Dictionary<char, string> SlownikRodzDokumentow()
        {
            // A new dictionary is built on every call, so a caller may change its copy without
            // affecting others. Keys are single-character document type codes.
            return new Dictionary<char, string>()
            {
                { 'F', "faktura" },
                { 'K', "faktura korygująca" },
                { 'G', "paragon" },
                { 'T', "zwrot do paragonu" },
                { 'P', "przyjęcie" },
                { 'A', "przyjęcie z przesunięcia" },
                { 'B', "przyjęcie z korekty" },
                { 'E', "zamówienie" },
                { 'W', "wydanie na zewnątrz" },
                { 'M', "przesunięcie międzymagazynowe" },
                { 'R', "rozchód wewnętrzny" },
                { 'Z', "zwrot do dostawcy" },
                { 'N', "nadwyżka remanentowa" },
                { 'Y', "niedobór remanentowy" },
                { 'L', "rozchód wewnętrzny flotowy" },
                { 'D', "faktura od dostawcy" },
                { 'X', "rezerwacja" },
                { 'C', "dokument braków" },
                { 'V', "dokument wz do zwrotu" },
                { 'I', "przyjęcie importowe" },
                { 'U', "raport kasowy" },
                { 'Q', "dokument kasowy KP" },
                { 'H', "dokument kasowy KW" },
                { '3', "Wz reklamowe" },
                { '4', "Pz reklamowe" },
                { '5', "Rw reklamowe" },
                { '6', "faktura proforma" },
                { '#', "nota kaucyjna obciążeniowa" },
                { '$', "nota kaucyjna uznaniowa" },
                { '@', "korekta zbiorcza" },
                { '+', "nota ksiegowa dostawcy (obciążeniowa)" },
                { '-', "nota ksiegowa dostawcy (uznaniowa)" },
                { '?', "zamiana towarowa" },
                { '[', "Tax Free" },
                { '{', "korekta dostawy" },
                { ']', "TecCom" },
                { '}', "zamiana kompensacja" },
                { ')', "reklamacja" },
                { '(', "PzW komis" },
                { '*', "przychód wewnętrzny MM" }
            };
        }

        /// <summary>
        /// Wyznacza datę płatności z pominięciem dni wolnych
        /// </summary>
        public static DateTime WyznaczDatePlatnosci(DateTime data_wyst, char rodzaj, int o_miesiac, int dzien_miesiaca, int odroczenie)
        {
            // Starts from the issue date. Type L adds odroczenie days. Type D moves o_miesiac
            // months ahead and then sets a fixed day of that month. Any other type keeps the issue
            // date. Every type then rolls forward past free days.
            DateTime dataPlatnosci = data_wyst;
            if (rodzaj == 'L')
                dataPlatnosci = dataPlatnosci.AddDays(odroczenie);

            if (rodzaj == 'D')
            {
                dataPlatnosci = dataPlatnosci.AddMonths(o_miesiac);
                int rok = dataPlatnosci.Year;
                int miesiac = dataPlatnosci.Month;
                int dniWMiesiacu = DateTime.DaysInMonth(rok, miesiac);
                // The day is clamped to the month's length, and 0 is treated as 1. For example, 31
                // January with o_miesiac 1 and day 31 gives 29 February in a leap year. A negative
                // day reaches the DateTime constructor and throws ArgumentOutOfRangeException.
                if (dzien_miesiaca > dniWMiesiacu)
                    dzien_miesiaca = dniWMiesiacu;
                if (dzien_miesiaca == 0)
                    dzien_miesiaca = 1;
                dataPlatnosci = new DateTime(rok, miesiac, dzien_miesiaca);
            }

            // Saturdays count as free here, so a due date falling on a Saturday moves to Monday,
            // or further when Monday is a holiday.
            while (DzienWolny(dataPlatnosci, true))
                dataPlatnosci = dataPlatnosci.AddDays(1);

            return dataPlatnosci;
        }

        /// <summary>
        /// Automatyczne generowanie pliku .wzd
        /// </summary>
        /// 
        public static bool AutomatyczneWzd
        { get; set; }

        /// <summary>
        /// Okreœla okres po którym aplikacja zostanie zablokowana
        /// w przypadku braku aktywnoœci przez jej u¿ytkownika.
        ///       od godziny X do godziny Y wyliczane w sek   
        /// Puste pole powoduje brak mo¿liwoœci zablokowania aplikacji
        /// </summary>
        public static Interval InactivityPeriod
        { get; set; }


        /// <summary>
        /// Prze³¹cznik okreœlaj¹cy, czy aplikacja powinna sprawdzaæ
        /// gotowoœæ magazynu do wydania paczki.
        /// </summary>
        public static bool MMDeliveryChecking
        { get; set; }

        /// <summary>
        /// Minlogic - data od ktorej ma byc naliczane nowe minlogi
        /// </summary>
        public static DateTime MinLogicStartDate
        { get; set; }

        /// <summary>
        /// Minlogic - flaga czy sa ustawione minlogi
        /// </summary>
        public static bool IsActiveMinLogic
        { get; set; }

        /// <summary>
        ///  Wb pod wp
        /// </summary>
        public static bool WystawianieKorekt
        { get; set; }

        /// <summary>
        /// Wb pod wp - jako ile dni przyjecia raportujemy
        /// </summary>
        public static decimal WystawianieKorektDni
        { get; set; }

        /// <summary>
        /// Zamienia liczbe na tablice cyfr w podanym systemie liczbowym
        /// </summary>
        /// <param name="iDec"></param>
        /// <param name="numbase"></param>
        /// <returns></returns>
        public static int[] DecimalToBase(int iDec, int numbase, int maxBit)
        {
            // Writes digits from the last slot toward the first, so the result is most-significant
            // first with leading zeros. For 6 in base 2 with maxBit 4, the steps are 6%2=0 at
            // index 3, 3%2=1 at 2 and 1%2=1 at 1, giving [0,1,1,0]. Zero or a negative number
            // leaves all zeros. A number needing more than maxBit digits throws
            // IndexOutOfRangeException, and base 0 throws DivideByZeroException.
            int[] binaryval = new int[maxBit];
            while (iDec > 0)
            {
                var remainder = iDec % numbase;
                binaryval[--maxBit] = remainder;
                iDec /= numbase;
            }
            return binaryval;
        }

        public static void UstawIdentyfikacjePB(string ident_pb)
        {
            int identyfikator = 0;
            // TryParse leaves identyfikator at 0 on failure, so unparsable text stores (PB_ID)0.
            // The cast also accepts numbers that have no named member in the enum.
            int.TryParse(ident_pb, out identyfikator);
            PB_Identyfikacja = (PB_ID)identyfikator;
        }

        /// <summary>
        /// Keeps only the ASCII digits 0–9, in their original order: 'PL 12-34' gives '1234'. Other
        /// Unicode digits are dropped, empty input gives an empty result, and null throws.
        /// </summary>
        public static string ZwrocTylkoCyfry(string s)
        {
            string wynik = "";
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] >= '0' && s[i] <= '9')
                    wynik += s[i].ToString();
            }
            return wynik;
        }


        /// <summary>
        /// Decyzja, które mogsy maj¹ czy nie mieæ wp³ywu na rabat doliczany przez PriceGratis
        /// A - brak wp³ywu
        /// B - wp³yw na podstawie iloœci
        /// </summary>
        public static bool KsztaltowanieCenyRabat
        { get; set; }

        /// <summary>
        /// Synchronizacja tras w MC
        /// </summary>
        public static bool SynchronizacjaTrasMCO
        { get; set; }

        /// <summary>
        /// Udostêpnianie dokumentów
        /// </summary>
        public static bool UdostepnianieDokumentowMCO
        { get; set; }

        /// <summary>
        /// Automczne generowanie fiksacji
        /// </summary>
        public static bool FiksGenerowanyAutomatycznie
        { get; set; }

        /// <summary>
        ///  adres serwera do us³ug zewnêtrznych PBWebs vis - import ws, TecCom
        /// </summary>
        public static string ExternalServicesAddress
        { get; set; }

        /// <summary>
        /// Automatyczne kopiowanie pobranych dostaw PG,
        /// oraz generowanie przyjêæ z dostawy,
        /// PBWebs vis - autoorder
        /// </summary>
        public static bool OnlineSuppliersAutoOrder
        { get; set; }

        /// <summary>
        /// Magazyn alternatywnego pobierania dokumentów dostawy (xml i html)
        /// z dostawców online, wykorzystywany przez 
        /// metodê webs.AlternativeSuppliersDownload (MTO)
        /// </summary>
        public static string AlternativeSuppliersCatalogWarehouse
        { get; set; }

        /// <summary>
        /// Adres serwisu pdf
        /// </summary>
        public static string AdresSwPdf
        { get; set; }

        /// <summary>
        /// Adres katalogu tabel kursów NBP (z ukośnikiem na końcu)
        /// </summary>
        public static string AdresKursowNBP
        { get; set; } = "https://www.nbp.pl/kursy/xml/";

        #region TDShop

        /// <summary>
        /// FTP settings; all three stay null until assigned.
        /// </summary>
        public static string TDShopFtpServer
        { get; set; }

        public static string TDShoppUser
        { get; set; }

        public static string TDShopPassword
        { get; set; }
        #endregion
        /// <summary>
        /// konto pbw do cedig (token)
        /// </summary>
        public static string CEIDGToken
        { get; set; }

        /// <summary>
        /// konto pbw do cedig (baza url)
        /// </summary>
        public static string CEIDGBaseURL
        { get; set; }

        /// <summary>
        /// konto pbw do cedig (akcja/interfejs)
        /// </summary>
        public static string CEIDGRequestURL
        { get; set; }

        /// <summary>
        /// Wy³¹czenie blokady nale¿noœci poprzez dodanie pg
        /// </summary>
        public static bool BlokadaPgNip
        { get; set; }

        /// <summary>
        /// Wy³¹czenie blokady nale¿noœci dla p³atnoœci kart¹ i gotówkow¹
        /// </summary>
        public static bool BlokadaSplatyKartaGotowka
        { get; set; }

        /// <summary>
        /// Wyłączenie sprawdzania rozliczenia dokumentu źrodłowego
        /// </summary>
        public static bool SprawdzajZrodla
        { get; set; }
        public static decimal BlokadaSplatyKwota
        { get; set; }

        /// <summary>
        /// Enova settings: EnovaActive starts false, EnovaRabbitPort starts at 0, and the address,
        /// credential and token strings stay null until assigned.
        /// </summary>
        public static bool EnovaActive
        { get; set; }

        public static string EnovaGetFiksAddress
        { get; set; }

        public static string EnovaRabbitAddress
        { get; set; }

        public static int EnovaRabbitPort
        { get; set; }

        public static string EnovaRabbitVHost
        { get; set; }

        public static string EnovaRabbitUsername
        { get; set; }

        public static string EnovaRabbitPassword
        { get; set; }

        public static string EnovaAPIAddress
        { get; set; }

        public static string EnovaAPIToken
        { get; set; }
    }
}
