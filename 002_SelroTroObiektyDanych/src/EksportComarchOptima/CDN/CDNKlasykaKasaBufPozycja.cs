using System;
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.CDN
{
    /// <summary>
    /// One cash-register operation for the accounting import, with KPW 1 for a deposit and 2 for a
    /// withdrawal. The Order values 1 to 15 fix the element sequence. Once one member has an Order,
    /// XmlSerializer requires Order on every serialized member, so a new element needs its own
    /// number. DATA and GODZINA are plain strings, so the caller must supply them already formatted
    /// as YYYY-MM-DD and HH:MM:SS. KPW and KS are bytes, and any value outside the documented codes
    /// is passed through unchecked. D2 may be left at 0.
    /// </summary>
    [XmlTypeAttribute(TypeName = "KASABUF_POZYCJA")]
    public class CDNKlasykaKasaBufPozycja
    {
        /// <summary>
        /// XmlSerializer needs a parameterless constructor. Numbers start at 0 and strings at null,
        /// and a null string element is left out of the XML.
        /// </summary>
        public CDNKlasykaKasaBufPozycja() { }

        /// <summary>
        /// <para>xs:byte</para>
        /// <para>Obsługa błędów transferu</para>
        /// <para>Wartość 2 oznacza, że rekord jest zatwierdzony do importu podczas kolejnego zaciągania</para>
        /// <para>Pole to jest modyfikowane przez aplikację KonwerterSerwer i nie należy ręcznie zmieniać jego wartości</para>
        /// </summary>
        [XmlElement("FLAG", Type = typeof(Byte), Order = 1)]
        public Byte FLAG { get; set; }

        /// <summary>
        /// <para>xs:string</para>
        /// <para>Format: YYYY-MM-DD</para>
        /// <para>Data operacji</para>
        /// </summary>
        [XmlElement("DATA", Type = typeof(String), Order = 2)]
        public String DATA { get; set; }

        /// <summary>
        /// <para>xs:string</para>
        /// <para>Format: HH:MM:SS</para>
        /// <para>Czas na jaki rejestrowana jest operacja na kasie</para>
        /// </summary>
        [XmlElement("GODZINA", Type = typeof(String), Order = 3)]
        public String GODZINA { get; set; }

        /// <summary>
        /// <para>xs:byte</para>
        /// <para>Typ dokumentu:</para>
        /// <list type="table">
        ///     <item>
        ///         <term>1</term>
        ///         <description>Wpłata</description>
        ///     </item>
        ///     <item>
        ///         <term>2</term>
        ///         <description>Wypłata</description>
        ///     </item>
        /// </list>
        /// </summary>
        [XmlElement("KPW", Type = typeof(Byte), Order = 4)]
        public Byte KPW { get; set; }

        /// <summary>
        /// <para>xs:string</para>
        /// <para>Jeśli podanego kodu nie będzie w Optimie, to zaimportowany dokument nie będzie miał podpiętego kontrahenta</para>
        /// </summary>
        [XmlElement("KOD_KON", Type = typeof(String), Order = 5)]
        public String KOD_KON { get; set; }

        /// <summary>
        /// <para>xs:string</para>
        /// <para>Przedrostek numeru dokumentu Kasa</para>
        /// </summary>
        [XmlElement("D1", Type = typeof(String), Order = 6)]
        public String D1 { get; set; }

        /// <summary>
        /// <para>xs:integer</para>
        /// <para>Numer dokumentu Kasa (jest on automatycznie uzupuełniany, można podać tutaj 0)</para>
        /// </summary>
        [XmlElement("D2", Type = typeof(Int64), Order = 7)]
        public Int64 D2 { get; set; }

        /// <summary>
        /// <para>xs:string</para>
        /// <para>Symbol magazynu kasowego z Optimy</para>
        /// </summary>
        [XmlElement("D3", Type = typeof(String), Order = 8)]
        public String D3 { get; set; }

        /// <summary>
        /// <para>xs:string</para>
        /// <para>Opis operacji tak jak jej się nadaje w MM</para>
        /// </summary>
        [XmlElement("OPIS", Type = typeof(String), Order = 9)]
        public String OPIS { get; set; }

        /// <summary>
        /// <para>xs:string</para>
        /// <para>Kto wpłacił pieniądze do kasy lub komu jest wypłacone z kasy</para>
        /// </summary>
        [XmlElement("OD_KOGO", Type = typeof(String), Order = 10)]
        public String OD_KOGO { get; set; }

        /// <summary>
        /// <para>xs:string</para>
        /// <para>Nr identyfikacyjny użytkownika Optimy, który obsługuje sklep w aplikacji SelroTro. Taki sam format jak wyżej.</para>
        /// </summary>
        [XmlElement("ID_AUT", Type = typeof(String), Order = 11)]
        public String ID_AUT { get; set; }

        /// <summary>
        /// <para>xs:decimal</para>
        /// <para>Kwota, która powinna wejść lub zejść z kasy</para>
        /// </summary>
        [XmlElement("KWOTA", Type = typeof(Decimal), Order = 12)]
        public Decimal KWOTA { get; set; }

        /// <summary>
        /// <para>xs:byte</para>
        /// <para>Czy operacja ma podlegać Kasie Rejestrującej:</para>
        /// <list type="table">
        ///     <item>
        ///         <term>0</term>
        ///         <description>Nie podlega - nie wymagane</description>
        ///     </item>
        ///     <item>
        ///         <term>1</term>
        ///         <description>Podlega - jest to wymagane od operacji</description>
        ///     </item>
        /// </list>
        /// </summary>
        [XmlElement("KS", Type = typeof(Byte), Order = 13)]
        public Byte KS { get; set; }

        /// <summary>
        /// <para>xs:integer</para>
        /// <para>Id operacji powiązanej</para>
        /// </summary>
        [XmlElement("LINK", Type = typeof(Int64), Order = 14)]
        public Int64 LINK { get; set; }

        /// <summary>
        /// <para>xs:integer</para>
        /// <para>Numer firmy Optimy:<br /><b>1	- tunning</b></para>
        /// </summary>
        [XmlElement("FIRMA", Type = typeof(Int64), Order = 15)]
        public Int64 FIRMA { get; set; }
    }
}
