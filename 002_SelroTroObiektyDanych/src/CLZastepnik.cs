/*
 * Builds one object from a single DataRow that describes two articles: the unsuffixed properties
 * come from the prf/asr_* columns, and the Zast-suffixed ones from the prefiks/indeks/nam/id
 * columns. All the work happens in the DataRow constructor. The parameterless constructor leaves
 * every field at its default and lets callers fill the properties themselves.
 */
using System;
using System.Data;

using SelroTro.UslugiZewnetrzne;

namespace SelroTro.ObiektyDanych
{
    public class CLZastepnik
    {
        private string przedrostek;
        private string indeks;
        private int art_id;
        private string nazwa;
        private decimal sc;
        private string przedrostekZast;
        private string indeksZast;
        private int art_idZast;
        private string nazwaZast;
        private decimal scZast;
        private DateTime dataAktywacji;
        private string nrMagazynu;
        private string nrMagazynuZast;

        public CLZastepnik() { }

        /// <summary>
        /// Przyjmuje wiersz w którym przedrostek zastepowany posiada kolumnę prf, a
        /// zastepnik kolumny przedrostek
        /// </summary>
        public CLZastepnik(DataRow dr)
        {
            // These required columns are read without a null check. A DBNull value turns into an
            // empty string here, which is kept for the string properties but makes the Parse calls
            // below throw FormatException.
            this.Prefiks = dr["prf"].ToString();
            this.Indeks = dr["asr_symbol"].ToString();
            this.Nazwa = dr["asr_nazwa"].ToString();
            // The value goes through a string before parsing, so it works for any numeric column
            // type whose text is a plain integer, for example "42".
            this.ArtId = Int32.Parse(dr["asr_id"].ToString());
            this.StanCalkowity = Decimal.Parse(dr["stan"].ToString());
            // DateTime.Parse uses the current thread culture, so the text must match that
            // culture's date format.
            this.DataAktywacji = DateTime.Parse(dr["d_akt"].ToString());
            // Unlike the id and stock columns, these three string columns are not null-checked. A
            // DBNull value silently becomes an empty string.
            this.PrefiksZast= dr["prefiks"].ToString();
            this.IndeksZast = dr["indeks"].ToString();
            this.NazwaZast = dr["nam"].ToString();
            // -1 is kept when the id column is null, so callers can tell a row with no id from a
            // real article id.
            this.ArtIdZast = -1;
            if (!dr.IsNull("id"))
                ArtIdZast = Int32.Parse(dr["id"].ToString());
            // When stan_zast is null, StanCalkowityZast keeps its default of 0. An absent value
            // therefore reads the same as zero stock.
            if(!dr.IsNull("stan_zast")) 
                this.StanCalkowityZast = decimal.Parse(dr["stan_zast"].ToString());
            this.NrMagazynu = dr["nrm"].ToString();
            // A null value is stored as an empty string, never as null, so callers can compare it
            // without a null check.
            if (!dr.IsNull("nrm_zast")) 
                this.NrMagazynuZast = dr["nrm_zast"].ToString();
            else
                this.NrMagazynuZast = string.Empty;
        }

        public string Prefiks
        {
            get { return przedrostek; }
            set { przedrostek = value; }
        }
        public string Indeks
        {
            get { return indeks; }
            set { indeks = value; }
        }
        public int ArtId
        {
            get { return art_id; }
            set { art_id = value; }
        }
        public string Nazwa
        {
            get { return nazwa; }
            set { nazwa = value; }
        }
        public decimal StanCalkowity
        {
            get { return sc; }
            set { sc = value; }
        }

        public string PrefiksZast
        {
            get { return przedrostekZast; }
            set { przedrostekZast = value; }
        }
        public string IndeksZast
        {
            get { return indeksZast; }
            set { indeksZast = value; }
        }
        public int ArtIdZast
        {
            get { return art_idZast; }
            set { art_idZast = value; }
        }
        public string NazwaZast
        {
            get { return nazwaZast; }
            set { nazwaZast = value; }
        }
        public decimal StanCalkowityZast
        {
            get { return scZast; }
            set { scZast = value; }
        }

        public DateTime DataAktywacji
        {
            get { return dataAktywacji; }
            set { dataAktywacji = value; }
        }

        public string NrMagazynu
        {
            get { return nrMagazynu; }
            set { nrMagazynu = value; }
        }
        public string NrMagazynuZast
        {
            get { return nrMagazynuZast; }
            set { nrMagazynuZast = value; }
        }

    }
}
