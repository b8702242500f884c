/*
 * Keeps configuration in three places: key/value rows in a local XML file read and rewritten
 * through a DataSet, global settings through ZWInne, and encrypted local values stored as ordinary
 * rows. Local file access is serialized on one static lock. SprawdzKonfig, run as a startup check,
 * copies a backup of the file into tmpconf while it has content and restores from that backup when
 * the file is found empty.
 */
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SelroTro.ObiektyDanych
{
    public class CLConfig
    {
        private static string toke = "sffbjkhg/$df/sd";
        /// <summary>
        /// Rebuilt before each encrypt or decrypt call from the fixed prefix and the machine name,
        /// so the same key is derived only on a machine with that name.
        /// </summary>
        private static string tosz = string.Empty;
        private static string PLIK_RESTART_PROGRAMU = "Config.xml";

        private static object semafor = new object();

        protected class Pola
        {
            public const string Klucz = "Klucz";
            public const string Wartosc = "Wartosc";
        }

        protected class Tabele
        {
            public const string DaneKonfigPr = "DaneKonfigPr";
        }

        public CLConfig()
        {
        }

        /// <summary>
        /// Doubles single quotes so the key can sit inside the DataTable.Select literal, e.g.
        /// O'Brien becomes Klucz='O''Brien'; a null key matches an empty one.
        /// </summary>
        private static string FiltrKlucza(string klucz)
        {
            return Pola.Klucz + "='" + (klucz ?? string.Empty).Replace("'", "''") + "'";
        }

        /// <summary>
        /// Creates the file with an empty table schema when it is missing, then reads it, updates
        /// the first row with the key or adds a new one, and rewrites the whole file. Everything
        /// happens inside the lock, so concurrent writers cannot lose each other's rows.
        /// </summary>
        public static void ZapiszKlucz(string klucz, string wartosc)
        {
            DataSet ds = new DataSet();
            lock (semafor)
            {
                if (!File.Exists(PLIK_RESTART_PROGRAMU))
                {
                    DataTable dt = ds.Tables.Add(Tabele.DaneKonfigPr);
                    dt.Columns.Add(Pola.Klucz, typeof(string));
                    dt.Columns.Add(Pola.Wartosc, typeof(string));
                    ds.WriteXml(PLIK_RESTART_PROGRAMU);
                }
                TextReader tr = new StreamReader(PLIK_RESTART_PROGRAMU, Encoding.Default);
                ds.ReadXml(tr);
                DataTable tabela_klucze = ds.Tables[0];
                tr.Close();
                DataRow[] drkonfig = tabela_klucze.Select(FiltrKlucza(klucz));
                if (drkonfig.Length == 0)
                {
                    DataRow row = tabela_klucze.NewRow();
                    row[Pola.Klucz] = klucz;
                    row[Pola.Wartosc] = wartosc;
                    tabela_klucze.Rows.Add(row);
                }
                else
                {
                    DataRow row = drkonfig[0];
                    row[Pola.Wartosc] = wartosc;
                }
                if (ds.Tables.Count > 0)
                {
                    ds.AcceptChanges();
                }
                TextWriter tw = new StreamWriter(PLIK_RESTART_PROGRAMU, false, Encoding.Default);
                ds.WriteXml(tw);
                tw.Close();
            }
        }

        /// <summary>
        /// Returns an empty string both for a missing file and for a missing key, so callers cannot
        /// tell those from an empty stored value. The existence check runs before taking the lock.
        /// </summary>
        public static string OdczytajWartosc(string klucz)
        {
            DataSet ds = new DataSet();
            DataTable tabela_konf;
            if (!File.Exists(PLIK_RESTART_PROGRAMU))
            {
                return string.Empty;
            }
            lock (semafor)
            {
                TextReader tr = new StreamReader(PLIK_RESTART_PROGRAMU, Encoding.Default);
                ds.ReadXml(tr);
                tabela_konf = ds.Tables[0];
                tr.Close();
                DataRow[] drkonfig = tabela_konf.Select(FiltrKlucza(klucz));
                if (drkonfig.Length == 0)
                {
                    return string.Empty;
                }
                return drkonfig[0][Pola.Wartosc].ToString();
            }
        }

        /// <summary>
        /// With the date flag the value is first normalized to yyyy-MM-dd, the pattern the date
        /// overload of OdczytajWartoscGlobal parses.
        /// </summary>
        public static void ZapiszWartoscGlobal(string pole, string wartosc, bool data)
        {
            if (data)
            {
                DateTime dt = wartosc.ToDateTime();
                wartosc = string.Format("{0:yyyy-MM-dd}", dt);
            }
            ZWInne gi = new ZWInne();
            gi.ZapiszWartoscUstawienia(pole, wartosc);
        }

        public static string OdczytajWartoscGlobal(string pole)
        {
            ZWInne gi = new ZWInne();
            string pole_odczyt = gi.OdczytajWartoscUstawienia(pole);
            return pole_odczyt;
        }

        /// <summary>
        /// Clones the installed UI culture's date format and sets its short pattern to yyyy-MM-dd
        /// before parsing. An empty setting gives DateTime.MinValue.
        /// </summary>
        public static DateTime OdczytajWartoscGlobal(string pole, bool data)
        {
            System.Globalization.DateTimeFormatInfo dateFormat = null;
            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InstalledUICulture;
            dateFormat = (System.Globalization.DateTimeFormatInfo)ci.DateTimeFormat.Clone();
            dateFormat.ShortDatePattern = "yyyy-MM-dd";

            ZWInne gi = new ZWInne();
            string pole_odczyt = gi.OdczytajWartoscUstawienia(pole);
            if (pole_odczyt.IsNotEmpty())
            {
                DateTime dt = Convert.ToDateTime(pole_odczyt, dateFormat);
                return dt;
            }
            else
            {
                return DateTime.MinValue;
            }
        }

        public static void ZapiszWartoscNiejawna(string pole, string wartosc)
        {
            tosz = toke + System.Environment.MachineName;
            string value = HSzyfr.EncryptString(wartosc, tosz);
            ZapiszKlucz(pole, value);
        }

        /// <summary>
        /// An empty stored value comes back empty without a decryption attempt.
        /// </summary>
        public static string OdczytajWartoscNiejawna(string pole)
        {
            string value = OdczytajWartosc(pole);
            tosz = toke + System.Environment.MachineName;
            string pole_odczyt = value == string.Empty ? string.Empty : HSzyfr.DecryptString(value, tosz);
            return pole_odczyt;
        }

        /// <summary>
        /// Reads a single character: an empty file gives -1 and triggers the repair, any content
        /// triggers a fresh backup. All exceptions, such as a missing file, are swallowed.
        /// </summary>
        public static void SprawdzKonfig()
        {
            try
            {
                TextReader tr = new StreamReader(PLIK_RESTART_PROGRAMU, Encoding.Default);
                int w = tr.Read();
                tr.Close();

                if (w <= 0)
                {
                    NaprawPlikKonfiguracji();
                }
                else
                {
                    SprawdzKopiowaniePlikow();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the configuration file and two companion files into tmpconf, overwriting older
        /// copies; the first failing copy stops the rest and its message is appended to error.log.
        /// </summary>
        private static void SprawdzKopiowaniePlikow()
        {
            try
            {
                if (!Directory.Exists("tmpconf"))
                {
                    Directory.CreateDirectory("tmpconf");
                }
                File.Copy(PLIK_RESTART_PROGRAMU, "tmpconf\\restart.xml", true);
                File.Copy("SelroTro.exe.elmah", "tmpconf\\SelroTro.exe.elmah", true);
                File.Copy("Config.xml.new", "tmpconf\\Config.xml.new", true);
            }
            catch (System.Exception e)
            {
                TextWriter tw;
                tw = new StreamWriter("error.log", true);
                tw.WriteLine(DateTime.Now + " - SprawdzKopiowaniePlikow: " + e.Message);
                tw.Close();
            }
        }
        /// <summary>
        /// Moves the broken file aside with a .bak suffix and puts the last backup in its place;
        /// failures are logged to error.log.
        /// </summary>
        private static void NaprawPlikKonfiguracji()
        {
            try
            {
                File.Move(PLIK_RESTART_PROGRAMU, PLIK_RESTART_PROGRAMU + ".bak");
                File.Copy("tmpconf\\restart.xml", PLIK_RESTART_PROGRAMU, true);
            }
            catch (System.Exception e)
            {
                TextWriter tw;
                tw = new StreamWriter("error.log", true);
                tw.WriteLine(DateTime.Now + " - NaprawPlikKonfiguracji: " + e.Message);
                tw.Close();
            }
        }

    }
}
