/*
 * Exports accounting data for a chosen date range to XML files under the import/export folder, and
 * writes CSV files of selected fields as well. EksportOptima runs the whole export. It prepares
 * the folders, then loads each collection from DaneV3 in a fixed order. SerializujListe serializes
 * every collection into its own XmlDocument, and the root elements are passed to either
 * ZapiszJedenPlik or ZapiszPlik. Those writers join InnerXml strings with ZbudujListe, parse the
 * result again and write it to disk. The collection fields and option flags are set during
 * EksportOptima and read later by ZbudujXmlJedenPlik, so the writers depend on EksportOptima
 * having filled them first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using SelroTro.Ogolne;
using SelroTro.ObiektyDanych.EksportComarchOptima;
using SelroTro.ObiektyDanych.EksportComarchOptima.v3.kolekcje;
using SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly;
using SelroTro.ObiektyDanych.Aktyw;

namespace SelroTro.ObiektyDanych
{
    public class CLEksportComarchOPTIMAV3
    {
        private DateTime _dataOd;
        private DateTime _dataDo;
        private bool _czyDokumentyInneRozchod;
        /// <summary>
        /// Created with the date range at the start of every EksportOptima call, before the range
        /// check, and used as the source of every collection.
        /// </summary>
        private DaneV3 _dane;

        /// <summary>
        /// These collections are created once per instance and are only ever appended to with
        /// AddRange in this class, so each EksportOptima call on the same instance adds to whatever
        /// earlier calls left. A collection whose option is off stays empty but is still
        /// serialized.
        /// </summary>
        private readonly Kontrahenci _kontrahenci = new Kontrahenci();
        private readonly RejestrySprzedazyVat _rejestrySprzedazyVat = new RejestrySprzedazyVat();
        private readonly RejestryZakupuVat _rejestryZakupuVat = new RejestryZakupuVat();
        private readonly RaportyKb _raportyKb = new RaportyKb();
        private readonly DefinicjeDokumentow _definicjeDokumentow = new DefinicjeDokumentow();
        private readonly WalutyLista _waluty = new WalutyLista();
        private readonly FormyPlatnosci _formyPlatnosci = new FormyPlatnosci();
        private readonly Platnosci _platnosci = new Platnosci();
        private readonly DokumentyInneRozchod _dokumentyInneRozchod = new DokumentyInneRozchod();
        /// <summary>
        /// Copies of the caller's options. ZbudujXmlJedenPlik reads them to decide which lists go
        /// into the single file, so they must be set before it runs.
        /// </summary>
        private bool _czyKontrahenci;
        private bool _czyRejestrVatSprzedaz;
        private bool _czyRejestrVatZakup;
        private bool _jedenPlik;
        private bool _czyRaportyKb;
        private bool _czyPlatnosci;

        /// <summary>
        /// Shared with SprawdzAnulowanie and PrzygotujFoldery, which both step it and can close it.
        /// </summary>
        private readonly FmProgressDuzy _progress = new FmProgressDuzy(string.Empty, 100, 9, false);
        private readonly CLKomunikaty _komunikaty = new CLKomunikaty();

        public void EksportOptima(DateTime dataOd, DateTime dataDo, bool kontrahenci, bool rejestrVatSprzedaz, bool rejestrVatZakup, bool raportyKb, bool platnosci, bool dokumentyInneRozchod, bool jedenPlik, string bazaZrdId, string bazaDokId, bool platnosciZDokumentow)
        {
            // These are static settings, and they are assigned before the range check, so they
            // change for every later CSV user even when the export is refused.
            CSVKonfiguracja.Separator = ';';
            CSVKonfiguracja.Ogranicznik = '"';
            CSVKonfiguracja.NumeryczneJakoTekst = true;
            CSVKonfiguracja.NiedozwoloneZnaki = new[] {';', '"'};
            _dane = new DaneV3(dataOd, dataDo);
            // Counts whole days between the dates. 1 to 31 January is 30 days and 1 January to 1
            // February is 31 days, so both are accepted. 1 January to 2 February is 32 days, which
            // only shows warning 1871 and exports nothing.
            bool zaDlugiOkres = (dataDo - dataOd).Days > 31;
            if (zaDlugiOkres)
            {
                _komunikaty.Uwaga(1871);
            }
            else
            {
                _progress.Pokaz();
                _progress.ZmienTekst(_komunikaty.ZwrocTekst(1869));
                _progress.ResetDolny();
                _progress.UstawZakres(3);
                // Runs before any data is loaded, so leftover result files are deleted before new
                // ones are written.
                PrzygotujFoldery();
                _progress.KrokGlowny();
                _dataOd = dataOd;
                _dataDo = dataDo;
                _czyKontrahenci = kontrahenci;
                _czyRejestrVatSprzedaz = rejestrVatSprzedaz;
                _czyRejestrVatZakup = rejestrVatZakup;
                _jedenPlik = jedenPlik;
                _czyRaportyKb = raportyKb;
                _czyPlatnosci = platnosci;
                _czyDokumentyInneRozchod = dokumentyInneRozchod;
                var xmlKontrahenci = new XmlDocument();
                var xmlRejestrVatSprzedaz = new XmlDocument();
                var xmlRejestrVatZakup = new XmlDocument();
                var xmlRaportyKb = new XmlDocument();
                var xmlDefinicjeDokumentow = new XmlDocument();
                var xmlWaluty = new XmlDocument();
                var xmlFormyPlatnosci = new XmlDocument();
                var xmlPlatnosci = new XmlDocument();
                var xmlDokumentyInneRozchod = new XmlDocument();
                _progress.ZmienTekst(_komunikaty.ZwrocTekst(1885));
                _progress.ResetDolny();
                // Document definitions, currencies and payment forms are loaded whatever the
                // options are, and later serialized and written in both output modes.
                _definicjeDokumentow.AddRange(_dane.ZwrocDefinicjeDokumentow());
                if (SprawdzAnulowanie(_progress)) return;
                _progress.ResetDolny();
                _waluty.AddRange(_dane.ZwrocWaluty());
                if (SprawdzAnulowanie(_progress)) return;
                _progress.ResetDolny();
                _formyPlatnosci.AddRange(_dane.ZwrocFormyPlatnosci());
                _progress.KrokGlowny();
                if (SprawdzAnulowanie(_progress)) return;
                _progress.ZmienTekst(_komunikaty.ZwrocTekst(1868));
                _progress.ResetDolny();
                // If the option is off, an empty list is added instead, so the collection still
                // serializes to a root element for the node lookup further down.
                _kontrahenci.AddRange(_czyKontrahenci ? _dane.ZwrocKontrahentow(_progress) : new List<Kontrahent>());
                _progress.KrokGlowny();
                if (SprawdzAnulowanie(_progress)) return;
                _progress.ZmienTekst(_komunikaty.ZwrocTekst(1872));
                _progress.ResetDolny();
                _rejestrySprzedazyVat.AddRange(_czyRejestrVatSprzedaz ? _dane.ZwrocRejestrSprzedazyVAT(_progress, platnosciZDokumentow) : new List<RejestrSprzedazyVat>());
                _progress.KrokGlowny();
                if (SprawdzAnulowanie(_progress)) return;
                _progress.ZmienTekst(_komunikaty.ZwrocTekst(1860));
                _progress.ResetDolny();
                _rejestryZakupuVat.AddRange(_czyRejestrVatZakup ? _dane.ZwrocRejestrZakupuVAT(_progress, platnosciZDokumentow) : new List<RejestrZakupuVat>());
                _progress.KrokGlowny();
                if (SprawdzAnulowanie(_progress)) return;
                _progress.ZmienTekst(_komunikaty.ZwrocTekst(1861));
                _progress.ResetDolny();
                _raportyKb.AddRange(_czyRaportyKb ? _dane.ZwrocRaportyKb(_progress) : new List<RaportKB>());
                _progress.KrokGlowny();
                if (SprawdzAnulowanie(_progress)) return;
                _progress.ZmienTekst(_komunikaty.ZwrocTekst(1886));
                _progress.ResetDolny();
                // Payments are built from the sales and purchase registers filled above, so this
                // step must stay after them. If those registers are switched off, it receives
                // empty collections.
                _platnosci.AddRange(_czyPlatnosci ? _dane.ZwrocPlatnosci(_progress, _rejestrySprzedazyVat, _rejestryZakupuVat) : new List<Platnosc>());
                _progress.KrokGlowny();
                if (SprawdzAnulowanie(_progress)) return;
                _progress.ZmienTekst(_komunikaty.ZwrocTekst(1887));
                _progress.ResetDolny();
                _dokumentyInneRozchod.AddRange(_czyDokumentyInneRozchod ? _dane.ZwrocDokumentyInneRozchod(_progress) : new List<DokumentInnyRozchod>());
                _progress.KrokGlowny();
                if (SprawdzAnulowanie(_progress)) return;
                _progress.ZmienTekst(_komunikaty.ZwrocTekst(1862));
                _progress.UstawZakres(4);
                _progress.ResetDolny();
                // Called on every collection, whether or not its option is set.
                _kontrahenci.ZapiszPlikWybranychPolWzor();
                _rejestrySprzedazyVat.ZapiszPlikWybranychPolWzor();
                _rejestryZakupuVat.ZapiszPlikWybranychPolWzor();
                _raportyKb.ZapiszPlikWybranychPolWzor();
                _definicjeDokumentow.ZapiszPlikWybranychPolWzor();
                _waluty.ZapiszPlikWybranychPolWzor();
                _formyPlatnosci.ZapiszPlikWybranychPolWzor();
                _platnosci.ZapiszPlikWybranychPolWzor();
                _dokumentyInneRozchod.ZapiszPlikWybranychPolWzor();
                // The three dictionaries pass true, so their CSV files are always written; the
                // other collections write CSV only when their option is set. Only the currency
                // list passes a subname, which then names its CSV file instead of the type name.
                SerializujListe(_definicjeDokumentow, xmlDefinicjeDokumentow, MessageCatalog.mx(-967958747), null, true);
                SerializujListe(_waluty, xmlWaluty, MessageCatalog.mx(-967958756), MessageCatalog.mx(-967958769), true);
                SerializujListe(_formyPlatnosci, xmlFormyPlatnosci, MessageCatalog.mx(-967958670), null, true);
                _progress.Krok();
                SerializujListe(_kontrahenci, xmlKontrahenci, MessageCatalog.mx(-967958675), null, _czyKontrahenci);
                _progress.Krok();
                SerializujListe(_rejestrySprzedazyVat, xmlRejestrVatSprzedaz, MessageCatalog.mx(-967958692), null, _czyRejestrVatSprzedaz);
                _progress.Krok();
                SerializujListe(_rejestryZakupuVat, xmlRejestrVatZakup, MessageCatalog.mx(-967958862), null, _czyRejestrVatZakup);
                _progress.Krok();
                SerializujListe(_raportyKb, xmlRaportyKb, MessageCatalog.mx(-967958869), null, _czyRaportyKb);
                _progress.Krok();
                SerializujListe(_platnosci, xmlPlatnosci, MessageCatalog.mx(-967958884), null, _czyPlatnosci);
                _progress.Krok();
                SerializujListe(_dokumentyInneRozchod, xmlDokumentyInneRozchod, MessageCatalog.mx(-967958900), null, _czyDokumentyInneRozchod);
                _progress.Krok();

                // Holds the two database identifiers passed in. Its inner XML is copied into every
                // list element written below.
                var kolekcjeBazowa = new XmlDocument();
                var xmlSerializer = new XmlSerializer(typeof(CLBazowa));
                using (var ms = new MemoryStream())
                {
                    var kolekcjeBazowaWezel = new CLBazowa();
                    kolekcjeBazowaWezel.BAZA_DOK_ID = bazaDokId;
                    kolekcjeBazowaWezel.BAZA_ZRD_ID = bazaZrdId;
                    xmlSerializer.Serialize(ms, kolekcjeBazowaWezel);
                    ms.Position = 0;
                    kolekcjeBazowa.Load(ms);
                }

                // Index 1 skips the XML declaration that the serializer writes as the first child,
                // which leaves the root element. Only that element's InnerXml is used in the
                // output.
                var xmlNodeXmlKolekcjeBazowa = kolekcjeBazowa.ChildNodes[1];
                var xmlNodeXmlKontrahenci = xmlKontrahenci.ChildNodes[1];
                var xmlNodeXmlRejestrVatSprzedaz = xmlRejestrVatSprzedaz.ChildNodes[1];
                var xmlNodeXmlRejestrVatZakup = xmlRejestrVatZakup.ChildNodes[1];
                var xmlNodeXmlRaportyKb = xmlRaportyKb.ChildNodes[1];
                var xmlNodeDefinicjeDokumentow = xmlDefinicjeDokumentow.ChildNodes[1];
                var xmlNodeWaluty = xmlWaluty.ChildNodes[1];
                var xmlNodeFormyPlatnosci = xmlFormyPlatnosci.ChildNodes[1];
                var xmlNodePlatnosci = xmlPlatnosci.ChildNodes[1];
                var xmlNodeDokumentyInneRozchod = xmlDokumentyInneRozchod.ChildNodes[1];

                if (_jedenPlik)
                {
                    ZapiszJedenPlik(xmlNodeXmlKontrahenci, xmlNodeXmlRejestrVatSprzedaz, xmlNodeXmlRejestrVatZakup, xmlNodeXmlRaportyKb,
                        xmlNodeDefinicjeDokumentow, xmlNodeWaluty, xmlNodeFormyPlatnosci, xmlNodePlatnosci, xmlNodeDokumentyInneRozchod, xmlNodeXmlKolekcjeBazowa);
                }
                else
                {
                    ZapiszPlik("DEFINICJE_DOKUMENTOW", xmlNodeDefinicjeDokumentow, xmlNodeXmlKolekcjeBazowa);
                    ZapiszPlik("WALUTY", xmlNodeWaluty, xmlNodeXmlKolekcjeBazowa);
                    ZapiszPlik("FORMY_PLATNOSCI", xmlNodeFormyPlatnosci, xmlNodeXmlKolekcjeBazowa);
                    if (_czyKontrahenci) ZapiszPlik("XML_KONTRAHENCI", xmlNodeXmlKontrahenci, xmlNodeXmlKolekcjeBazowa);
                    // Both register files are written when either register option is set. The
                    // register whose option is off contributes an empty list.
                    if (_czyRejestrVatSprzedaz || _czyRejestrVatZakup)
                    {
                        ZapiszPlik("REJESTRY_VAT_SPRZEDAZ", xmlNodeXmlRejestrVatSprzedaz, xmlNodeXmlKolekcjeBazowa);
                        ZapiszPlik("REJESTRY_VAT_ZAKUP", xmlNodeXmlRejestrVatZakup, xmlNodeXmlKolekcjeBazowa);
                    }
                    if (_czyRaportyKb) ZapiszPlik("RAPORTY_KB", xmlNodeXmlRaportyKb, xmlNodeXmlKolekcjeBazowa);
                    if (_czyPlatnosci) ZapiszPlik("PLATNOSCI", xmlNodePlatnosci, xmlNodeXmlKolekcjeBazowa);
                    if (_czyDokumentyInneRozchod) ZapiszPlik("DOKUMENTY_INNE_ROZCHOD", xmlNodeDokumentyInneRozchod, xmlNodeXmlKolekcjeBazowa);
                }
                _progress.KrokGlowny();
                _progress.Zamknij();
                MessageBox.Show(_komunikaty.ZwrocTekst(1863));
            }
        }

        /// <summary>
        /// Serializes the list with an XmlSerializer for its runtime type and loads the result into
        /// xmlWezelListy. The caller then reads that document through ChildNodes[1]. When
        /// saveProperties is set, it also reads saveName + ".plk" and writes a CSV named from
        /// saveSubname, or otherwise from the runtime type name, in upper case: a Kontrahenci list
        /// gives KONTRAHENCI.csv.
        /// </summary>
        private void SerializujListe(ICSVEksportowalnaLista lista, XmlDocument xmlWezelListy, string saveName,
            string saveSubname, bool saveProperties)
        {
            // Uses the runtime type because an XmlSerializer cannot be built for the interface
            // type the parameter is declared as.
            var xmlSerializer = new XmlSerializer(lista.GetType());
            using (var ms = new MemoryStream())
            {
                using (var stream = new StreamWriter(ms))
                {
                    var settings = new XmlWriterSettings
                    {
                        Indent = true
                    };
                    using (var writer = XmlWriter.Create(stream, settings))
                    {
                        xmlSerializer.Serialize(writer, lista);
                        if (saveProperties)
                        {
                            lista.WczytajWybranePolaZPliku(saveName + ".plk");
                            lista.ZapiszCSVWybraneProp(
                                saveSubname == null
                                    ? lista.GetType().Name.ToUpper() + ".csv"
                                    : saveSubname.ToUpper() + ".csv", false, null, null);
                        }
                        // Moves back to the start of the memory stream so Load reads the
                        // serialized XML from the beginning.
                        ms.Position = 0;
                        xmlWezelListy.Load(ms);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false until the dialog's Anuluj flag is set. On cancel, it runs PrzygotujFoldery
        /// again to empty the result folders, closes the dialog and returns true, so the caller
        /// only has to return. Output files are written only after the last check, so a cancelled
        /// run leaves no new output.
        /// </summary>
        private bool SprawdzAnulowanie(FmProgressDuzy progressBar)
        {
            if (!progressBar.Anuluj) return false;
            PrzygotujFoldery();
            progressBar.Zamknij();
            return true;
        }

        /// <summary>
        /// Creates IMPORT_EKSPORT_COMARCH under CLOgolne.SciezkaImportEksport, with
        /// OBMETRO_DEFINICJE_FOS_PLK and WYNIKI_IMPORTU_EKSPORTU\ARCHIWUM inside it. If the results
        /// folder or its archive already exists, the files directly inside it are deleted. Files in
        /// deeper subfolders and in OBMETRO_DEFINICJE_FOS_PLK are left alone. Each of the four
        /// steps advances the progress bar once.
        /// </summary>
        private void PrzygotujFoldery()
        {
            var folderEx = CLOgolne.SciezkaImportEksport;
            if (!Directory.Exists(folderEx + "\\IMPORT_EKSPORT_COMARCH")) Directory.CreateDirectory(folderEx + "\\IMPORT_EKSPORT_COMARCH");
            _progress.Krok();
            if (!Directory.Exists(folderEx + "\\IMPORT_EKSPORT_COMARCH" + "\\OBMETRO_DEFINICJE_FOS_PLK")) Directory.CreateDirectory(folderEx + "\\IMPORT_EKSPORT_COMARCH" + "\\OBMETRO_DEFINICJE_FOS_PLK");
            _progress.Krok();
            if (!Directory.Exists(folderEx + "\\IMPORT_EKSPORT_COMARCH" + "\\WYNIKI_IMPORTU_EKSPORTU")) Directory.CreateDirectory(folderEx + "\\IMPORT_EKSPORT_COMARCH" + "\\WYNIKI_IMPORTU_EKSPORTU");
            else
            {
                var filesEx = Directory.GetFiles(folderEx + "\\IMPORT_EKSPORT_COMARCH" + "\\WYNIKI_IMPORTU_EKSPORTU");
                foreach (var file in filesEx) File.Delete(file);
            }
            _progress.Krok();
            if (!Directory.Exists(folderEx + "\\IMPORT_EKSPORT_COMARCH" + "\\WYNIKI_IMPORTU_EKSPORTU" + "\\ARCHIWUM"))
                Directory.CreateDirectory(folderEx + "\\IMPORT_EKSPORT_COMARCH" + "\\WYNIKI_IMPORTU_EKSPORTU" + "\\ARCHIWUM");
            else
            {
                var filesEx = Directory.GetFiles(folderEx + "\\IMPORT_EKSPORT_COMARCH" + "\\WYNIKI_IMPORTU_EKSPORTU" + "\\ARCHIWUM");
                foreach (var file in filesEx) File.Delete(file);
            }
            _progress.Krok();
        }

        /// <summary>
        /// Joins all lists into one KOLEKCJE_LISTA document through ZbudujXmlJedenPlik and writes
        /// it as Optima.xml in the results folder, replacing any file with that name. LoadXml
        /// parses the joined string first, so joined text that is not well-formed throws before the
        /// file is opened.
        /// </summary>
        private void ZapiszJedenPlik(XmlNode xmlNodeXmlKontrahenci, XmlNode xmlNodeXmlRejestrVatSprzedaz, XmlNode xmlNodeXmlRejestrVatZakup, XmlNode xmlNodeXmlRaportyKb, XmlNode xmlNodeDefinicjeDokumentow, XmlNode xmlWezelWaluty, XmlNode xmlWezelFormyPlatnosci, XmlNode xmlNodeXmlPlatnosci, XmlNode xmlNodeXmlDokumentyInneRozchod, XmlNode xmlNodeXmlKolekcjeBazowa)
        {
            var xDoc = new XmlDocument();
            var strXml = ZbudujXmlJedenPlik(xmlNodeXmlKontrahenci.InnerXml, xmlNodeXmlRejestrVatSprzedaz.InnerXml, xmlNodeXmlRejestrVatZakup.InnerXml, xmlNodeXmlRaportyKb.InnerXml, xmlNodeDefinicjeDokumentow.InnerXml,
                xmlWezelWaluty.InnerXml, xmlWezelFormyPlatnosci.InnerXml, xmlNodeXmlPlatnosci.InnerXml, xmlNodeXmlDokumentyInneRozchod.InnerXml, xmlNodeXmlKolekcjeBazowa.InnerXml);
            xDoc.LoadXml(strXml);
            var docPath = CLOgolne.SciezkaImportEksport + "\\IMPORT_EKSPORT_COMARCH\\WYNIKI_IMPORTU_EKSPORTU\\";
            docPath = Path.Combine(docPath, "Optima.xml");
            using (var outStream = new StreamWriter(docPath))
            {
                var settings = new XmlWriterSettings();
                settings.Indent = true;
                // Unlike ZapiszPlik, this file is written without an XML declaration.
                settings.OmitXmlDeclaration = true;
                using (var objXmlWriter = XmlWriter.Create(outStream, settings))
                {
                    xDoc.WriteTo(objXmlWriter);
                    objXmlWriter.Flush();
                    objXmlWriter.Close();
                }
            }
        }

        /// <summary>
        /// Writes any single list to xmlName + "_output.xml", keeping the XML declaration.
        /// </summary>
        private void ZapiszPlik(string xmlName, XmlNode xmlNodeListy, XmlNode xmlNodeXmlKolekcjeBazowa)
        {
            var xDoc = new XmlDocument();
            // For WALUTY, the text is KOLEKCJE_LISTA wrapping WALUTY_LISTA, which holds the list
            // content followed by the base identifiers. It is saved as WALUTY_output.xml.
            var strXml = ZbudujXmlPliku(xmlName, xmlNodeListy.InnerXml, xmlNodeXmlKolekcjeBazowa.InnerXml);
            xDoc.LoadXml(strXml);
            var docPath = CLOgolne.SciezkaImportEksport + "\\IMPORT_EKSPORT_COMARCH\\WYNIKI_IMPORTU_EKSPORTU\\";
            docPath = Path.Combine(docPath, xmlName + "_output.xml");
            using (var outStream = new StreamWriter(docPath))
            {
                var settings = new XmlWriterSettings {Indent = true};
                using (var objXmlWriter = XmlWriter.Create(outStream, settings))
                {
                    xDoc.WriteTo(objXmlWriter);
                    objXmlWriter.Flush();
                    objXmlWriter.Close();
                }
            }
        }

        /// <summary>
        /// Wraps the fragments, unescaped and in array order, in a tag made from typeExport in
        /// upper case plus _LISTA. For example, "waluty" with fragments "&lt;A/&gt;" and "" gives
        /// &lt;WALUTY_LISTA&gt;&lt;A/&gt;&lt;/WALUTY_LISTA&gt;. Empty strings add nothing, which is
        /// how switched-off lists drop out of the combined file.
        /// </summary>
        private string ZbudujListe(string typeExport, string[] innerXml)
        {
            var xmlBegin = "<" + typeExport.ToUpper() + "_LISTA" + ">";
            var xmlEnd = "</" + typeExport.ToUpper() + "_LISTA" + ">";
            var xmlPartSb = new StringBuilder();
            xmlPartSb.Append(xmlBegin);
            foreach (var data in innerXml) xmlPartSb.Append(data);
            xmlPartSb.Append(xmlEnd);
            return xmlPartSb.ToString();
        }
        /// <summary>
        /// Opening and closing tags can differ in case; the output is well-formed only when both
        /// names are equal once converted to upper case.
        /// </summary>
        private string ZbudujListe(string typeExport, string typeExport2, string[] innerXml)
        {
            var xmlBegin = "<" + typeExport.ToUpper() + "_LISTA" + ">";
            var xmlEnd = "</" + typeExport2.ToUpper() + "_LISTA" + ">";
            var xmlPartSb = new StringBuilder();
            xmlPartSb.Append(xmlBegin);
            foreach (var data in innerXml) xmlPartSb.Append(data);
            xmlPartSb.Append(xmlEnd);
            return xmlPartSb.ToString();
        }

        /// <summary>
        /// Each inner list begins with the base identifiers, then its own content. Lists whose
        /// option is off become empty strings and disappear. The outer KOLEKCJE_LISTA places
        /// currencies first, then document definitions, payment forms and the optional lists, which
        /// is not the order they are built in above.
        /// </summary>
        private string ZbudujXmlJedenPlik(string xmlKontrahenci, string xmlRejestrVatSprzedaz, string xmlRejestrVatZakup, string xmlRaportyKb, string xmlDefinicjeDokumentow, string xmlWaluty, string xmlFormyPlatnosci, string xmlPlatnosci, string xmlDokumentyInneRozchod, string xmlKolekcjeBazowa)
        {
            var definicjeDokumentow = ZbudujListe("DEFINICJE_DOKUMENTOW", new[] { xmlKolekcjeBazowa, xmlDefinicjeDokumentow });
            var walutyLista = ZbudujListe("WALUTY", new[] { xmlKolekcjeBazowa, xmlWaluty });
            var formyPlatnosci = ZbudujListe("FORMY_PLATNOSCI" , new[] { xmlKolekcjeBazowa, xmlFormyPlatnosci });
            var kontrahenci = _czyKontrahenci ? ZbudujListe("XML_KONTRAHENCI", new[] { xmlKolekcjeBazowa, xmlKontrahenci }) : string.Empty;
            var rejestrVatSprzedaz = _czyRejestrVatSprzedaz ? ZbudujListe("REJESTRY_VAT_SPRZEDAZ", new[] { xmlKolekcjeBazowa, xmlRejestrVatSprzedaz }) : string.Empty;
            var rejestrVatZakup = _czyRejestrVatZakup ? ZbudujListe("REJESTRY_VAT_ZAKUP", new[] { xmlKolekcjeBazowa, xmlRejestrVatZakup }) : string.Empty;
            var raportyKb = _czyRaportyKb ? ZbudujListe("RAPORTY_KB", new[] { xmlKolekcjeBazowa, xmlRaportyKb }) : string.Empty;
            var platnosci = _czyPlatnosci ? ZbudujListe("PLATNOSCI", new[] { xmlKolekcjeBazowa, xmlPlatnosci }) : string.Empty;
            var dokumentyInneRozchod = _czyDokumentyInneRozchod ? ZbudujListe("DOKUMENTY_INNE_ROZCHOD", new[] { xmlKolekcjeBazowa, xmlDokumentyInneRozchod }) : string.Empty;
            return ZbudujListe("KOLEKCJE", "KOLEKCJE", new[] { walutyLista, definicjeDokumentow, formyPlatnosci, kontrahenci, rejestrVatSprzedaz, rejestrVatZakup, raportyKb, platnosci, dokumentyInneRozchod });
        }

        /// <summary>
        /// Here the list content comes before the base identifiers, the reverse of the single-file
        /// layout.
        /// </summary>
        private string ZbudujXmlPliku(string export, string xmlPart, string xmlKolekcjeBazowa)
        {
            var innerParts = ZbudujListe(export, new[] { xmlPart, xmlKolekcjeBazowa });
            return ZbudujListe("KOLEKCJE", "KOLEKCJE", new[] { innerParts });
        }
    }
}
