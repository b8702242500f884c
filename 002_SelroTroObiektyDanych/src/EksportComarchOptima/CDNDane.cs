/*
 * Builds bank and cash-desk rows for the CSV lists from the data access classes ZWKasa and
 * ZWImportEksport, limited to the date range given to the constructor. The cash-desk method
 * queries each distinct desk id taken from all branches. The bank method reads one payment table
 * and keeps only rows whose payment type passes a filter. Both methods turn dates into day counts
 * from entDate, cut text with Przytnij, and report through an FmProgress whose range is set before
 * Krok is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using SelroTro.Ogolne;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using SelroTro.ObiektyDanych.EksportComarchOptima.CDN;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych.EksportComarchOptima {
    public class CDNDane {
        readonly DateTime _dataOd;
        readonly DateTime _dataDo;
        /// <summary>
        /// Supplies the numbered message texts shown in the progress window.
        /// </summary>
        private readonly CLKomunikaty _klKom = new CLKomunikaty();
        /// <summary>
        /// Payment methods are loaded once, when the object is built, and are used to filter bank
        /// rows.
        /// </summary>
        private readonly Dictionary<int, CLSposobPlatnosci> _sPlatnosci = SposobPlatnosci.ZwrocSposobPlatnosci();

        /// <summary>
        /// The cash-desk query starts one day before dataOd, while the bank query uses the range as
        /// given.
        /// </summary>
        public CDNDane(DateTime dataOd, DateTime dataDo) {
            _dataOd = dataOd;
            _dataDo = dataDo;
        }

        //Kasa
        public IEnumerable<CDNKlasykaXXXXDoKH_Pozycja> ZwrocCDNKlasykaDoKhKasa(FmProgress progress) {
            // DATA is the whole number of days from this base date, so the base must stay the same
            // in both methods.
            DateTime entDate = new DateTime(1800, 12, 28);

            List<CDNKlasykaXXXXDoKH_Pozycja> ksl = new List<CDNKlasykaXXXXDoKH_Pozycja>();
            // Matches a leading run of whitespace, single or doubled apostrophes, "--" or "%".
            Regex regex = new Regex(@"^((\s|(\'\')|\'|\--|(\%))+)");
            var filie = CLListaFilii.ZwrocWszystkieFilie();
            // Several branches may share a desk id, and Distinct below keeps such a desk from
            // being queried and exported twice.
            var kasy = filie.Select(kvp => kvp.Value.Kasa_id).ToList();
            ZWKasa kasa = new ZWKasa();
           
            foreach (var kasaId in kasy.Distinct()) {
                progress.ZmienTekst(_klKom.ZwrocTekst(1864)+kasaId.ToString());
                DataTable dt = kasa.ZwrocRaportyKasoweEksport(0, kasaId,
                                _dataOd.Subtract(new TimeSpan(1, 0, 0, 0)), _dataDo);
                // The range is reset for each desk, so the progress bar restarts for each of them.
                progress.UstawZakres(dt.Rows.Count);
                progress.ZmienTekst(_klKom.ZwrocTekst(1865) + kasaId.ToString());
                foreach (DataRow dataRow in dt.Rows)
                {
                    CDNKlasykaXXXXDoKH_Pozycja cp = new CDNKlasykaXXXXDoKH_Pozycja();
                    cp.FLAGA = 1;
                    // TimeSpan.Days drops the time of day. A DataKarta falling 3 days and 12 hours
                    // after entDate gives 3.
                    cp.DATA = (dataRow[@"DataKarta"].ToDateTime() - entDate).Days;
                    cp.KWOTA = dataRow[@"tk_Gotowka"].ToDecimal();
                    cp.KWOTAWAL = dataRow[@"tk_Gotowka"].ToDecimal();
                    cp.WALUTA = "PLN";
                    cp.NRDOK = Przytnij(dataRow[@"Opis"].ToString(), 30);
                    cp.FPPUSER = Przytnij(dataRow[@"UzytkDod"].ToString(), 4);
                    cp.FPPIDBAZY = 0;
                    cp.FPPID = dataRow[@"tk_s_id"].ToInt();
                    cp.FPPLP = (short)dataRow[@"tk_u_id"].ToInt();
                    // String.CompareTo uses a culture-aware, case-sensitive comparison, so only
                    // "w" gives 3. "W" or an empty value gives 4.
                    cp.TYP = (short) (dataRow[@"tk_Rodzaj"].ToString().CompareTo("w")==0 ? (short) 3 : (short) 4);
                    cp.D1 = "    0";
                    // The report's number: its first run of digits. Int32.Parse throws if there is
                    // none, and one such row aborts the whole export.
                    cp.D2 = Int32.Parse(Regex.Match(dataRow[@"NrRaportu"].ToString(), @"\d+").Value);
                    // Only a leading run is removed. "  --RK/12" becomes "RK/12", which is then
                    // cut to 10 characters.
                    cp.D3 = Przytnij(regex.Replace(dataRow[@"NrRaportu"].ToString(), String.Empty, 1),10);
                    cp.BANKID = Przytnij("DEFBANK" + kasaId.ToString(), 5);
                    // The value is cut to 8 characters before it is upper-cased.
                    cp.KON = Przytnij(dataRow["NrKontrahenta"].ToString(), 8).ToUpper();
                    cp.KNAZWA = Przytnij(dataRow["NazwaKontrahenta"].ToString(), 40);
                    cp.OPIS = Przytnij(dataRow["Opis"].ToString(), 40);
                    ksl.Add(cp);
                    progress.Krok();
                    // A cancel here only changes the progress text. The loops go on and the full
                    // list is returned.
                    if (progress.Anuluj) {
                        progress.ZmienTekst(_klKom.ZwrocTekst(1845)+@"... "+_klKom.ZwrocTekst(1846));
                    }
                }
            }

            return ksl;
        }

        /// <summary>
        /// Eksport dla preliminary KH BANK mozliwa wielkosc znaczacych elementow: X.BANKID=5, X.D3=10, X.KON=8, X.FPPUSER=4, X.NRDOK=30
        /// </summary>
        /// <param name="progress"></param>
        /// <returns></returns>
        public IEnumerable<CDNKlasykaXXXXDoKH_Pozycja> ZwrocCDNKlasykaDoKhBank(FmProgress progress) {
            DateTime entDate = new DateTime(1800, 12, 28);

            List<CDNKlasykaXXXXDoKH_Pozycja> ksl = new List<CDNKlasykaXXXXDoKH_Pozycja>();
            Regex regex = new Regex(@"^((\s|(\'\')|\'|\--|(\%))+)");

            var filie = CLListaFilii.ZwrocWszystkieFilie();
            var kasy = filie.Select(kvp => kvp.Value.Kasa_id).ToList();
            ZWImportEksport eksport = new ZWImportEksport();
            progress.ZmienTekst(_klKom.ZwrocTekst(1866));
            // The payment table holds every payment type. Filtering happens row by row below.
            DataTable dt = eksport.ZwrocSplatyZaOkres(_dataOd,_dataDo);
            progress.UstawZakres(dt.Rows.Count);
            // Keeps the keys of payment methods with 'N' in both AktualizacjaKasy and Gotowka.
            var dozwolonePlatnosci = _sPlatnosci.Where(kvp => kvp.Value.AktualizacjaKasy == 'N' && kvp.Value.Gotowka == 'N').Select(kvp => kvp.Key).ToList();
            foreach (DataRow dataRow in dt.Rows)
            {
                int tsId = 0;
                // If ts_typ does not parse, TryParse leaves tsId at 0, so the row is kept only if
                // 0 is one of the allowed keys.
                int.TryParse(dataRow[@"ts_typ"].ToString(), out tsId);
                bool wlacz = dozwolonePlatnosci.Contains(tsId);
                if(wlacz) {
                    CDNKlasykaXXXXDoKH_Pozycja cp = new CDNKlasykaXXXXDoKH_Pozycja();
                    cp.FLAGA = 1;
                    cp.DATA = (dataRow["ts_DataRozl"].ToDateTime() - entDate).Days;
                    cp.KWOTA = dataRow["ts_KwotaZaplata"].ToDecimal();
                    cp.KWOTAWAL = dataRow["tk_Gotowka"].ToDecimal();
                    cp.WALUTA = dataRow[@"ts_WalutaNazwaSkroc"].ToString();
                    cp.NRDOK = Przytnij(dataRow["ts_NrDok"].ToString(), 30);
                    cp.FPPUSER = Przytnij(dataRow["ts_UzytkDod"].ToString(), 4);
                    cp.FPPIDBAZY = 0;
                    cp.FPPID = dataRow["ts_id"].ToInt();
                    cp.FPPLP = 0;
                    // The check is an exact, case-sensitive match, so only "W" gives 6. OPIS then
                    // takes ts_opisPlatnosci for 6 and ts_NrDok for 5.
                    cp.TYP = (short)(dataRow["ts_TyR"].ToString() == "W" ? (short)6 : (short)5);
                    cp.D1 = "    0";
                    cp.D2 = dataRow["ts_DataRozl"].ToDateTime().DayOfYear;
                    // The leading char joins the string concatenation. Year Y and station 3 give
                    // "-Y-3".
                    cp.D3 = '-' + dataRow["ts_DataRozl"].ToDateTime().Year.ToString() + '-' + dataRow["ts_NumerStanowiska"].ToString();
                    cp.BANKID = "DEFBANK";
                    cp.KON = Przytnij(dataRow["KSH_Symbol"].ToString(), 8).ToUpper();
                    cp.KNAZWA = Przytnij(dataRow["KSH_Nazwa"].ToString(), 40);
                    cp.OPIS = Przytnij(cp.TYP == 6 ? dataRow["ts_opisPlatnosci"].ToString() : dataRow["ts_NrDok"].ToString(), 40);
                    ksl.Add(cp);
                }
                // Krok also runs for rows that are filtered out, so the step count matches the
                // range of dt.Rows.Count.
                progress.Krok();
                if (progress.Anuluj) {
                    progress.ZmienTekst(_klKom.ZwrocTekst(1845) + @"... " + _klKom.ZwrocTekst(1846));
                }
            }

            return ksl;
        }

        /// <summary>
        /// Returns the first dlugosc characters, or the whole text if it is shorter. A DBNull field
        /// reaches here as "" through ToString and stays "", while a null txt or a negative dlugosc
        /// makes it throw.
        /// </summary>
        private string Przytnij(string txt, int dlugosc) {
            int lenPomoc = dlugosc < txt.Length ? dlugosc : txt.Length;
            string pomoc = txt.Substring(0, lenPomoc);
            return pomoc;
        }
        
    }
}
