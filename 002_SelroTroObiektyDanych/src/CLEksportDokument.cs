/*
 * Base class for an exported document. It holds header data set through properties and a list of
 * positions, and it derives amounts in PLN. zwrocLiniePozycji groups the positions by VAT rate and
 * turns each group into one POZYCJA_DOKUMENTU XML element, using Skonto, Kurs and each position's
 * WartoscBruttoPLN. Subclasses supply the number, the header line and Clone. They may assign
 * _rodzaj to change how WartoscPLN is computed, and may override ZwrocDlugiNumer and NowaPozycja.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SelroTro.ObiektyDanych.EksportComarchOptima;

namespace SelroTro.ObiektyDanych
{
    public abstract class CLEksportDokument
    {
        protected string _numer;
        protected DateTime _dataWystawienia;
        protected DateTime _dataTransakcji;
        protected DateTime? _terminPlatnosci;
        protected string _sposobPlatnosci;
        protected decimal _nettoPLN;
        protected decimal _vat;
        protected string _nrFaktDostawcy;
        protected decimal? _wartoscFaktury;
        protected string _fiks;
        protected string _nazwaKontrahenta;
        protected string _nip;
        protected bool _czyKartaPlatnicza;
        protected string _numerKorygowanej;
        protected bool _czyMagazyn;
        protected decimal _skonto;
        protected string _waluta;
        protected decimal _netto;
        protected decimal _kurs;
        protected string _kontr_rodzaj;
        /// <summary>
        /// Has no setter, so it stays null unless a subclass assigns it. Only the value ZAIN
        /// changes how WartoscPLN is computed.
        /// </summary>
        protected string _rodzaj = null;
        protected decimal _vatPLN;
        /// <summary>
        /// Created empty by the constructor. zwrocLiniePozycji reads it, and an empty list gives an
        /// empty array.
        /// </summary>
        public List<CLEksportDokumentPozycja> Pozycje;

        public CLEksportDokument()
        {
            Pozycje = new List<CLEksportDokumentPozycja>();
            CzyMagazyn = false;
        }

        public string Numer
        {
            get { return _numer; }
            set { _numer = value; }
        }

        public decimal Skonto
        {
            get { return _skonto; }
            set { _skonto = value; }
        }

        public string Rodzaj
        {
            get { return _rodzaj; }
        }

        public DateTime DataWystawienia
        {
            get { return _dataWystawienia; }
            set { _dataWystawienia = value; }
        }

        public DateTime DataTransakcji
        {
            get { return _dataTransakcji; }
            set { _dataTransakcji = value; }
        }

        public DateTime? TerminPlatnosci
        {
            get { return _terminPlatnosci; }
            set { _terminPlatnosci = value; }
        }

        public string SposobPlatnosci
        {
            get { return _sposobPlatnosci; }
            set { _sposobPlatnosci = value; }
        }

        public decimal NettoPLN
        {
            get { return _nettoPLN; }
            set { _nettoPLN = value; }
        }

        public decimal Vat
        {
            get { return _vat; }
            set { _vat = value; }
        }

        public decimal VatPLN
        {
            get { return _vatPLN; }
            set { _vatPLN = value; }
        }

        public string NrFaktDostawcy
        {
            get { return _nrFaktDostawcy; }
            set { _nrFaktDostawcy = value; }
        }

        public decimal? WartoscFaktury
        {
            get { return _wartoscFaktury; }
            set { _wartoscFaktury = value; }
        }

        public string Fiks
        {
            get
            {
                int liczba;
                // Returns the parsed number left-padded to five digits, so the fourteen zeros that
                // the setter stores for null or empty input give "00000". Anything that doesn't
                // parse as an int returns "00000" too.
                return int.TryParse(_fiks, out liczba) ? liczba.ToString().PadLeft(5, '0') : "00000";
            }
            // Examples read back through the getter: "12" is stored as given and reads "00012";
            // "123456" reads "123456", because padding never shortens a value; "-5" reads "000-5".
            set
            {
                if (value == null || value == "")
                    _fiks = "00000000000000";
                else
                    _fiks = value;
            }
        }

        public string NazwaKontrahenta
        {
            get { return _nazwaKontrahenta; }
            set { _nazwaKontrahenta = value; }
        }

        public string Nip
        {
            get { return _nip; }
            set { _nip = value; }
        }

        public bool czyKartaPlatnicza
        {
            get { return _czyKartaPlatnicza; }
            set { _czyKartaPlatnicza = value; }
        }

        /// <summary>
        /// For ZAIN, the stored PLN net and VAT are added. Otherwise the document-currency total is
        /// converted with Kurs: Netto 100, Vat 23 and Kurs 4.3215 give 123 × 4.3215 = 531.5445,
        /// which rounds to 531.54. Midpoints round away from zero, so 0.125 becomes 0.13.
        /// </summary>
        public virtual decimal WartoscPLN
        {
            get
            {
                if (Rodzaj == "ZAIN")
                    return Math.Round(NettoPLN + VatPLN, 2, MidpointRounding.AwayFromZero);
                else
                    return Math.Round((Netto + Vat) * Kurs, 2, MidpointRounding.AwayFromZero);
            }
        }

        public string NumerKorygowanej
        {
            get { return _numerKorygowanej; }
            set { _numerKorygowanej = value; }
        }

        public bool CzyMagazyn
        {
            get { return _czyMagazyn; }
            set { _czyMagazyn = value; }
        }

        public string Waluta
        {
            get { return _waluta; }
            set { _waluta = value; }
        }

        public decimal Netto
        {
            get { return _netto; }
            set { _netto = value; }
        }

        /// <summary>
        /// Gross amount in the document currency, neither rounded nor converted with Kurs.
        /// </summary>
        public decimal Wartosc
        {
            get { return Netto + Vat; }
        }

        public decimal Kurs
        {
            get { return _kurs; }
            set { _kurs = value; }
        }

        public string KontrRodzaj
        {
            get { return _kontr_rodzaj; }
            set { _kontr_rodzaj = value; }
        }

        public abstract string ZwrocNumer();
        public abstract string ZwrocLinieNaglowka();

        /// <summary>
        /// The first pass sums, for each rate string, the discounted net converted with Kurs and
        /// each position's WartoscBruttoPLN, rounding each position before adding it. The second
        /// pass emits one line per rate. Rates are keyed by their exact string, so "23" and "23.00"
        /// form separate groups.
        /// </summary>
        public virtual string[] zwrocLiniePozycji()
        {
            var numer = ZwrocNumer();
            var pozycjeText = new List<string>();
            var nettoDokumentu = new Dictionary<string, decimal>();
            var nettoDokumentuPLN = new Dictionary<string, decimal>();
            var wartoscDokumentuPLN = new Dictionary<string, decimal>();
            foreach (var pozycja in Pozycje)
            {
                if (!nettoDokumentu.ContainsKey(pozycja.Stawka))
                {
                    // Skonto is a percentage. Netto 200, Skonto 5 and Kurs 4 give 200 × 0.95 × 4 =
                    // 760.00.
                    nettoDokumentuPLN.Add(pozycja.Stawka, Math.Round(pozycja.Netto * (1 - Skonto / 100) * Kurs, 2, MidpointRounding.AwayFromZero));
                    nettoDokumentu.Add(pozycja.Stawka, Math.Round(pozycja.Netto * (1 - Skonto / 100), 2, MidpointRounding.AwayFromZero));
                    wartoscDokumentuPLN.Add(pozycja.Stawka, pozycja.WartoscBruttoPLN);
                }
                else
                {
                    nettoDokumentuPLN[pozycja.Stawka] += Math.Round(pozycja.Netto * (1 - Skonto / 100) * Kurs, 2, MidpointRounding.AwayFromZero);
                    nettoDokumentu[pozycja.Stawka] += Math.Round(pozycja.Netto * (1 - Skonto / 100), 2, MidpointRounding.AwayFromZero);
                    wartoscDokumentuPLN[pozycja.Stawka] += pozycja.WartoscBruttoPLN;
                }
            }

            foreach (var stawka in nettoDokumentu.Keys)
            {
                // Parses the rate key in the current culture. A key that is not a number in that
                // culture makes Convert.ToDecimal throw.
                var stawkaProcent = Convert.ToDecimal(stawka);
                decimal nettoStawkiPLN, nettoStawki, vatStawki, bruttoStawki;
                string linia;
                // When the gross PLN total is not zero, the net is taken out of it: 123.00 at rate
                // 23 gives 123 / 1.23 = 100.00 net and 23.00 VAT, so net plus VAT equals the
                // gross. Otherwise the VAT is computed from the summed PLN net: 100.00 at rate 23
                // gives 23.00 VAT and 123.00 gross.
                if (wartoscDokumentuPLN[stawka] != decimal.Zero)
                {
                    bruttoStawki = wartoscDokumentuPLN[stawka];
                    nettoStawki = Math.Round(bruttoStawki / (1 + stawkaProcent / 100), 2, MidpointRounding.AwayFromZero);
                    vatStawki = bruttoStawki - nettoStawki;
                    nettoStawkiPLN = nettoDokumentuPLN[stawka];
                }
                else
                {
                    nettoStawki = nettoDokumentuPLN[stawka];
                    vatStawki = Math.Round(nettoDokumentuPLN[stawka] * stawkaProcent / 100, 2, MidpointRounding.AwayFromZero);
                    bruttoStawki = nettoStawki + vatStawki;
                    nettoStawkiPLN = nettoDokumentuPLN[stawka];
                }

                // cena_n holds the rate formatted in the invariant culture, like the amounts.
                // Kod_dokumentu is always FS.
                linia = string.Format(
                    "<POZYCJA_DOKUMENTU kod_dokumentu=\"FS\" numer=\"{0}\" nazwa_towaru=\"Sprzedaż towarów i usług\" typ_pozycji=\"0\" grupa_uslugowych=\"0\" liczba_jm=\"1\" cena_n=\"{1}\" cena_b=\"0.00\" pozycja_rejestru_vat_sprzedaz=\"{1}\" netto_PLN=\"{2}\" vat_PLN=\"{3}\" wartosc_brutto_PLN=\"{4}\" />",
                    numer, stawkaProcent.ToString("0.00", CultureInfo.InvariantCulture), nettoStawki.ToString("0.00", CultureInfo.InvariantCulture), vatStawki.ToString("0.00", CultureInfo.InvariantCulture), bruttoStawki.ToString("0.00", CultureInfo.InvariantCulture));
                pozycjeText.Add(linia);
            }

            return pozycjeText.ToArray();
        }

        public abstract CLEksportDokument Clone();

        /// <summary>
        /// The base version always throws CLEksportException. Only a subclass that overrides it can
        /// return a long number.
        /// </summary>
        public virtual string ZwrocDlugiNumer(string numer)
        {
            throw new CLEksportException("Nie zaimplementowano metody ZwrocDlugiNumer");
        }

        /// <summary>
        /// Subclasses can override this to create their own position type. The base version passes
        /// all four values straight to the CLEksportDokumentPozycja constructor.
        /// </summary>
        public virtual CLEksportDokumentPozycja NowaPozycja(decimal cena, decimal ilosc, string stawka, decimal kurs)
        {
            return new CLEksportDokumentPozycja(cena, ilosc, stawka, kurs);
        }

        /// <summary>
        /// Throws CLEksportException naming the document number when TerminPlatnosci has no value;
        /// otherwise it returns without doing anything.
        /// </summary>
        protected void sprawdzTerminPlatnosci()
        {
            if (!TerminPlatnosci.HasValue) throw new CLEksportException(string.Format("Termin płatności dla faktury {0} nie jest ustawiony", Numer));
        }
    }
}
