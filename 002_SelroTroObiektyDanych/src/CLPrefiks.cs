/*
 * Holds a prefix record with its conversion factor, margin, delivery time, stock days, active and
 * offered flags, courier, price-check setting and description. It turns that record into the text
 * forms the ZWArtykul data layer takes. A record is filled from a database row or from explicit
 * values, with flags kept as bool and written as 'T' or 'N'. ZapiszPrefiks sends every column as a
 * quoted or dot-formatted assignment. EdytujPrefiks sends only the columns that differ from
 * another instance, as old and new pairs, and ZwrocSlownikPoleWartosc gives the same columns as
 * display text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    public class CLPrefiks
    {
        private int _pref_id;
        private string _pref;
        private bool _aktywny;
        private decimal _przelicznik;
        private decimal _marza;
        private int _czas_dostawy;
        private int _liczba_dni;
        private bool _oferowany;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _kurier;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _kontrolaCeny;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _opis;

        /// <summary>
        /// Reads a row that must hold pref_id, prefiks, aktywny, przelicznik, marza, liczba_dni,
        /// czas_dostawy, oferowany, kurier, kontrola_ceny and opis; a missing column throws.
        /// </summary>
        public CLPrefiks(DataRow drPref)
        {
            _pref_id = 0;
            // An unparsable or empty id leaves _pref_id at 0, while the numeric columns below use
            // Parse and throw on bad text.
            Int32.TryParse(drPref["pref_id"].ToString(), out _pref_id);
            _pref = drPref["prefiks"].ToString();
            // Only the exact text "T" counts as true; "N", "t" or a null column all give false.
            _aktywny = drPref["aktywny"].ToString() == "T";
            _przelicznik = decimal.Parse(drPref["przelicznik"].ToString());
            _marza = decimal.Parse(drPref["marza"].ToString());
            _liczba_dni = int.Parse(drPref["liczba_dni"].ToString());
            _czas_dostawy = int.Parse(drPref["czas_dostawy"].ToString());
            _oferowany = drPref["oferowany"].ToString() == "T";
            _kurier = drPref["kurier"].ToString();
            _kontrolaCeny = drPref["kontrola_ceny"].ToString();
            _opis = drPref["opis"].ToString();
        }
        /// <summary>
        /// This overload sets the price check to "T"; the next one takes it as a parameter.
        /// </summary>
        public CLPrefiks(int _pref_id, string _pref, decimal _przelicznik, decimal _marza,
            int _liczba_dni, int _czas_dostawy, bool _aktywny, bool _oferowany,
            string _kurier, string _opis)
        {
            this._pref_id = _pref_id;
            this._pref = _pref;
            this._przelicznik = _przelicznik;
            this._marza = _marza;
            this._liczba_dni = _liczba_dni;
            this._czas_dostawy = _czas_dostawy;
            this._aktywny = _aktywny;
            this._oferowany = _oferowany;
            this._kurier = _kurier;
            this._kontrolaCeny = "T";
            this._opis = _opis;
        }
        public CLPrefiks(int _pref_id, string _pref, decimal _przelicznik, decimal _marza,
           int _liczba_dni, int _czas_dostawy, bool _aktywny, bool _oferowany,
           string _kurier, string _kontrolaCeny, string _opis)
        {
            this._pref_id = _pref_id;
            this._pref = _pref;
            this._przelicznik = _przelicznik;
            this._marza = _marza;
            this._liczba_dni = _liczba_dni;
            this._czas_dostawy = _czas_dostawy;
            this._aktywny = _aktywny;
            this._oferowany = _oferowany;
            this._kurier = _kurier;
            this._kontrolaCeny = _kontrolaCeny;
            this._opis = _opis;
        }

        /// <summary>
        /// Plain accessors over the fields; changes made through them show up in later save, edit
        /// and dictionary calls.
        /// </summary>
        public int Pref_id { get => _pref_id; set => _pref_id = value; }
        public string Prefiks { get => _pref; set => _pref = value; }
        public bool Aktywny { get => _aktywny; set => _aktywny = value; }
        /// <summary>
        /// Character form of the flag used when writing to the data layer: true gives 'T', false
        /// gives 'N'.
        /// </summary>
        public char AktywnyChar { get => _aktywny ? 'T' : 'N'; }
        public decimal Przelicznik { get => _przelicznik; set => _przelicznik = value; }
        public decimal Marza { get => _marza; set => _marza = value; }
        public int CzasDostawy { get => _czas_dostawy; set => _czas_dostawy = value; }
        public int LiczbaDniZapasu { get => _liczba_dni; set => _liczba_dni = value; }
        public bool Oferowany { get => _oferowany; set => _oferowany = value; }
        public char OferowanyChar { get => _oferowany ? 'T' : 'N'; }
        public string Kurier { get => _kurier; set => _kurier = value; }
        public string KontrolaCeny { get => _kontrolaCeny; set => _kontrolaCeny = value; }
        public string Opis { get => _opis; set => _opis = value; }

        private static string ZabezpieczTekst(string tekst)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal: it's
            // becomes it''s. Null is returned unchanged, and the string concatenation in
            // ZapiszPrefiks then leaves the quotes empty.
            return tekst == null ? tekst : tekst.Replace("'", "''");
        }

        /// <summary>
        /// Builds "column=value" pairs for the data layer. Text values are quoted, and decimal
        /// numbers are written with a dot as the decimal separator.
        /// </summary>
        public char ZapiszPrefiks(User Uzytkownik)
        {
            List<string> listaParametrow = new List<string>();
            listaParametrow.Add("prefiks='" + ZabezpieczTekst(Prefiks) + "'");
            // ToString follows the current culture, so a comma separator is swapped for a dot:
            // 1,25 becomes 1.25.
            listaParametrow.Add("przelicznik=" + _przelicznik.ToString().Replace(',', '.') + "");
            listaParametrow.Add("marza=" + _marza.ToString().Replace(',', '.') + "");
            listaParametrow.Add("liczba_dni=" + _liczba_dni + "");
            listaParametrow.Add("czas_dostawy=" + _czas_dostawy + "");
            listaParametrow.Add("oferowany='" + OferowanyChar.ToString() + "'");
            listaParametrow.Add("aktywny='" + AktywnyChar.ToString() + "'");
            listaParametrow.Add("kurier='" + ZabezpieczTekst(Kurier) + "'");
            listaParametrow.Add("kontrola_ceny='" + ZabezpieczTekst(KontrolaCeny) + "'");
            // The N prefix marks the description as a Unicode literal.
            listaParametrow.Add("opis=" + "N'" + ZabezpieczTekst(Opis) + "'");
            // Prefiks and the user id are passed along with the list, and the returned char comes
            // straight from ZWArtykul.
            return new ZWArtykul().ZapiszPrefiks(listaParametrow, Prefiks,Uzytkownik.Uzyt_id);
        }

        /// <summary>
        /// Compares this instance with PrefiksEdytowany field by field and records each difference
        /// as "column=thisValue%otherValue"; margins 10 and 12 give "marza=10%12". The prefix text
        /// and id are not compared. With no differences an empty list is still passed to
        /// AktualizujPrefiks.
        /// </summary>
        public char EdytujPrefiks(CLPrefiks PrefiksEdytowany, User Uzytkownik)
        {
            List<string> listaEdytowanychWartosci = new List<string>();
            if (this._przelicznik != PrefiksEdytowany._przelicznik)
            {
                listaEdytowanychWartosci.Add("przelicznik=" + this._przelicznik.ToString().Replace(',', '.') + "%" +
                                         PrefiksEdytowany._przelicznik);
            }
            if (this._marza != PrefiksEdytowany._marza)
            {
                listaEdytowanychWartosci.Add("marza=" + this._marza.ToString().Replace(',', '.') + "%" +
                                         PrefiksEdytowany._marza);
            }
            if (this._liczba_dni != PrefiksEdytowany._liczba_dni)
            {
                listaEdytowanychWartosci.Add("liczba_dni=" + this._liczba_dni + "%" +
                                         PrefiksEdytowany._liczba_dni);
            }
            if (this._czas_dostawy != PrefiksEdytowany._czas_dostawy)
            {
                listaEdytowanychWartosci.Add("czas_dostawy=" + this._czas_dostawy + "%" +
                                         PrefiksEdytowany._czas_dostawy);
            }
            if (this._oferowany != PrefiksEdytowany._oferowany)
            {
                listaEdytowanychWartosci.Add("oferowany=" + this.OferowanyChar.ToString() + "%" +
                                         PrefiksEdytowany.OferowanyChar.ToString());
            }
            if (this._aktywny != PrefiksEdytowany._aktywny)
            {
                listaEdytowanychWartosci.Add("aktywny=" + this.AktywnyChar.ToString() + "%" +
                                         PrefiksEdytowany.AktywnyChar.ToString());
            }
            if (this._kurier != PrefiksEdytowany._kurier)
            {
                listaEdytowanychWartosci.Add("kurier=" + this._kurier + "%" +
                                         PrefiksEdytowany._kurier);
            }
            if (this._kontrolaCeny != PrefiksEdytowany._kontrolaCeny)
            {
                listaEdytowanychWartosci.Add("kontrola_ceny=" + this._kontrolaCeny + "%" +
                                         PrefiksEdytowany._kontrolaCeny);
            }
            if (this._opis != PrefiksEdytowany._opis)
            {
                listaEdytowanychWartosci.Add("opis=" + this._opis + "%" +
                                         PrefiksEdytowany._opis);
            }
            return new ZWArtykul().AktualizujPrefiks(listaEdytowanychWartosci, Prefiks, Uzytkownik.Uzyt_id,_pref_id);
        }

        public Dictionary<string, string> ZwrocSlownikPoleWartosc()
        {
            // Keys are the same column names ZapiszPrefiks writes, mapped to display text; the
            // text fields may be null.
            Dictionary<string, string> slownik = new Dictionary<string, string>();

            slownik["prefiks"] = this.Prefiks;
            // F2 fixes two decimals but keeps the current culture's separator, so 1.5 shows as
            // 1.50 or 1,50, unlike the dot forced in ZapiszPrefiks.
            slownik["przelicznik"] = this.Przelicznik.ToString("F2");
            slownik["marza"] = this.Marza.ToString("F2");
            slownik["liczba_dni"] = this.LiczbaDniZapasu.ToString();
            slownik["czas_dostawy"] = this.CzasDostawy.ToString();
            slownik["oferowany"] = this.OferowanyChar.ToString();
            slownik["aktywny"] = this.AktywnyChar.ToString();
            slownik["kurier"] = this.Kurier;
            slownik["kontrola_ceny"] = this._kontrolaCeny;
            slownik["opis"] = this.Opis;
            return slownik;
        }

        public enum Tryb
        {
            Nowy,
            Edycja
        }
    }
}
