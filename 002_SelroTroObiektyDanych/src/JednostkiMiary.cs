/*
 * Reads the unit of measure list from ZWSlowniki once. From it the code derives a number-to-name
 * dictionary, a dictionary of active units, a map from field 3 numbers to local numbers, and the
 * default unit number. Every getter shares one lazily created instance. OdswiezJednMiar replaces
 * that instance, and later getters then read from the new one.
 */
using System;
using System.Collections.Generic;
using SelroTro.Zwrotnica;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    public class JednostkiMiary
    {
        private Dictionary<int, string> uslugaZwrotna = null;
        private Dictionary<int, int> SlownikNrMP_NrLocal = null;
        /// <summary>
        /// No instance is handed out, so callers read this value only through
        /// ZwrocNrJednostkiDomyslnej. It stays 0 when the list is empty.
        /// </summary>
        public int NrJednostkaMiaryDomyslna = 0;
        private Dictionary<int, string> SlownikAktywneJednMiar = null;

        private JednostkiMiary()
        {
            uslugaZwrotna = new Dictionary<int, string>();
            SlownikAktywneJednMiar = new Dictionary<int, string>();
            SlownikNrMP_NrLocal = new Dictionary<int, int>();

            ZWSlowniki UK = new ZWSlowniki();
            foreach (string jednostkaMiary in UK.ZwrocSlownikJednostkiMiar())
            {
                string[] jedn = jednostkaMiary.Split('|');
                // The first unit read becomes the default unless a later line has Tak in field 2;
                // among several such lines, the last one wins. If the first unit's number is 0,
                // the value stays 0 and the next line takes it.
                if (NrJednostkaMiaryDomyslna == 0)
                    NrJednostkaMiaryDomyslna = System.Int32.Parse(jedn[0]);

                uslugaZwrotna[System.Int32.Parse(jedn[0])] = jedn[1];
                // Field 3 is the key and field 0 the value. Lines with the same field 3 keep the
                // last mapping.
                SlownikNrMP_NrLocal[System.Int32.Parse(jedn[3])] = System.Int32.Parse(jedn[0]);
                if (jedn[2] == VariableHelper.Tak)
                    NrJednostkaMiaryDomyslna = System.Int32.Parse(jedn[0]);
                // Tak in field 4 marks the unit as active, independently of the default flag in
                // field 2.
                if (jedn[4] == VariableHelper.Tak)
                    SlownikAktywneJednMiar[System.Int32.Parse(jedn[0])] = jedn[1];
            }
            //default jeli jeszcze puste
            if (uslugaZwrotna.Count == 0)
                uslugaZwrotna.Add(0, string.Empty);
        }

        private static JednostkiMiary pojedynczy = null;
        public static Dictionary<int, string> ZwrocJednMiar()
        {
            if (pojedynczy == null)
                pojedynczy = new JednostkiMiary();
            return pojedynczy.uslugaZwrotna;
        }

        /// <summary>
        /// Zwraca list jednostek miar oznaczonych jako u¿ywane w programie
        /// </summary>
        public static Dictionary<int, string> ZwrocJednMiarAktywne()
        {
            if (pojedynczy == null)
                pojedynczy = new JednostkiMiary();
            return pojedynczy.SlownikAktywneJednMiar;
        }

        public static Dictionary<int, string> OdswiezJednMiar()
        {
            pojedynczy = new JednostkiMiary();
            return pojedynczy.uslugaZwrotna;
        }

        /// <summary>
        /// Zwraca nr_jednostka_miary domylnej jednostki miary
        /// </summary>
        public static int ZwrocNrJednostkiDomyslnej()
        {
            if (pojedynczy == null)
                pojedynczy = new JednostkiMiary();
            return pojedynczy.NrJednostkaMiaryDomyslna;
        }

        /// <summary>
        /// Zwraca mapowanie nr lokalnego na zewntrzny dla jednostek miary
        /// </summary>
        public static Dictionary<int, int> ZwrocSlownikNrMP_NrLocal()
        {
            if (pojedynczy == null)
                pojedynczy = new JednostkiMiary();
            return pojedynczy.SlownikNrMP_NrLocal;
        }
    }
}
