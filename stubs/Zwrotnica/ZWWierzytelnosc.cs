// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SelroTro.Zwrotnica
{
    public class ZWWierzytelnosc
    {
        public void AktualizujNadplateKontrahenta(int kontr_id, decimal nadplata, char typ)
        {
            UstawNadplate(kontr_id, nadplata);
        }

        public bool UsunSplate(int splata_id, int wierz_id, decimal wartosc, char splacona_wierz, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow[] wiersze = Splaty.Select("splata_id = " + splata_id + " AND wierz_id = " + wierz_id);
                foreach (DataRow wiersz in wiersze)
                    Splaty.Rows.Remove(wiersz);
                DataRow w = Wierzytelnosc(wierz_id);
                if (w != null && wiersze.Length > 0)
                    w["splacona"] = splacona_wierz.ToString();
                return wiersze.Length > 0;
            }
        }

        /// <summary>
        /// The receivable of the sales document (0: none).
        /// </summary>
        public void ZaladujNumerPrzewozowy(int dok_id, out int nr_rachunku)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow w = Wierzytelnosci.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["doksp_id"] == dok_id);
                nr_rachunku = w == null ? 0 : (int)w["wierz_id"];
            }
        }

        public void ZapiszNadplateKontrahenta(int kontr_id, decimal wartosc)
        {
            UstawNadplate(kontr_id, wartosc);
        }

        /// <summary>
        /// The waybill number on each receivable; false when one of them is unknown (none changed).
        /// </summary>
        public bool ZapiszNumerPrzewozowy(int[] lista_wierz, string numer)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow[] wiersze = lista_wierz.Select(Wierzytelnosc).ToArray();
                if (wiersze.Any(w => w == null))
                    return false;
                foreach (DataRow w in wiersze)
                    w["nr_przewozowy"] = numer;
                return true;
            }
        }

        public bool ZapiszSplate(int wierz_id, decimal wartosc, decimal wartosc_pln, DateTime data_splaty, bool splata_calkowita, char import, int uzyt_id, int nr_sposobu_platnosci = 0)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow w = Wierzytelnosc(wierz_id);
                if (w == null)
                    return false;
                Splaty.Rows.Add(MagazynDanych.NastepnyId(Splaty.TableName), wierz_id, data_splaty, wartosc, wartosc_pln, import, uzyt_id, splata_calkowita ? 'T' : 'N', nr_sposobu_platnosci);
                if (splata_calkowita)
                    w["splacona"] = "T";
                return true;
            }
        }

        public DataTable ZwrocListeSplatWierzytelnosci(int wierz_id)
        {
            return MagazynDanych.Wybierz(Splaty, w => (int)w["wierz_id"] == wierz_id);
        }

        public DataTable ZwrocListeSplatWierzytelnosciCala(int[] lista_wierz_id)
        {
            return MagazynDanych.Wybierz(Splaty, w => Array.IndexOf(lista_wierz_id, (int)w["wierz_id"]) >= 0);
        }

        public decimal ZwrocNadplateKontrahenta(int kontr_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow[] wiersze = Nadplaty.Select("kontr_id = " + kontr_id);
                return wiersze.Length == 0 ? 0m : (decimal)wiersze[0]["wartosc"];
            }
        }

        /// <summary>
        /// A page of receivables, "|"-joined as CLRozliczenia(string[]) reads them (fields 0-24;
        /// paid 'T', partly paid 'C', else 'N'). Filters: customer (>0),
        /// paid T/N, overdue, branches (none: all), partly paid, payment method (>0), number
        /// containing filtr. Sorted by the column pole_sort (descending when dol_gora); the page
        /// holds ile rows after the receivable dok_id (0: from the start), or the last ile rows.
        /// </summary>
        public string[] ZwrocWierzytelnosciStrona(int dok_id, string pole_sort, string wart_sort, bool dol_gora, char typ, int ile, int kontr_id, char splacona, bool przeterminowane, int[] filia_id, bool splacone_czesciowe, int sposob_plat, bool ostatnia, string filtr)
        {
            lock (MagazynDanych.Blokada)
            {
                Func<DataRow, decimal> splacono = w => Splaty.Rows.Cast<DataRow>().Where(s => (int)s["wierz_id"] == (int)w["wierz_id"]).Sum(s => (decimal)s["WartoscPLN"]);
                IEnumerable<DataRow> wiersze = Wierzytelnosci.Rows.Cast<DataRow>().Where(w =>
                    (kontr_id <= 0 || (int)w["kontr_id"] == kontr_id)
                    && (splacona != 'T' && splacona != 'N' || (string)w["splacona"] == splacona.ToString())
                    && (!przeterminowane || (string)w["splacona"] != "T" && (DateTime)w["termin"] < DateTime.Today)
                    && (filia_id == null || filia_id.Length == 0 || filia_id.Contains((int)w["filia_id"]))
                    && (!splacone_czesciowe || (string)w["splacona"] != "T" && splacono(w) != 0m)
                    && (sposob_plat <= 0 || (int)w["sposob_plat"] == sposob_plat)
                    && (string.IsNullOrEmpty(filtr) || ((string)w["numer"]).Contains(filtr)));
                string kolumna = Wierzytelnosci.Columns.Contains(pole_sort ?? string.Empty) ? pole_sort : "wierz_id";
                List<DataRow> lista = (dol_gora ? wiersze.OrderByDescending(w => w[kolumna]) : wiersze.OrderBy(w => w[kolumna])).ToList();
                int od = ostatnia ? Math.Max(0, lista.Count - ile) : lista.FindIndex(w => (int)w["wierz_id"] == dok_id) + 1;
                return lista.Skip(od).Take(ile).Select(w =>
                {
                    DataRow k = ZWKontrahent.Kontrahent((int)w["kontr_id"]);
                    DataRow[] splaty = Splaty.Select("wierz_id = " + w["wierz_id"], "dataSplaty");
                    decimal wplacono = splaty.Sum(r => (decimal)r["Wartosc"]);
                    string stan = (string)w["splacona"] == "T" ? "T" : splaty.Length > 0 ? "C" : "N";
                    return string.Join("|", w["wierz_id"], w["doksp_id"], w["numer"], w["termin"], stan, "N", w["typ"], splaty.Length == 0 ? string.Empty : splaty.Last()["dataSplaty"],
                        w["data_wyst"], string.Empty, string.Empty, Liczba(w["wartosc"]), Liczba(w["wartosc_wal"]), k?["SKROT"], k?["KONTO_FK"], k?["NIP"], Liczba(wplacono),
                        w["kontr_id"], string.Empty, w["rodzaj_dok"], w["filia_id"], string.Empty, Liczba(splacono(w)), w["nr_przewozowy"], w["sposob_plat"]);
                }).ToArray();
            }
        }

        /// <summary>
        /// Receivables of issued sales documents, one each (made when the document is issued).
        /// </summary>
        internal static DataTable Wierzytelnosci
        {
            get
            {
                return MagazynDanych.Tabela("wierzytelnosci", "wierz_id:int", "doksp_id:int", "kontr_id:int", "filia_id:int", "numer", "data_wyst:DateTime",
                    "termin:DateTime", "wartosc:decimal", "wartosc_wal:decimal", "sposob_plat:int", "splacona", "nr_przewozowy", "typ", "rodzaj_dok");
            }
        }

        /// <summary>
        /// The receivable ('W') of an issued sales document: its value in the default currency,
        /// net at the rate plus VAT, and in the document's currency.
        /// </summary>
        internal static void DodajWierzytelnosc(DataRow d)
        {
            lock (MagazynDanych.Blokada)
            {
                decimal kurs = (decimal)d["dok_kurs"], netto = (decimal)d["dok_N"], vat = (decimal)d["dok_V"];
                Wierzytelnosci.Rows.Add(MagazynDanych.NastepnyId(Wierzytelnosci.TableName), d["doksp_id"], d["dok_kontrah"], d["dok_filia"], d["dok_nr"],
                    d["dok_dataWyst"], d["termin_platnosci"], Math.Round(netto * kurs, 2) + vat, kurs == 0m ? 0m : Math.Round(netto + vat / kurs, 2),
                    d["sposob_plat_id"], "N", string.Empty, "W", d["dok_rodz"]);
            }
        }

        private static string Liczba(object wartosc)
        {
            return Convert.ToDecimal(wartosc).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        private static DataRow Wierzytelnosc(int wierz_id)
        {
            return Wierzytelnosci.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["wierz_id"] == wierz_id);
        }

        private static DataTable Splaty
        {
            get { return MagazynDanych.Tabela("splaty", "splata_id:int", "wierz_id:int", "dataSplaty:DateTime", "Wartosc:decimal", "WartoscPLN:decimal", "Import:char", "Uzyt_id:int", "Status:char", "sposobPlat:int"); }
        }

        private static DataTable Nadplaty
        {
            get { return MagazynDanych.Tabela("nadplaty_kontrahentow", "kontr_id:int", "wartosc:decimal"); }
        }

        private static void UstawNadplate(int kontr_id, decimal wartosc)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow[] wiersze = Nadplaty.Select("kontr_id = " + kontr_id);
                if (wiersze.Length == 0)
                    Nadplaty.Rows.Add(kontr_id, wartosc);
                else
                    wiersze[0]["wartosc"] = wartosc;
            }
        }

        // Export members (Xpertis settlement import): repayments of receivables.

        /// <summary>
        /// Removes every repayment of the receivable, which is then unpaid; false when it is unknown.
        /// </summary>
        public bool UsunSplatyWierzytelnosciNew(int wierz_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow w = Wierzytelnosc(wierz_id);
                if (w == null)
                    return false;
                MagazynDanych.Usun(Splaty, s => (int)s["wierz_id"] == wierz_id);
                w["splacona"] = "N";
                return true;
            }
        }

        /// <summary>
        /// An imported repayment, stored as ZapiszSplate stores it: 's' saved, 'b' unknown receivable.
        /// </summary>
        public char ZapiszSplateImport(int wierz_id, decimal wartosc, decimal wartosc_pln, DateTime data_splaty, bool splata_calkowita, char import, int uzyt_id)
        {
            return ZapiszSplate(wierz_id, wartosc, wartosc_pln, data_splaty, splata_calkowita, import, uzyt_id) ? 's' : 'b';
        }
    }
}
