/*
 * Exports the documents of a date range into XML import files, one file per pass. Eksportuj runs
 * three invoice passes ('F' sales, 'P' warehouse, 'G' sales) and two correction passes ('K' as
 * Korekta, 'Z' as Korekta2). Each pass loads the document rows and builds a CLFakturaRAKS or
 * CLKorektaRAKS with its lines and per-VAT-rate sums, using CLObliczenia for the sums. It then
 * loads the articles and contractors referenced by those lines. The list overload of ustaw_raks
 * serializes the three lists, joins them through PodzialOK and writes the text to
 * CLOgolne.SciezkaImportEksport. A shared progress window is checked for cancellation after almost
 * every step.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using SelroTro.Zwrotnica;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    public partial class CLEksportRaks
    {
        #region Klasy

        #region CLKontaktyRAKS
        /// <summary>
        /// One contractor row of the export. Each public field becomes an XML attribute of the same
        /// name, and the two lists become nested child elements. ustaw_raks for contractors fills
        /// the flat address fields and adds exactly one entry to each list, so every serialized
        /// contractor carries one address and one block of extra data.
        /// </summary>
        public class CLKontaktyRAKS
        {
            [XmlAttribute("ID")]
            public String ID = String.Empty;
            [XmlAttribute("ID_GRUPY")]
            public String ID_GRUPY = String.Empty;
            [XmlAttribute("NAZWA_GRUPY")]
            public String NAZWA_GRUPY = String.Empty;
            [XmlAttribute("NAZWA_SKROCONA")]
            public String NAZWA_SKROCONA = String.Empty;
            [XmlAttribute("NAZWA_PELNA")]
            public String NAZWA_PELNA = String.Empty;
            [XmlAttribute("AKWIZYTOR")]
            public String AKWIZYTOR = String.Empty;
            [XmlAttribute("DOSTAWCA")]
            public String DOSTAWCA = String.Empty;
            [XmlAttribute("ODBIORCA")]
            public String ODBIORCA = String.Empty;
            [XmlAttribute("KOD_KRESKOWY")]
            public String KOD_KRESKOWY = String.Empty;
            [XmlAttribute("NIP")]
            public String NIP = String.Empty;
            [XmlAttribute("TYP_KONTAKTU")]
            public String TYP_KONTAKTU = String.Empty;
            [XmlAttribute("ID_ADRESU_DOMYSLNEGO")]
            public String ID_ADRESU_DOMYSLNEGO = String.Empty;
            [XmlAttribute("ULICA")]
            public String ULICA = String.Empty;
            [XmlAttribute("NUMER_BUDYNKU")]
            public String NUMER_BUDYNKU = String.Empty;
            [XmlAttribute("NUMER_LOKALU")]
            public String NUMER_LOKALU = String.Empty;
            [XmlAttribute("KOD_POCZTOWY")]
            public String KOD_POCZTOWY = String.Empty;
            [XmlAttribute("MIEJSCOWOSC")]
            public String MIEJSCOWOSC = String.Empty;
            [XmlAttribute("WOJEWODZTWO")]
            public String WOJEWODZTWO = String.Empty;
            [XmlAttribute("KRAJ")]
            public String KRAJ = String.Empty;
            [XmlAttribute("KOD_KRAJU_UE")]
            public String KOD_KRAJU_UE = String.Empty;
            [XmlAttribute("UWAGI")]
            public String UWAGI = String.Empty;
            [XmlAttribute("NEW_ID")]
            public String NEW_ID = String.Empty;
            [XmlAttribute("SPRZ_DETAL")]
            public String SPRZ_DETAL = String.Empty;
            [XmlAttribute("KOD_WALUTY")]
            public String KOD_WALUTY = String.Empty;
            [XmlAttribute("POWIAT")]
            public String POWIAT = String.Empty;
            [XmlAttribute("GMINA")]
            public String GMINA = String.Empty;
            [XmlAttribute("KOD_GMINY_WG_GUS")]
            public String KOD_GMINY_WG_GUS = String.Empty;

            /// <summary>
            /// Backing lists for ADRESY and DANE_DODATKOWE. XmlSerializer reaches them only through
            /// the public properties below, so the property names, not these fields, decide the
            /// element names in the output.
            /// </summary>
            private List<CLAdresyRAKS> _adresy;
            private List<CLDaneDodatkoweRAKS> _dane_dodatkowe;

            public List<CLAdresyRAKS> ADRESY
            {
                get { return _adresy; }
                set { _adresy = value; }
            }
            public List<CLDaneDodatkoweRAKS> DANE_DODATKOWE
            {
                get { return _dane_dodatkowe; }
                set { _dane_dodatkowe = value; }
            }

            /// <summary>
            /// Both lists are created here, so ustaw_raks can call Add on them at once without a
            /// null check. A contractor that is never filled still serializes with two empty list
            /// elements rather than none.
            /// </summary>
            public CLKontaktyRAKS()
            {
                _adresy = new List<CLAdresyRAKS>();
                _dane_dodatkowe = new List<CLDaneDodatkoweRAKS>();
            }
        }
        #endregion

        #region CLAdresyRAKS
        /// <summary>
        /// Address entry nested under a contractor. ustaw_raks copies into it the same street
        /// parts, postcode, town, region and country that it writes to the contractor's flat
        /// fields. It tags the entry SIEDZIBA and leaves the district, commune and GUS code empty.
        /// </summary>
        public class CLAdresyRAKS
        {
            [XmlAttribute("NEW_ID")]
            public String NEW_ID = String.Empty;
            [XmlAttribute("ID")]
            public String ID = String.Empty;
            [XmlAttribute("ULICA")]
            public String ULICA = String.Empty;
            [XmlAttribute("NUMER_DOMU")]
            public String NUMER_DOMU = String.Empty;
            [XmlAttribute("NUMER_LOKALU")]
            public String NUMER_LOKALU = String.Empty;
            [XmlAttribute("KOD_POCZTOWY")]
            public String KOD_POCZTOWY = String.Empty;
            [XmlAttribute("MIEJSCOWOSC")]
            public String MIEJSCOWOSC = String.Empty;
            [XmlAttribute("WOJEWODZTWO")]
            public String WOJEWODZTWO = String.Empty;
            [XmlAttribute("KRAJ")]
            public String KRAJ = String.Empty;
            [XmlAttribute("NAZWA_TYPU")]
            public String NAZWA_TYPU = String.Empty;
            [XmlAttribute("POWIAT")]
            public String POWIAT = String.Empty;
            [XmlAttribute("GMINA")]
            public String GMINA = String.Empty;
            [XmlAttribute("KOD_GMINY_WG_GUS")]
            public String KOD_GMINY_WG_GUS = String.Empty;
        }
        #endregion

        #region CLDaneDodatkoweRAKS
        /// <summary>
        /// Extra data block for a contractor. The shown code sets only ID and the two account
        /// fields. Every other attribute is written with the initial value declared here: empty
        /// text, or one of the fixed defaults such as "TAK", "NIE" and "0".
        /// </summary>
        public class CLDaneDodatkoweRAKS
        {
            [XmlAttribute("ID")]
            public String ID = String.Empty;
            [XmlAttribute("KONTO_AKWIZYTORA")]
            public String KONTO_AKWIZYTORA = String.Empty;
            [XmlAttribute("KONTO_DOSTAWCY")]
            public String KONTO_DOSTAWCY = String.Empty;
            [XmlAttribute("KONTO_ODBIORCY")]
            public String KONTO_ODBIORCY = String.Empty;
            [XmlAttribute("KONTO_PRACOWNIKA")]
            public String KONTO_PRACOWNIKA = String.Empty;
            [XmlAttribute("ID_TYPU_FIRMY")]
            public String ID_TYPU_FIRMY = String.Empty;
            [XmlAttribute("NAZWA_TYPU_FIRMY")]
            public String NAZWA_TYPU_FIRMY = String.Empty;
            [XmlAttribute("REGON")]
            public String REGON = String.Empty;
            [XmlAttribute("NUMER_REJESTRU_SADOWEGO")]
            public String NUMER_REJESTRU_SADOWEGO = String.Empty;
            [XmlAttribute("PESEL")]
            public String PESEL = String.Empty;
            [XmlAttribute("NUMER_DOWODU_OS")]
            public String NUMER_DOWODU_OS = String.Empty;
            [XmlAttribute("DATA_WYDANIA_DOWODU_OS")]
            public String DATA_WYDANIA_DOWODU_OS = String.Empty;
            [XmlAttribute("ORGAN_WYDAJACY_DOWOD_OS")]
            public String ORGAN_WYDAJACY_DOWOD_OS = String.Empty;
            /// <summary>
            /// PLATNIK_VAT starts as "TAK" and ROLNIK_INDYWIDUALNY as "NIE". The contractor export
            /// path never changes them, so every exported contractor carries these two flags as
            /// written here.
            /// </summary>
            [XmlAttribute("PLATNIK_VAT")]
            public String PLATNIK_VAT = "TAK";
            [XmlAttribute("ROLNIK_INDYWIDUALNY")]
            public String ROLNIK_INDYWIDUALNY = "NIE";
            [XmlAttribute("MAKS_WARTOSC_DLUGU_WOBEC_DOSTAWCY")]
            public String MAKS_WARTOSC_DLUGU_WOBEC_DOSTAWCY = "0";
            [XmlAttribute("MAKS_ILOSC_DOKUMENTOW_SPRZED_W_KREDYCIE")]
            public String MAKS_ILOSC_DOKUMENTOW_SPRZED_W_KREDYCIE = "0";
            [XmlAttribute("ID_AKWIZYTORA")]
            public String ID_AKWIZYTORA = String.Empty;
            [XmlAttribute("PROWIZJA")]
            public String PROWIZJA = "0";
            [XmlAttribute("MAKS_WARTOSC_KREDYTU_DLA_KLIENTA")]
            public String MAKS_WARTOSC_KREDYTU_DLA_KLIENTA = "0";
            [XmlAttribute("ID_SPOSOBU_ZAPLATY")]
            public String ID_SPOSOBU_ZAPLATY = String.Empty;
            [XmlAttribute("ID_SPOSOBU_ZAPLATY_DOST")]
            public String ID_SPOSOBU_ZAPLATY_DOST = String.Empty;
            [XmlAttribute("ID_RODZAJU_CENY")]
            public String ID_RODZAJU_CENY = String.Empty;
            [XmlAttribute("ID_RABATU")]
            public String ID_RABATU = String.Empty;
            [XmlAttribute("ID_WALUTY")]
            public String ID_WALUTY = String.Empty;
            [XmlAttribute("KOD_WALUTY")]
            public String KOD_WALUTY = String.Empty;
            [XmlAttribute("NAZWA_WALUTY")]
            public String NAZWA_WALUTY = String.Empty;
            [XmlAttribute("MNOZNIK")]
            public String MNOZNIK = String.Empty;
            [XmlAttribute("ID_PLATNIKA")]
            public String ID_PLATNIKA = String.Empty;
            [XmlAttribute("BLOKADA")]
            public String BLOKADA = "NIE";
            [XmlAttribute("BLOKADA_POWOD")]
            public String BLOKADA_POWOD = String.Empty;
            [XmlAttribute("KREDYT")]
            public String KREDYT = "0";
            [XmlAttribute("DLUG")]
            public String DLUG = "0";
            [XmlAttribute("NEW_FIRM_ID")]
            public String NEW_FIRM_ID = String.Empty;
            [XmlAttribute("NEW_SM_ID")]
            public String NEW_SM_ID = String.Empty;
            /// <summary>
            /// Instance initializer: MessageCatalog.mx runs each time a CLDaneDodatkoweRAKS is
            /// constructed. Its result goes out as the ID_NAGLOWKA attribute, because no shown code
            /// assigns this field later.
            /// </summary>
            [XmlAttribute("ID_NAGLOWKA")]
            public String ID_NAGLOWKA = MessageCatalog.mx(-967963504);
            [XmlAttribute("NEW_WORKER_ID")]
            public String NEW_WORKER_ID = String.Empty;
            [XmlAttribute("GLN")]
            public String GLN = String.Empty;
            [XmlAttribute("MASS_PAYMENT_NR")]
            public String MASS_PAYMENT_NR = String.Empty;
            [XmlAttribute("NASZ_NUMER_U_KONTRAHENTA")]
            public String NASZ_NUMER_U_KONTRAHENTA = String.Empty;
            [XmlAttribute("IMIE_PIERWSZE")]
            public String IMIE_PIERWSZE = String.Empty;
            [XmlAttribute("IMIE_DRUGIE")]
            public String IMIE_DRUGIE = String.Empty;
            [XmlAttribute("NAZWISKO")]
            public String NAZWISKO = String.Empty;
            [XmlAttribute("NAZWISKO_RODOWE")]
            public String NAZWISKO_RODOWE = String.Empty;
            [XmlAttribute("NAZWA_WYSWIETLANA")]
            public String NAZWA_WYSWIETLANA = String.Empty;
            [XmlAttribute("PLEC")]
            public String PLEC = String.Empty;
            [XmlAttribute("DATA_URODZENIA")]
            public String DATA_URODZENIA = String.Empty;
            [XmlAttribute("JEZYK")]
            public String JEZYK = String.Empty;
            [XmlAttribute("NARODOWOSC")]
            public String NARODOWOSC = String.Empty;
            [XmlAttribute("OBYWATELSTWO")]
            public String OBYWATELSTWO = String.Empty;
            [XmlAttribute("HOBBY")]
            public String HOBBY = String.Empty;
            [XmlAttribute("WSPOLMALZONEK")]
            public String WSPOLMALZONEK = String.Empty;
            [XmlAttribute("URODZINY_WSPOLMALZONKA")]
            public String URODZINY_WSPOLMALZONKA = String.Empty;
            [XmlAttribute("ROCZNICA_SLUBU")]
            public String ROCZNICA_SLUBU = String.Empty;
            [XmlAttribute("ZLECENIOWY")]
            public String ZLECENIOWY = String.Empty;
            [XmlAttribute("ETATOWY")]
            public String ETATOWY = String.Empty;
            [XmlAttribute("ARCHIWALNY")]
            public String ARCHIWALNY = "0";
            [XmlAttribute("DATA_ROZP_ROZLICZEN")]
            public String DATA_ROZP_ROZLICZEN = String.Empty;
            [XmlAttribute("TYP_DOK_TOZSAMOSCI")]
            public String TYP_DOK_TOZSAMOSCI = String.Empty;
            [XmlAttribute("IMIE_OJCA")]
            public String IMIE_OJCA = String.Empty;
            [XmlAttribute("IMIE_MATKI")]
            public String IMIE_MATKI = String.Empty;
            [XmlAttribute("MIEJSCE_URODZENIA")]
            public String MIEJSCE_URODZENIA = String.Empty;
            [XmlAttribute("WYKSZTALCENIE")]
            public String WYKSZTALCENIE = String.Empty;
            [XmlAttribute("TYTUL_NAUKOWY")]
            public String TYTUL_NAUKOWY = String.Empty;
        }
        #endregion

        #region CLArtykulRAKS
        /// <summary>
        /// One article row. Every field is text, so values such as the VAT rate are written exactly
        /// as ustaw_raks formats them, with no further conversion by the serializer. The DODATKOWE
        /// list is serialized as a nested element.
        /// </summary>
        public class CLArtykulRAKS
        {
            [XmlAttribute("ID")]
            public String ID = String.Empty;
            [XmlAttribute("ID_GRUPY")]
            public String ID_GRUPY = String.Empty;
            [XmlAttribute("RODZAJ")]
            public String RODZAJ = String.Empty;
            [XmlAttribute("LICENCJA")]
            public String LICENCJA = String.Empty;
            [XmlAttribute("INDEKS")]
            public String INDEKS = String.Empty;
            [XmlAttribute("NAZWA")]
            public String NAZWA = String.Empty;
            [XmlAttribute("PKWIU")]
            public String PKWIU = String.Empty;
            [XmlAttribute("ID_STAWKI_VAT")]
            public String ID_STAWKI_VAT = String.Empty;
            [XmlAttribute("STAWKA_VAT")]
            public String STAWKA_VAT = String.Empty;
            [XmlAttribute("TYP_STAWKI_VAT")]
            public String TYP_STAWKI_VAT = String.Empty;
            [XmlAttribute("ID_JEDNOSTKI_MIARY")]
            public String ID_JEDNOSTKI_MIARY = String.Empty;
            [XmlAttribute("SKROT_JEDNOSTKI_MIARY")]
            public String SKROT_JEDNOSTKI_MIARY = String.Empty;
            [XmlAttribute("NAZWA_JEDNOSTKI_MIARY")]
            public String NAZWA_JEDNOSTKI_MIARY = String.Empty;
            [XmlAttribute("PODZIELNOSC")]
            public String PODZIELNOSC = String.Empty;
            [XmlAttribute("ANALITYKA_FK")]
            public String ANALITYKA_FK = String.Empty;
            [XmlAttribute("ID_OPAKOWANIA")]
            public String ID_OPAKOWANIA = String.Empty;
            [XmlAttribute("SZTUK_W_OPAKOWANIU")]
            public String SZTUK_W_OPAKOWANIU = String.Empty;
            /// <summary>
            /// Starts as "0", and ustaw_raks for articles sets it to "0" again, so every exported
            /// article carries NEW_ID "0".
            /// </summary>
            [XmlAttribute("NEW_ID")]
            public String NEW_ID = "0";
            private List<CLDodatkoweRAKS> _dodatkowe;
            /// <summary>
            /// Getter only: the list is created in the constructor and only ever changed through
            /// Add. XmlSerializer writes its contents as the DODATKOWE child element.
            /// </summary>
            public List<CLDodatkoweRAKS> DODATKOWE
            {
                get { return _dodatkowe; }
            }

            /// <summary>
            /// Seeds DODATKOWE with one CLDodatkoweRAKS holding its default values. ustaw_raks
            /// never touches that entry, so each exported article has exactly one extra-data
            /// element, always with the defaults declared in CLDodatkoweRAKS.
            /// </summary>
            public CLArtykulRAKS()
            {
                _dodatkowe = new List<CLDodatkoweRAKS>();
                CLDodatkoweRAKS c = new CLDodatkoweRAKS();
                _dodatkowe.Add(c);
            }
        }
        #endregion

        #region CLDodatkoweRAKS
        /// <summary>
        /// Article extras. No shown code assigns these fields, so the initializers below are what
        /// gets written: "0" for the numeric fields, "TAK" for the purchase-price warning and the
        /// INTRASTAT flag, and empty text for the rest.
        /// </summary>
        public class CLDodatkoweRAKS
        {
            [XmlAttribute("ID_DOMYSLNEGO_RABATU")]
            public String ID_DOMYSLNEGO_RABATU = "0";
            [XmlAttribute("NAZWA_DOMYSLNEGO_RABATU")]
            public String NAZWA_DOMYSLNEGO_RABATU = String.Empty;
            [XmlAttribute("OSTRZEGAJ_O_SPRZ_PONIZEJ_CENY_ZAKUPU")]
            public String OSTRZEGAJ_O_SPRZ_PONIZEJ_CENY_ZAKUPU = "TAK";
            [XmlAttribute("WAGA_NETTO")]
            public String WAGA_NETTO = "0";
            [XmlAttribute("WAGA_BRUTTO")]
            public String WAGA_BRUTTO = "0";
            [XmlAttribute("UWAGI")]
            public String UWAGI = String.Empty;
            [XmlAttribute("PROWIZJA_AKWIZYTORA")]
            public String PROWIZJA_AKWIZYTORA = "0";
            [XmlAttribute("DNI_PRZYDATNOSCI")]
            public String DNI_PRZYDATNOSCI = "0";
            [XmlAttribute("STAN_MINIMALNY")]
            public String STAN_MINIMALNY = "0";
            [XmlAttribute("STAN_MAKSYMALNY")]
            public String STAN_MAKSYMALNY = "0";
            [XmlAttribute("ID_DOSTAWCY")]
            public String ID_DOSTAWCY = "0";
            [XmlAttribute("NIP_DOSTAWCY")]
            public String NIP_DOSTAWCY = String.Empty;
            [XmlAttribute("NAZWA_SKROCONA_DOSTAWCY")]
            public String NAZWA_SKROCONA_DOSTAWCY = String.Empty;
            [XmlAttribute("ID_PRODUCENTA")]
            public String ID_PRODUCENTA = "0";
            [XmlAttribute("NIP_PRODUCENTA")]
            public String NIP_PRODUCENTA = String.Empty;
            [XmlAttribute("NAZWA_SKROCONA_PRODUCENTA")]
            public String NAZWA_SKROCONA_PRODUCENTA = String.Empty;
            [XmlAttribute("KOD_CN")]
            public String KOD_CN = String.Empty;
            [XmlAttribute("JM_CN")]
            public String JM_CN = String.Empty;
            [XmlAttribute("SKROT_JEDNOSTKI_MIARY_CN")]
            public String SKROT_JEDNOSTKI_MIARY_CN = String.Empty;
            [XmlAttribute("NAZWA_JEDNOSTKI_MIARY_CN")]
            public String NAZWA_JEDNOSTKI_MIARY_CN = String.Empty;
            [XmlAttribute("PRZELICZNIK_CN")]
            public String PRZELICZNIK_CN = "0";
            [XmlAttribute("BEZ_MASY")]
            public String BEZ_MASY = "0";
            [XmlAttribute("INTRASTAT")]
            public String INTRASTAT = "TAK";
            [XmlAttribute("PCN")]
            public String PCN = String.Empty;
        }
        #endregion

        #region CLDokumentBaseRAKS
        /// <summary>
        /// Header fields shared by invoices and corrections. ustaw_raks(CLDokumentBaseRAKS,
        /// DataRow) fills them. The derived overloads for CLFakturaRAKS and CLKorektaRAKS call it
        /// first and then set the fields specific to their document type.
        /// </summary>
        public class CLDokumentBaseRAKS
        {
            /// <summary>
            /// kurs, skonto and sposob_przeliczania are marked XmlIgnore. They travel with the
            /// object in memory, filled by the header overload, but never appear in the output
            /// file.
            /// </summary>
            [XmlIgnore]
            public Decimal kurs;
            [XmlIgnore]
            public Decimal skonto;
            [XmlIgnore]
            public PrzeliczanieDok sposob_przeliczania;
            [XmlAttribute("ID")]
            public String ID = String.Empty;
            [XmlAttribute("ID_MAGAZYNU")]
            public String ID_MAGAZYNU = String.Empty;
            [XmlAttribute("NUMER_MAGAZYNU")]
            public String NUMER_MAGAZYNU = String.Empty;
            [XmlAttribute("NAZWA_MAGAZYNU")]
            public String NAZWA_MAGAZYNU = String.Empty;
            [XmlAttribute("ANALITYKA_FK_MAGAZYNU")]
            public String ANALITYKA_FK_MAGAZYNU = String.Empty;
            /// <summary>
            /// Defaults to "GR", and the header overload assigns the same value again. So no
            /// document row can change the seller id in the export.
            /// </summary>
            [XmlAttribute("ID_SPRZEDAWCY")]
            public String ID_SPRZEDAWCY = "GR";
            [XmlAttribute("NAZWA_SKROCONA_SPRZEDAWCY")]
            public String NAZWA_SKROCONA_SPRZEDAWCY = String.Empty;
            [XmlAttribute("NIP_SPRZEDAWCY")]
            public String NIP_SPRZEDAWCY = String.Empty;
            [XmlAttribute("KOD_DOKUMENTU")]
            public String KOD_DOKUMENTU = String.Empty;
            [XmlAttribute("DATA_WYSTAWIENIA")]
            public String DATA_WYSTAWIENIA = String.Empty;
            [XmlAttribute("NUMER_DOKUMENTU")]
            public String NUMER_DOKUMENTU = String.Empty;
            [XmlAttribute("DATA_MAG")]
            public String DATA_MAG = String.Empty;
            [XmlAttribute("NAZWA_DOKUMENTU")]
            public String NAZWA_DOKUMENTU = String.Empty;
            [XmlAttribute("TRANSAKCJA_TROJSTRONNA")]
            public String TRANSAKCJA_TROJSTRONNA = "NIE";
            [XmlAttribute("SYGNATURA")]
            public String SYGNATURA = String.Empty;
            [XmlAttribute("ZNACZNIKI")]
            public String ZNACZNIKI = String.Empty;
            [XmlAttribute("ANALITYKA_FK")]
            public String ANALITYKA_FK = String.Empty;
            [XmlAttribute("BLOKADA")]
            public String BLOKADA = "0";
            [XmlAttribute("ID_FS")]
            public String ID_FS = String.Empty;
            [XmlAttribute("DATA_FS")]
            public String DATA_FS = String.Empty;
            [XmlAttribute("KOD_FS")]
            public String KOD_FS = String.Empty;
            [XmlAttribute("NUMER_FS")]
            public String NUMER_FS = String.Empty;
            [XmlAttribute("RODZAJ_DOK_SPRZEDAZY")]
            public String RODZAJ_DOK_SPRZEDAZY = String.Empty;
            [XmlAttribute("ID_NABYWCY")]
            public String ID_NABYWCY = String.Empty;
            [XmlAttribute("NAZWA_SKROCONA_NABYWCY")]
            public String NAZWA_SKROCONA_NABYWCY = String.Empty;
            [XmlAttribute("NAZWA_PELNA_NABYWCY")]
            public String NAZWA_PELNA_NABYWCY = String.Empty;
            [XmlAttribute("KOD_KRESKOWY_NABYWCY")]
            public String KOD_KRESKOWY_NABYWCY = String.Empty;
            [XmlAttribute("NIP_NABYWCY")]
            public String NIP_NABYWCY = String.Empty;
            [XmlAttribute("ULICA_NABYWCY")]
            public String ULICA_NABYWCY = String.Empty;
            [XmlAttribute("NR_DOMU_NABYWCY")]
            public String NR_DOMU_NABYWCY = String.Empty;
            [XmlAttribute("NR_LOKALU_NABYWCY")]
            public String NR_LOKALU_NABYWCY = String.Empty;
            [XmlAttribute("KOD_POCZTOWY_NABYWCY")]
            public String KOD_POCZTOWY_NABYWCY = String.Empty;
            [XmlAttribute("MIEJSCOWOSC_NABYWCY")]
            public String MIEJSCOWOSC_NABYWCY = String.Empty;
            [XmlAttribute("PANSTWO_NABYWCY")]
            public String PANSTWO_NABYWCY = String.Empty;
            [XmlAttribute("CZY_NABYWCA_PLATNIKIEM_VAT")]
            public String CZY_NABYWCA_PLATNIKIEM_VAT = String.Empty;
            [XmlAttribute("ID_ODBIORCY")]
            public String ID_ODBIORCY = String.Empty;
            [XmlAttribute("NAZWA_SKROCONA_ODBIORCY")]
            public String NAZWA_SKROCONA_ODBIORCY = String.Empty;
            [XmlAttribute("NAZWA_PELNA_ODBIORCY")]
            public String NAZWA_PELNA_ODBIORCY = String.Empty;
            [XmlAttribute("KOD_KRESKOWY_ODBIORCY")]
            public String KOD_KRESKOWY_ODBIORCY = String.Empty;
            [XmlAttribute("NIP_ODBIORCY")]
            public String NIP_ODBIORCY = String.Empty;
            [XmlAttribute("ULICA_ODBIORCY")]
            public String ULICA_ODBIORCY = String.Empty;
            [XmlAttribute("NR_DOMU_ODBIORCY")]
            public String NR_DOMU_ODBIORCY = String.Empty;
            [XmlAttribute("NR_LOKALU_ODBIORCY")]
            public String NR_LOKALU_ODBIORCY = String.Empty;
            [XmlAttribute("KOD_POCZTOWY_ODBIORCY")]
            public String KOD_POCZTOWY_ODBIORCY = String.Empty;
            [XmlAttribute("MIEJSCOWOSC_ODBIORCY")]
            public String MIEJSCOWOSC_ODBIORCY = String.Empty;
            [XmlAttribute("PANSTWO_ODBIORCY")]
            public String PANSTWO_ODBIORCY = String.Empty;
            [XmlAttribute("CZY_ODBIORCA_PLATNIKIEM_VAT")]
            public String CZY_ODBIORCA_PLATNIKIEM_VAT = String.Empty;
            [XmlAttribute("ID_AKWIZYTORA")]
            public String ID_AKWIZYTORA = String.Empty;
            [XmlAttribute("NAZWA_SKROCONA_AKWIZYTORA")]
            public String NAZWA_SKROCONA_AKWIZYTORA = String.Empty;
            [XmlAttribute("NAZWA_PELNA_AKWIZYTORA")]
            public String NAZWA_PELNA_AKWIZYTORA = String.Empty;
            [XmlAttribute("KOD_KRESKOWY_AKWIZYTORA")]
            public String KOD_KRESKOWY_AKWIZYTORA = String.Empty;
            [XmlAttribute("NIP_AKWIZYTORA")]
            public String NIP_AKWIZYTORA = String.Empty;
            [XmlAttribute("ID_RODZAJU_RABATU")]
            public String ID_RODZAJU_RABATU = String.Empty;
            [XmlAttribute("NAZWA_RODZAJU_RABATU")]
            public String NAZWA_RODZAJU_RABATU = String.Empty;
            [XmlAttribute("ID_RODZAJU_CEN")]
            public String ID_RODZAJU_CEN = String.Empty;
            [XmlAttribute("NAZWA_RODZAJU_CEN")]
            public String NAZWA_RODZAJU_CEN = String.Empty;
            [XmlAttribute("OSOBA_UPOWAZNIONA_DO_ODB_TOWARU")]
            public String OSOBA_UPOWAZNIONA_DO_ODB_TOWARU = String.Empty;
            [XmlAttribute("ID_WALUTY_DOKUMENTU")]
            public String ID_WALUTY_DOKUMENTU = String.Empty;
            [XmlAttribute("KOD_WALUTY_DOKUMENTU")]
            public String KOD_WALUTY_DOKUMENTU = String.Empty;
            [XmlAttribute("NAZWA_WALUTY_DOKUMENTU")]
            public String NAZWA_WALUTY_DOKUMENTU = String.Empty;
            [XmlAttribute("MNOZNIK_WALUTY_DOKUMENTU")]
            public String MNOZNIK_WALUTY_DOKUMENTU = String.Empty;
            [XmlAttribute("SPOSOB_WYLICZANIA_DOKUMENTU")]
            public String SPOSOB_WYLICZANIA_DOKUMENTU = String.Empty;
            [XmlAttribute("ID_SPOSOBU_PLATNOSCI")]
            public String ID_SPOSOBU_PLATNOSCI = String.Empty;
            [XmlAttribute("SPOSOB_PLATNOSCI")]
            public String SPOSOB_PLATNOSCI = String.Empty;
            [XmlAttribute("DATA_PLATNOSCI")]
            public String DATA_PLATNOSCI = String.Empty;
            [XmlAttribute("UWAGI")]
            public String UWAGI = String.Empty;
            [XmlAttribute("WYSTAWIL")]
            public String WYSTAWIL = String.Empty;
            [XmlAttribute("DATA_DOPISANIA")]
            public String DATA_DOPISANIA = String.Empty;
            [XmlAttribute("ZMIENIL")]
            public String ZMIENIL = String.Empty;
            [XmlAttribute("DATA_ZMIANY")]
            public String DATA_ZMIANY = String.Empty;
            [XmlAttribute("ID_KRAJU_PRZEZNACZENIA")]
            public String ID_KRAJU_PRZEZNACZENIA = String.Empty;
            [XmlAttribute("KOD_KRAJU_PRZEZNACZENIA")]
            public String KOD_KRAJU_PRZEZNACZENIA = String.Empty;
            [XmlAttribute("ID_WARUNKU_DOSTAWY")]
            public String ID_WARUNKU_DOSTAWY = String.Empty;
            [XmlAttribute("KOD_WARUNKU_DOSTAWY")]
            public String KOD_WARUNKU_DOSTAWY = String.Empty;
            [XmlAttribute("ID_RODZAJU_TRANSPORTU")]
            public String ID_RODZAJU_TRANSPORTU = String.Empty;
            [XmlAttribute("KOD_RODZAJU_TRANSPORTU")]
            public String KOD_RODZAJU_TRANSPORTU = String.Empty;
            [XmlAttribute("ID_RODZAJU_TRANSAKCJI")]
            public String ID_RODZAJU_TRANSAKCJI = String.Empty;
            [XmlAttribute("KOD_RODZAJU_TRANSAKCJI")]
            public String KOD_RODZAJU_TRANSAKCJI = String.Empty;
            [XmlAttribute("ANALITYKA_FK_GRUP_MAG")]
            public String ANALITYKA_FK_GRUP_MAG = String.Empty;
        }
        #endregion

        #region CLFakturaRAKS
        /// <summary>
        /// Header of a sales or warehouse document. Pozycje gets one CLPozycjaFaRAKS per document
        /// line, and Wartosc gets one CLSumaPrzedRAKS per VAT rate. Both lists are exposed with
        /// getters only and are filled through Add by Eksportuj and the ustaw_raks overloads.
        /// </summary>
        public class CLFakturaRAKS : CLDokumentBaseRAKS
        {
            [XmlAttribute("DATA_SPRZEDAZY")]
            public String DATA_SPRZEDAZY = String.Empty;
            [XmlAttribute("ID_TABELI_KURSOWEJ")]
            public String ID_TABELI_KURSOWEJ = String.Empty;
            [XmlAttribute("NUMER_TABELI_KURSOWEJ")]
            public String NUMER_TABELI_KURSOWEJ = String.Empty;
            [XmlAttribute("KURS_WALUTY_DOKUMENTU")]
            public String KURS_WALUTY_DOKUMENTU = String.Empty;
            [XmlAttribute("WARTOSC_NETTO_SPRZEDAZY")]
            public String WARTOSC_NETTO_SPRZEDAZY = String.Empty;
            [XmlAttribute("KWOTA_VAT_SPRZEDAZY")]
            public String KWOTA_VAT_SPRZEDAZY = String.Empty;
            [XmlAttribute("WARTOSC_BRUTTO_SPRZEDAZY")]
            public String WARTOSC_BRUTTO_SPRZEDAZY = String.Empty;
            [XmlAttribute("WARTOSC_NETTO_ZLOTOWKOWA")]
            public String WARTOSC_NETTO_ZLOTOWKOWA = String.Empty;
            [XmlAttribute("KWOTA_VAT_ZLOTOWKOWA")]
            public String KWOTA_VAT_ZLOTOWKOWA = String.Empty;
            [XmlAttribute("WARTOSC_BRUTTO_ZLOTOWKOWA")]
            public String WARTOSC_BRUTTO_ZLOTOWKOWA = String.Empty;
            [XmlAttribute("WARTOSC_SPRZEDAZY_OPK_KAUCJONOWNYCH")]
            public String WARTOSC_SPRZEDAZY_OPK_KAUCJONOWNYCH = String.Empty;
            [XmlAttribute("WARTOSC_ZLOTOWKOWA_OPK_KAUCJONOWNYCH")]
            public String WARTOSC_ZLOTOWKOWA_OPK_KAUCJONOWNYCH = String.Empty;
            [XmlAttribute("NUMER_FAKTURY_ZAKUPU")]
            public String NUMER_FAKTURY_ZAKUPU = String.Empty;


            private List<CLSumaPrzedRAKS> _wartosc;
            private List<CLPozycjaFaRAKS> _pozycje;
            public List<CLPozycjaFaRAKS> Pozycje
            {
                get { return _pozycje; }
            }
            public List<CLSumaPrzedRAKS> Wartosc
            {
                get { return _wartosc; }
            }

            /// <summary>
            /// Creates both lists empty. A document whose line table has no rows keeps both lists
            /// empty and still goes out as a header element.
            /// </summary>
            public CLFakturaRAKS()
            {
                _pozycje = new List<CLPozycjaFaRAKS>();
                _wartosc = new List<CLSumaPrzedRAKS>();
            }
        }
        #endregion

        #region CLKorektaRAKS
        /// <summary>
        /// Correction header holding paired "_PRZED" (before) and "_PO" (after) values. Pozycje
        /// gets one CLPozycjaKorRAKS per line. WartoscPrzed and WartoscPo get one entry each per
        /// VAT rate, added side by side in Eksportuj, so the two sum lists always have the same
        /// length and rate order.
        /// </summary>
        public class CLKorektaRAKS : CLDokumentBaseRAKS
        {
            [XmlAttribute("DATA_KOREKTY")]
            public String DATA_KOREKTY = String.Empty;
            [XmlAttribute("DATA_PODPISANIA")]
            public String DATA_PODPISANIA = String.Empty;
            [XmlAttribute("ID_TABELI_KURSOWEJ_PRZED")]
            public String ID_TABELI_KURSOWEJ_PRZED = String.Empty;
            [XmlAttribute("NUMER_TABELI_KURSOWEJ_PRZED")]
            public String NUMER_TABELI_KURSOWEJ_PRZED = String.Empty;
            [XmlAttribute("KURS_WALUTY_DOKUMENTU_PRZED")]
            public String KURS_WALUTY_DOKUMENTU_PRZED = String.Empty;
            [XmlAttribute("ID_TABELI_KURSOWEJ_PO")]
            public String ID_TABELI_KURSOWEJ_PO = String.Empty;
            [XmlAttribute("NUMER_TABELI_KURSOWEJ_PO")]
            public String NUMER_TABELI_KURSOWEJ_PO = String.Empty;
            [XmlAttribute("KURS_WALUTY_DOKUMENTU_PO")]
            public String KURS_WALUTY_DOKUMENTU_PO = String.Empty;
            [XmlAttribute("WARTOSC_NETTO_SPRZEDAZY_PRZED")]
            public String WARTOSC_NETTO_SPRZEDAZY_PRZED = String.Empty;
            [XmlAttribute("WARTOSC_NETTO_SPRZEDAZY_PO")]
            public String WARTOSC_NETTO_SPRZEDAZY_PO = String.Empty;
            [XmlAttribute("KWOTA_VAT_SPRZEDAZY_PRZED")]
            public String KWOTA_VAT_SPRZEDAZY_PRZED = String.Empty;
            [XmlAttribute("KWOTA_VAT_SPRZEDAZY_PO")]
            public String KWOTA_VAT_SPRZEDAZY_PO = String.Empty;
            [XmlAttribute("WARTOSC_BRUTTO_SPRZEDAZY_PRZED")]
            public String WARTOSC_BRUTTO_SPRZEDAZY_PRZED = String.Empty;
            [XmlAttribute("WARTOSC_BRUTTO_SPRZEDAZY_PO")]
            public String WARTOSC_BRUTTO_SPRZEDAZY_PO = String.Empty;
            [XmlAttribute("WARTOSC_NETTO_ZLOTOWKOWA_PRZED")]
            public String WARTOSC_NETTO_ZLOTOWKOWA_PRZED = String.Empty;
            [XmlAttribute("WARTOSC_NETTO_ZLOTOWKOWA_PO")]
            public String WARTOSC_NETTO_ZLOTOWKOWA_PO = String.Empty;
            [XmlAttribute("KWOTA_VAT_ZLOTOWKOWA_PRZED")]
            public String KWOTA_VAT_ZLOTOWKOWA_PRZED = String.Empty;
            [XmlAttribute("KWOTA_VAT_ZLOTOWKOWA_PO")]
            public String KWOTA_VAT_ZLOTOWKOWA_PO = String.Empty;
            [XmlAttribute("WARTOSC_BRUTTO_ZLOTOWKOWA_PRZED")]
            public String WARTOSC_BRUTTO_ZLOTOWKOWA_PRZED = String.Empty;
            [XmlAttribute("WARTOSC_BRUTTO_ZLOTOWKOWA_PO")]
            public String WARTOSC_BRUTTO_ZLOTOWKOWA_PO = String.Empty;
            [XmlAttribute("WARTOSC_SPRZEDAZY_OPK_KAUCJONOWNYCH_PRZED")]
            public String WARTOSC_SPRZEDAZY_OPK_KAUCJONOWNYCH_PRZED = String.Empty;
            [XmlAttribute("WARTOSC_SPRZEDAZY_OPK_KAUCJONOWNYCH_PO")]
            public String WARTOSC_SPRZEDAZY_OPK_KAUCJONOWNYCH_PO = String.Empty;
            [XmlAttribute("WARTOSC_ZLOTOWKOWA_OPK_KAUCJONOWNYCH_PRZED")]
            public String WARTOSC_ZLOTOWKOWA_OPK_KAUCJONOWNYCH_PRZED = String.Empty;
            [XmlAttribute("WARTOSC_ZLOTOWKOWA_OPK_KAUCJONOWNYCH_PO")]
            public String WARTOSC_ZLOTOWKOWA_OPK_KAUCJONOWNYCH_PO = String.Empty;
            [XmlAttribute("WARTOSC_NETTO_ZAKUPU_PRZED")]
            public String WARTOSC_NETTO_ZAKUPU_PRZED = String.Empty;
            [XmlAttribute("WARTOSC_NETTO_ZAKUPU_PO")]
            public String WARTOSC_NETTO_ZAKUPU_PO = String.Empty;
            [XmlAttribute("WARTOSC_NETTO_ZAKUPU_OPK_KAUCJONOWNYCH_PRZED")]
            public String WARTOSC_NETTO_ZAKUPU_OPK_KAUCJONOWNYCH_PRZED = String.Empty;
            [XmlAttribute("WARTOSC_NETTO_ZAKUPU_OPK_KAUCJONOWNYCH_PO")]
            public String WARTOSC_NETTO_ZAKUPU_OPK_KAUCJONOWNYCH_PO = String.Empty;
            [XmlAttribute("WARTOSC_NETTO_ZAKUPU")]
            public String WARTOSC_NETTO_ZAKUPU = String.Empty;
            [XmlAttribute("WARTOSC_NETTO_ZAKUPU_OPK_KAUCJONOWNYCH")]
            public String WARTOSC_NETTO_ZAKUPU_OPK_KAUCJONOWNYCH = String.Empty;

            private List<CLSumaPrzedRAKS> _wartoscPrzed;
            private List<CLPozycjaKorRAKS> _pozycje;
            private List<CLSumaPoRAKS> _wartoscPo;
            public List<CLPozycjaKorRAKS> Pozycje
            {
                get { return _pozycje; }
            }
            public List<CLSumaPrzedRAKS> WartoscPrzed
            {
                get { return _wartoscPrzed; }
            }
            public List<CLSumaPoRAKS> WartoscPo
            {
                get { return _wartoscPo; }
            }
            /// <summary>
            /// Creates all three lists empty, so Eksportuj can append lines and sums immediately
            /// after the header is filled.
            /// </summary>
            public CLKorektaRAKS()
            {
                _pozycje = new List<CLPozycjaKorRAKS>();
                _wartoscPrzed = new List<CLSumaPrzedRAKS>();
                _wartoscPo = new List<CLSumaPoRAKS>();
            }
        }
        #endregion

        #region CLPozycjaBaseRAKS
        /// <summary>
        /// XmlInclude lets XmlSerializer accept a CLPozycjaKorRAKS wherever a CLPozycjaBaseRAKS is
        /// declared. A serializer built around the base type can then write correction lines too,
        /// tagging them with their derived type.
        /// </summary>
        [XmlInclude(typeof(CLPozycjaKorRAKS))]
        public class CLPozycjaBaseRAKS
        {
            [XmlAttribute("ID")]
            public String ID = String.Empty;
            [XmlAttribute("ID_ARTYKULU")]
            public String ID_ARTYKULU = String.Empty;
            [XmlAttribute("INDEKS_ARTYKULU")]
            public String INDEKS_ARTYKULU = String.Empty;
            [XmlAttribute("TYP_ARTYKULU")]
            public String TYP_ARTYKULU = String.Empty;
            [XmlAttribute("ID_ROZMIARU")]
            public String ID_ROZMIARU = String.Empty;
            [XmlAttribute("NAZWA_ROZMIARU")]
            public String NAZWA_ROZMIARU = String.Empty;
            [XmlAttribute("INDEKS_WG_PLATNIKA")]
            public String INDEKS_WG_PLATNIKA = String.Empty;
            [XmlAttribute("NAZWA_WG_PLATNIKA")]
            public String NAZWA_WG_PLATNIKA = String.Empty;
            [XmlAttribute("ID_JEDNOSTKI_MIARY")]
            public String ID_JEDNOSTKI_MIARY = String.Empty;
            [XmlAttribute("SKROT_JEDNOSTKI_MIARY")]
            public String SKROT_JEDNOSTKI_MIARY = String.Empty;
            [XmlAttribute("NAZWA_JEDNOSTKI_MIARY")]
            public String NAZWA_JEDNOSTKI_MIARY = String.Empty;
            [XmlAttribute("WSPOLCZYNNIK_JEDNOSTEK")]
            public String WSPOLCZYNNIK_JEDNOSTEK = String.Empty;
            [XmlAttribute("NUMER_SERYJNY")]
            public String NUMER_SERYJNY = String.Empty;
            [XmlAttribute("NUMER_SERYJNY_SPRZEDAZY")]
            public String NUMER_SERYJNY_SPRZEDAZY = String.Empty;
            [XmlAttribute("ID_OPAKOWANIA")]
            public String ID_OPAKOWANIA = String.Empty;
            [XmlAttribute("SKROT_OPAKOWANIA")]
            public String SKROT_OPAKOWANIA = String.Empty;
            [XmlAttribute("ZNACZNIKI")]
            public String ZNACZNIKI = String.Empty;
            [XmlAttribute("UWAGI")]
            public String UWAGI = String.Empty;
        }
        #endregion

        #region CLPozycjaFaRAKS
        /// <summary>
        /// Invoice line values. The base fields come from ustaw_raks(CLPozycjaBaseRAKS, DataRow).
        /// The quantity, prices and amounts come from the invoice-line overload, which reads them
        /// from a DocumentLine after CLObliczenia has run.
        /// </summary>
        public class CLPozycjaFaRAKS : CLPozycjaBaseRAKS
        {
            [XmlAttribute("ILOSC")]
            public String ILOSC = String.Empty;
            [XmlAttribute("ID_RODZAJU_CENY_SPRZEDAZY")]
            public String ID_RODZAJU_CENY_SPRZEDAZY = String.Empty;
            [XmlAttribute("NAZWA_RODZAJU_CENY_SPRZEDAZY")]
            public String NAZWA_RODZAJU_CENY_SPRZEDAZY = String.Empty;
            [XmlAttribute("ID_RODZAJU_RABATU")]
            public String ID_RODZAJU_RABATU = String.Empty;
            [XmlAttribute("NAZWA_RODZAJU_RABATU")]
            public String NAZWA_RODZAJU_RABATU = String.Empty;
            [XmlAttribute("CENA_NETTO_PRZED_RABATEM")]
            public String CENA_NETTO_PRZED_RABATEM = String.Empty;
            [XmlAttribute("CENA_BRUTTO_PRZED_RABATEM")]
            public String CENA_BRUTTO_PRZED_RABATEM = String.Empty;
            [XmlAttribute("RABAT")]
            public String RABAT = String.Empty;
            [XmlAttribute("CENA_NETTO_PO_RABACIE")]
            public String CENA_NETTO_PO_RABACIE = String.Empty;
            [XmlAttribute("ID_STAWKI_SPRZEDAZY")]
            public String ID_STAWKI_SPRZEDAZY = String.Empty;
            [XmlAttribute("STAWKA_SPRZEDAZY")]
            public String STAWKA_SPRZEDAZY = String.Empty;
            [XmlAttribute("TYP_STAWKI_SPRZEDAZY")]
            public String TYP_STAWKI_SPRZEDAZY = String.Empty;
            [XmlAttribute("CENA_BRUTTO_PO_RABACIE")]
            public String CENA_BRUTTO_PO_RABACIE = String.Empty;
            [XmlAttribute("CENA_ZLOTOWKOWA_NETTO")]
            public String CENA_ZLOTOWKOWA_NETTO = String.Empty;
            [XmlAttribute("CENA_ZLOTOWKOWA_BRUTTO")]
            public String CENA_ZLOTOWKOWA_BRUTTO = String.Empty;
            [XmlAttribute("WARTOSC_NETTO")]
            public String WARTOSC_NETTO = String.Empty;
            [XmlAttribute("KWOTA_VAT")]
            public String KWOTA_VAT = String.Empty;
            [XmlAttribute("WARTOSC_BRUTTO")]
            public String WARTOSC_BRUTTO = String.Empty;
            [XmlAttribute("WARTOSC_NETTO_PLN")]
            public String WARTOSC_NETTO_PLN = String.Empty;
            [XmlAttribute("KWOTA_VAT_PLN")]
            public String KWOTA_VAT_PLN = String.Empty;
            [XmlAttribute("WARTOSC_BRUTTO_PLN")]
            public String WARTOSC_BRUTTO_PLN = String.Empty;
        }
        #endregion

        #region CLPozycjaKorRAKS
        /// <summary>
        /// Correction line in which each quantity, price, amount, weight and packaging count
        /// appears twice: before (_PRZED) and after (_PO) the correction. For Korekta2 every after
        /// value is written as "0".
        /// </summary>
        public class CLPozycjaKorRAKS : CLPozycjaBaseRAKS
        {
            [XmlAttribute("ILOSC_PRZED")]
            public String ILOSC_PRZED = String.Empty;
            [XmlAttribute("ILOSC_PO")]
            public String ILOSC_PO = String.Empty;
            [XmlAttribute("ID_RODZAJU_CENY_SPRZEDAZY_PO")]
            public String ID_RODZAJU_CENY_SPRZEDAZY_PO = String.Empty;
            [XmlAttribute("NAZWA_RODZAJU_CENY_SPRZEDAZY_PO")]
            public String NAZWA_RODZAJU_CENY_SPRZEDAZY_PO = String.Empty;
            [XmlAttribute("ID_RODZAJU_RABATU_PO")]
            public String ID_RODZAJU_RABATU_PO = String.Empty;
            [XmlAttribute("NAZWA_RODZAJU_RABATU_PO")]
            public String NAZWA_RODZAJU_RABATU_PO = String.Empty;
            [XmlAttribute("CENA_NETTO_PRZED_RABATEM_PRZED")]
            public String CENA_NETTO_PRZED_RABATEM_PRZED = String.Empty;
            [XmlAttribute("CENA_NETTO_PRZED_RABATEM_PO")]
            public String CENA_NETTO_PRZED_RABATEM_PO = String.Empty;
            [XmlAttribute("CENA_BRUTTO_PRZED_RABATEM_PRZED")]
            public String CENA_BRUTTO_PRZED_RABATEM_PRZED = String.Empty;
            [XmlAttribute("CENA_BRUTTO_PRZED_RABATEM_PO")]
            public String CENA_BRUTTO_PRZED_RABATEM_PO = String.Empty;
            [XmlAttribute("RABAT_PRZED")]
            public String RABAT_PRZED = String.Empty;
            [XmlAttribute("RABAT_PO")]
            public String RABAT_PO = String.Empty;
            [XmlAttribute("CENA_NETTO_PO_RABACIE_PRZED")]
            public String CENA_NETTO_PO_RABACIE_PRZED = String.Empty;
            [XmlAttribute("CENA_NETTO_PO_RABACIE_PO")]
            public String CENA_NETTO_PO_RABACIE_PO = String.Empty;
            [XmlAttribute("ID_STAWKI_SPRZEDAZY_PRZED")]
            public String ID_STAWKI_SPRZEDAZY_PRZED = String.Empty;
            [XmlAttribute("ID_STAWKI_SPRZEDAZY_PO")]
            public String ID_STAWKI_SPRZEDAZY_PO = String.Empty;
            [XmlAttribute("STAWKA_SPRZEDAZY_PRZED")]
            public String STAWKA_SPRZEDAZY_PRZED = String.Empty;
            [XmlAttribute("STAWKA_SPRZEDAZY_PO")]
            public String STAWKA_SPRZEDAZY_PO = String.Empty;
            [XmlAttribute("TYP_STAWKI_SPRZEDAZY_PRZED")]
            public String TYP_STAWKI_SPRZEDAZY_PRZED = String.Empty;
            [XmlAttribute("TYP_STAWKI_SPRZEDAZY_PO")]
            public String TYP_STAWKI_SPRZEDAZY_PO = String.Empty;
            [XmlAttribute("CENA_BRUTTO_PO_RABACIE_PRZED")]
            public String CENA_BRUTTO_PO_RABACIE_PRZED = String.Empty;
            [XmlAttribute("CENA_BRUTTO_PO_RABACIE_PO")]
            public String CENA_BRUTTO_PO_RABACIE_PO = String.Empty;
            [XmlAttribute("CENA_ZLOTOWKOWA_NETTO_PRZED")]
            public String CENA_ZLOTOWKOWA_NETTO_PRZED = String.Empty;
            [XmlAttribute("CENA_ZLOTOWKOWA_NETTO_PO")]
            public String CENA_ZLOTOWKOWA_NETTO_PO = String.Empty;
            [XmlAttribute("CENA_ZLOTOWKOWA_BRUTTO_PRZED")]
            public String CENA_ZLOTOWKOWA_BRUTTO_PRZED = String.Empty;
            [XmlAttribute("CENA_ZLOTOWKOWA_BRUTTO_PO")]
            public String CENA_ZLOTOWKOWA_BRUTTO_PO = String.Empty;
            [XmlAttribute("WARTOSC_NETTO_PRZED")]
            public String WARTOSC_NETTO_PRZED = String.Empty;
            [XmlAttribute("WARTOSC_NETTO_PO")]
            public String WARTOSC_NETTO_PO = String.Empty;
            [XmlAttribute("KWOTA_VAT_PRZED")]
            public String KWOTA_VAT_PRZED = String.Empty;
            [XmlAttribute("KWOTA_VAT_PO")]
            public String KWOTA_VAT_PO = String.Empty;
            [XmlAttribute("WARTOSC_BRUTTO_PRZED")]
            public String WARTOSC_BRUTTO_PRZED = String.Empty;
            [XmlAttribute("WARTOSC_BRUTTO_PO")]
            public String WARTOSC_BRUTTO_PO = String.Empty;
            [XmlAttribute("WARTOSC_NETTO_PLN_PRZED")]
            public String WARTOSC_NETTO_PLN_PRZED = String.Empty;
            [XmlAttribute("WARTOSC_NETTO_PLN_PO")]
            public String WARTOSC_NETTO_PLN_PO = String.Empty;
            [XmlAttribute("KWOTA_VAT_PLN_PRZED")]
            public String KWOTA_VAT_PLN_PRZED = String.Empty;
            [XmlAttribute("KWOTA_VAT_PLN_PO")]
            public String KWOTA_VAT_PLN_PO = String.Empty;
            [XmlAttribute("WARTOSC_BRUTTO_PLN_PRZED")]
            public String WARTOSC_BRUTTO_PLN_PRZED = String.Empty;
            [XmlAttribute("WARTOSC_BRUTTO_PLN_PO")]
            public String WARTOSC_BRUTTO_PLN_PO = String.Empty;
            [XmlAttribute("ILOSC_OPAKOWAN_PRZED")]
            public String ILOSC_OPAKOWAN_PRZED = String.Empty;
            [XmlAttribute("ILOSC_OPAKOWAN_PO")]
            public String ILOSC_OPAKOWAN_PO = String.Empty;
            [XmlAttribute("WAGA_NETTO_PRZED")]
            public String WAGA_NETTO_PRZED = String.Empty;
            [XmlAttribute("WAGA_NETTO_PO")]
            public String WAGA_NETTO_PO = String.Empty;
            [XmlAttribute("WAGA_BRUTTO_PRZED")]
            public String WAGA_BRUTTO_PRZED = String.Empty;
            [XmlAttribute("WAGA_BRUTTO_PO")]
            public String WAGA_BRUTTO_PO = String.Empty;
            [XmlAttribute("WAGA_OPAKOWAN_PRZED")]
            public String WAGA_OPAKOWAN_PRZED = String.Empty;
            [XmlAttribute("WAGA_OPAKOWAN_PO")]
            public String WAGA_OPAKOWAN_PO = String.Empty;
        }
        #endregion

        #region CLSumaPrzedRAKS
        /// <summary>
        /// Totals of one document for one VAT rate, in the document currency and in PLN (the _PLN
        /// fields). Invoices use it for Wartosc, and corrections use it for WartoscPrzed.
        /// </summary>
        public class CLSumaPrzedRAKS
        {
            [XmlAttribute("ID_STAWKI_VAT")]
            public String ID_STAWKI_VAT = String.Empty;
            [XmlAttribute("STAWKA_VAT")]
            public String STAWKA_VAT = String.Empty;
            [XmlAttribute("TYP_STAWKI_VAT")]
            public String TYP_STAWKI_VAT = String.Empty;
            [XmlAttribute("WARTOSC_NETTO")]
            public String WARTOSC_NETTO = String.Empty;
            [XmlAttribute("KWOTA_VAT")]
            public String KWOTA_VAT = String.Empty;
            [XmlAttribute("WARTOSC_BRUTTO")]
            public String WARTOSC_BRUTTO = String.Empty;
            [XmlAttribute("WARTOSC_NETTO_PLN")]
            public String WARTOSC_NETTO_PLN = String.Empty;
            [XmlAttribute("KWOTA_VAT_PLN")]
            public String KWOTA_VAT_PLN = String.Empty;
            [XmlAttribute("WARTOSC_BRUTTO_PLN")]
            public String WARTOSC_BRUTTO_PLN = String.Empty;

        }
        #endregion
        #region CLSumaPoRAKS
        /// <summary>
        /// Adds no members. Because it is a separate type, WartoscPo items get their own element
        /// name. It also makes the compiler pick the after-values overload of ustaw_raks whenever
        /// the argument is typed CLSumaPoRAKS.
        /// </summary>
        public class CLSumaPoRAKS : CLSumaPrzedRAKS
        { }
        #endregion
        #endregion

        #region Funkcje publiczne

        /// <summary>
        /// Runs all five export passes and writes one file per pass. If the user cancels, the
        /// progress window closes and the method returns; files already written by earlier passes
        /// stay on disk. A pass that finds no documents still writes a file, with empty document
        /// and article sections.
        /// </summary>
        public void Eksportuj(DateTime data_od, DateTime data_do)
        {
            // The start is moved to midnight and the end to 23:59:59 of its own day, so both
            // boundary days are covered whole. For example, an end passed with 08:30 becomes
            // 23:59:59 of that day.
            data_od = new DateTime(data_od.Year, data_od.Month, data_od.Day, 0, 0, 0);
            data_do = new DateTime(data_do.Year, data_do.Month, data_do.Day, 23, 59, 59);
            // inp_exp loads documents, articles and contractors; zw_dok loads the lines of one
            // document. Both are created once and reused in every pass below.
            ZWImportEksport inp_exp = new ZWImportEksport();
            ZWDokument zw_dok = new ZWDokument();
            // deklaracja obiektu faktury
            List<CLFakturaRAKS> _faktury = new List<CLFakturaRAKS>();
            // _artykuly and _kontakty are declared once and never replaced. They keep growing
            // across passes, so each file written later also contains the articles and contractors
            // collected in every earlier pass.
            List<CLArtykulRAKS> _artykuly = new List<CLArtykulRAKS>();
            List<CLKontaktyRAKS> _kontakty = new List<CLKontaktyRAKS>();
            // Gets the article id of every line in the pass, repeats included, since no Contains
            // check is made. The contractor list below, by contrast, skips ids it already holds.
            List<Int32> dokumenty_artykuly = new List<Int32>();
            DataTable art, ktr;
            List<Int32> dokumenty_kontakty = new List<Int32>();
            // ustalanie liczby dokumentów w okresie
            Int32 ilosc_dok = inp_exp.ObliczIloscDokumentow(data_od, data_do);

            // The progress total is ilosc_dok plus 17. Krok is called once per document and once
            // for each phase step such as loading articles, loading contractors or writing the
            // file.
            FmProgress pasek = new FmProgress("Ustalanie dokumentów do eksportu!", (ilosc_dok + 17), 1);
            pasek.Pokaz();
            pasek.Krok();
            // The first invoice pass exports sales documents of kind 'F'. The values set here are
            // what the loop body uses while miejsce is 1.
            ExportKind bazuj = ExportKind.Sprzedaz;
            Char rodzaj_dok = 'F';

            // pobieranie faktur
            for (Int32 miejsce = 1; miejsce <= 3; miejsce++)
            {
                // pobieranie dokumntów magazynowych
                if (miejsce == 2)
                {
                    // The second pass switches to warehouse documents of kind 'P'. _faktury and
                    // both id lists are replaced so this pass's file holds only its own documents,
                    // but the article and contractor lists are left as they are.
                    bazuj = ExportKind.Magazyn;
                    rodzaj_dok = 'P';
                    _faktury = new List<CLFakturaRAKS>();
                    dokumenty_artykuly = new List<int>();
                    dokumenty_kontakty = new List<int>();
                    pasek.ZmienTekst("Pobieranie faktur na przyjęcie!");
                    pasek.Krok();
                }

                // pobieranie dokumntów sklepowych
                if (miejsce == 3)
                {
                    // The third pass returns to ExportKind.Sprzedaz with kind 'G'. The file writer
                    // tells it apart from the first pass only by rodzaj, and writes it under the
                    // imp_fm_ prefix instead of imp_fs_.
                    bazuj = ExportKind.Sprzedaz;
                    rodzaj_dok = 'G';
                    _faktury = new List<CLFakturaRAKS>();
                    dokumenty_artykuly = new List<int>();
                    dokumenty_kontakty = new List<int>();
                    pasek.ZmienTekst("Pobieranie faktur na wydanie!");
                    pasek.Krok();
                }


                // Each row of this table becomes one CLFakturaRAKS. The document kind passed here
                // selects which documents the pass covers.
                DataTable dokumenty = inp_exp.ZaladujDokumentyRaks(data_od, data_do, rodzaj_dok);

                // Checked once the documents are loaded and before any are processed. Cancelling
                // here closes the window and ends the whole export, skipping the correction passes
                // as well.
                if (pasek.Anuluj)
                {
                    pasek.Zamknij();
                    return;
                }
                // iteracja po wszystkich dokumentach
                foreach (DataRow dok_row in dokumenty.Rows)
                {
                    pasek.Krok();
                    
                        // Warehouse rows are wrapped as CLDokumentMag and the others as
                        // CLDokumentSp. KontrId, Rodzaj, Skonto, Kurs, Korekta, SposobPrzeliczania
                        // and DataWystawienia are read from this wrapper, while the export header
                        // itself is filled straight from dok_row.
                        CLDokumentBase dok;
                        if (bazuj == ExportKind.Magazyn)
                            dok = new CLDokumentMag(dok_row);
                        else
                            dok = new CLDokumentSp(dok_row);

                        // The Contains check keeps each contractor once per pass. For example, two
                        // invoices for the same KontrId add it a single time, so
                        // ZaladujKontrahentowRaks receives each id only once.
                        if(!dokumenty_kontakty.Contains(dok.KontrId))
                        {
                            dokumenty_kontakty.Add(dok.KontrId);
                        }

                        // When the document kind contains 'M', "DP2" is appended before the lines
                        // are loaded. Any other kind text is passed on unchanged.
                        String doktyp = dok.Rodzaj;
                        if (doktyp.IndexOf('M') != -1)
                            doktyp = doktyp + "DP2";

                    // The document id is parsed from dok_row as an integer; Int32.Parse throws on
                    // text that is not an integer, which ends the export.
                    DataTable poz = zw_dok.ZaladujPozycjeDokumentu(Int32.Parse(dok_row[MessageCatalog.mx(-967955416)].ToString()), doktyp, MessageCatalog.mx(-967953588));

                    

                    if (pasek.Anuluj)
                    {
                        pasek.Zamknij();
                        return;
                    }

                    // The header is created and added to _faktury before its lines. Later steps
                    // add lines and sums through raks.Pozycje and raks.Wartosc, and the list holds
                    // this same object, so they still reach the output.
                    CLFakturaRAKS raks = new CLFakturaRAKS();
                    ustaw_raks(raks, dok_row);
                    _faktury.Add(raks);

                    // Maps each line id to its DocumentLine. Assignment through the indexer lets a
                    // repeated id overwrite the earlier entry; the second loop then reads that
                    // last DocumentLine for both rows.
                    Dictionary<Int32, DocumentLine> poz_oryg = new Dictionary<Int32, DocumentLine>();
                    foreach (DataRow poz_row in poz.Rows)
                    {
                        // Always false in this method; it is passed as the last DocumentLine
                        // argument for every line.
                        bool czy_promocja = false;

                        // Decimal.Parse reads the columns with the current culture. The eighth
                        // argument is true only when the column text equals the catalog value
                        // exactly, with no trimming or case folding.
                        DocumentLine p = new DocumentLine
                            (
                                Decimal.Parse(poz_row[MessageCatalog.mx(-967959261)].ToString()),
                                Decimal.Parse(poz_row[MessageCatalog.mx(-967959103)].ToString()),
                                Decimal.Parse(poz_row[MessageCatalog.mx(-967954042)].ToString()),
                                poz_row[MessageCatalog.mx(-967959256)].ToString(),
                                Decimal.Parse(poz_row[MessageCatalog.mx(-967959289)].ToString()),
                                Decimal.Parse(poz_row[MessageCatalog.mx(-967959170)].ToString()),
                                dok.Skonto,
                                poz_row[MessageCatalog.mx(-967958483)].ToString() == MessageCatalog.mx(-967955100),
                                czy_promocja
                            );
                        poz_oryg[Int32.Parse(poz_row[MessageCatalog.mx(-967959212)].ToString())] = p;
                        // The article id of every line is collected, repeats included, and passed
                        // to ZaladujArtykulyRaks after all documents of the pass are read.
                        dokumenty_artykuly.Add(Int32.Parse(poz_row[MessageCatalog.mx(-967963507)].ToString()));
                        if (pasek.Anuluj)
                        {
                            pasek.Zamknij();
                            return;
                        }
                    }

                    // CLObliczenia receives every line of the document at once, together with its
                    // exchange rate, Korekta flag and conversion mode. The last argument is true
                    // only for a warehouse document issued strictly after
                    // CLOgolne.ZmianaObliczenWalutowychNaPzDataOd; one issued at exactly that
                    // moment gets false.
                    CLObliczenia wart = new CLObliczenia(poz_oryg, dok.Kurs, dok.Korekta, dok.SposobPrzeliczania, (bazuj == ExportKind.Magazyn && dok.DataWystawienia > CLOgolne.ZmianaObliczenWalutowychNaPzDataOd));
                    // Runs before either loop below, because both read results from it: the line
                    // loop reads the DocumentLine objects it was given, and the sum loop reads its
                    // WartoscDlaStawki tables.
                    wart.WykonajObliczenia();

                    // Walks the same rows in the same order as the first loop, so Pozycje follows
                    // the source row order. Each row is matched to its DocumentLine through the
                    // line id key.
                    foreach (DataRow poz_row in poz.Rows)
                    {
                        DocumentLine p = poz_oryg[Int32.Parse(poz_row[MessageCatalog.mx(-967959212)].ToString())];
                        // raks is typed CLFakturaRAKS, so this call resolves to the invoice-line
                        // overload. That overload creates the CLPozycjaFaRAKS and appends it to
                        // raks.Pozycje.
                        ustaw_raks(raks, poz_row, p, bazuj);
                        if (pasek.Anuluj)
                        {
                            pasek.Zamknij();
                            return;
                        }
                    }
                    // One sum element per key of WartoscDlaStawki_Netto, i.e. per VAT rate present
                    // in the document. The other WartoscDlaStawki tables are then read with the
                    // same key inside ustaw_raks.
                    foreach (Decimal k in wart.WartoscDlaStawki_Netto.Keys)
                    {
                        // The cast drops any fractional part of the rate key. The int is then
                        // widened back to Decimal for the call, so whole rates such as 23.00, 8
                        // and 0 keep their value and still find their entries.
                        Int32 ll = (Int32)k;

                        CLSumaPrzedRAKS w = new CLSumaPrzedRAKS();
                        raks.Wartosc.Add(w);
                        ustaw_raks(w, wart, ll, bazuj);
                        if (pasek.Anuluj)
                        {
                            pasek.Zamknij();
                            return;
                        }
                    }

                }
                pasek.Krok();
                pasek.ZmienTekst("Pobieranie artykułów!");
                // Loads the articles for the ids collected in this pass. The call is made even
                // when the array is empty, for example when the pass found no documents.
                art = inp_exp.ZaladujArtykulyRaks(dokumenty_artykuly.ToArray());
                // Every returned row becomes one CLArtykulRAKS appended to the shared _artykuly
                // list.
                foreach (DataRow r in art.Rows)
                {
                    CLArtykulRAKS a = new CLArtykulRAKS();
                    ustaw_raks(a, r);
                    _artykuly.Add(a);
                    if (pasek.Anuluj)
                    {
                        pasek.Zamknij();
                        return;
                    }
                }


                // eksport kontrahentów
                if (dokumenty_kontakty.Count != 0)
                {
                    // Contractors are loaded only when at least one contractor id was collected. A
                    // pass with no documents skips the call, but _kontakty still holds the
                    // contractors from earlier passes and they go into this file.
                    pasek.Krok();
                    pasek.ZmienTekst("Pobieranie kontrahentów!");
                    ktr = inp_exp.ZaladujKontrahentowRaks(dokumenty_kontakty.ToArray());
                    foreach (DataRow r in ktr.Rows)
                    {
                        CLKontaktyRAKS a = new CLKontaktyRAKS();
                        ustaw_raks(a, r);
                        _kontakty.Add(a);
                        if (pasek.Anuluj)
                        {
                            pasek.Zamknij();
                            return;
                        }
                    }
                }
                // Writes the file for this pass. lk is null because the invoice branch of the
                // writer reads only ls. The suffix is data_od's short date with the catalog text,
                // dots and slashes removed, so the current culture's date format decides the file
                // name.
                pasek.Krok(); pasek.ZmienTekst("Generowanie pliku eksportu!");
                // eksport
                ustaw_raks(_faktury, null, _artykuly, _kontakty, bazuj, rodzaj_dok, data_od.ToShortDateString().Replace(MessageCatalog.mx(-967961619), String.Empty).Replace(".", String.Empty).Replace("/", String.Empty));
            }

            // Filled by the first correction pass and replaced at the start of the second, so each
            // correction file holds only its own documents.
            List<CLKorektaRAKS> _korekty = new List<CLKorektaRAKS>();


            pasek.Krok(); pasek.ZmienTekst("Pobieranie korekt!");
            // The article ids are reset before the corrections, but dokumenty_kontakty is not. The
            // first correction pass therefore also loads the contractors collected in the third
            // invoice pass.
            dokumenty_artykuly = new List<int>();
            // The first correction pass exports kind 'K' as ExportKind.Korekta: before values come
            // from the pre-correction data, after values from the current data.
            bazuj = ExportKind.Korekta;
            rodzaj_dok = 'K';

            // If the user cancelled between the two phases, the window is closed and the
            // corrections are skipped. Nothing follows this block, so no return is needed.
            if (pasek.Anuluj)
                pasek.Zamknij();
            else
            {
                for (Int32 miejsce = 1; miejsce <= 2; miejsce++)
                {
                    if (miejsce == 2)
                    {
                        // The second correction pass exports kind 'Z' as ExportKind.Korekta2 with
                        // fresh lists. Its lines and sums write the current values as before and
                        // "0" as after, through the overloads below.
                        bazuj = ExportKind.Korekta2;
                        rodzaj_dok = 'Z';
                        _korekty = new List<CLKorektaRAKS>();
                        dokumenty_artykuly = new List<int>();
                        dokumenty_kontakty = new List<int>();
                        pasek.ZmienTekst("Pobieranie korekt zwrotów!");
                        pasek.Krok();
                    }
                    // Loads the correction documents of the kind set for this pass; each row
                    // becomes one CLKorektaRAKS.
                    DataTable dokumenty = inp_exp.ZaladujDokumentyRaks(data_od, data_do, rodzaj_dok);

                    if (pasek.Anuluj)
                    {
                        pasek.Zamknij();
                        return;
                    }

                    foreach (DataRow dok_row in dokumenty.Rows)
                    {
                        pasek.Krok();

                        // Corrections are always wrapped as CLDokumentSp. Here the document id for
                        // loading lines comes from dok.DokId, not from a column of dok_row as in
                        // the invoice passes.
                        CLDokumentBase dok = new CLDokumentSp(dok_row);
                        if (!dokumenty_kontakty.Contains(dok.KontrId))
                        {
                            dokumenty_kontakty.Add(dok.KontrId);
                        }
                        String doktyp = dok.Rodzaj;
                        if (doktyp.IndexOf('M') != -1)
                            doktyp = doktyp + "DP2";
                        DataTable poz = zw_dok.ZaladujPozycjeDokumentu(dok.DokId, doktyp, MessageCatalog.mx(-967953588));

                        if (pasek.Anuluj)
                        {
                            pasek.Zamknij();
                            return;
                        }

                        // Created and added to _korekty before its lines and sums are attached
                        // through the object's own lists.
                        CLKorektaRAKS raks = new CLKorektaRAKS();
                        ustaw_raks(raks, dok_row);
                        _korekty.Add(raks);
                        Dictionary<Int32, DocumentLine> poz_oryg = new Dictionary<Int32, DocumentLine>();
                        List<Int32> id_poz_oryg = new List<Int32>();
                        foreach (DataRow poz_row in poz.Rows)
                        {
                            bool czy_promocja = false;
                            DocumentLine p = new DocumentLine
                                (
                                    Decimal.Parse(poz_row[MessageCatalog.mx(-967959261)].ToString()),
                                    Decimal.Parse(poz_row[MessageCatalog.mx(-967959103)].ToString()),
                                    Decimal.Parse(poz_row[MessageCatalog.mx(-967954042)].ToString()),
                                    poz_row[MessageCatalog.mx(-967959256)].ToString(),
                                    Decimal.Parse(poz_row[MessageCatalog.mx(-967959289)].ToString()),
                                    Decimal.Parse(poz_row[MessageCatalog.mx(-967959170)].ToString()),
                                    dok.Skonto,
                                    poz_row[MessageCatalog.mx(-967958483)].ToString() == MessageCatalog.mx(-967955100),
                                    czy_promocja
                                );
                            id_poz_oryg.Add(Int32.Parse(poz_row[MessageCatalog.mx(-967959212)].ToString()));
                            poz_oryg[Int32.Parse(poz_row[MessageCatalog.mx(-967959212)].ToString())] = p;
                            dokumenty_artykuly.Add(Int32.Parse(poz_row[MessageCatalog.mx(-967963507)].ToString()));
                            if (pasek.Anuluj)
                            {
                                pasek.Zamknij();
                                return;
                            }
                        }

                        // Inside this loop bazuj is always Korekta or Korekta2, so the last
                        // argument is always false for corrections.
                        CLObliczenia wart = new CLObliczenia(poz_oryg, dok.Kurs, dok.Korekta, dok.SposobPrzeliczania, (bazuj == ExportKind.Magazyn && dok.DataWystawienia > CLOgolne.ZmianaObliczenWalutowychNaPzDataOd));
                        wart.WykonajObliczenia();

                        foreach (DataRow poz_row in poz.Rows)
                        {
                            DocumentLine p = poz_oryg[Int32.Parse(poz_row[MessageCatalog.mx(-967959212)].ToString())];
                            ustaw_raks(raks, poz_row, p, bazuj);
                            if (pasek.Anuluj)
                            {
                                pasek.Zamknij();
                                return;
                            }
                        }
                        foreach (Decimal k in wart.WartoscDlaStawki_Netto.Keys)
                        {
                            Int32 ll = (Int32)k;

                            CLSumaPrzedRAKS w = new CLSumaPrzedRAKS();
                            // w is typed CLSumaPrzedRAKS and goes to the before-sum overload:
                            // Przed tables for Korekta, plain tables for Korekta2. w2 is typed
                            // CLSumaPoRAKS and goes to the after-sum overload: Po tables for
                            // Korekta, zeros for Korekta2.
                            raks.WartoscPrzed.Add(w);
                            ustaw_raks(w, wart, ll, bazuj);
                            CLSumaPoRAKS w2 = new CLSumaPoRAKS();
                            raks.WartoscPo.Add(w2);
                            ustaw_raks(w2, wart, ll, bazuj);
                            if (pasek.Anuluj)
                            {
                                pasek.Zamknij();
                                return;
                            }
                        }

                    }
                    // Articles for this correction pass are loaded and appended to the shared
                    // _artykuly list, just as in the invoice passes.
                    pasek.Krok();
                    pasek.ZmienTekst("Pobieranie artykułów!");
                    art = inp_exp.ZaladujArtykulyRaks(dokumenty_artykuly.ToArray());
                    foreach (DataRow r in art.Rows)
                    {
                        CLArtykulRAKS a = new CLArtykulRAKS();
                        ustaw_raks(a, r);
                        _artykuly.Add(a);
                        if (pasek.Anuluj)
                        {
                            pasek.Zamknij();
                            return;
                        }
                    }
                    if (dokumenty_kontakty.Count != 0)
                    {
                        pasek.Krok();
                        pasek.ZmienTekst("Pobieranie kontrahentów!");
                        ktr = inp_exp.ZaladujKontrahentowRaks(dokumenty_kontakty.ToArray());
                        foreach (DataRow r in ktr.Rows)
                        {
                            CLKontaktyRAKS a = new CLKontaktyRAKS();
                            ustaw_raks(a, r);
                            _kontakty.Add(a);
                            if (pasek.Anuluj)
                            {
                                pasek.Zamknij();
                                return;
                            }
                        }
                    }

                    pasek.Krok();
                    pasek.ZmienTekst("Generowanie pliku eksportu!");

                    // Writes the correction file with ls null. Korekta goes to the imp_fw_ file
                    // and Korekta2 to the imp_fkz_ file, both with the same date suffix.
                    ustaw_raks(null, _korekty, _artykuly, _kontakty, bazuj, rodzaj_dok, data_od.ToShortDateString().Replace(MessageCatalog.mx(-967961619), String.Empty).Replace(".", String.Empty).Replace("/", String.Empty));
                }
                // Closes the progress window after both correction passes. Every cancellation path
                // closes it itself before returning.
                pasek.Zamknij();
            }
        }
        #endregion

        #region Funkcje pomocnicze

        #region Strukturyzacja danych 
        #region Kontrahenci
        /// <summary>
        /// Fills one contractor from one row, adding exactly one address and one extra-data entry.
        /// Calling it twice on the same object would add a second entry to each list.
        /// </summary>
        private void ustaw_raks(CLKontaktyRAKS d, DataRow dok)
        {
            d.ID = dok["ID_KONTRAHENTA"].ToString();
            d.ID_GRUPY = String.Empty;
            d.NAZWA_GRUPY = String.Empty;
            d.NAZWA_SKROCONA = dok["nazwa"].ToString();
            d.NAZWA_PELNA = dok["pelna_nazwa"].ToString();
            d.AKWIZYTOR = "NIE";

            // Contractor type: 1 means supplier only, 2 recipient only, and 3 both. Any other
            // value leaves DOSTAWCA and ODBIORCA at their empty defaults. Int32.Parse throws on
            // text that is not an integer.
            Int32 rodzaj_ko = Int32.Parse(dok[MessageCatalog.mx(-967963521)].ToString());

            if (rodzaj_ko == 1)
            {
                d.DOSTAWCA = "TAK";
                d.ODBIORCA = "NIE";
            }
            if (rodzaj_ko == 2)
            {
                d.DOSTAWCA = "NIE";
                d.ODBIORCA = "TAK";
            }

            if (rodzaj_ko == 3)
            {
                d.DOSTAWCA = "TAK";
                d.ODBIORCA = "TAK";
            }

            d.KOD_KRESKOWY = String.Empty;
            d.NIP = dok[MessageCatalog.mx(-967952612)].ToString();
            d.TYP_KONTAKTU = "0";
            d.ID_ADRESU_DOMYSLNEGO = String.Empty;

            String ulica = String.Empty;
            String nr_budynku = String.Empty;
            String nr_lokalu = String.Empty;

            // The address is split only once, and the same three parts go both to the flat fields
            // and to the address entry below.
            PodzielAdres(dok[MessageCatalog.mx(-967952788)].ToString(), out ulica, out nr_budynku, out nr_lokalu);

            d.ULICA = ulica;
            d.NUMER_BUDYNKU = nr_budynku;
            d.NUMER_LOKALU = nr_lokalu;

            d.KOD_POCZTOWY = dok[MessageCatalog.mx(-967952803)].ToString();
            d.MIEJSCOWOSC = dok[MessageCatalog.mx(-967959219)].ToString();
            d.WOJEWODZTWO = dok[MessageCatalog.mx(-967963547)].ToString();
            d.KRAJ = dok[MessageCatalog.mx(-967963565)].ToString();
            d.KOD_KRAJU_UE = String.Empty;
            d.UWAGI = String.Empty;
            d.NEW_ID = String.Empty;
            d.SPRZ_DETAL = String.Empty;
            d.KOD_WALUTY = String.Empty;
            d.POWIAT = String.Empty;
            d.GMINA = String.Empty;
            d.KOD_GMINY_WG_GUS = String.Empty;

            // A single address tagged SIEDZIBA, with the same ID as the contractor and the town,
            // region and country read again from the same columns.
            CLAdresyRAKS ad = new CLAdresyRAKS();
            ad.NEW_ID = String.Empty;
            ad.ID = dok["ID_KONTRAHENTA"].ToString();
            ad.ULICA = ulica;
            ad.NUMER_DOMU = nr_budynku;
            ad.NUMER_LOKALU = nr_lokalu;
            ad.KOD_POCZTOWY = dok[MessageCatalog.mx(-967952803)].ToString();
            ad.MIEJSCOWOSC = dok[MessageCatalog.mx(-967959219)].ToString();
            ad.WOJEWODZTWO = dok[MessageCatalog.mx(-967963547)].ToString();
            ad.KRAJ = dok[MessageCatalog.mx(-967963565)].ToString();
            ad.NAZWA_TYPU = "SIEDZIBA";
            ad.POWIAT = String.Empty;
            ad.GMINA = String.Empty;
            ad.KOD_GMINY_WG_GUS = String.Empty;
            d.ADRESY.Add(ad);

            CLDaneDodatkoweRAKS dd = new CLDaneDodatkoweRAKS();

            dd.ID = dok["ID_KONTRAHENTA"].ToString();

            // Both the supplier and the recipient account are read from the same column, so they
            // are always equal in the export.
            dd.KONTO_DOSTAWCY = dok[MessageCatalog.mx(-967956046)].ToString();
            dd.KONTO_ODBIORCY = dok[MessageCatalog.mx(-967956046)].ToString();
            d.DANE_DODATKOWE.Add(dd);
        }
     
        #endregion

        #region Artykuły

        /// <summary>
        /// Fills one article. The type column is compared with two catalog values; a row matching
        /// neither leaves ID_GRUPY and RODZAJ empty. The same pair of values maps TYP_ARTYKULU in
        /// the line-base overload.
        /// </summary>
        private void ustaw_raks(CLArtykulRAKS d, DataRow dok)
        {
            d.ID = dok[MessageCatalog.mx(-967963507)].ToString();
            if (dok[MessageCatalog.mx(-967954029)].ToString() == MessageCatalog.mx(-967952908))
            {
                d.ID_GRUPY = "1";
                d.RODZAJ = MessageCatalog.mx(-967962703);
            }
            if (dok[MessageCatalog.mx(-967954029)].ToString() == MessageCatalog.mx(-967953959))
            {
                d.ID_GRUPY = "ART_OO";
                d.RODZAJ = MessageCatalog.mx(-967962707);
            }
            // The rate is parsed with the current culture. STAWKA_VAT is written with s.ToString()
            // and no comma replacement, unlike the amounts, so its decimal separator follows the
            // culture.
            Decimal s = Decimal.Parse(dok[MessageCatalog.mx(-967954042)].ToString());
            d.LICENCJA = "NIE";
            d.INDEKS = dok[MessageCatalog.mx(-967951793)].ToString();
            d.NAZWA = dok["pelna_nazwa"].ToString();
            d.PKWIU = dok[MessageCatalog.mx(-967962726)].ToString();
            d.STAWKA_VAT = s.ToString();
            // Rate mapping: 23 gives "1", 8 gives "ART_OO", and 0 gives "ART_ZW". Decimal equality
            // makes 23.00 match 23. Any other rate, such as 5, leaves the rate id and type empty.
            // The two sum overloads use the same mapping.
            if (s == 23)
            {
                d.ID_STAWKI_VAT = "1";
                d.TYP_STAWKI_VAT = "1";
            }
            if (s == 8)
            {
                d.TYP_STAWKI_VAT = "ART_OO";
                d.ID_STAWKI_VAT = "ART_OO";
            }
            if (s == 0)
            {
                d.ID_STAWKI_VAT = "ART_ZW";
                d.TYP_STAWKI_VAT = "ART_ZW";
            }
            d.ID_JEDNOSTKI_MIARY = "0";
            // The short and the full unit name both come from the same column, while the unit id
            // is fixed at "0".
            d.SKROT_JEDNOSTKI_MIARY = dok[MessageCatalog.mx(-967962634)].ToString();
            d.NAZWA_JEDNOSTKI_MIARY = dok[MessageCatalog.mx(-967962634)].ToString();
            d.PODZIELNOSC = "TAK";
            d.ANALITYKA_FK = "0";
            d.ID_OPAKOWANIA = "0";
            d.SZTUK_W_OPAKOWANIU = String.Empty;
            d.NEW_ID = "0";
        }
        #endregion
        #region Sumy dokumentu
        /// <summary>
        /// Fills one before-sum. For Sprzedaz, Magazyn and Korekta2 it reads the plain
        /// WartoscDlaStawki tables; for any other kind (Korekta in Eksportuj) it reads the Przed
        /// tables. Each amount is converted with ToString and then '.' is replaced by ',', so
        /// 123.45 becomes "123,45" whatever the culture.
        /// </summary>
        private void ustaw_raks(CLSumaPrzedRAKS d, CLObliczenia dok, Decimal vat, ExportKind bazuj)
        {

            d.STAWKA_VAT = vat.ToString();
            if (vat == 23)
            {
                d.ID_STAWKI_VAT = "1";
                d.TYP_STAWKI_VAT = "1";
            }
            if (vat == 8)
            {
                d.TYP_STAWKI_VAT = "ART_OO";
                d.ID_STAWKI_VAT = "ART_OO";
            }
            if (vat == 0)
            {
                d.ID_STAWKI_VAT = "ART_ZW";
                d.TYP_STAWKI_VAT = "ART_ZW";
            }

            // Korekta2 writes the document's plain totals as its before values, matching the line
            // overload, which also puts current amounts in _PRZED and zeros in _PO for that kind.
            if (bazuj == ExportKind.Sprzedaz || bazuj == ExportKind.Magazyn || bazuj == ExportKind.Korekta2)
            {
                d.WARTOSC_NETTO = (dok.WartoscDlaStawki_Netto[vat]).ToString().Replace('.', ',');
                d.KWOTA_VAT = (dok.WartoscDlaStawki_Vat[vat]).ToString().Replace('.', ',');
                d.WARTOSC_BRUTTO = (dok.WartoscDlaStawki_Brutto[vat]).ToString().Replace('.', ',');

                d.WARTOSC_NETTO_PLN = (dok.WartoscDlaStawki_NettoPLN[vat]).ToString().Replace('.', ',');
                d.KWOTA_VAT_PLN = (dok.WartoscDlaStawki_VatPLN[vat]).ToString().Replace('.', ',');
                d.WARTOSC_BRUTTO_PLN = (dok.WartoscDlaStawki_BruttoPLN[vat]).ToString().Replace('.', ',');
            }
            else
            {
                d.WARTOSC_NETTO = (dok.WartoscDlaStawki_PrzedNetto[vat]).ToString().Replace('.', ',');
                d.WARTOSC_NETTO_PLN = (dok.WartoscDlaStawki_PrzedNettoPLN[vat]).ToString().Replace('.', ',');
                d.KWOTA_VAT = (dok.WartoscDlaStawki_PrzedVat[vat]).ToString().Replace('.', ',');
                d.KWOTA_VAT_PLN = (dok.WartoscDlaStawki_PrzedVatPLN[vat]).ToString().Replace('.', ',');
                d.WARTOSC_BRUTTO = (dok.WartoscDlaStawki_PrzedBrutto[vat]).ToString().Replace('.', ',');
                d.WARTOSC_BRUTTO_PLN = (dok.WartoscDlaStawki_PrzedBruttoPLN[vat]).ToString().Replace('.', ',');
            }
        }
        /// <summary>
        /// Fills one after-sum. For Korekta2 every amount is "0"; otherwise it reads the Po tables,
        /// and after the comma replacement it also removes the catalog text, as the after values on
        /// the correction header do.
        /// </summary>
        private void ustaw_raks(CLSumaPoRAKS d, CLObliczenia dok, Decimal vat, ExportKind bazuj)
        {

            d.STAWKA_VAT = vat.ToString();
            if (vat == 23)
            {
                d.ID_STAWKI_VAT = "1";
                d.TYP_STAWKI_VAT = "1";
            }
            if (vat == 8)
            {
                d.TYP_STAWKI_VAT = "ART_OO";
                d.ID_STAWKI_VAT = "ART_OO";
            }
            if (vat == 0)
            {
                d.ID_STAWKI_VAT = "ART_ZW";
                d.TYP_STAWKI_VAT = "ART_ZW";
            }

            if (bazuj == ExportKind.Korekta2)
            {
                d.WARTOSC_NETTO = "0";
                d.KWOTA_VAT = "0";
                d.WARTOSC_BRUTTO = "0";

                d.WARTOSC_NETTO_PLN = "0";
                d.KWOTA_VAT_PLN = "0";
                d.WARTOSC_BRUTTO_PLN = "0";
            }
            else
            {
                d.WARTOSC_NETTO = (dok.WartoscDlaStawki_PoNetto[vat]).ToString().Replace('.', ',').Replace(MessageCatalog.mx(-967961619), String.Empty);
                d.KWOTA_VAT = (dok.WartoscDlaStawki_PoVat[vat]).ToString().Replace('.', ',').Replace(MessageCatalog.mx(-967961619), String.Empty);
                d.WARTOSC_BRUTTO = (dok.WartoscDlaStawki_PoBrutto[vat]).ToString().Replace('.', ',').Replace(MessageCatalog.mx(-967961619), String.Empty);

                d.WARTOSC_NETTO_PLN = (dok.WartoscDlaStawki_PoNettoPLN[vat]).ToString().Replace('.', ',').Replace(MessageCatalog.mx(-967961619), String.Empty);
                d.KWOTA_VAT_PLN = (dok.WartoscDlaStawki_PoVatPLN[vat]).ToString().Replace('.', ',').Replace(MessageCatalog.mx(-967961619), String.Empty);
                d.WARTOSC_BRUTTO_PLN = (dok.WartoscDlaStawki_PoBruttoPLN[vat]).ToString().Replace('.', ',').Replace(MessageCatalog.mx(-967961619), String.Empty);
            }
        }
        #endregion
        #region Dokumenty
        /// <summary>
        /// Strukturyzowanie listy w klasę Raks, w wersjach deddykowanych dla korekt i sprzedaży
        /// </summary>
        private void ustaw_raks(List<CLFakturaRAKS> ls, List<CLKorektaRAKS> lk, List<CLArtykulRAKS> artykuly, List<CLKontaktyRAKS> kontakty, ExportKind bazuj, Char rodzaj, string sufix)
        {
            // Builds and writes one export file. Each list is serialized to its own XmlDocument
            // under a root named zestaw_importu, and the contents of the three roots are joined by
            // PodzialOK and parsed once more. The text then passes through the replacement
            // PodzialOK and is written to a file chosen by bazuj and rodzaj.
            XmlSerializer xml;
            XmlRootAttribute xrt = new XmlRootAttribute("zestaw_importu");
            // tworzenie dokumentu xml na podstawie listy
            XmlDocument x1 = new XmlDocument(), x2 = new XmlDocument(), x3 = new XmlDocument();
            // ls is read for Sprzedaz and Magazyn, and lk for Korekta and Korekta2; the other one
            // may be null. For any other kind x1 stays an empty document, and Eksportuj passes
            // only these four.
            if (bazuj == ExportKind.Sprzedaz || bazuj == ExportKind.Magazyn)
            {
                xml = new XmlSerializer(typeof(List<CLFakturaRAKS>), xrt);
                using (MemoryStream xmlStream = new MemoryStream())
                {
                    xml.Serialize(xmlStream, ls);
                    // Serialize leaves the stream at its end. Rewinding to 0 lets Load read the
                    // XML that was just written instead of finding nothing.
                    xmlStream.Position = 0;

                    x1.Load(xmlStream);
                }
            }
            if (bazuj == ExportKind.Korekta || bazuj == ExportKind.Korekta2)
            {
                xml = new XmlSerializer(typeof(List<CLKorektaRAKS>), xrt);
                using (MemoryStream xmlStream = new MemoryStream())
                {
                    xml.Serialize(xmlStream, lk);
                    xmlStream.Position = 0;

                    x1.Load(xmlStream);
                }
            }

            // Articles are serialized every time, even when the list is empty; the root element
            // then simply has no children.
            xml = new XmlSerializer(typeof(List<CLArtykulRAKS>), xrt);
            using (MemoryStream xmlStream = new MemoryStream())
            {
                xml.Serialize(xmlStream, artykuly);
                xmlStream.Position = 0;

                x2.Load(xmlStream);
            }

            xml = new XmlSerializer(typeof(List<CLKontaktyRAKS>), xrt);
            using (MemoryStream xmlStream = new MemoryStream())
            {
                xml.Serialize(xmlStream, kontakty);
                xmlStream.Position = 0;

                x3.Load(xmlStream);
            }

            XmlNode xn1, xn2, xn3;
            // ChildNodes[0] is the XML declaration written by the serializer, and [1] is the
            // zestaw_importu root. InnerXml takes only the items inside it, so the three roots are
            // dropped and their items are spliced into one wrapper.
            xn1 = x1.ChildNodes[1];
            xn2 = x2.ChildNodes[1];
            xn3 = x3.ChildNodes[1];

            XmlDocument resz = new XmlDocument();
            // LoadXml parses the joined text and throws XmlException if it is not well formed,
            // before anything is written to disk. InnerXml then returns the parsed document as one
            // string.
            resz.LoadXml(PodzialOK(xn1.InnerXml, xn2.InnerXml, xn3.InnerXml, bazuj));
            String s = resz.InnerXml;
            // The replacement pass runs on the final text after parsing, so its output is not
            // checked by the parser again before it is written.
            s = PodzialOK(s, bazuj);


            // File names: sales 'F' gives imp_fs_, sales 'G' gives imp_fm_, Korekta gives imp_fw_,
            // Magazyn gives imp_fks_, and Korekta2 gives imp_fkz_, each followed by the suffix and
            // ".xml". Every combination Eksportuj passes matches exactly one of them.
            String path_f = "imp_fs_" + sufix + ".xml";
            String path_p = "imp_fm_" + sufix + ".xml";
            String path_z = "imp_fw_" + sufix + ".xml";
            String path_ko = "imp_fks_" + sufix + ".xml";
            String path_kz = "imp_fkz_" + sufix + ".xml";
            string path = String.Empty;
            if (bazuj == ExportKind.Sprzedaz && rodzaj == 'F')
                path = Path.Combine(CLOgolne.SciezkaImportEksport, path_f);

            if (bazuj == ExportKind.Sprzedaz && rodzaj == 'G')
                path = Path.Combine(CLOgolne.SciezkaImportEksport, path_p);

            if (bazuj == ExportKind.Korekta)
                path = Path.Combine(CLOgolne.SciezkaImportEksport, path_z);

            if (bazuj == ExportKind.Magazyn)
                path = Path.Combine(CLOgolne.SciezkaImportEksport, path_ko);

            if (bazuj == ExportKind.Korekta2)
                path = Path.Combine(CLOgolne.SciezkaImportEksport, path_kz);

            // StreamWriter(path) creates the file or overwrites an existing one and writes UTF-8
            // by default. Close flushes the text to disk, so a later export for the same start
            // date replaces this file.
            StreamWriter sw = new StreamWriter(path);
            sw.Write(s);
            sw.Close();
        }

        /// <summary>
        /// Fills the header fields shared by invoices and corrections; the derived overloads call
        /// this first. Parse calls here throw on unparseable text and end the export.
        /// </summary>
        private void ustaw_raks(CLDokumentBaseRAKS d, DataRow dok)
        {
            // The issue date is parsed and reformatted as a short date in the current culture. It
            // is reused for DATA_DOPISANIA.
            String d_wys = DateTime.Parse(dok[MessageCatalog.mx(-967952455)].ToString()).ToShortDateString();

            d.ID = dok[MessageCatalog.mx(-967955416)].ToString();
            // The warehouse id and the warehouse number are read from the same column, so they are
            // always equal.
            d.ID_MAGAZYNU = dok[MessageCatalog.mx(-967955082)].ToString();
            d.NUMER_MAGAZYNU = dok[MessageCatalog.mx(-967955082)].ToString();
            d.NAZWA_MAGAZYNU = dok[MessageCatalog.mx(-967962862)].ToString();
            d.ANALITYKA_FK_MAGAZYNU = String.Empty;
            d.ID_SPRZEDAWCY = "GR";
            // In names and towns, '"' becomes an apostrophe and '<' and '>' become spaces. For
            // example, a"b<c> becomes a'b c .
            d.NAZWA_SKROCONA_SPRZEDAWCY = dok[MessageCatalog.mx(-967962867)].ToString().Replace('"', '\'').Replace('<', ' ').Replace('>', ' ');
            d.NIP_SPRZEDAWCY = dok[MessageCatalog.mx(-967952612)].ToString();
            d.DATA_WYSTAWIENIA = d_wys;
            d.NUMER_DOKUMENTU = dok[MessageCatalog.mx(-967952856)].ToString();
            d.DATA_MAG = String.Empty;
            d.TRANSAKCJA_TROJSTRONNA = "NIE";
            d.SYGNATURA = String.Empty;
            d.ZNACZNIKI = String.Empty;
            d.ANALITYKA_FK = String.Empty;
            d.BLOKADA = "0";
            
            // Buyer and recipient are filled only when the row has ID_KONTRAHENTA; otherwise they
            // keep their empty defaults. Both get identical values from the same columns and are
            // marked as VAT payers with "TAK".
            if (!dok.IsNull("ID_KONTRAHENTA"))
            {
                String ulica = String.Empty;
                String nr_budynku = String.Empty;
                String nr_lokalu = String.Empty;
                PodzielAdres(dok[MessageCatalog.mx(-967952788)].ToString(), out ulica, out nr_budynku, out nr_lokalu);
                d.ID_NABYWCY = dok["ID_KONTRAHENTA"].ToString();
                d.NAZWA_SKROCONA_NABYWCY = dok["nazwa"].ToString().Replace('"', '\'').Replace('<', ' ').Replace('>', ' ');
                d.NAZWA_PELNA_NABYWCY = dok["pelna_nazwa"].ToString().Replace('"', '\'').Replace('<', ' ').Replace('>', ' ');
                d.KOD_KRESKOWY_NABYWCY = String.Empty;
                d.NIP_NABYWCY = dok[MessageCatalog.mx(-967959365)].ToString();
                d.ULICA_NABYWCY = ulica;
                d.NR_DOMU_NABYWCY = nr_budynku;
                d.NR_LOKALU_NABYWCY = nr_lokalu;
                d.KOD_POCZTOWY_NABYWCY = dok[MessageCatalog.mx(-967952803)].ToString();
                d.MIEJSCOWOSC_NABYWCY = dok[MessageCatalog.mx(-967959219)].ToString().Replace('"', '\'').Replace('<', ' ').Replace('>', ' ');
                d.PANSTWO_NABYWCY = dok[MessageCatalog.mx(-967963565)].ToString();
                d.CZY_NABYWCA_PLATNIKIEM_VAT = "TAK";
                d.ID_ODBIORCY = dok["ID_KONTRAHENTA"].ToString();
                d.NAZWA_SKROCONA_ODBIORCY = dok["nazwa"].ToString().Replace('"', '\'').Replace('<', ' ').Replace('>', ' ');
                d.NAZWA_PELNA_ODBIORCY = dok["pelna_nazwa"].ToString().Replace('"', '\'').Replace('<', ' ').Replace('>', ' ');
                d.KOD_KRESKOWY_ODBIORCY = String.Empty;
                d.NIP_ODBIORCY = dok[MessageCatalog.mx(-967959365)].ToString();
                d.ULICA_ODBIORCY = ulica;
                d.NR_DOMU_ODBIORCY = nr_budynku;
                d.NR_LOKALU_ODBIORCY = nr_lokalu;
                d.KOD_POCZTOWY_ODBIORCY = dok[MessageCatalog.mx(-967952803)].ToString();
                d.MIEJSCOWOSC_ODBIORCY = dok[MessageCatalog.mx(-967959219)].ToString().Replace('"', '\'').Replace('<', ' ').Replace('>', ' ');
                d.PANSTWO_ODBIORCY = dok[MessageCatalog.mx(-967963565)].ToString();
                d.CZY_ODBIORCA_PLATNIKIEM_VAT = "TAK";
            }
            d.ID_AKWIZYTORA = String.Empty;
            d.NAZWA_SKROCONA_AKWIZYTORA = String.Empty;
            d.NAZWA_PELNA_AKWIZYTORA = String.Empty;
            d.KOD_KRESKOWY_AKWIZYTORA = String.Empty;
            d.NIP_AKWIZYTORA = String.Empty;
            d.ID_RODZAJU_RABATU = "0";
            d.NAZWA_RODZAJU_RABATU = String.Empty;
            d.ID_RODZAJU_CEN = "ART_OO";
            d.NAZWA_RODZAJU_CEN = "CENA ZAKUPU HANDLOWA";
            d.OSOBA_UPOWAZNIONA_DO_ODB_TOWARU = String.Empty;
            d.ID_WALUTY_DOKUMENTU = "0";
            d.KOD_WALUTY_DOKUMENTU = dok[MessageCatalog.mx(-967962775)].ToString();
            d.NAZWA_WALUTY_DOKUMENTU = dok[MessageCatalog.mx(-967962775)].ToString();
            d.MNOZNIK_WALUTY_DOKUMENTU = "1";
            // If the mode column equals the catalog value, SPOSOB_WYLICZANIA_DOKUMENTU is "0" and
            // the hidden mode is WWalucie. Any other text, including empty, gives "1" and WPln.
            if (dok[MessageCatalog.mx(-967957512)].ToString() == MessageCatalog.mx(-967952973))
            { d.SPOSOB_WYLICZANIA_DOKUMENTU = "0"; d.sposob_przeliczania = PrzeliczanieDok.WWalucie; }
            else
            { d.SPOSOB_WYLICZANIA_DOKUMENTU = "1"; d.sposob_przeliczania = PrzeliczanieDok.WPln; }
            d.ID_SPOSOBU_PLATNOSCI = "0";
            d.SPOSOB_PLATNOSCI = dok[MessageCatalog.mx(-967962788)].ToString();
            // The payment date column must hold parseable date text; empty or DBNull text makes
            // DateTime.Parse throw FormatException.
            d.DATA_PLATNOSCI = DateTime.Parse(dok[MessageCatalog.mx(-967955008)].ToString()).ToShortDateString();
            d.UWAGI = String.Empty;
            d.WYSTAWIL = String.Empty;
            d.DATA_DOPISANIA = d_wys;
            d.ZMIENIL = dok[MessageCatalog.mx(-967955442)].ToString();
            d.DATA_ZMIANY = String.Empty;
            d.ID_KRAJU_PRZEZNACZENIA = String.Empty;
            d.KOD_KRAJU_PRZEZNACZENIA = String.Empty;
            d.ID_WARUNKU_DOSTAWY = String.Empty;
            d.KOD_WARUNKU_DOSTAWY = String.Empty;
            d.ID_RODZAJU_TRANSPORTU = String.Empty;
            d.KOD_RODZAJU_TRANSPORTU = String.Empty;
            d.ID_RODZAJU_TRANSAKCJI = String.Empty;
            d.KOD_RODZAJU_TRANSAKCJI = String.Empty;
            d.ANALITYKA_FK_GRUP_MAG = String.Empty;

            #region Ukryte w strukturze
            // The rate and skonto are parsed into the XmlIgnore fields, with the current culture.
            // They are kept on the object but left out of the file.
            d.kurs = Decimal.Parse(dok[MessageCatalog.mx(-967957720)].ToString());
            d.skonto = Decimal.Parse(dok[MessageCatalog.mx(-967957557)].ToString());
            #endregion
        }

        /// <summary>
        /// Invoice header. The three type checks are separate ifs, not else-if, so a type matching
        /// more than one takes the values of the last match. A type matching none leaves
        /// KOD_DOKUMENTU, NAZWA_DOKUMENTU and RODZAJ_DOK_SPRZEDAZY empty.
        /// </summary>
        private void ustaw_raks(CLFakturaRAKS d, DataRow dok)
        {

            ustaw_raks((CLDokumentBaseRAKS)d, dok);
            if (dok[MessageCatalog.mx(-967954029)].ToString() == MessageCatalog.mx(-967952973))
            {
                d.KOD_DOKUMENTU = MessageCatalog.mx(-967962803);
                d.NAZWA_DOKUMENTU = "Wydanie zewnętrzne";
                d.RODZAJ_DOK_SPRZEDAZY = "WZ";
            }
            if (dok[MessageCatalog.mx(-967954029)].ToString() == MessageCatalog.mx(-967958346))
            {
                d.KOD_DOKUMENTU = MessageCatalog.mx(-967962967);
                d.NAZWA_DOKUMENTU = "Rozchód wewnetrzny";
                d.RODZAJ_DOK_SPRZEDAZY = MessageCatalog.mx(-967962967);
            }
            // Any type text containing 'P', 'A' or 'B' is treated as a warehouse receipt, code
            // "PC". Only these documents carry the purchase invoice number from numer_faktury.
            if (dok[MessageCatalog.mx(-967954029)].ToString().IndexOfAny(new Char[] { 'P', 'A', 'B' }) != -1)
            {
                d.KOD_DOKUMENTU = "PC";
                d.NAZWA_DOKUMENTU = "Przyjęcie na magazyn";
                d.RODZAJ_DOK_SPRZEDAZY = String.Empty;
                d.NUMER_FAKTURY_ZAKUPU = dok["numer_faktury"].ToString();
            }
            d.DATA_SPRZEDAZY = DateTime.Parse(dok[MessageCatalog.mx(-967952455)].ToString()).ToShortDateString();
            d.ID_TABELI_KURSOWEJ = "GR";
            d.NUMER_TABELI_KURSOWEJ = String.Empty;
            // The rate and the header totals are copied from the row as text with '.' changed to
            // ','. Unlike the per-rate sums, they are not recomputed by CLObliczenia.
            d.KURS_WALUTY_DOKUMENTU = dok[MessageCatalog.mx(-967957720)].ToString().Replace('.', ',');

            d.WARTOSC_NETTO_SPRZEDAZY = dok[MessageCatalog.mx(-967953951)].ToString().Replace('.', ',');
            d.KWOTA_VAT_SPRZEDAZY = dok[MessageCatalog.mx(-967958444)].ToString().Replace('.', ',');
            d.WARTOSC_BRUTTO_SPRZEDAZY = dok[MessageCatalog.mx(-967962908)].ToString().Replace('.', ',');

            d.WARTOSC_NETTO_ZLOTOWKOWA = dok[MessageCatalog.mx(-967957731)].ToString().Replace('.', ',');
            d.KWOTA_VAT_ZLOTOWKOWA = dok[MessageCatalog.mx(-967957747)].ToString().Replace('.', ',');
            d.WARTOSC_BRUTTO_ZLOTOWKOWA = dok[MessageCatalog.mx(-967962921)].ToString().Replace('.', ',');
            d.WARTOSC_SPRZEDAZY_OPK_KAUCJONOWNYCH = "0";
            d.WARTOSC_ZLOTOWKOWA_OPK_KAUCJONOWNYCH = "0";
        }
        
        /// <summary>
        /// Correction header with three type branches. The type given "KWZWL" is the only one with
        /// DATA_FS and NUMER_FS cleared on purpose. A type matching none keeps the source-document
        /// fields and the document code empty.
        /// </summary>
        private void ustaw_raks(CLKorektaRAKS d, DataRow dok)
        {

            ustaw_raks((CLDokumentBaseRAKS)d, dok);
            if (dok[MessageCatalog.mx(-967954029)].ToString() == MessageCatalog.mx(-967956632))
            {
                d.ID_FS = "WZ";
                d.KOD_FS = "WZ";
                d.RODZAJ_DOK_SPRZEDAZY = "WZ";
                d.KOD_DOKUMENTU = MessageCatalog.mx(-967962938);
                d.NAZWA_DOKUMENTU = "Korekta WZ";
                d.DATA_FS = DateTime.Parse(dok[MessageCatalog.mx(-967963101)].ToString()).ToShortDateString();
                d.NUMER_FS = dok[MessageCatalog.mx(-967963107)].ToString();
            }
            if (dok[MessageCatalog.mx(-967954029)].ToString() == MessageCatalog.mx(-967952908))
            {
                d.ID_FS = MessageCatalog.mx(-967962967);
                d.DATA_FS = DateTime.Parse(dok[MessageCatalog.mx(-967963101)].ToString()).ToShortDateString();
                d.RODZAJ_DOK_SPRZEDAZY = MessageCatalog.mx(-967962967);
                d.KOD_DOKUMENTU = MessageCatalog.mx(-967962938);
                d.NAZWA_DOKUMENTU = "Korekta Sprzedażowa";
                d.DATA_FS = DateTime.Parse(dok[MessageCatalog.mx(-967963101)].ToString()).ToShortDateString();
                d.NUMER_FS = dok[MessageCatalog.mx(-967963107)].ToString();
            }
            if (dok[MessageCatalog.mx(-967954029)].ToString() == MessageCatalog.mx(-967956640))
            {
                d.ID_FS = "WZ";
                d.KOD_FS = "WZ";
                d.RODZAJ_DOK_SPRZEDAZY = "WZ";
                d.KOD_DOKUMENTU = "KWZWL";
                d.NAZWA_DOKUMENTU = " Korekta - wartość likwidacji opakowań kaucjonowanych";
                d.DATA_FS = String.Empty;
                d.NUMER_FS = String.Empty;
            }
            // DATA_KOREKTY is the issue date. Both exchange-rate tables are "GR" with empty
            // numbers, and all purchase and deposit-packaging values are fixed at "0".
            d.DATA_KOREKTY = DateTime.Parse(dok[MessageCatalog.mx(-967952455)].ToString()).ToShortDateString();
            d.DATA_PODPISANIA = String.Empty;
            d.ID_TABELI_KURSOWEJ_PRZED = "GR";
            d.NUMER_TABELI_KURSOWEJ_PRZED = String.Empty;
            d.ID_TABELI_KURSOWEJ_PO = "GR";
            d.NUMER_TABELI_KURSOWEJ_PO = String.Empty;
            d.KURS_WALUTY_DOKUMENTU_PO = dok[MessageCatalog.mx(-967957720)].ToString().Replace('.', ',');

            d.WARTOSC_SPRZEDAZY_OPK_KAUCJONOWNYCH_PRZED = "0";
            d.WARTOSC_SPRZEDAZY_OPK_KAUCJONOWNYCH_PO = "0";
            d.WARTOSC_ZLOTOWKOWA_OPK_KAUCJONOWNYCH_PRZED = "0";
            d.WARTOSC_ZLOTOWKOWA_OPK_KAUCJONOWNYCH_PO = "0";

            d.WARTOSC_NETTO_ZAKUPU_PRZED = "0";
            d.WARTOSC_NETTO_ZAKUPU_PO = "0";
            d.WARTOSC_NETTO_ZAKUPU_OPK_KAUCJONOWNYCH_PRZED = "0";
            d.WARTOSC_NETTO_ZAKUPU_OPK_KAUCJONOWNYCH_PO = "0";
            d.WARTOSC_NETTO_ZAKUPU = "0";
            d.WARTOSC_NETTO_ZAKUPU_OPK_KAUCJONOWNYCH = "0";

            // For the KWZWL type, the before values are the row's current totals and every after
            // value is "0". Other types take their before values from separate columns and their
            // after values from the current totals, which also have the catalog text removed.
            if (dok[MessageCatalog.mx(-967954029)].ToString() == MessageCatalog.mx(-967956640))
            {
                d.WARTOSC_NETTO_SPRZEDAZY_PRZED = dok[MessageCatalog.mx(-967953951)].ToString().Replace('.', ',');
                d.WARTOSC_NETTO_SPRZEDAZY_PO = "0";
                d.KWOTA_VAT_SPRZEDAZY_PRZED = dok[MessageCatalog.mx(-967958444)].ToString().Replace('.', ',');
                d.KWOTA_VAT_SPRZEDAZY_PO = "0";
                d.WARTOSC_BRUTTO_SPRZEDAZY_PRZED = dok[MessageCatalog.mx(-967962908)].ToString().Replace('.', ',');
                d.WARTOSC_BRUTTO_SPRZEDAZY_PO = "0";

                d.WARTOSC_NETTO_ZLOTOWKOWA_PRZED = dok[MessageCatalog.mx(-967957731)].ToString().Replace('.', ',');
                d.WARTOSC_NETTO_ZLOTOWKOWA_PO = "0";
                d.KWOTA_VAT_ZLOTOWKOWA_PRZED = dok[MessageCatalog.mx(-967957747)].ToString().Replace('.', ',');
                d.KWOTA_VAT_ZLOTOWKOWA_PO = "0";
                d.WARTOSC_BRUTTO_ZLOTOWKOWA_PRZED = dok[MessageCatalog.mx(-967962921)].ToString().Replace('.', ',');
                d.WARTOSC_BRUTTO_ZLOTOWKOWA_PO = "0";
                d.KURS_WALUTY_DOKUMENTU_PRZED = dok[MessageCatalog.mx(-967957720)].ToString().Replace('.', ',');
            }
            else
            {
                d.WARTOSC_NETTO_SPRZEDAZY_PRZED = dok[MessageCatalog.mx(-967963046)].ToString().Replace('.', ',');
                d.WARTOSC_NETTO_SPRZEDAZY_PO = dok[MessageCatalog.mx(-967953951)].ToString().Replace('.', ',').Replace(MessageCatalog.mx(-967961619), String.Empty);

                d.KWOTA_VAT_SPRZEDAZY_PRZED = dok[MessageCatalog.mx(-967963064)].ToString().Replace('.', ',');
                d.KWOTA_VAT_SPRZEDAZY_PO = dok[MessageCatalog.mx(-967958444)].ToString().Replace('.', ',').Replace(MessageCatalog.mx(-967961619), String.Empty);

                d.WARTOSC_BRUTTO_SPRZEDAZY_PRZED = dok[MessageCatalog.mx(-967964232)].ToString().Replace('.', ',');
                d.WARTOSC_BRUTTO_SPRZEDAZY_PO = dok[MessageCatalog.mx(-967962908)].ToString().Replace('.', ',').Replace(MessageCatalog.mx(-967961619), String.Empty);

                d.WARTOSC_NETTO_ZLOTOWKOWA_PRZED = dok[MessageCatalog.mx(-967964267)].ToString().Replace('.', ',');
                d.WARTOSC_NETTO_ZLOTOWKOWA_PO = dok[MessageCatalog.mx(-967957731)].ToString().Replace('.', ',').Replace(MessageCatalog.mx(-967961619), String.Empty);

                d.KWOTA_VAT_ZLOTOWKOWA_PRZED = dok[MessageCatalog.mx(-967964273)].ToString().Replace('.', ',');
                d.KWOTA_VAT_ZLOTOWKOWA_PO = dok[MessageCatalog.mx(-967957747)].ToString().Replace('.', ',').Replace(MessageCatalog.mx(-967961619), String.Empty);

                d.WARTOSC_BRUTTO_ZLOTOWKOWA_PRZED = dok[MessageCatalog.mx(-967964165)].ToString().Replace('.', ',');
                d.WARTOSC_BRUTTO_ZLOTOWKOWA_PO = dok[MessageCatalog.mx(-967962921)].ToString().Replace('.', ',').Replace(MessageCatalog.mx(-967961619), String.Empty);
                d.KURS_WALUTY_DOKUMENTU_PRZED = dok[MessageCatalog.mx(-967964204)].ToString().Replace('.', ',');
            }
        }
        #endregion



        /// <summary>
        /// Splits a flat address into street, building and flat. Text after the first '/' is the
        /// flat number; anything after a second slash is dropped. Before the slash, characters read
        /// from the end up to the first space form the building number, and everything before that
        /// space is the street.
        /// </summary>
        private void PodzielAdres(String kompletny, out string ulica, out string numer_budynku, out string numer_lokalu)
        {
            numer_lokalu = String.Empty;
            String[] czesci = kompletny.Split('/');
            if (czesci.Length > 1)
                numer_lokalu = czesci[1];

            numer_budynku = String.Empty;
            ulica = String.Empty;
            // Example "abc def 12/4": flat "4", building "12", street "abc def". With no space the
            // whole part becomes the building number and the street stays empty. A trailing space
            // gives an empty building and the rest as street, and empty input gives three empty
            // parts.
            for (Int32 litera = czesci[0].Length - 1; litera >= 0; litera--)
            {
                if (czesci[0][litera] != ' ')
                {
                    // Inserting at position 0 restores the original character order, because the
                    // loop runs from right to left.
                    numer_budynku = numer_budynku.Insert(0, czesci[0][litera].ToString());
                }
                else
                {
                    // Substring(0, litera) excludes the space itself. Only the last space splits,
                    // so earlier spaces stay inside the street name.
                    ulica = czesci[0].Substring(0, litera);
                    break;
                }
            }
        }

        /// <summary>
        /// Fills the fields shared by all line types. The unit symbol is looked up in
        /// JednostkiMiary.ZwrocJednMiar() with the parsed integer, and the unit id and conversion
        /// factor are fixed at "0" and "1".
        /// </summary>
        private void ustaw_raks(CLPozycjaBaseRAKS d, DataRow poz)
        {
            String symbol_miary = JednostkiMiary.ZwrocJednMiar()[Int32.Parse(poz[MessageCatalog.mx(-967964221)].ToString())];
            d.ID = poz[MessageCatalog.mx(-967959212)].ToString();
            d.ID_ARTYKULU = poz[MessageCatalog.mx(-967963507)].ToString();
            d.INDEKS_ARTYKULU = poz[MessageCatalog.mx(-967951793)].ToString();
            // Uses the same pair of catalog values as the article overload, so a line's
            // TYP_ARTYKULU matches its article's RODZAJ. A type matching neither stays empty.
            if (poz[MessageCatalog.mx(-967964358)].ToString() == MessageCatalog.mx(-967952908))
            {
                d.TYP_ARTYKULU = MessageCatalog.mx(-967962703);
            }
            if (poz[MessageCatalog.mx(-967964358)].ToString() == MessageCatalog.mx(-967953959))
            {
                d.TYP_ARTYKULU = MessageCatalog.mx(-967962707);
            }
            d.ID_ROZMIARU = "0";
            d.NAZWA_ROZMIARU = String.Empty;
            d.INDEKS_WG_PLATNIKA = String.Empty;
            d.NAZWA_WG_PLATNIKA = String.Empty;
            d.ID_JEDNOSTKI_MIARY = "0";
            d.SKROT_JEDNOSTKI_MIARY = symbol_miary;
            d.NAZWA_JEDNOSTKI_MIARY = symbol_miary;
            d.WSPOLCZYNNIK_JEDNOSTEK = "1";
            d.NUMER_SERYJNY = String.Empty;
            d.NUMER_SERYJNY_SPRZEDAZY = String.Empty;
            d.ID_OPAKOWANIA = String.Empty;
            d.SKROT_OPAKOWANIA = String.Empty;
            d.ZNACZNIKI = String.Empty;
            d.UWAGI = String.Empty;
        }

        /// <summary>
        /// Uzupełnienie dana z pozycji do nagłówka faktury w pliku eksportu
        /// </summary>
        private void ustaw_raks(CLFakturaRAKS d, DataRow poz, DocumentLine wart, ExportKind bazuj)
        {
            // The line is added to the header before it is filled. The list keeps the same object,
            // so every later assignment still ends up in the export.
            CLPozycjaFaRAKS p = new CLPozycjaFaRAKS();
            d.Pozycje.Add(p);

            ustaw_raks((CLPozycjaBaseRAKS)p, poz);

            Decimal kurs = d.kurs, skonto = d.skonto;
            // promocja is a percentage. The price before rebate is the skonto price raised by
            // promocja percent and rounded to 2 places away from zero; the gross price also adds
            // ProcentVat. Example: 10.00, 5 and 23 give 10.50 and 12.915, which rounds to 12.92.
            Decimal promocja = Decimal.Parse(poz[MessageCatalog.mx(-967964375)].ToString());
            // The quantity is copied as the raw column text, with no comma replacement, unlike the
            // prices and amounts below.
            p.ILOSC = poz[MessageCatalog.mx(-967959103)].ToString();
            p.ID_RODZAJU_CENY_SPRZEDAZY = "ART_OO";
            p.NAZWA_RODZAJU_CENY_SPRZEDAZY = "CENA ZAKUPU HANDLOWA";
            p.ID_RODZAJU_RABATU = "0";
            p.NAZWA_RODZAJU_RABATU = String.Empty;
            p.CENA_NETTO_PRZED_RABATEM = Math.Round((wart.CenaNettoSkonto * (1 + promocja / 100)), 2, MidpointRounding.AwayFromZero).ToString().Replace('.', ',');
            p.CENA_BRUTTO_PRZED_RABATEM = Math.Round((wart.CenaNettoSkonto * (1 + promocja / 100) * (1 + (wart.ProcentVat / 100))), 2, MidpointRounding.AwayFromZero).ToString().Replace('.', ',');
            p.RABAT = promocja.ToString().Replace('.', ',');
            // The after-rebate price and every amount below are taken from the DocumentLine as
            // CLObliczenia left them. They are not rounded here; only '.' is changed to ','.
            p.CENA_NETTO_PO_RABACIE = (wart.CenaNettoSkonto).ToString().Replace('.', ',');
            p.ID_STAWKI_SPRZEDAZY = poz[MessageCatalog.mx(-967964414)].ToString();
            p.STAWKA_SPRZEDAZY = poz[MessageCatalog.mx(-967954042)].ToString();
            // The rate type comes from an exact text comparison, so only column text identical to
            // the catalog values or to "0" matches. For example, "0,00" leaves
            // TYP_STAWKI_SPRZEDAZY empty.
            if (poz[MessageCatalog.mx(-967954042)].ToString() == MessageCatalog.mx(-967964290))
            {
                p.TYP_STAWKI_SPRZEDAZY = "1";
            }
            if (poz[MessageCatalog.mx(-967954042)].ToString() == MessageCatalog.mx(-967964315))
            {
                p.TYP_STAWKI_SPRZEDAZY = "ART_OO";
            }
            if (poz[MessageCatalog.mx(-967954042)].ToString() == "0")
            {
                p.TYP_STAWKI_SPRZEDAZY = "ART_ZW";
            }
            p.CENA_BRUTTO_PO_RABACIE = wart.CenaBruttoSkonto.ToString().Replace('.', ',');
            p.CENA_ZLOTOWKOWA_NETTO = wart.CenaNettoSkontoPLN.ToString().Replace('.', ',');
            p.CENA_ZLOTOWKOWA_BRUTTO = wart.CenaBruttoSkontoPLN.ToString().Replace('.', ',');
            p.WARTOSC_NETTO = wart.WartoscNettoSkonto.ToString().Replace('.', ',');
            p.KWOTA_VAT = wart.WartoscVatSkonto.ToString().Replace('.', ',');
            p.WARTOSC_BRUTTO = wart.WartoscBruttoSkonto.ToString().Replace('.', ',');
            p.WARTOSC_NETTO_PLN = wart.WartoscNettoSkontoPLN.ToString().Replace('.', ',');
            p.KWOTA_VAT_PLN = wart.WartoscVatSkontoPLN.ToString().Replace('.', ',');
            p.WARTOSC_BRUTTO_PLN = wart.WartoscBruttoSkontoPLN.ToString().Replace('.', ',');
        }

        /// <summary>
        /// Uzupełnienie dana z pozycji do nagłówka korekty w pliku eksportu
        /// </summary>
        private void ustaw_raks(CLKorektaRAKS d, DataRow poz, DocumentLine wart, ExportKind bazuj)
        {
            // Creates the correction line and adds it before filling it. The before and after rate
            // id and rate come from the same columns, so they are always identical. Weights and
            // packaging counts are fixed at "0" on both sides.
            CLPozycjaKorRAKS p = new CLPozycjaKorRAKS();
            d.Pozycje.Add(p);
            ustaw_raks((CLPozycjaBaseRAKS)p, poz);

            Decimal kurs = d.kurs, skonto = d.skonto;
            Decimal promocja = Decimal.Parse(poz[MessageCatalog.mx(-967964375)].ToString());
            p.ID_STAWKI_SPRZEDAZY_PRZED = poz[MessageCatalog.mx(-967964414)].ToString();
            p.ID_STAWKI_SPRZEDAZY_PO = poz[MessageCatalog.mx(-967964414)].ToString();
            p.STAWKA_SPRZEDAZY_PRZED = poz[MessageCatalog.mx(-967954042)].ToString();
            p.STAWKA_SPRZEDAZY_PO = poz[MessageCatalog.mx(-967954042)].ToString();
            p.ID_RODZAJU_CENY_SPRZEDAZY_PO = "ART_OO";
            p.NAZWA_RODZAJU_CENY_SPRZEDAZY_PO = "CENA ZAKUPU HANDLOWA";
            p.ID_RODZAJU_RABATU_PO = "0";
            p.NAZWA_RODZAJU_RABATU_PO = String.Empty;
            if (poz[MessageCatalog.mx(-967954042)].ToString() == MessageCatalog.mx(-967964290))
            {
                p.TYP_STAWKI_SPRZEDAZY_PRZED = "1";
                p.TYP_STAWKI_SPRZEDAZY_PO = "1";
            }
            if (poz[MessageCatalog.mx(-967954042)].ToString() == MessageCatalog.mx(-967964315))
            {
                p.TYP_STAWKI_SPRZEDAZY_PRZED = "ART_OO";
                p.TYP_STAWKI_SPRZEDAZY_PO = "ART_OO";
            }
            if (poz[MessageCatalog.mx(-967954042)].ToString() == "0")
            {
                p.TYP_STAWKI_SPRZEDAZY_PRZED = "ART_ZW";
                p.TYP_STAWKI_SPRZEDAZY_PO = "ART_ZW";
            }
            p.ILOSC_OPAKOWAN_PRZED = "0";
            p.ILOSC_OPAKOWAN_PO = "0";
            p.WAGA_NETTO_PRZED = "0";
            p.WAGA_NETTO_PO = "0";
            p.WAGA_BRUTTO_PRZED = "0";
            p.WAGA_BRUTTO_PO = "0";
            p.WAGA_OPAKOWAN_PRZED = "0";
            p.WAGA_OPAKOWAN_PO = "0";

            // Korekta: before values come from the PrzedKorekta properties and after values from
            // the current ones. The quantity before is IloscPrzedKorekta and after is the row's
            // quantity. The same promocja percentage is written as the rebate on both sides.
            if (bazuj == ExportKind.Korekta)
            {
                p.ILOSC_PRZED = wart.IloscPrzedKorekta.ToString().Replace('.', ',');
                p.ILOSC_PO = poz[MessageCatalog.mx(-967959103)].ToString().Replace('.', ',');
                p.CENA_NETTO_PRZED_RABATEM_PRZED = Math.Round((wart.CenaNettoPrzedKorektaSkonto * (1 + promocja / 100)), 2, MidpointRounding.AwayFromZero).ToString().Replace('.', ',');
                p.CENA_NETTO_PRZED_RABATEM_PO = Math.Round((wart.CenaNettoSkonto * (1 + promocja / 100)), 2, MidpointRounding.AwayFromZero).ToString().Replace('.', ',');
                p.CENA_BRUTTO_PRZED_RABATEM_PRZED = Math.Round((wart.CenaNettoPrzedKorektaSkonto * (1 + promocja / 100) * (1 + (wart.ProcentVat / 100))), 2, MidpointRounding.AwayFromZero).ToString().Replace('.', ',');
                p.CENA_BRUTTO_PRZED_RABATEM_PO = Math.Round((wart.CenaNettoSkonto * (1 + promocja / 100) * (1 + (wart.ProcentVat / 100))), 2, MidpointRounding.AwayFromZero).ToString().Replace('.', ',');
                p.RABAT_PRZED = promocja.ToString().Replace('.', ',');
                p.RABAT_PO = promocja.ToString().Replace('.', ',');
                p.CENA_NETTO_PO_RABACIE_PRZED = wart.CenaNettoPrzedKorektaSkonto.ToString().Replace('.', ',');
                p.CENA_NETTO_PO_RABACIE_PO = wart.CenaNettoSkonto.ToString().Replace('.', ',');
                p.CENA_BRUTTO_PO_RABACIE_PRZED = wart.CenaBruttoPrzedKorektaSkonto.ToString().Replace('.', ',');
                p.CENA_BRUTTO_PO_RABACIE_PO = wart.CenaBruttoSkonto.ToString().Replace('.', ',');
                p.CENA_ZLOTOWKOWA_NETTO_PRZED = wart.CenaNettoPrzedKorektaSkontoPLN.ToString().Replace('.', ',');
                p.CENA_ZLOTOWKOWA_NETTO_PO = wart.CenaNettoSkontoPLN.ToString().Replace('.', ',');
                p.CENA_ZLOTOWKOWA_BRUTTO_PRZED = wart.CenaBruttoPrzedKorektaSkontoPLN.ToString().Replace('.', ',');
                p.CENA_ZLOTOWKOWA_BRUTTO_PO = wart.CenaBruttoSkontoPLN.ToString().Replace('.', ',');
                p.WARTOSC_NETTO_PRZED = wart.WartoscNettoPrzedKorektaSkonto.ToString().Replace('.', ',');
                p.WARTOSC_NETTO_PO = wart.WartoscNettoSkonto.ToString().Replace('.', ',');
                p.KWOTA_VAT_PRZED = wart.WartoscVatPrzedKorektaSkonto.ToString().Replace('.', ',');
                p.KWOTA_VAT_PO = wart.WartoscVatSkonto.ToString().Replace('.', ',');
                p.WARTOSC_BRUTTO_PRZED = wart.WartoscBruttoPrzedKorektaSkonto.ToString().Replace('.', ',');
                p.WARTOSC_BRUTTO_PO = wart.WartoscBruttoSkonto.ToString().Replace('.', ',');
                p.WARTOSC_NETTO_PLN_PRZED = wart.WartoscNettoPrzedKorektaSkontoPLN.ToString().Replace('.', ',');
                p.WARTOSC_NETTO_PLN_PO = wart.WartoscNettoSkontoPLN.ToString().Replace('.', ',');
                p.KWOTA_VAT_PLN_PRZED = wart.WartoscVatPrzedKorektaSkontoPLN.ToString().Replace('.', ',');
                p.KWOTA_VAT_PLN_PO = wart.WartoscVatSkontoPLN.ToString().Replace('.', ',');
                p.WARTOSC_BRUTTO_PLN_PRZED = wart.WartoscBruttoPrzedKorektaSkontoPLN.ToString().Replace('.', ',');
                p.WARTOSC_BRUTTO_PLN_PO = wart.WartoscBruttoSkontoPLN.ToString().Replace('.', ',');
            }

            // Korekta2: the whole line is written as its before state from the current values, and
            // every after value is "0". The quantity before is wart.Ilosc. For any other kind
            // these fields stay empty.
            if (bazuj == ExportKind.Korekta2)
            {
                p.ILOSC_PRZED = wart.Ilosc.ToString().Replace('.', ',');
                p.ILOSC_PO = "0";
                p.CENA_NETTO_PRZED_RABATEM_PRZED = Math.Round((wart.CenaNettoSkonto * (1 + promocja / 100)), 2, MidpointRounding.AwayFromZero).ToString().Replace('.', ',');
                p.CENA_NETTO_PRZED_RABATEM_PO = "0";
                p.CENA_BRUTTO_PRZED_RABATEM_PRZED = Math.Round((wart.CenaNettoSkonto * (1 + promocja / 100) * (1 + (wart.ProcentVat / 100))), 2, MidpointRounding.AwayFromZero).ToString().Replace('.', ',');
                p.CENA_BRUTTO_PRZED_RABATEM_PO = "0";
                p.RABAT_PRZED = promocja.ToString().Replace('.', ',');
                p.RABAT_PO = "0";
                p.CENA_NETTO_PO_RABACIE_PRZED = wart.CenaNettoSkonto.ToString().Replace('.', ',');
                p.CENA_NETTO_PO_RABACIE_PO = "0";
                p.CENA_BRUTTO_PO_RABACIE_PRZED = wart.CenaBruttoSkonto.ToString().Replace('.', ',');
                p.CENA_BRUTTO_PO_RABACIE_PO = "0";
                p.CENA_ZLOTOWKOWA_NETTO_PRZED = wart.CenaNettoSkontoPLN.ToString().Replace('.', ',');
                p.CENA_ZLOTOWKOWA_NETTO_PO = "0";
                p.CENA_ZLOTOWKOWA_BRUTTO_PRZED = wart.CenaBruttoSkontoPLN.ToString().Replace('.', ',');
                p.CENA_ZLOTOWKOWA_BRUTTO_PO = "0";
                p.WARTOSC_NETTO_PRZED = wart.WartoscNettoSkonto.ToString().Replace('.', ',');
                p.WARTOSC_NETTO_PO = "0";
                p.KWOTA_VAT_PRZED = wart.WartoscVatSkonto.ToString().Replace('.', ',');
                p.KWOTA_VAT_PO = "0";
                p.WARTOSC_BRUTTO_PRZED = wart.WartoscBruttoSkonto.ToString().Replace('.', ',');
                p.WARTOSC_BRUTTO_PO = "0";
                p.WARTOSC_NETTO_PLN_PRZED = wart.WartoscNettoSkontoPLN.ToString().Replace('.', ',');
                p.WARTOSC_NETTO_PLN_PO = "0";
                p.KWOTA_VAT_PLN_PRZED = wart.WartoscVatSkontoPLN.ToString().Replace('.', ',');
                p.KWOTA_VAT_PLN_PO = "0";
                p.WARTOSC_BRUTTO_PLN_PRZED = wart.WartoscBruttoSkontoPLN.ToString().Replace('.', ',');
                p.WARTOSC_BRUTTO_PLN_PO = "0";
            }
        }
        #endregion

        #region walidacja danych
        /// <summary>
        /// Applies a fixed sequence of String.Replace calls to the whole file text. Eleven search
        /// texts map to the same replacement and one more pair follows, then the kind-specific
        /// pairs. Replace is ordinal and runs in order, so later pairs also see text produced by
        /// earlier ones.
        /// </summary>
        private string PodzialOK(string tekst, ExportKind bazuj)
        {
            tekst = tekst.Replace(MessageCatalog.mx(-967936741), MessageCatalog.mx(-967936652));
            tekst = tekst.Replace(MessageCatalog.mx(-967936665), MessageCatalog.mx(-967936652));
            tekst = tekst.Replace(MessageCatalog.mx(-967936687), MessageCatalog.mx(-967936652));
            tekst = tekst.Replace(MessageCatalog.mx(-967936691), MessageCatalog.mx(-967936652));
            tekst = tekst.Replace(MessageCatalog.mx(-967936839), MessageCatalog.mx(-967936652));
            tekst = tekst.Replace(MessageCatalog.mx(-967936877), MessageCatalog.mx(-967936652));
            tekst = tekst.Replace(MessageCatalog.mx(-967936896), MessageCatalog.mx(-967936652));
            tekst = tekst.Replace(MessageCatalog.mx(-967936772), MessageCatalog.mx(-967936652));
            tekst = tekst.Replace(MessageCatalog.mx(-967936810), MessageCatalog.mx(-967936652));
            tekst = tekst.Replace(MessageCatalog.mx(-967936820), MessageCatalog.mx(-967936652));
            tekst = tekst.Replace(MessageCatalog.mx(-967936985), MessageCatalog.mx(-967936652));
            tekst = tekst.Replace(MessageCatalog.mx(-967937004), MessageCatalog.mx(-967937018));
            // Korekta and Korekta2 replace the same two search texts with different results, while
            // Sprzedaz and Magazyn share one other pair. Any other kind gets only the common
            // replacements.
            if (bazuj == ExportKind.Korekta)
            {
                tekst = tekst.Replace(MessageCatalog.mx(-967937016), MessageCatalog.mx(-967936923));
                tekst = tekst.Replace(MessageCatalog.mx(-967936947), MessageCatalog.mx(-967936067));
            }
            if (bazuj == ExportKind.Korekta2)
            {
                tekst = tekst.Replace(MessageCatalog.mx(-967937016), MessageCatalog.mx(-967936121));
                tekst = tekst.Replace(MessageCatalog.mx(-967936947), MessageCatalog.mx(-967936025));
            }
            if (bazuj == ExportKind.Sprzedaz || bazuj == ExportKind.Magazyn)
            {
                tekst = tekst.Replace(MessageCatalog.mx(-967936038), MessageCatalog.mx(-967936052));
            }
            return tekst;
        }

        /// <summary>
        /// Wraps the three serialized sections in fixed catalog texts to form one document. rodzaj
        /// is chosen by bazuj and is empty for any kind not listed.
        /// </summary>
        private string PodzialOK(string dokumenty, string artykuly, string kontakty, ExportKind bazuj)
        {
            string rodzaj = string.Empty;
            switch (bazuj)
            {
                case ExportKind.Sprzedaz:
                    rodzaj = MessageCatalog.mx(-967964307);
                    break;
                case ExportKind.Korekta2:
                    rodzaj = MessageCatalog.mx(-967964348);
                    break;
                case ExportKind.Magazyn:
                    rodzaj = MessageCatalog.mx(-967964505);
                    break;
                case ExportKind.Korekta:
                    rodzaj = MessageCatalog.mx(-967964527);
                    break;
            }
            // The date inserted is today's date at export time, formatted in the current culture,
            // not the exported range. rodzaj appears twice, before the documents and before the
            // articles. The order is always documents, then articles, then contractors.
            return MessageCatalog.mx(-967964536) + DateTime.Now.Date.ToShortDateString() + MessageCatalog.mx(-967964454) + rodzaj + dokumenty + MessageCatalog.mx(-967960107) + rodzaj + MessageCatalog.mx(-967964656) + artykuly + MessageCatalog.mx(-967964657) + kontakty + MessageCatalog.mx(-967963806);
        }
        #endregion
        #endregion
    }
}
