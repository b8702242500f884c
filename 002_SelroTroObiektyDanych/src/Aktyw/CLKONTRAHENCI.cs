/*
 * Serialization shapes for the contractor export: CLKONTRAHENCI adds a contractor list to the base
 * fields. GRUPA writes its ignored _nazwa field as a CDATA NAZWA element and reads Value back when
 * deserializing.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.Aktyw
{
    public class CLKONTRAHENCI : CLBazowa
    {
        public List<KONTRAHENT> KONTRAHENCI;

        public CLKONTRAHENCI()
        {


        }
    }

    public class GRUPA
    {
        [XmlIgnore]
        public string _nazwa;

        [XmlElement("NAZWA", typeof(XmlCDataSection), Order = 1)]
        public XmlCDataSection NAZWA
        {
            get
            {
                XmlDocument xdoc = new XmlDocument();
                XmlCDataSection x = xdoc.CreateCDataSection(_nazwa);
                return x;
            }
            set
            {
                _nazwa = value.Value;
            }
        }
    }


}
