/*
 * Holds one delivery entry (name, hour, day, description, kind and symbol), either parsed from a
 * database row for display or built from given values when adding a new one.
 */
using System.Data;

namespace SelroTro.ObiektyDanych
{
    public class CLDostawa
    {
        private int idDostawy;

        public int IdDostawy
        {
            get { return idDostawy; }
            set { idDostawy = value; }
        }

        private string nazwa;
        private string opis;
        private string godzina;

        private int dzien;
        private char rodzaj;

        private string symbol;

        public string Nazwa
        {
            get { return nazwa; }
            set { nazwa = value; }
        }

        public string Godzina
        {
            get { return godzina; }
            set { godzina = value; }
        }

        public int Dzien
        {
            get { return dzien; }
            set { dzien = value; }
        }

        public string Opis
        {
            get { return opis; }
            set { opis = value; }
        }

        public char Rodzaj
        {
            get { return rodzaj; }
            set { rodzaj = value; }
        }

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        /// <summary>
        /// Konstruktor do odczytu dostaw z bazy i wyświetlania ich danych
        /// </summary>
        public CLDostawa(DataRow dr)
        {
            // Dost_id and Dost_dzien must hold integer text and Dost_rodzaj exactly one character,
            // or the parse throws; the plain text columns give an empty string for a null cell.
            idDostawy = int.Parse(dr["Dost_id"].ToString());
            nazwa = dr["Dost_nazwa"].ToString();
            godzina = dr["Dost_godz"].ToString();
            dzien = int.Parse(dr["Dost_dzien"].ToString());
            opis = dr["Dost_opis"].ToString();
            rodzaj = char.Parse(dr["Dost_rodzaj"].ToString());
            symbol = dr["Dost_symbol"].ToString();

        }
        /// <summary>
        /// Konstruktor do dodawania nowej dostawy
        /// </summary>
        public CLDostawa(string _Nazwa, string _Godzina, int _Dzien, string _Opis, char _Rodzaj, string _Symbol)
        {
            // The id is not set here, so it stays 0 until assigned through IdDostawy.
            nazwa = _Nazwa;
            godzina = _Godzina;
            dzien = _Dzien;
            opis = _Opis;
            rodzaj = _Rodzaj;
            symbol = _Symbol;
        }
    }
}
