/*
 * Holds one row's id, symbol, name, description, priority and Przewoznik text. It is built either
 * from a DataRow or from five strings, and all properties have plain getters and setters.
 */
using System.Data;

namespace SelroTro.ObiektyDanych
{
    public class CLTrasa
    {
        int _idTrasy;
        string _symbol;
        string _nazwa;
        string _opis;
        string _Priorytet;
        string _Przewoznik;

        /// <summary>
        /// Only naka_id is parsed, so an empty or non-numeric value there throws FormatException.
        /// The other columns go through ToString, which turns DBNull into an empty string.
        /// Przewoznik comes from the KONT_NAZW_NAZW column.
        /// </summary>
        public CLTrasa(DataRow dr)
        {
            this._idTrasy = int.Parse(dr["naka_id"].ToString());
            this._symbol = dr["naka_syms"].ToString();
            this._nazwa = dr["naka_nazw"].ToString();
            this._opis = dr["naka_opis"].ToString();
            this._Priorytet = dr["naka_prior"].ToString();
            this._Przewoznik = dr["KONT_NAZW_NAZW"].ToString();
        }

        /// <summary>
        /// This constructor takes no id, so IdTrasy stays 0 until its setter is used.
        /// </summary>
        public CLTrasa(string _Symbol, string _Nazwa, string _Opis, string _Priorytet, string _Przewoznik)
        {
            this._symbol = _Symbol;
            this._nazwa = _Nazwa;
            this._opis = _Opis;
            this._Priorytet = _Priorytet;
            this._Przewoznik = _Przewoznik;
        }

        public int IdTrasy
        {
            get { return _idTrasy; }
            set { _idTrasy= value; }
        }

        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        public string Nazwa
        {
            get { return _nazwa; }
            set { _nazwa = value; }
        }

        public string Opis
        {
            get { return _opis; }
            set { _opis = value; }
        }

        public string Priorytet
        {
            get { return _Priorytet; }
            set { _Priorytet = value; }
        }

        public string Przewoznik
        {
            get { return _Przewoznik; }
            set { _Przewoznik = value; }
        }
    }
}
