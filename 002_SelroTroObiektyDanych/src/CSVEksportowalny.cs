/*
 * Declares a three-value CodeSet enum and the ICSVEksportowalny contract, through which an object
 * appends its fields to a shared CSV line and supplies header text.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SelroTro.ObiektyDanych
{
    public enum CodeSet { CodeA = 0, CodeB = 1, CodeC = 2 }
}

namespace SelroTro.ObiektyDanych.EksportComarchOptima
{
    public interface ICSVEksportowalny
    {
        void DopiszDoCSV(ref StringBuilder linia, System.Type parentType, Object parentData);
        string DajNaglowek(KeyValuePair<String, bool> pole, ref StringBuilder linia);
    }
}
