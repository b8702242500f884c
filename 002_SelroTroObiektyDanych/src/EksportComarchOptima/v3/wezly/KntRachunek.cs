using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    /// <summary>
    /// A contractor's bank account; only used as the element type of empty lists.
    /// </summary>
    [XmlType(TypeName = "KNT_RACHUNEK")]
    public class KntRachunek
    {
    }
}
