namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    /// <summary>
    /// Has no members, so it serializes as an empty ROLNIK element.
    /// </summary>
    [System.Xml.Serialization.XmlType("ROLNIK")]
    // Dla XML do Comarcha
    public class Rolnik
    {
    }
}
