using System;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Collections.Generic;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Receipts are merged into one document per day and payment kind. The number depends only on
    /// the issue date and the card flag.
    /// </summary>
    public class CLEksportParagon : CLEksportDokument
    {
        public CLEksportParagon()
        {
            _rodzaj = "PARAGON";
            // Receipts are in PLN at rate 1, as their header says.
            Kurs = 1m;
        }

        // Paragony skanuje się do dokumentu ogólnego (dzień - sprzedaż indywidualna ).
        // Liczba tych paragonów może być duża więc zmniejszam ilość dokumentów dodając je do jednego dokumentu.
        private static Dictionary<string, CLEksportParagon> dctDokumenty = new Dictionary<string, CLEksportParagon>();
        /// <summary>
        /// The dictionaries are static, so merges and already emitted headers and positions persist
        /// across export runs within the process.
        /// </summary>
        private static Dictionary<string, bool> dctDodane = new Dictionary<string, bool>();
        private static Dictionary<string, bool> dctPozycjeDodane = new Dictionary<string, bool>();

        public override string ZwrocNumer()
        {
            string numer;

            if (czyKartaPlatnicza)
            {
                numer = "O_KARTA_";
            }
            else
            {
                numer = "O_";
            }


            // The source number only selects the document kind. None of its text goes into the
            // result.
            var rx1 = new Regex(@"DW_ODPL");
            var rx2 = new Regex(@"(DW_ZWRP|WZ_PARAG)");
            Match m1 = rx1.Match(Numer);
            Match m2 = rx2.Match(Numer);

            if (m1.Success)
            {
                numer += String.Format("{0}",
                    DataWystawienia.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            }
            else if (m2.Success)
            {
                numer += String.Format("{0}", DataWystawienia.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            }
            else
            {
                throw new CLEksportException(String.Format("Niepoprawny format numeru dokumentu {0}", Numer));
            }

            return numer;
        }

        /// <summary>
        /// This must be called on every receipt before the lines are generated. The first receipt
        /// of a number becomes the aggregate, and the later ones add their net, VAT and positions
        /// to it.
        /// </summary>
        public void ScalParagony()
        {
            string numer = ZwrocNumer();
            if (!dctDokumenty.ContainsKey(numer))
            {
                dctDokumenty.Add(numer, this);
                return;
            }

            dctDokumenty[numer].NettoPLN += NettoPLN;
            dctDokumenty[numer].Vat += Vat;
            // The first receipt's own Pozycje list is modified in place.
            dctDokumenty[numer].Pozycje.AddRange(Pozycje);
        }

        public override string ZwrocLinieNaglowka()
        {
            string numer = ZwrocNumer();
            int id_kontrahenta = 0; // Sprzedaż indywidualna
            string linia = string.Empty;

            // Only the first receipt of a number produces a header. Later ones return an empty
            // string, so callers must skip empty lines.
            if (!dctDodane.ContainsKey(numer))
            {
                // The totals come from the aggregate, but the last field uses this receipt's own
                // NettoPLN.
                linia = String.Format(
                    "RW\t{0}\t{1}\t{2}\t{3}\t9\t{4}\t{4}\t0\tPLN\t1\t0\t{5}\t{6}\t1\t0\t{7}\tGotówka\t{2}\t0",
                    numer, dctDokumenty[numer].DataTransakcji.ToString("yyyyMMdd", CultureInfo.InvariantCulture),
                    dctDokumenty[numer].DataWystawienia.ToString("yyyyMMdd", CultureInfo.InvariantCulture), id_kontrahenta,
                    (dctDokumenty[numer].NettoPLN + dctDokumenty[numer].Vat).ToString("#0.00", CultureInfo.InvariantCulture),
                    dctDokumenty[numer].DataWystawienia.ToString("yyyyMMdd", CultureInfo.InvariantCulture),
                    dctDokumenty[numer].SposobPlatnosci, NettoPLN.ToString("#0.00", CultureInfo.InvariantCulture));
                dctDodane.Add(numer, true);
            }
            return linia;
        }

        public override string[] zwrocLiniePozycji()
        {
            string numer = ZwrocNumer();
            // Like the header, only the first call for a number emits the merged positions. Later
            // receipts of the day return no lines.
            if (dctPozycjeDodane.ContainsKey(numer))
            {
                return new string[0];
            }
            dctPozycjeDodane.Add(numer, true);
            Pozycje = dctDokumenty[numer].Pozycje;
            return base.zwrocLiniePozycji();
        }

        public override CLEksportDokument Clone()
        {
            return new CLEksportParagon();
        }
    }
}
