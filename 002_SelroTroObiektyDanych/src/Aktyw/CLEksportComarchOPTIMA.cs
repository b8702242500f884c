/*
 * Exports contractors and the sales and purchase VAT registers for a date range to XML files for
 * Comarch OPTIMA. EksportOptima stores the range and the section flags in fields, then calls the
 * Obsluga methods. These query ZWImportEksport row by row, fetch each document's positions and
 * payment, and fill the serialized types. Each list and a base-data object are serialized to
 * in-memory documents. The inner XML of each root is joined by string concatenation into ROOT
 * sections by the Okresl methods. The CreatePlikEksport overloads parse that text and write it to
 * fixed file names in CLOgolne.SciezkaImportEksport. The fields must be set before any Obsluga or
 * Okresl method runs, because those methods read the fields rather than parameters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using System.Text;
using System.Data;

namespace SelroTro.ObiektyDanych.Aktyw
{
    public class CLEksportComarchOPTIMA
    {
        /// <summary>
        /// Date range passed to every ZWImportEksport query; EksportOptima sets it before the lists
        /// are built.
        /// </summary>
        DateTime dataOd;
        DateTime dataDo;
        /// <summary>
        /// Section flags decide which lists are queried in EksportOptima and which sections the
        /// Okresl methods emit, so they must hold the values of the current export.
        /// </summary>
        Boolean CzyKontrahenci = false;
        Boolean CzyRejestrVatSprzedaz = false;
        Boolean CzyRejestrVatZakup = false;
        /// <summary>
        /// When true, all chosen sections go into one Eksport_KH.xml; when false, contractors and
        /// registers get separate files.
        /// </summary>
        Boolean CzyJedenPlik = false;

        public CLEksportComarchOPTIMA()
        {
 
        }

        /// <summary>
        /// Runs one export end to end: it shows a progress window, builds the selected lists,
        /// writes the files and then shows "Eksport wykonany". baza_zrd_id and baza_dok_id only go
        /// into the CLBazowa block that precedes every section. With all three section flags false
        /// and jedenPlik false, no file is written but the message still appears. With jedenPlik
        /// true, an Eksport_KH.xml with an empty ROOT is written.
        /// </summary>
        public void EksportOptima(DateTime dataOd, DateTime dataDo, Boolean kontrahenci, Boolean rejestrVatSprzedaz, Boolean rejestrVatZakup, Boolean jedenPlik, string baza_zrd_id, string baza_dok_id)
        {
            FmProgressMaly progres = new FmProgressMaly();
            progres.Pokaz();

            // Stored before the Obsluga calls below, which read the range from these fields.
            this.dataOd = dataOd;
            this.dataDo = dataDo;

            // The Okresl methods also read these later to decide which sections to emit.
            CzyKontrahenci = kontrahenci;
            CzyRejestrVatSprzedaz = rejestrVatSprzedaz;
            CzyRejestrVatZakup = rejestrVatZakup;
            CzyJedenPlik = jedenPlik;

            XmlRootAttribute xRoot = new XmlRootAttribute("ROOT");

            XmlDocument xmlDocumentKontrahenci = new XmlDocument();
            XmlDocument xmlDocumentSprzedaz = new XmlDocument();
            XmlDocument xmlDocumentZakup = new XmlDocument();
            XmlDocument xmlDocumentBazowa = new XmlDocument();
            XmlDocument xw = new XmlDocument();

            XmlDocument xmlDocumentKontrahenci_pocz = new XmlDocument();
            XmlDocument xmlDocumentSprzedaz_pocz = new XmlDocument();
            XmlDocument xmlDocumentZakup_pocz = new XmlDocument();
            XmlDocument xmlDocumentBazowa_pocz = new XmlDocument();
            XmlDocument ws = new XmlDocument();

            List<KONTRAHENT> lista_kontrahenci = new List<KONTRAHENT>();
            List<REJESTR_SPRZEDAZY_VAT> lista_sprzedaz = new List<REJESTR_SPRZEDAZY_VAT>();
            List<REJESTR_ZAKUPU_VAT> lista_zakup = new List<REJESTR_ZAKUPU_VAT>();

            // A section whose flag is off still gets an empty list, so each serialization below
            // still produces a root element and the ChildNodes[1] lookups still find a node.
            lista_kontrahenci = CzyKontrahenci == true ? ObslugaKontrahenci() : new List<KONTRAHENT>();
            lista_sprzedaz = CzyRejestrVatSprzedaz == true ? ObslugaSprzedaz() : new List<REJESTR_SPRZEDAZY_VAT>();
            lista_zakup = CzyRejestrVatZakup == true ? ObslugaZakup() : new List<REJESTR_ZAKUPU_VAT>();

            XmlSerializer serializer = new XmlSerializer(typeof(List<KONTRAHENT>));

            // ws receives the serialized contractor list, the source of xn2.
            using (MemoryStream memoryStreem = new MemoryStream())
            {
                serializer.Serialize(memoryStreem, lista_kontrahenci);
                // Rewinding lets Load read the serialized text from its start; at the end position
                // the stream would look empty and Load would throw.
                memoryStreem.Position = 0;
                ws.Load(memoryStreem);
            }

            // The sales list is loaded into xmlDocumentKontrahenci_pocz; the xnSprz node below is
            // taken from it.
            serializer = new XmlSerializer(typeof(List<REJESTR_SPRZEDAZY_VAT>));
            using (MemoryStream memoryStreem = new MemoryStream())
            {
                serializer.Serialize(memoryStreem, lista_sprzedaz);
                memoryStreem.Position = 0;
                xmlDocumentKontrahenci_pocz.Load(memoryStreem);
            }

            // The purchase list is loaded into xmlDocumentSprzedaz_pocz, the source of xnZakup.
            serializer = new XmlSerializer(typeof(List<REJESTR_ZAKUPU_VAT>));
            using (MemoryStream memoryStreem = new MemoryStream())
            {
                serializer.Serialize(memoryStreem, lista_zakup);
                memoryStreem.Position = 0;
                xmlDocumentSprzedaz_pocz.Load(memoryStreem);
            }

            XmlDocument xmlDocumentBazowaPocz = new XmlDocument();
            serializer = new XmlSerializer(typeof(CLBazowa));
            using (MemoryStream memoryStreem = new MemoryStream())
            {
                // The base block carries only the two ids passed in and is repeated at the head of
                // every section.
                var bazowa = new CLBazowa()
                {
                    BAZA_DOK_ID = baza_dok_id,
                    BAZA_ZRD_ID = baza_zrd_id
                };

                serializer.Serialize(memoryStreem, bazowa);
                memoryStreem.Position = 0;
                xmlDocumentBazowaPocz.Load(memoryStreem);
            }

            // Index 1 skips the XML declaration the serializer writes as the first child, which
            // leaves the root element. Only its InnerXml is used later: the item elements without
            // the wrapper.
            XmlNode xn = xmlDocumentBazowaPocz.ChildNodes[1];
            XmlNode xn2 = ws.ChildNodes[1];
            XmlNode xnSprz = xmlDocumentKontrahenci_pocz.ChildNodes[1];
            XmlNode xnZakup = xmlDocumentSprzedaz_pocz.ChildNodes[1];

            // In one-file mode the Okresl method emits only the sections whose flags are on, so
            // nodes for disabled sections are passed in but ignored.
            if (CzyJedenPlik == true)
            {
                CreatePlikEksport(xn2, xnSprz, xnZakup, xn);
            }
            else
            {
                if (CzyKontrahenci == true)
                {
                    // Contractors alone go to Eksport_K.xml.
                    CreatePlikEksport(xn2, xn);

                }
                if (CzyRejestrVatSprzedaz == true || CzyRejestrVatZakup == true)
                {
                    // Sales and purchase sections share Eksport_HS.xml; the base node comes first
                    // to match this overload's parameter order.
                    CreatePlikEksport(xn, xnSprz, xnZakup);
                }
            }
            progres.Zamknij();
            MessageBox.Show("Eksport wykonany");
        }

        /// <summary>
        /// Writes the combined export to Eksport_KH.xml and replaces any file already there.
        /// LoadXml parses the concatenated text first, so a malformed result throws before the file
        /// is opened. The document's InnerXml, declaration included, is what gets written.
        /// </summary>
        private void CreatePlikEksport(XmlNode xnKontrahenci, XmlNode xnSprzedaz, XmlNode xnZakup, XmlNode xnBazowa)
        {
            XmlDocument xmldoc = new XmlDocument();
            string xmlPlik = OkreslXmlKontrahenciSprzedazZakup(xnKontrahenci.InnerXml, xnSprzedaz.InnerXml, xnZakup.InnerXml, xnBazowa.InnerXml);
            xmldoc.LoadXml(xmlPlik);

            string naZwaPliku = Path.Combine(CLOgolne.SciezkaImportEksport, "Eksport_KH.xml");
            using (StreamWriter sw = new StreamWriter(naZwaPliku))
            {
                sw.Write(xmldoc.InnerXml);
                sw.Close();
            }
        }

        /// <summary>
        /// Same write pattern as the combined overload, but with only the contractor section,
        /// written to Eksport_K.xml.
        /// </summary>
        private void CreatePlikEksport(XmlNode xnKontrahenci, XmlNode xnBazowa)
        {
            XmlDocument xmldoc = new XmlDocument();
            string xmlPlik = OkreslXmlKontrahenci(xnKontrahenci.InnerXml, xnBazowa.InnerXml);
            xmldoc.LoadXml(xmlPlik);

            string naZwaPliku = Path.Combine(CLOgolne.SciezkaImportEksport, "Eksport_K.xml");
            using (StreamWriter sw = new StreamWriter(naZwaPliku))
            {
                sw.Write(xmldoc.InnerXml);
                sw.Close();
            }
        }

        /// <summary>
        /// Same write pattern for the register sections, written to Eksport_HS.xml; this overload
        /// takes the base node first.
        /// </summary>
        private void CreatePlikEksport(XmlNode xnBazowa, XmlNode xnSprzedaz, XmlNode xnZakup)
        {
            XmlDocument xmldoc = new XmlDocument();
            string xmlPlik = OkreslXmlSprzedazZakup(xnSprzedaz.InnerXml, xnZakup.InnerXml, xnBazowa.InnerXml);
            xmldoc.LoadXml(xmlPlik);

            string naZwaPliku = Path.Combine(CLOgolne.SciezkaImportEksport, "Eksport_HS.xml");
            using (StreamWriter sw = new StreamWriter(naZwaPliku))
            {
                sw.Write(xmldoc.InnerXml);
                sw.Close();
            }
        }

        /// <summary>
        /// Builds the single-file text, where each enabled section opens with the base block
        /// followed by its items, in the order contractors, sales, purchases. For example, with
        /// contractors and sales on and purchases off, the result is the declaration and a ROOT
        /// holding KONTRAHENCI then HANDLOWIEC_SPRZ, each starting with the base block.
        /// </summary>
        private string OkreslXmlKontrahenciSprzedazZakup(string kontrahenci, string sprzedaz, string zakup, string baza)
        {
            string xmlKontrahenci = CzyKontrahenci == true ? "<KONTRAHENCI>" + baza + kontrahenci + "</KONTRAHENCI>" : string.Empty;
            string xmlSprzedaz = CzyRejestrVatSprzedaz == true ? "<HANDLOWIEC_SPRZ>" + baza + sprzedaz + "</HANDLOWIEC_SPRZ>" : string.Empty;
            string xmlZakup = CzyRejestrVatZakup == true ? "<HANDLOWIEC_ZAK>" + baza + zakup + "</HANDLOWIEC_ZAK>" : string.Empty;

            string plik = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<ROOT>" +
                xmlKontrahenci +
                xmlSprzedaz +
                xmlZakup +
                "</ROOT>";

            return plik;
        }
        /// <summary>
        /// No flag is checked here; the caller tests CzyKontrahenci before building this file.
        /// </summary>
        private string OkreslXmlKontrahenci(string kontrahenci, string baza)
        {
            string xmlKontrahenci = "<KONTRAHENCI>" + baza + kontrahenci + "</KONTRAHENCI>";

            string plik = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<ROOT>" +
                xmlKontrahenci +
                "</ROOT>";

            return plik;
        }

        /// <summary>
        /// Either register section is dropped when its flag is off; the caller runs this only when
        /// at least one flag is on, so ROOT is never empty here.
        /// </summary>
        private string OkreslXmlSprzedazZakup(string sprzedaz, string zakup, string baza)
        {
            string xmlSprzedaz = CzyRejestrVatSprzedaz == true ? "<HANDLOWIEC_SPRZ>" + baza + sprzedaz + "</HANDLOWIEC_SPRZ>" : string.Empty;
            string xmlZakup = CzyRejestrVatZakup == true ? "<HANDLOWIEC_ZAK>" + baza + zakup + "</HANDLOWIEC_ZAK>" : string.Empty;

            string plik = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<ROOT>" +
                xmlSprzedaz +
                xmlZakup +
                "</ROOT>";

            return plik;
        }

        /// <summary>
        /// Builds one purchase register entry per row returned for the date range. Positions are
        /// fetched by the row's BAZA_ZRD_ID, which must parse as an int or int.Parse throws. Their
        /// gross total drives the single payment. Dates go through DateTime.Parse on the column
        /// text and are written with ToShortDateString, so both follow the current culture.
        /// </summary>
        private List<REJESTR_ZAKUPU_VAT> ObslugaZakup()
        {
            List<REJESTR_ZAKUPU_VAT> listaZakup = new List<REJESTR_ZAKUPU_VAT>();

            var zwemEksportOptima = new ZWImportEksport();
            DataTable tableSprzedaz = zwemEksportOptima.EksportCDNOPtimaZakup(dataOd, dataDo);

            string[] SplitTableSprzedaz = SplitDataTableZakup(tableSprzedaz);

            Dictionary<int, List<PLATNOSC>> platnosci = new Dictionary<int, List<PLATNOSC>>();
            foreach (DataRow czesDT in tableSprzedaz.Rows)
            {
                REJESTR_ZAKUPU_VAT rejestrSprzedaz = new REJESTR_ZAKUPU_VAT();
                rejestrSprzedaz._id_zrodla = czesDT["BAZA_ZRD_ID"].ToString();
                rejestrSprzedaz.MODUL = "H";
                rejestrSprzedaz._rejestr = "T1";
                // The issue and receipt dates both come from DataDok; the purchase date and both
                // currency rate dates come from DataJP.
                rejestrSprzedaz._data_wystawienia = DateTime.Parse(czesDT["DataDok"].ToString()).ToShortDateString();
                rejestrSprzedaz._data_zakupu = DateTime.Parse(czesDT["DataJP"].ToString()).ToShortDateString();
                rejestrSprzedaz._data_wplywu = DateTime.Parse(czesDT["DataDok"].ToString()).ToShortDateString();
                // TermPlatn must hold parseable date text; DBNull turns into an empty string and
                // DateTime.Parse throws FormatException.
                rejestrSprzedaz._termin = DateTime.Parse(czesDT["TermPlatn"].ToString()).ToShortDateString();
                rejestrSprzedaz._numer = czesDT["KlientID"].ToString();
                rejestrSprzedaz.KOREKTA = "N";
                rejestrSprzedaz._korekta_numer = string.Empty;
                rejestrSprzedaz.WEWNETRZNA = "N";
                rejestrSprzedaz.FISKALNA = "N";
                rejestrSprzedaz.DETALICZNA = "N";
                rejestrSprzedaz.EKSPORT = "N";
                rejestrSprzedaz.FINALNY = "N";
                rejestrSprzedaz._typ_podmiotu = "D";
                rejestrSprzedaz._podmiot = czesDT["KlientSkrot"].ToString();
                rejestrSprzedaz._podmiot_id = czesDT["KlientGIDNumer"].ToString();
                rejestrSprzedaz._nazwa1 = czesDT["KlientSkrot"].ToString();
                rejestrSprzedaz._nazwa2 = czesDT["KlientNazwa"].ToString();
                rejestrSprzedaz._nazwa3 = string.Empty;
                rejestrSprzedaz._nip_kraj = string.Empty;
                rejestrSprzedaz._nip = czesDT["KlientNIP"].ToString();
                rejestrSprzedaz._kraj = "Polska";
                rejestrSprzedaz._wojewodztwo = czesDT["KlientWojewodztwo"].ToString();
                rejestrSprzedaz._powiat = string.Empty;
                rejestrSprzedaz._gmina = string.Empty;
                rejestrSprzedaz._ulica = czesDT["KlientUlica"].ToString();
                rejestrSprzedaz._nr_domu = string.Empty;
                rejestrSprzedaz._nr_lokalu = string.Empty;
                rejestrSprzedaz._miasto = czesDT["KlientMiasto"].ToString();
                rejestrSprzedaz._kod_pocztowy = czesDT["KlientKodPocztowy"].ToString();
                rejestrSprzedaz._poczta = string.Empty;
                rejestrSprzedaz._dodtkowe = string.Empty;
                rejestrSprzedaz.ROLNIK = "N";
                rejestrSprzedaz._opis = string.Empty;
                rejestrSprzedaz._forma_platnosci = czesDT["FormaPlatn"].ToString();
                rejestrSprzedaz._forma_platnosci_id = czesDT["KlientGIDNumer"].ToString();
                rejestrSprzedaz._deklaracja_vat7 = string.Empty;

                rejestrSprzedaz._deklaracja_vatue = "N";
                rejestrSprzedaz.WALUTA = czesDT["KodWaluty"].ToString();
                rejestrSprzedaz._kurs_waluty = "KursSr";

                rejestrSprzedaz.NOTOWANIE_WALUTY_ILE = 1;
                rejestrSprzedaz.NOTOWANIE_WALUTY_ZA_ILE = 1;
                rejestrSprzedaz._data_kursu = DateTime.Parse(czesDT["DataJP"].ToString()).ToShortDateString();
                rejestrSprzedaz.KURS_DO_KSIEGOWANIA = "N";

                rejestrSprzedaz._kurs_waluty_2 = "KursSr";
                rejestrSprzedaz.NOTOWANIE_WALUTY_ILE_2 = 1;
                rejestrSprzedaz.NOTOWANIE_WALUTY_ZA_ILE_2 = 1;
                rejestrSprzedaz._data_kursu_2 = DateTime.Parse(czesDT["DataJP"].ToString()).ToShortDateString();

                rejestrSprzedaz._platnosc_vat_w_pln = "N";

                rejestrSprzedaz.AKCYZA_NA_WEGIEL = 0;

                rejestrSprzedaz.AKCYZA_NA_WEGIEL_KOLUMNA_KPR = "NIE";

                decimal sumaPlatnosci;
                rejestrSprzedaz.POZYCJE = ObslugaPozycje(int.Parse(rejestrSprzedaz._id_zrodla), out sumaPlatnosci);

                rejestrSprzedaz.KWOTYDODATKOWE = new KWOTYDODATKOWE();

                DateTime termin = Convert.ToDateTime(czesDT["TermPlatn"]);
                string formaPlat = czesDT["FormaPlatn"].ToString();
                // "T2" is the payment direction for a positive total. A zero or negative total is
                // written with the opposite direction; see WyznaczPlatnosci.
                rejestrSprzedaz.PLATNOSCI = WyznaczPlatnosci(sumaPlatnosci, termin, formaPlat, "T2", string.Empty);

                rejestrSprzedaz.ATRYBUTY = new CLATRYBUTY();

                listaZakup.Add(rejestrSprzedaz);
            }

            return listaZakup;
        }

        /// <summary>
        /// Cuts the BAZA_ZRD_ID values into comma-separated chunks. A chunk closes when i % 900 ==
        /// 0 or at the last row, so the first chunk holds only row 0. For 2000 rows the chunks
        /// cover rows 0, 1–900, 901–1800 and 1801–1999. An empty table yields an empty array, and a
        /// DBNull id makes Convert.ToInt32 throw.
        /// </summary>
        private string[] SplitDataTableZakup(DataTable tableSprzedaz)
        {
            StringBuilder sb = new StringBuilder();
            List<string> lista = new List<string>();

            int iloscRekordWDataT = tableSprzedaz.Rows.Count;

            for (int i = 0; i < tableSprzedaz.Rows.Count; i++)
            {
                DataRow czesDT = tableSprzedaz.Rows[i];

                int getid = Convert.ToInt32(czesDT["BAZA_ZRD_ID"]);
                sb.AppendFormat("{0},", getid);

                if (i % 900 == 0 || i == iloscRekordWDataT - 1)
                {
                    // TrimEnd drops the trailing comma that each AppendFormat leaves.
                    lista.Add(sb.ToString().TrimEnd(','));
                    sb = new StringBuilder();
                }
            }

            return lista.ToArray();
        }

        /// <summary>
        /// Builds one sales register entry per row of the "SPZ" query for the date range. It uses
        /// the same position and payment steps as the purchase export, but with "345-1305-020" as
        /// the direction for a positive total.
        /// </summary>
        private List<REJESTR_SPRZEDAZY_VAT> ObslugaSprzedaz()
        {
            List<REJESTR_SPRZEDAZY_VAT> listaSprzedaz = new List<REJESTR_SPRZEDAZY_VAT>();

            var zwemEksportOptima = new ZWImportEksport();
            DataTable tableSprzedaz = zwemEksportOptima.EksportCDNOPtimaSprzedaz(dataOd, dataDo, "SPZ");

            string[] SplitTableSprzedaz = SplitDataTableZakup(tableSprzedaz);

            foreach (DataRow czesDT in tableSprzedaz.Rows)
            {
                REJESTR_SPRZEDAZY_VAT rejestrSprzedaz = new REJESTR_SPRZEDAZY_VAT();
                rejestrSprzedaz._id_zrodla = czesDT["BAZA_ZRD_ID"].ToString();
                rejestrSprzedaz.MODUL = "H";
                rejestrSprzedaz._rejestr = "T1";

                rejestrSprzedaz._data_wystawienia = DateTime.Parse(czesDT["DataDok"].ToString()).ToShortDateString();
                rejestrSprzedaz._data_sprzedazy = DateTime.Parse(czesDT["DataJP"].ToString()).ToShortDateString();
                rejestrSprzedaz._termin = DateTime.Parse(czesDT["TermPlatn"].ToString()).ToShortDateString();

                rejestrSprzedaz._numer = czesDT["KlientID"].ToString();

                // A non-null KorektaID marks the entry as a correction. When KorektaID is DBNull,
                // ToString yields an empty string, so _korekta_numer stays empty for ordinary
                // invoices.
                rejestrSprzedaz.KOREKTA = czesDT.IsNull("KorektaID") == true ? "N" : "T";
                rejestrSprzedaz._korekta_numer = czesDT["KorektaID"].ToString();

                rejestrSprzedaz.WEWNETRZNA = "N";
                rejestrSprzedaz.FISKALNA = "N";
                rejestrSprzedaz.DETALICZNA = "N";
                rejestrSprzedaz.EKSPORT = "N";
                rejestrSprzedaz.FINALNY = "N";

                rejestrSprzedaz._identyfikator_ksiegowy = czesDT["KlientID"].ToString();

                rejestrSprzedaz._typ_podmiotu = "D";
                rejestrSprzedaz._podmiot = czesDT["KlientSkrot"].ToString();
                rejestrSprzedaz._podmiot_id = czesDT["KlientGIDNumer"].ToString();
                rejestrSprzedaz._nazwa1 = czesDT["KlientSkrot"].ToString();
                rejestrSprzedaz._nazwa2 = czesDT["KlientNazwa"].ToString();
                rejestrSprzedaz._nazwa3 = string.Empty;
                // ReturnCodKraj turns the country name into a code; names it does not know pass
                // through unchanged.
                rejestrSprzedaz._nip_kraj = ReturnCodKraj(czesDT["KlientKraj"].ToString());
                rejestrSprzedaz._nip = czesDT["KlientNIP"].ToString();
                rejestrSprzedaz._kraj = czesDT["KlientKraj"].ToString();
                rejestrSprzedaz._wojewodzcto = czesDT["KlientWojewodztwo"].ToString();
                rejestrSprzedaz._powiat = string.Empty;
                rejestrSprzedaz._gmina = string.Empty;
                rejestrSprzedaz._ulica = czesDT["KlientUlica"].ToString();
                rejestrSprzedaz._nr_domu = string.Empty;
                rejestrSprzedaz._nr_lokalu = string.Empty;
                rejestrSprzedaz._miasto = czesDT["KlientMiasto"].ToString();
                rejestrSprzedaz._kod_pocztowy = czesDT["KlientKodPocztowy"].ToString();
                rejestrSprzedaz._poczta = string.Empty;
                rejestrSprzedaz._dodatkowe = string.Empty;

                rejestrSprzedaz.ROLNIK = new ROLNIK();

                rejestrSprzedaz._opis = czesDT["DokumentOpis"].ToString();
                rejestrSprzedaz._forma_paltnosci = czesDT["FormaPlatn"].ToString();
                rejestrSprzedaz._forma_platnosci_id = czesDT["KlientGIDNumer"].ToString();
                rejestrSprzedaz._deklaracja_vat7 = string.Empty;

                rejestrSprzedaz._deklaracja_vatue = "N";
                rejestrSprzedaz._waluta = string.Empty;
                rejestrSprzedaz._kurs_waluty = "KursSr";

                rejestrSprzedaz.NOTOWANIE_WALUTY_ILE = 1;
                rejestrSprzedaz.NOTOWANIE_WALUTY_ZA_ILE = 1;
                // Unlike purchases, both currency rate dates here come from DataDok.
                rejestrSprzedaz._data_kursu = DateTime.Parse(czesDT["DataDok"].ToString()).ToShortDateString();
                rejestrSprzedaz.KURS_DO_KSIEGOWANIA = "N";

                rejestrSprzedaz._kurs_waluty_2 = "KursSr";
                rejestrSprzedaz.NOTOWANIE_WALUTY_ILE_2 = 1;
                rejestrSprzedaz.NOTOWANIE_WALUTY_ZA_ILE_2 = 1;
                rejestrSprzedaz.DATA_KURSU_2 = DateTime.Parse(czesDT["DataDok"].ToString()).ToShortDateString();

                rejestrSprzedaz.PLATNOSC_VAT_W_PLN = "N";

                rejestrSprzedaz.AKCYZA_NA_WEGIEL = 0;

                rejestrSprzedaz.AKCYZA_NA_WEGIEL_KOLUMNA_KPR = "NIE";

                decimal sumaPlatnosci;
                rejestrSprzedaz.POZYCJE = ObslugaPozycje(int.Parse(rejestrSprzedaz._id_zrodla), out sumaPlatnosci);

                rejestrSprzedaz.KWOTYDODATKOWE = new KWOTYDODATKOWE();

                DateTime termin = Convert.ToDateTime(czesDT["TermPlatn"]);
                string formaPlat = czesDT["FormaPlatn"].ToString();
                // Positive totals keep this direction; zero or negative totals get "T2" in
                // WyznaczPlatnosci.
                rejestrSprzedaz.PLATNOSCI = WyznaczPlatnosci(sumaPlatnosci, termin, formaPlat, "345-1305-020", string.Empty);

                rejestrSprzedaz.ATRYBUTY = new List<ATRYBUT>() { };

                listaSprzedaz.Add(rejestrSprzedaz);
            }

            return listaSprzedaz;
        }

        /// <summary>
        /// Returns a list with exactly one payment covering the full document total. The direction
        /// is tytul when the total is positive; otherwise "345-1305-020" becomes "T2" and any other
        /// tytul becomes "345-1305-020". The amount is stored as its absolute value in both
        /// KWOTA_PLAT and KWOTA_PLN_PLAT, with a rate of 1.
        /// </summary>
        private List<PLATNOSC> WyznaczPlatnosci(decimal platnosc, DateTime termin, string formaPlat, string tytul, string konto)
        {
            List<PLATNOSC> platnoscLista = null;

            platnoscLista = new List<PLATNOSC>();

            decimal platnoscPol = platnosc;

            // Example: a total of -123.45 with tytul "T2" gives KIERUNEK "345-1305-020" and, after
            // Math.Abs, an amount of 123.45. A total of exactly 0 also takes the flipped
            // direction.
            var kierunek = platnoscPol > 0 ? tytul : tytul == "345-1305-020" ? "T2" : "345-1305-020";

            platnoscPol = Math.Abs(platnoscPol);

            PLATNOSC platnoscObj = new PLATNOSC();
            platnoscObj.ID_ZRODLA_PLAT = string.Empty;
            platnoscObj._termin_plat = string.Empty;
            platnoscObj._forma_paltnosci_plat = string.Empty;
            platnoscObj.KWOTA_PLAT = platnoscPol;
            platnoscObj._waluta_plat = string.Empty;
            platnoscObj._kurs_waluty_plat = "KursSr";
            platnoscObj.NOTOWANIE_WALUTY_ILE_PLAT = 1;
            platnoscObj.NOTOWANIE_WALUTY_ZA_ILE_PLAT = 1;
            platnoscObj.KWOTA_PLN_PLAT = platnoscPol;
            platnoscObj.KIERUNEK = kierunek;
            platnoscObj._forma_paltnosci_plat = formaPlat;
            platnoscObj._termin_plat = termin.ToShortDateString();
            platnoscObj._konto = konto;
            // The rate date is the moment of export, not a document date, so a run on another day
            // writes a different value.
            platnoscObj._data_kursu_plat = DateTime.Now.ToShortDateString();
            platnoscObj._waluta_dok = string.Empty;

            platnoscLista.Add(platnoscObj);

            return platnoscLista;
        }

        /// <summary>
        /// Fetches one document's positions and returns, through sumaPlatnosci, the sum of net plus
        /// computed VAT over all of them. A document without positions gives an empty list and a
        /// total of 0, which WyznaczPlatnosci treats as non-positive.
        /// </summary>
        private List<POZYCJA> ObslugaPozycje(int idDokumentu, out decimal sumaPlatnosci)
        {
            List<POZYCJA> pozycjeLista = new List<POZYCJA>();

            var zwemEksportOptima = new ZWImportEksport();

            DataTable tablePozycje = zwemEksportOptima.EksportCDNOPtimaPozycje(idDokumentu);

            sumaPlatnosci = 0;

            foreach (DataRow czesPozDT in tablePozycje.Rows)
            {
                POZYCJA pozycja = new POZYCJA();

                pozycja._katagoria_pos = czesPozDT["KATEGORIA_POS"].ToString();

                // Rate and net are parsed from the column text with decimal.Parse, so the current
                // culture's decimal separator applies.
                decimal VatStawka = decimal.Parse(czesPozDT["VatStawka"].ToString());
                pozycja.STAWKA_VAT = VatStawka;

                pozycja.STATUS_VAT = "WYSTAWIANIA";

                decimal nettoWartosc = decimal.Parse(czesPozDT["NettoWartosc"].ToString());
                pozycja.NETTO = nettoWartosc;

                // VAT is recomputed from net and rate, not read from the row, and rounded to two
                // places with halves away from zero. For example, net 10.50 at rate 5 gives 0.525,
                // written as 0.53 rather than the 0.52 of banker's rounding.
                decimal vatWartosc = Math.Round(nettoWartosc * VatStawka / 100, 2, MidpointRounding.AwayFromZero);
                pozycja.VAT = vatWartosc;

                pozycja.NETTO_SYS = nettoWartosc;
                pozycja.VAT_SYS = vatWartosc;
                pozycja.NETTO_SYS2 = nettoWartosc;
                pozycja.VAT_SYS2 = vatWartosc;

                string rodzajSprze = "Towary";

                // Only the exact category text "Usługi" marks a service position; anything else,
                // including other casing, counts as goods.
                if (pozycja._katagoria_pos == "Usługi")
                    rodzajSprze = "Usługi";

                pozycja.RODZAJ_SPRZEDAZY = rodzajSprze;

                pozycja.UWZ_W_PROPORCJI = "TAK";

                pozycja._kolumna_kpr = "NIE";
                pozycja._kolumna_ryczalt = "NIE";
                pozycja._opis_poz = string.Empty;

                // A negative net lowers the running total, and a final total that is not positive
                // flips the payment direction.
                sumaPlatnosci = sumaPlatnosci + (nettoWartosc + vatWartosc);

                pozycjeLista.Add(pozycja);
            }

            return pozycjeLista;
        }

        /// <summary>
        /// Builds one contractor per row returned for the date range. Each contractor needs an
        /// extra address query, and the country code found there becomes _KRAJ_ISO.
        /// </summary>
        private List<KONTRAHENT> ObslugaKontrahenci()
        {
            List<KONTRAHENT> kontrahenci = new List<KONTRAHENT>();

            var zwemEksportOptima = new ZWImportEksport();

            DataTable tableKH = zwemEksportOptima.EksportCdnOptimaKontrahent(dataOd, dataDo);

            foreach (DataRow czesDT in tableKH.Rows)
            {
                KONTRAHENT kontrahent = new KONTRAHENT();

                kontrahent._id_zrodla = czesDT["KlientGIDNumer"].ToString();

                kontrahent._akronim = czesDT["KlientSkrot"].ToString();
                kontrahent._zezwolenie = string.Empty;
                kontrahent._opis = czesDT["KlientOpis"].ToString();

                kontrahent.CHRONIONY = "N";

                kontrahent.RODZAJ = "Odbiorca";

                kontrahent.EKSPORT = "NIE";
                kontrahent.FINALNY = "T";
                kontrahent.PLATNIK_VAT = "T";

                kontrahent.MEDIALNY = "N";
                kontrahent.POWIAZANY_UOV = "N";

                // Only the exact status "Otwarty" keeps the contractor active; any other value,
                // DBNull included, marks it inactive.
                kontrahent.NIEAKTYWNY = czesDT["Status"].ToString() == "Otwarty" ? "N" : "T";

                kontrahent.ROLNIK = "N";

                kontrahent._kontoodb = string.Empty;
                kontrahent._kontodost = string.Empty;
                kontrahent._forma_platnosci = czesDT["FormaPlatn"].ToString();
                kontrahent.FORMA_PLATNOSCI_ID = czesDT["KlientGIDNumer"].ToString();
                // KlientTerminPlatn must be integer text; DBNull or a decimal value makes
                // int.Parse throw.
                kontrahent.MAX_ZWLOKA = int.Parse(czesDT["KlientTerminPlatn"].ToString());

                kontrahent.CENY = "NETTO";

                kontrahent.JEST_LIMIT_KREDYTU = string.Empty;

                kontrahent.LIMIT_KREDYTU = 0;

                kontrahent.NIE_PODLEGA_ROZLICZENIU = "N";

                kontrahent.UPUST = 0;

                kontrahent.INFORMACJE = "N";

                kontrahent.INDYWIDUALNY_TERMIN = "N";

                kontrahent.TERMIN = 0;

                kontrahent.KAUCJE_PLATNOSCI = "N";

                kontrahent.KAUCJE_TERMIN = 0;

                kontrahent._kod_transakcji = string.Empty;

                kontrahent.BLOKADA_DOKUMENTOW = "N";

                // The text "Wszystkie" means no overdue limit and gives 0. Any other value is
                // parsed as the limit amount, so other non-numeric text or DBNull throws
                // FormatException.
                kontrahent.LIMIT_PRZETERMINOWANY = czesDT["KlientLimitPrzeterminowany"].ToString() == "Wszystkie" ? "N" : "T";
                kontrahent.LIMIT_PRZETERMINOWANY_WARTOSC = kontrahent.LIMIT_PRZETERMINOWANY == "N" ? 0 : decimal.Parse(czesDT["KlientLimitPrzeterminowany"].ToString());

                kontrahent.OPIEKUN = new OPIEKUN();

                // KlientGIDNumer must be integer text; it keys the address lookup and also fills
                // _id_zrodla and FORMA_PLATNOSCI_ID.
                int clientId = Convert.ToInt32(czesDT["KlientGIDNumer"].ToString());
                string KodKraju;
                kontrahent.ADRESY = TabelaTeleadresowe(clientId, out KodKraju);
                kontrahent._KRAJ_ISO = KodKraju;

                kontrahent.GRUPA = ZwrocGrupe();

                kontrahent.PRZEDSTAWICIELE = new List<PRZEDSTAWICIEL>() { };

                kontrahent.ODBIORCY = new List<ODBIORCA_ODB>() { };

                kontrahent.ATRYBUTY = new List<ATRYBUT>() { };

                kontrahent.KNT_RACHUNKI = new List<KNT_RACHUNEK>() { };

                kontrahenci.Add(kontrahent);
            }

            return kontrahenci;
        }

        /// <summary>
        /// Returns a single group with an empty name, which GRUPA writes as an empty CDATA NAZWA
        /// element.
        /// </summary>
        private List<GRUPA> ZwrocGrupe()
        {
            GRUPA grupa = new GRUPA();
            grupa._nazwa = string.Empty;
            List<GRUPA> temp = new List<GRUPA>() { grupa };
            return temp;
        }

        /// <summary>
        /// Reads the contractor's contact data as one pipe-separated string and maps it to a single
        /// postal address. A null or blank result gives an empty list and leaves the country code
        /// at "POL". Fields are taken by position 0 to 8, so fewer than nine parts throws
        /// IndexOutOfRangeException, while extra parts are ignored.
        /// </summary>
        private List<ADRES> TabelaTeleadresowe(int numerKlienta, out string KodKraju)
        {
            List<ADRES> adresList = new List<ADRES>();
            KodKraju = "POL";
            var zwemEksportOptima = new ZWImportEksport();
            string daneTabelaTele = zwemEksportOptima.ZwrocDaneTeleadresowe(numerKlienta);

            if (string.IsNullOrWhiteSpace(daneTabelaTele))
            {
                return adresList;
            }

            string[] tabelaColumn = daneTabelaTele.Split('|');
            string zezwolenie = tabelaColumn[0];
            string akronim = tabelaColumn[1];
            string nip = tabelaColumn[2];
            string kraj = tabelaColumn[3];
            string wojewodztwo = tabelaColumn[4];
            string kod = tabelaColumn[5];
            string miejscowosc = tabelaColumn[6];
            string ulica = tabelaColumn[7];
            string numerUlica = tabelaColumn[8];

            // The code derived from field 3 fills both the address's _nip_kraj and, through the
            // out parameter, the contractor's _KRAJ_ISO.
            string kodNip = ReturnCodKraj(kraj);

            KodKraju = kodNip;

            ADRES adres = new ADRES();
            adres.STATUS = "POCZTOWY";
            adres._ean = string.Empty;
            adres._gln = string.Empty;
            adres._nazwa1 = zezwolenie;
            adres._nazwa2 = akronim;
            adres._nazwa3 = string.Empty;
            adres._kraj = kraj;
            adres._wojewodztwo = wojewodztwo;
            adres._powiat = string.Empty;
            adres._gmina = string.Empty;
            adres._ulica = numerUlica;
            adres._nr_domu = string.Empty;
            adres._nr_lokalu = string.Empty;
            adres._miasto = miejscowosc;
            adres._kod_pocztowy = kod;
            adres._poczta = string.Empty;
            adres._dodatkowe = string.Empty;
            adres._nip_kraj = kodNip;
            adres._nip = nip;
            adres._regon = string.Empty;
            adres._pesel = string.Empty;
            adres._telefon1 = string.Empty;
            adres._telefon2 = string.Empty;
            adres._fax = string.Empty;
            adres._url = string.Empty;
            adres._email = string.Empty;
            adresList.Add(adres);

            return adresList;
        }

        /// <summary>
        /// Maps a few country names, compared in upper case, to three-letter codes; any other name,
        /// including one that is already a code, is returned as given. For example, "Niemcy" and
        /// "germany" both give "DEU", while "Francja" stays "Francja". ToUpper uses the current
        /// culture.
        /// </summary>
        private string ReturnCodKraj(string kraj)
        {
            if (kraj.ToUpper() == "POLSKA")
            {
                return "POL";
            }
            else if (kraj.ToUpper() == "NIEMCY" || kraj.ToUpper() == "GERMANY")
            {
                return "DEU";
            }
            else if (kraj.ToUpper() == "CZECHY")
            {
                return "CZE";
            }
            else if (kraj.ToUpper() == "UNITED KINGDOM")
            {
                return "GBR";
            }
            else
            {
                return kraj;
            }
        }
    }
}
