using System;
using System.Collections.Generic;

namespace SelroTro.ObiektyDanych.EksportComarchOptima
{
    internal interface ICSVEksportowalnaLista
    {
        /// <summary>
        /// Implementacja interfejsu powinna wymagać skojarzenia uzyskanego pliku za pomocą nowej tablicy asocjacyjnej
        /// Tablica powinna mieć postać: nazwaDanej, czyUżywaćDanej
        /// </summary>
        Dictionary<String, bool> WybranePola { get; set; }
        void ZapiszPlikWybranychPolWzor();
        void ZapiszPlikWybranychPol();
        void WczytajWybranePolaZPliku(String nazwaPliku);
        String DajCSVWybraneProp(String prefiksDane);
        /// <summary>
        /// Here czyDopisywac chooses appending versus overwriting the target file; the two prefixes
        /// apply separately to the header names and to the data.
        /// </summary>
        void ZapiszCSVWybraneProp(String plik, Boolean czyDopisywac, String prefiksNazwa, String prefiksDane);
    }
}
