/*
 * Holds one payment recorded against the entry identified by a wierz_id and moves it between the
 * data layer and the program. A payment is filled from a DataRow or a string array, or built from
 * a value, an import flag and a date before saving. The static readers fetch payments through
 * ZWWierzytelnosc. The instance methods save or delete a payment and pass the current user's id
 * with the change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroTro.Zwrotnica;
using System.Data;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    public class CLSplata
    {
        private int ID;
        private DateTime dataSplaty;
        private decimal wartosc;
        private char import;
        private int uzyt_id;
        private char status;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int nrSposobuPlatnosci;

        /// <summary>
        /// int.Parse and char.Parse throw when splata_id, Import or Status is empty or malformed,
        /// and char.Parse also needs exactly one character. A date or Uzyt_id that fails to parse
        /// is left as DateTime.MinValue or 0. decimal.Parse here follows the current culture's
        /// decimal separator.
        /// </summary>
        public CLSplata(DataRow dr)
        {
            this.Splata_id = int.Parse(dr["splata_id"].ToString());
            DateTime.TryParse(dr["dataSplaty"].ToString(), out this.dataSplaty);
            this.Wartosc = decimal.Parse(dr["Wartosc"].ToString());
            this.Import = char.Parse(dr["Import"].ToString());
            int.TryParse(dr["Uzyt_id"].ToString(), out this.uzyt_id);
            this.Status = char.Parse(dr["Status"].ToString());

            // A NULL sposobPlat leaves the method number at 0 instead of failing in int.Parse.
            NrSposobuPlatnosci = 0;
            if(!dr.IsNull("sposobPlat"))
                NrSposobuPlatnosci = int.Parse(dr["sposobPlat"].ToString());
        }

        /// <summary>
        /// Builds a payment that is not yet stored; Splata_id, Uzyt_id, Status and the method
        /// number stay at their defaults.
        /// </summary>
        public CLSplata(decimal _wart, char _import, DateTime _data)
        {
            this.Wartosc = _wart;
            this.Import = _import;
            this.DataSplaty = _data;
        }

        
        public CLSplata(string[] dane)
        {
            this.Splata_id = int.Parse(dane[18]);
            DateTime.TryParse(dane[19], out this.dataSplaty);
            this.Wartosc = dane[20].ToDecimal();
            // char.Parse throws on an empty string, so a blank field becomes a space. Status,
            // Uzyt_id and the method number are not read from the array and stay at their
            // defaults.
            if (dane[21] == String.Empty)
                this.Import = ' ';
            else
                this.Import = char.Parse(dane[21]);
        }

        /// <summary>
        /// Pobiera lub ustawia wartość właściwości Splata_Id
        /// </summary>
        public int Splata_id
        {
            get { return ID; }
            set { ID = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości DataSplaty
        /// </summary>
        public DateTime DataSplaty
        {
            get { return dataSplaty; }
            set { dataSplaty = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości Wartosc
        /// </summary>
        public decimal Wartosc
        {
            get { return wartosc; }
            set { wartosc = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości Import
        /// </summary>
        public char Import
        {
            get { return import; }
            set { import = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości Uzyt_Id
        /// </summary>
        public int Uzyt_id
        {
            get { return uzyt_id; }
            set { uzyt_id = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości Status
        /// </summary>
        public char Status
        {
            get { return status; }
            set { status = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości NrSposobuPlatnosci
        /// </summary>
        public int NrSposobuPlatnosci
        {
            get { return nrSposobuPlatnosci; }
            set { nrSposobuPlatnosci = value; }
        }

        /// <summary>
        /// Runs one query per wierz_id and keeps rows in the order returned.
        /// CLRozliczenia.WczytajSplaty fills its ListaSplat through this method.
        /// </summary>
        public static List<CLSplata> ZwrocListeSplat(int wierz_id)
        {
            ZWWierzytelnosc wierzytelnosc = new ZWWierzytelnosc();
            List<CLSplata> lista = new List<CLSplata>();
            foreach (System.Data.DataRow dr in wierzytelnosc.ZwrocListeSplatWierzytelnosci(wierz_id).Rows)
            {
                CLSplata spl = new CLSplata(dr);
                lista.Add(spl);
            }
            return lista;
        }

        public static Dictionary<int, List<CLSplata>> ZwrocSlownikSplat(List<int> listaWierzId)
        {
            ZWWierzytelnosc wierzytelnosc = new ZWWierzytelnosc();
            List<CLSplata> lista = null;
            // Payments for every id come back in one query and are then split per id in memory
            // with DataTable.Select.
            var dataTable = wierzytelnosc.ZwrocListeSplatWierzytelnosciCala(listaWierzId.ToArray());
            Dictionary<int, List<CLSplata>> startSplatObj = new Dictionary<int, List<CLSplata>>();

            foreach (var wierzId in listaWierzId)
            {
                var splaty = dataTable.Select("wierz_id=" + wierzId);

                lista = new List<CLSplata>();
                foreach(System.Data.DataRow dr in splaty)
                {
                    CLSplata spl = new CLSplata(dr);
                    lista.Add(spl);
                }

                // An id with no payments gets no key, so callers need ContainsKey or TryGetValue.
                // An id listed twice that has payments makes Add throw on its second pass.
                if(lista.Count > 0)
                {
                    lista = lista.OrderBy(el => el.Splata_id).ToList();
                    startSplatObj.Add(wierzId, lista);
                }
            }
            return startSplatObj;
        }

        public bool ZapiszSplate(int wierz_id, decimal kurs, bool splata_calkowita, int nrSposobuPlatnosci)
        {
            ZWWierzytelnosc wierzytelnosc = new ZWWierzytelnosc();
            // Sends the value, a converted amount and the current user's id; the object's own
            // Uzyt_id and NrSposobuPlatnosci are not used. The converted amount is Wartosc times
            // kurs rounded to 2 places away from zero: for example, 2.50 × 4.25 = 10.625 becomes
            // 10.63.
            bool dobre = wierzytelnosc.ZapiszSplate(wierz_id, this.Wartosc, Math.Round(this.Wartosc * kurs, 2, MidpointRounding.AwayFromZero), this.DataSplaty, splata_calkowita, this.Import, User.CurrentUser.Uzyt_id, nrSposobuPlatnosci);
            return dobre;
        }
        /// <summary>
        /// Procedura służy do usunięcia rejestrowanej spłaty
        /// </summary>
        public bool UsunSplate(int wierz_id, Char splacona_wierz)
        {
            ZWWierzytelnosc wierzytelnosc = new ZWWierzytelnosc();
            // Passes this payment's Splata_id and value with the current user's id, so the object
            // must have been read from stored data for its Splata_id to be set.
            bool dobre = wierzytelnosc.UsunSplate(this.ID, wierz_id, this.wartosc, splacona_wierz, User.CurrentUser.Uzyt_id);
            return dobre;
        }
    }
}
