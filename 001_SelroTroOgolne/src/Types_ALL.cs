/*
 * Shared enums and small interfaces used across the program: an observer pair, a progress
 * reporter, document and position markers, status codes, and lookup lists for currencies,
 * countries, units and VAT. The marker enums use single-bit values, so several can be OR-ed into
 * one integer. Many other enums number from 1, leaving 0 undefined. Where values are explicit,
 * renumbering changes the meaning of any integer already cast to or from these types.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using SelroTro.Ogolne.ValueObjects;


namespace SelroTro.Ogolne
{
    /// <summary>
    /// Explicit codes 0 to 5, with BRAK at 0 as the value an unset field takes.
    /// </summary>
    public enum PB_ID
    {
        BRAK = 0,
        MP = 1,
        ABAK = 2,
        GP = 3,
        KP = 4,
        MF = 5,
    }

    /// <summary>
    /// Three login modes valued 0 to 2; PB is the default.
    /// </summary>
    public enum TrybLogowania
    {
        PB = 0,
        WinLogin = 1,
        PB_Win = 2
    }

    /// <summary>
    /// Subject side of the observer pair; its registration method takes an IObserwator, and a
    /// second method clears the registered set.
    /// </summary>
    public interface IObserwowany
    {
        void WyrazZainteresowanie(IObserwator obs);
        void WyczyscObserwatorow();
    }

    /// <summary>
    /// Observer side, receiving each notification as a plain string.
    /// </summary>
    public interface IObserwator
    {
        void Powiadom(string info);
    }

    /// <summary>
    /// Window placement choices numbered from 1, so default(DisplayMode) is 0 and matches no
    /// member.
    /// </summary>
    public enum DisplayMode
    {
        CenterOnScreen = 1,
        CenterOverMainForm = 2,
        CenterOverOwnerForm = 3,
    }

    /// <summary>
    /// Progress reporting contract; Anuluj is a get-only flag that the reporting code can poll.
    /// </summary>
    public interface IReportProgress
    {
        void Krok();
        void ZmienTekst(string tekst);

        bool Anuluj { get; }
    }
    /// <summary>
    /// Binary is 0 and Document follows implicitly as 1.
    /// </summary>
    public enum SerializedFormat
    {
        Binary = 0,
        Document
    }

    /// <summary>
    /// Currency codes counting up from 1 in listed order, PLN 1 through RUB 9. This enum and the
    /// next five have no access modifier, so they are internal to the assembly.
    /// </summary>
    enum Currency
    {
        PLN = 1,
        EUR,
        GBP,
        CHF,
        USD,
        NOK,
        SEK,
        CZK,
        RUB,
    }

    /// <summary>
    /// Domestic 1, Eu 2, NonEu 3.
    /// </summary>
    enum ContractorOrigin
    {
        Domestic = 1,
        Eu,
        NonEu,
    }

    /// <summary>
    /// Units of measure numbered 1 to 6 in listed order.
    /// </summary>
    enum MeasureUnit
    {
        SZT = 1,
        LITR,
        M,
        KG,
        METRB,
        KPL,
    }

    /// <summary>
    /// VAT procedure markers numbered 1 to 13 in listed order.
    /// </summary>
    enum VatProcedures
    {
        TT_WNT = 1,
        TT_D,
        I_42,
        I_63,
        B_SPV,
        B_SPV_DOSTAWA,
        B_MPV_PROWIZJA,
        SW,
        EE,
        TP,
        MR_T,
        MR_UZ,
        MPP,
    }

    /// <summary>
    /// GTU_01 to GTU_13 take the values 1 to 13, so each member's number equals its code suffix.
    /// </summary>
    enum JpkGtuCode
    {
        GTU_01 = 1,
        GTU_02,
        GTU_03,
        GTU_04,
        GTU_05,
        GTU_06,
        GTU_07,
        GTU_08,
        GTU_09,
        GTU_10,
        GTU_11,
        GTU_12,
        GTU_13,
    }

    /// <summary>
    /// These are codes, not percentages: _0 is 1, _5 is 2, _8 is 3 and _23 is 4.
    /// </summary>
    enum VatRate
    {
        _0 = 1,
        _5,
        _8,
        _23,

    }


    /// <summary>
    /// Sequential status codes, not bit flags; each value is written out explicitly.
    /// </summary>
    public enum StatusWydania
    {
        DO_WYDRUKU = 0,   //|| 0 || do wydruku (po potwierdzeniu dokumentu status otrzymuje wartość 0) 
        WYDRUKOWANY = 1,//|| 1 || wydrukowany
        PRZYGOTOWANY = 2, //|| 2 || przygotowany do wydania
        BRAKI = 3,        //|| 3 || braki
        WYDANY = 4,       //|| 4 || wydany
        ANULOWANO = 5,    //|| 5 || anulowano wydruk dokumentu
        BRAKI_ZATW = 6,   //|| 6 || braki zatwierdzone
        BRAKI_NIESKORYGOWANE = 7,  //|| 7 || braki nieskorygowane
    }

    /// <summary>
    /// Only the first two values are explicit, and the rest count on from Brutto = 2. So
    /// BruttoZNominalu is 3 and przel_unijnie_i_globalnie is 14, and inserting a member shifts
    /// every later number.
    /// </summary>
    public enum PrzeliczanieDok
    {
       OD_NETTO = 1,
       Brutto = 2,
       BruttoZNominalu,
       Detal,
       Detaliczne,
       Hurtowe,
       DlaKazdejPozycji,
       PRZELICZ,
       WPln,
       WWalucie,
       WPProporcji,
       Wydruk,
       brak,
       przel_unijnie_i_globalnie
    }

    /// <summary>
    /// MARZA is 1 and Narzut is 2; 0 matches no member.
    /// </summary>
    public enum MarzaNarzut
    {
        MARZA = 1,
        Narzut = 2
    }

    /// <summary>
    /// SUMA_VAT_POZYCJE is 0 and therefore the default.
    /// </summary>
    public enum SposobPodsumowaniaDokumentu
    {
       SUMA_VAT_POZYCJE = 0,
       SUMA_VAT_CALOSC = 1
    }

    /// <summary>
    /// Four export sections numbered 0 to 3.
    /// </summary>
    public enum TypDanychExport // nazwy plikow (ok_naglow.txt itp) => trzeba uwazac z polskimi znakami bo w nazwach to robi chao
    {
       NAGLOWEK = 0,
       DANE_ZN = 1,
       DANE_BN = 2,
       STOPKA = 3			
    }

    /// <summary>
    /// Ostatnia is 0, so it is the default purchase price kind.
    /// </summary>
    public enum CenaZakupuRodzaj
    {
       Ostatnia = 0,
       FIFO = 1,
       Srednia = 2 
    }

    /// <summary>
    /// Values are explicit and do not follow declaration order. Numbers 1 to 36 run alphabetically
    /// by English country name, from Albania AL = 1 to United Kingdom GB = 36. No member has 0.
    /// </summary>
    public enum Country
    {
         PL = 25,
         DE = 10,
         CZ = 7,
         SK = 30,
         FR = 9,
         GB = 36,
         AL = 1,
         AT = 2,
         BE = 3,
         BA = 4,
         BG = 5,
         HR = 6,
         DK = 8,
         GR = 11,
         HU = 12,
         IS = 13,
         IT = 14,
         XK = 15,
         LV = 16,
         LT = 17,
         LU = 18,
         MK = 19,
         MT = 20,
         MD = 21,
         ME = 22,
         NL = 23,
         NO = 24,
         PT = 26,
         RO = 27,
         RU = 28,
         RS = 29,
         SI = 31,
         ES = 32,
         SE = 33,
         CH = 34,
         UA = 35

    }

    /// <summary>
    /// Flags enum with Wszyscy at 0, so a contractor that is both Dostawca and Odbiorca is 0x3.
    /// HasFlag(Wszyscy) is true for any value, so test for zero by comparison instead.
    /// </summary>
    [Flags]
    public enum TypKontrahenta
    {
        Wszyscy = 0,
        Dostawca = 0x1,
        Odbiorca = 0x2,
        Warsztat = 0x4,
    }

    /// <summary>
    /// ByContractor is 0 and the default; ByPrefix is 1.
    /// </summary>
    public enum TurnoversGrouping
    {
        ByContractor = 0,
        ByPrefix = 1,
    }

    /// <summary>
    /// Polish month names numbered 1 to 12, so casting DateTime.Month to Month gives the matching
    /// member.
    /// </summary>
    public enum Month
    {
        Styczeń = 1,
        Luty,
        Marzec,
        Kwiecień,
        Maj,
        Czerwiec,
        Lipiec,
        Sierpień,
        Wrzesień,
        Październik,
        Listopad,
        Grudzień
    }

    /// <summary>
    /// Implicit values 0 to 2; Calkowity is the default.
    /// </summary>
    public enum TypStanuArtykulu
    {
        Calkowity,
        Zwrocone,
        Dostepny,
    }

    /// <summary>
    /// Procent is 0 and Wartosc is 1.
    /// </summary>
    public enum TypOblMarzyNarzutu
    {
        Procent,
        Wartosc,
    }

    /// <summary>
    /// Each member except BRAK is a single bit, so values combine with OR; for example,
    /// DOSTAWA_IMPORT | REZ_SPECJALNA is 0x9. Without [Flags], ToString of such a combination
    /// prints the number instead of the member names. Bit 0x2000 has no member.
    /// </summary>
    public enum ZnacznikDokMag
    {
        BRAK = 0,                                                        //		=> 0;       // = 0;                        
        DOSTAWA_IMPORT = 1,                                              //    => 0x1;     // = 1;                        
        WZ_ZAFAKT = 2,                                                   //    => 0x2;     // = 2;                        
        ODBLOK_GOTOWKA = 4,                                              //    => 0x4;     // = 4;                        
        REZ_SPECJALNA = 0x8,                                             //    => 0x8;     // = 8;                        
        DOKUMENT_ZT = 0x10,                                              //    => 0x10;    // = 16;                       
        REZ_MAIL = 0x20,                                                 //    => 0x20;    // = 32;                       
        WZ_PRZENIES = 0x40,                                              //    => 0x40;    // = 64;                       
        RZ_MCO_UWAGI = 0x80,                                             // = 128;                      
        PZ_ZD = 0x100,                                                   //    => 0x100;    //256                  
        ODBIOR_OSOBISTY = 0x200,
        REZ_REKLAMOWA = 0x400,
        REKLAMACJA = 0x800,
        WZ_KOMISOWA = 0x1000,
        REM_CZ = 0x4000,
        DOSTAWA_W_TRAKCIE_SPRAWDZANIA = 0x8000,
    }

    /// <summary>
    /// Single-bit sale document markers without [Flags]. REM_CZ and
    /// PRZYJMOWANIE_PODCZAS_SPRAWDZANIA take the same values, 0x4000 and 0x8000, as REM_CZ and
    /// DOSTAWA_W_TRAKCIE_SPRAWDZANIA in ZnacznikDokMag.
    /// </summary>
    public enum ZnacznikDokSp
    {
        MA_KOREKTY = 1,
        PARAGON_FAKTURA = 2,
        MA_BRAKI = 4,
        KOREKTA_NIE_OCZEK = 8,					//= 0x8 "if you delete correction of type 3 (correction from 
                                            //       not awaited position) - then update the pos_marker of type 
                                            //       Ordered_special on the value = 8 The rest stays the same"	
        KOR_AUTOMAT = 16,		   // = 0x10,	//"Correction automatic his value=16 position of docs have the same marker that indicate correction" 	
        DOK_ANULOWANY = 32,	       //= 0x20,	"Dokument anulowany (taki dokument nie moze ulec modyfikacji)" 
        SKONTO_TERMIN = 64,		   // = 0x40,	"Ustawienia x prozenty skonta na pierwsza badz druga platnosc" 
        AKCEPTACJA_ZT = 128,		// = 0x80,	"Akceptacja zgloszenia transportowego" 
        PZD_KOMIS = 256,	//= 0x100
        PUSTE2 = 512,		//= 0x200,	"Nie użyte 512"
        VAT_EXP = 1024,	   // = 0x400
        PRZYJECIE_CZESCIOWE_SKAN = 2048,	  //   = 0x800
        ZT_KOMPENSACJA = 4096,    //	= 0x1000,
        MM_RECZNE = 8192,			  //	= 0x2000
        REM_CZ = 0x4000,
        PRZYJMOWANIE_PODCZAS_SPRAWDZANIA = 0x8000,
    }

    /// <summary>
    /// Paleta and Opakowanie_zbiorcze share the value 6. The two names compare equal, and ToString
    /// of 6 may print either name.
    /// </summary>
    public enum ZnacznikKoduKreskowegoMP
    {
        Artykul = 1,
        Dokument = 2,
        Uzytkownik = 3,
        Opakowanie = 4,
        Opakowanie_dodat = 5,
        Paleta = 6,
        Opakowanie_zbiorcze = 6,
        ZwrotKaucja = 7,
        Dokument_eSerwis = 8,
    }

    /// <summary>
    /// Single-bit position markers from 1 to 2048 that combine with bitwise OR; the enum has no
    /// [Flags] attribute.
    /// </summary>
    public enum ZnacznikPozycja
    {
        ZMIANA_ILOSCI = 1,    //   = 0x1
        OCZEK_ZAMOWIONY = 2,  //	 = 0x2
        REZ_INTERNETOWA = 4,  //	 =	0x4
        KAUCJA = 8	,			//           ,Deposit	
        SKASOWANA_AUTOMAT = 16,//	       = 0x10
        OCZEK_SPEC = 32,		//	       = 0x20
        POZ_Z_OCZEK = 64,		//	       = 0x40
        POZ_SKORYGOWANA = 128,
        POZ_PRZENIES = 256,
        POZ_PROMOCJA = 512,
        POZ_RZO_GOTOWKA = 1024,	//     = 0x400
        LADA = 2048,	//"Pozycja sprzedaza z lady." 

    }

    /// <summary>
    /// WS is 0 and the default; LOCAL is 1.
    /// </summary>
    public enum ZwrotnicaRodzaj
    {
        WS = 0,
        LOCAL = 1
    }

    /// <summary>
    /// Sposob kodowania
    /// </summary>
    public enum CodeSet
    {
        /// <summary>
        /// CodeA takes 0 and CodeB takes 1 implicitly.
        /// </summary>
        CodeA,
        CodeB,
    }
}
