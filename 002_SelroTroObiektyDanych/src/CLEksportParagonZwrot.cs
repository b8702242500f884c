/*
 * Exports cash-receipt returns as one summary document per issue day. ScalParagony must run for
 * each return before its lines are requested: it files the first return of a day in a static
 * dictionary and adds later returns' net, VAT and positions into it. The header and position
 * methods read that merged document and emit output only on the first call per day. This state
 * lives in static fields, so it is shared by all instances in the process.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Collections.Generic;

namespace SelroTro.ObiektyDanych
{
    public class CLEksportParagonZwrot : CLEksportDokument
    {
        public CLEksportParagonZwrot()
        {
            _rodzaj = "PARAGON_ZW";
            // Receipts are in PLN at rate 1, as their header says.
            Kurs = 1m;
        }

        // Paragony skanuje się do dokumentu ogólnego (dzień - sprzedaż indywidualna ).
        // Liczba tych paragonów może być duża więc zmniejszam ilość dokumentów dodając je do jednego dokumentu.
        private static Dictionary<string, CLEksportParagonZwrot> dctDokumenty = new Dictionary<string, CLEksportParagonZwrot>();
        /// <summary>
        /// Day numbers whose header has already been emitted.
        /// </summary>
        private static Dictionary<string, bool> dctDodane = new Dictionary<string, bool>();
        /// <summary>
        /// Day numbers whose merged positions have already been emitted.
        /// </summary>
        private static Dictionary<string, bool> dctPozycjeDodane = new Dictionary<string, bool>();

        public override string ZwrocNumer()
        {
            // The key is "O_ZWROT_" plus the issue date as yyyyMMdd. Both accepted markers give
            // the same result, so every return issued on one day maps to one key. A number without
            // a marker throws.
            string numer = "O_ZWROT_";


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

        public void ScalParagony()
        {
            string numer = ZwrocNumer();
            // The first return of a day is stored by reference, so later merges change that
            // instance's totals and position list. Without this entry, the header and position
            // methods throw KeyNotFoundException.
            if (!dctDokumenty.ContainsKey(numer))
            {
                dctDokumenty.Add(numer, this);
                return;
            }

            dctDokumenty[numer].NettoPLN += NettoPLN;
            dctDokumenty[numer].Vat += Vat;
            dctDokumenty[numer].Pozycje.AddRange(Pozycje);
        }

        public override string ZwrocLinieNaglowka()
        {
            string numer = ZwrocNumer();
            int id_kontrahenta = 0; // Sprzedaż indywidualna
            string linia = string.Empty;

            if (!dctDodane.ContainsKey(numer))
            {
                // The totals come from the merged document. The gross sum NettoPLN + Vat fills two
                // columns and the customer id is 0. Later calls for the same day return an empty
                // string.
                linia = String.Format(
                    "RWZ\t{0}\t{1}\t{2}\t{3}\t9\t{4}\t{4}\t0\tPLN\t1\t0\t{5}\t{6}\t1\t0\t" + "\"" + "" + "\"" + "\tGotówka\t{2}\t0",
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
            // Only the first return from the same day yields the full merged list of positions.
            if (dctPozycjeDodane.ContainsKey(numer))
                return new string[0];
            dctPozycjeDodane.Add(numer, true);
            // The day's merged list replaces this return's own positions before the base class
            // builds the lines.
            Pozycje = dctDokumenty[numer].Pozycje;
            return base.zwrocLiniePozycji();
        }

        public override CLEksportDokument Clone()
        {
            return new CLEksportParagonZwrot();
        }
    }
}
