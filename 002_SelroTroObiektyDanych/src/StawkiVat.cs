/*
 * Loads VAT rates from ZWSlowniki once into a shared instance created on first use, and answers
 * lookups by rate number, by percent plus designation, or for the rates kept in NrStawkiDomyslnej
 * and NrStawkiZW. Each source row is split on '|' into rate number, designation, percent text,
 * default flag and a second number. The designation is reduced to "Z" if it contains the letter Z
 * in any case, and to "J" otherwise. That marker, joined to the percent text, forms the key
 * searched by ZwrocNrStawkiVat, so two rates with the same percent are told apart only by it.
 */
using System.Collections.Generic;
using SelroTro.Zwrotnica;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Klasa przechowująca informacje o stawkach vat
    /// </summary>
    public class StawkiVat
    {
        private Dictionary<int, string> _oznaczeniaVat = null;
        private Dictionary<int, decimal> _wartoscVat = null;
        private Dictionary<string, int> _nrStawkiVat = null;
        /// <summary>
        /// Maps the number in the fifth field to the rate number in the first; for example, the row
        /// "3|ZW|0|N|7" stores 7 → 3.
        /// </summary>
        private Dictionary<int, int> _doSlownikaOznVat = null;
        /// <summary>
        /// Set from the last row whose fourth field is exactly "T"; it stays 0 if there is none.
        /// </summary>
        public int NrStawkiDomyslnej = 0;
        public int NrStawkiZW = 0;

        private StawkiVat()
        {
            ZWSlowniki zws = new ZWSlowniki();
            this._oznaczeniaVat = new Dictionary<int, string>();
            this._wartoscVat = new Dictionary<int, decimal>();
            this._nrStawkiVat = new Dictionary<string, int>();
            this._doSlownikaOznVat = new Dictionary<int, int>();
            foreach (string r in zws.ZwrocSlownikVat())
            {
                string[] pola = r.Split('|');
                this._oznaczeniaVat[int.Parse(pola[0])] = pola[1];
                this._doSlownikaOznVat[int.Parse(pola[4])] = int.Parse(pola[0]);

                string oszn = "J";
                if (pola[1].ToUpper().IndexOf('Z') != -1)
                {
                    oszn = "Z";
                    // Set from the last row whose designation contains Z; it stays 0 if there is
                    // none.
                    this.NrStawkiZW = int.Parse(pola[0]);
                }
                if (pola[3] == "T")
                    this.NrStawkiDomyslnej = int.Parse(pola[0]);

                // For example, "3|ZW|0|N|7" gives key "0|Z" → 3 while "4|0%|0|N|8" gives "0|J" →
                // 4. The percent is compared as raw text, so "23" and "23.00" are different keys,
                // and a later row with the same key overwrites the earlier one.
                this._nrStawkiVat[pola[2] + "|" + oszn] = int.Parse(pola[0]);
                this._wartoscVat[int.Parse(pola[0])] = PBExtensions.ToDecimal(pola[2]);
            }
        }

        private static StawkiVat _this = null;

        /// <summary>
        /// Applies the same Z/J reduction as the constructor, so ("0", "zw") finds key "0|Z"; a
        /// pair with no entry makes the dictionary indexer throw KeyNotFoundException.
        /// </summary>
        private int _zwrocNrSeriiNumeracji(string procent, string oznaczenie)
        {
            string ozn = "J";
            if (oznaczenie.ToUpper().IndexOf('Z') != -1) ozn = "Z";
            int nr = this._nrStawkiVat[procent + "|" + ozn];
            return nr;
        }

        /// <summary>
        /// Zwraca oznaczenia stawek vat: key - id stawki | value - oznaczeniestawki
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, string> ZwrocOznaczeniaVat()
        {
            if (_this == null) _this = new StawkiVat();
            return _this._oznaczeniaVat;
        }

        /// <summary>
        /// Zwraca stawki vat: key - id stawki | decimal - wartosc
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, decimal> ZwrocWartoscVat()
        {
            if (_this == null) _this = new StawkiVat();
            return _this._wartoscVat;
        }

        public static Dictionary<int, int> ZwrocSlownikNrMP_NrLocal()
        {
            if (_this == null) _this = new StawkiVat();
            return _this._doSlownikaOznVat;
        }

        /// <summary>
        /// Zwraca nr stawki vat 
        /// </summary>
        /// <param name="procent"></param>
        /// <param name="oznaczenie"></param>
        /// <returns></returns>
        public static int ZwrocNrStawkiVat(string procent, string oznaczenie)
        {
            if (_this == null) _this = new StawkiVat();
            int nr = _this._zwrocNrSeriiNumeracji(procent, oznaczenie);
            return nr;
        }

        public static int ZwrocNrStawkiVatDomyslnej()
        {
            if (_this == null) _this = new StawkiVat();
            return _this.NrStawkiDomyslnej;
        }

        public static int ZwrocNrStawkiVatZW()
        {
            if (_this == null) _this = new StawkiVat();
            return _this.NrStawkiZW;
        }
    }
}
