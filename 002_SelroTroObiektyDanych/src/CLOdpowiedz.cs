/*
 * Converts a stock-and-price order reply into local types. The static factory first builds a
 * CLOdpowiedz, whose constructor configures the global AutoMapper mapping. Only then does it map
 * the reply's item array into CLOdpowiedzPozycja objects and copy the reply's block text. The
 * configuration is shared across the process, so it must exist before Mapper.Map runs, which the
 * factory's order ensures.
 */
using System;
using System.Collections.Generic;
using SelroTro.UslugiZewnetrzne.WCFProfiKlient;
using AutoMapper;

namespace SelroTro.ObiektyDanych
{
    public class CLOdpowiedz
    {
        public List<CLOdpowiedzPozycja> ListaPozycji = new List<CLOdpowiedzPozycja>();
        public Boolean Autoryzacja = true;
        public String Blokada = String.Empty;

        #region konstruktory
        public CLOdpowiedz()
        {
            // inicjalizacja mapowania (AutoMapper 8 initializes once: the registration is made anew)
            Mapper.Reset();
            // Because the mapper is static, each new instance replaces the configuration for every
            // caller in the process, not only for this object.
            Mapper.Initialize(cfg => cfg.CreateMap<SelroTro.UslugiZewnetrzne.WCFProfiKlient.StanCenaZamowienie, CLOdpowiedzPozycja>());
        }
        #endregion

        #region metody
        public static CLOdpowiedz OdczytajOdpowiedzStanCena(StanCenaZamowienieOdpowiedz odpowiedz)
        {
            // Creating the instance first is what registers the map that the next call depends on.
            CLOdpowiedz ret = new CLOdpowiedz();

            // AutoMapper fills each CLOdpowiedzPozycja by matching its property names with the
            // source type's, so a renamed property keeps its default value.
            ret.ListaPozycji.AddRange(Mapper.Map<SelroTro.UslugiZewnetrzne.WCFProfiKlient.StanCenaZamowienie[], CLOdpowiedzPozycja[]>(odpowiedz.ListaStanCenaZam));
            ret.Blokada = odpowiedz.Blokada;

            return ret;
        }
        #endregion
    }

    /// <summary>
    /// Holds one reply item. Its public property names are what the mapping above matches against,
    /// so changing them changes what gets copied.
    /// </summary>
    public class CLOdpowiedzPozycja
    {
        #region zmienne
        private decimal cenaKontrahent;
        private decimal cenaDetaliczna;
        private decimal stawkaVat;
        private decimal iloscZamowiona;
        private decimal iloscZamowionaMP;
        private decimal iloscSprzedazna;
        private decimal stan;
        private String nrCyvedorZast;
        private String prefiksZast;
        private String indeksZast;
        private String nazwaZast;
        #endregion

        #region wlasciwosci
        public decimal CenaKontrahent
        {
            get { return cenaKontrahent; }
            set { cenaKontrahent = value; }
        }
        public decimal CenaDetaliczna
        {
            get { return cenaDetaliczna; }
            set { cenaDetaliczna = value; }
        }
        public decimal StawkaVat
        {
            get { return stawkaVat; }
            set { stawkaVat = value; }
        }
        public decimal IloscZamowiona
        {
            get { return iloscZamowiona; }
            set { iloscZamowiona = value; }
        }
        public decimal IloscZamowionaMP
        {
            get { return iloscZamowionaMP; }
            set { iloscZamowionaMP = value; }
        }
        public decimal IloscSprzedazna
        {
            get { return iloscSprzedazna; }
            set { iloscSprzedazna = value; }
        }
        public decimal Stan
        {
            get { return stan; }
            set { stan = value; }
        }
        public String NrCyvedorZast
        {
            get { return nrCyvedorZast; }
            set { nrCyvedorZast = value; }
        }
        public String PrefiksZast
        {
            get { return prefiksZast; }
            set { prefiksZast = value; }
        }
        public String IndeksZast
        {
            get { return indeksZast; }
            set { indeksZast = value; }
        }
        public String NazwaZast
        {
            get { return nazwaZast; }
            set { nazwaZast = value; }
        }
        #endregion
    }
}
