/*
 * Holds a person's data for TaxFree documents in read-only properties and saves it through
 * ZWDokument. Only ZapiszKontrahenta changes the object, and only its id. A record whose id is
 * Int32.MinValue counts as unsaved and takes the id that the save call writes into its ref
 * argument.
 */
using System;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    public class CLTaxFreeKontrahent
    {
        int _tf_kontr_id;
        /// <summary>
        /// The constructor always overwrites these String.Empty defaults, so a null argument leaves
        /// its field null.
        /// </summary>
        string _nazwisko = String.Empty;
        string _imie = String.Empty;
        string _panstwo = String.Empty;
        string _kod = String.Empty;
        string _miasto = String.Empty;
        string _ulica = String.Empty;
        string _nr_paszportu = String.Empty;

        public CLTaxFreeKontrahent(int tf_kontr_id, string nazwisko, string imie, string panstwo,
            string kod, string miasto, string ulica, string nr_paszportu)
        {
            this._tf_kontr_id = tf_kontr_id;
            this._nazwisko = nazwisko;
            this._imie = imie;
            this._panstwo = panstwo;
            this._kod = kod;
            this._miasto = miasto;
            this._ulica = ulica;
            this._nr_paszportu = nr_paszportu;
        }

        /// <summary>
        /// ID kontrahenta TaxFree
        /// </summary>
        public int Tf_kontr_id
        {
            get { return _tf_kontr_id; }
        }

        /// <summary>
        /// Nazwisko kontrahenta
        /// </summary>
        public string Nazwisko
        {
            get { return _nazwisko; }
        }

        /// <summary>
        /// Imię kontrahenta
        /// </summary>
        public string Imie
        {
            get { return _imie; }
        }

        /// <summary>
        /// Panstwo kontrahenta
        /// </summary>
        public string Panstwo
        {
            get { return _panstwo; }
        }

        /// <summary>
        /// Kod pocztowy miejsca zamieszkania kontrahenta
        /// </summary>
        public string Kod
        {
            get { return _kod; }
        }

        /// <summary>
        /// Miasto zamieszkania kontrahenta
        /// </summary>
        public string Miasto
        {
            get { return _miasto; }
        }

        /// <summary>
        /// Ulica zamieszkania kontrahenta
        /// </summary>
        public string Ulica
        {
            get { return _ulica; }
        }

        /// <summary>
        /// Numer paszportu kontrahenta
        /// </summary>
        public string Nr_paszportu
        {
            get { return _nr_paszportu; }
        }

        public bool ZapiszKontrahenta()
        {
            // The ref argument starts at Int32.MinValue. If ZapisKontrahentaTaxFree leaves it
            // unchanged, an unsaved record keeps Int32.MinValue as its id.
            int tf_kontr_id = Int32.MinValue;
            ZWDokument zwDoc = new ZWDokument();
            bool wynik = zwDoc.ZapisKontrahentaTaxFree(Tf_kontr_id, Nazwisko, Imie, Panstwo, Kod, Miasto, Ulica, Nr_paszportu, User.CurrentUser.Uzyt_id, ref tf_kontr_id);
            // An id that is already set is kept, whatever the call writes back. The new id is
            // taken whether or not wynik is true, and wynik is the only success signal returned.
            // The fields are passed in property order, followed by the current user's id.
            if (Tf_kontr_id == Int32.MinValue) _tf_kontr_id = tf_kontr_id;
            return wynik;
        }
    }
}
