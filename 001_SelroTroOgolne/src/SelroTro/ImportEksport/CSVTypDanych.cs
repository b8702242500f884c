namespace SelroTro.ImportEksport
{
    /// <summary>
    /// Opis jednej kolumny pliku importu, wczytany z pliku formatu (kolumny 0-7 definicji).
    /// </summary>
    public class CSVTypDanych
    {
        /// <summary>Nazwa pola: klucz słownika i wartości domyślnej</summary>
        public string nazwa;
        /// <summary>Nagłówek kolumny w pliku CSV</summary>
        public string etykieta;
        /// <summary>Nazwa pola w bazie danych</summary>
        public string nazwaDB;
        /// <summary>int, decimal albo string</summary>
        public string typ;
        /// <summary>1 - pole klucza rekordu</summary>
        public int klucz;
        /// <summary>1 - pole obowiązkowe</summary>
        public int obow;
        /// <summary>1 - wartość ze słownika</summary>
        public int slownik;
        /// <summary>Maksymalna liczba znaków</summary>
        public int znaki;
        public string wartoscDomyslna;

        public CSVTypDanych(string nazwa, string etykieta, string nazwaDB, string typ, int klucz, int obow, int slownik, int znaki, string wartoscDomyslna)
        {
            this.nazwa = nazwa;
            this.etykieta = etykieta;
            this.nazwaDB = nazwaDB;
            this.typ = typ;
            this.klucz = klucz;
            this.obow = obow;
            this.slownik = slownik;
            this.znaki = znaki;
            this.wartoscDomyslna = wartoscDomyslna;
        }
    }
}
