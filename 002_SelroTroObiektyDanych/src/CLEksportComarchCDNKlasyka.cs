/*
 * Exports cash and bank rows for a period to CSV files in the import/export folder. It sets the
 * shared CSVKonfiguracja for comma-separated, quoted output without a header and prepares the
 * working folders. It then fetches the Kasa rows and the Bank rows from a CDNDane built for the
 * date range, writes each in Mazovia encoding, and finally renames both CSVs with a
 * zrd_CDNKlasykaDo prefix. A progress form stays open throughout; a cancel seen after any fetch or
 * write closes it and returns before the rename.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using SelroTro.ObiektyDanych.EksportComarchOptima;
using SelroTro.Ogolne;
using SelroTro.ObiektyDanych.EksportComarchOptima.CDN;
using SelroTro.ObiektyDanych.EksportComarchOptima.v2.wezly;
using SelroTro.ObiektyDanych.EksportComarchOptima.v2.kolekcje;
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych
    {
    /// <summary>
    /// wypelnia listy obiektami wygenerowanymi w EksportComarchOptima.CDN
    /// i w odpowiedni sposob zapisuje je do pliku (csv).
    /// </summary>
    public class CLEksportComarchCDNKlasyka
		{
		#region Pola
		private DateTime DataOD;
		private DateTime DataDO;
		private FmProgress fmProgress;
		private CDNDane comarchCDN;
		private readonly CLKomunikaty Komunikaty = new CLKomunikaty();
		#endregion

		private bool platnosciZDokumentow;
		private CDNKlasykaXXXXDoKhKasa_Pozycje cdnklasykaDoKhKasa_Pozycjes = new CDNKlasykaXXXXDoKhKasa_Pozycje();
		private CDNKlasykaXXXXDoKhBank_Pozycje cdnklasykaDoKhBank_Pozycjes = new CDNKlasykaXXXXDoKhBank_Pozycje();


        /// <summary>
        /// wypelnia listy obiektami wygenerowanymi w EksportComarchOptima.CDN
        /// i w odpowiedni sposob zapisuje je do pliku (csv).
        /// </summary>
        /// <param name="dataOd">poczatek okresu</param>
        /// <param name="dataDo">koniec okresu</param>
        /// <param name="platnosciZDokumentow">czy platnosci z dokumentow</param>
		public void EksportKlasyka(DateTime dataOd, DateTime dataDo, bool platnosciZDokumentow)
		{
			// These CSVKonfiguracja settings are static and shared with the Optima export, which
			// sets ';' instead, so they stay in force until the next export overwrites them.
			CSVKonfiguracja.Separator = ',';
			CSVKonfiguracja.Ogranicznik = '"';
			CSVKonfiguracja.NumeryczneJakoTekst = false;
			CSVKonfiguracja.NiedozwoloneZnaki = new[] { ';', '"', ',' };
			CSVKonfiguracja.CzyNaglowek = false;
			this.platnosciZDokumentow = platnosciZDokumentow;
            // The decimal separator (a point, as ',' separates the fields) is swapped globally here;
            // every return path below must call PrzywrocSeparatorDziesietny or later exports keep
            // the changed separator.
            CSVKonfiguracja.ZmienSeparatorDziesietny(".");

			// The period is fixed when CDNDane is built, and both fetches below read from this
			// instance.
			comarchCDN = new CDNDane(dataOd, dataDo);

			fmProgress = new FmProgress(Komunikaty.ZwrocTekst(1827), 100, 1);
			fmProgress.Pokaz();

			// The form is shown before the folders are prepared, so the cancel check right after
			// also covers this step, which moves the form four steps.
			OczyscFormularz();

			if (fmProgress.Anuluj)
				{
				fmProgress.Zamknij();
				CSVKonfiguracja.PrzywrocSeparatorDziesietny();
				return;
				}

			DataOD = dataOd;
			DataDO = dataDo;

			// One encoder instance serves both CSV writes.
			var encMazovia = new MazoviaEncoding790();

			#region export old for modern
			// Rows are kept in fields that live as long as the object, so they are started fresh
			// on each call.
			cdnklasykaDoKhKasa_Pozycjes = new CDNKlasykaXXXXDoKhKasa_Pozycje();
			cdnklasykaDoKhKasa_Pozycjes.AddRange(comarchCDN.ZwrocCDNKlasykaDoKhKasa(fmProgress));
			if (fmProgress.Anuluj)
				{
				fmProgress.Zamknij();
				CSVKonfiguracja.PrzywrocSeparatorDziesietny();
				return;
				}
			// Runs only after the cancel check, so a fetch that is cancelled writes nothing for
			// Kasa.
			cdnklasykaDoKhKasa_Pozycjes.ZapiszCSVWybraneProp(encMazovia);

			if (fmProgress.Anuluj)
				{
				fmProgress.Zamknij();
				CSVKonfiguracja.PrzywrocSeparatorDziesietny();
				return;
				}

			cdnklasykaDoKhBank_Pozycjes = new CDNKlasykaXXXXDoKhBank_Pozycje();
			cdnklasykaDoKhBank_Pozycjes.AddRange(comarchCDN.ZwrocCDNKlasykaDoKhBank(fmProgress));
			if (fmProgress.Anuluj)
				{
				fmProgress.Zamknij();
				CSVKonfiguracja.PrzywrocSeparatorDziesietny();
				return;
				}
			cdnklasykaDoKhBank_Pozycjes.ZapiszCSVWybraneProp(encMazovia);

			if (fmProgress.Anuluj)
				{
				fmProgress.Zamknij();
				CSVKonfiguracja.PrzywrocSeparatorDziesietny();
				return;
				}
			#endregion export old for modern
			// Restored before the file work, so an exception from a delete or move below cannot
			// leave the point separator in place.
			CSVKonfiguracja.PrzywrocSeparatorDziesietny();

			#region pliki

			// Output from an earlier run is removed first because File.Move throws when the
			// destination already exists.
			if (File.Exists(CLOgolne.SciezkaImportEksport + "zrd_CDNKlasykaDoKhKasa_Pozycja.csv"))
				File.Delete(CLOgolne.SciezkaImportEksport + "zrd_CDNKlasykaDoKhKasa_Pozycja.csv");
			if (File.Exists(CLOgolne.SciezkaImportEksport + "zrd_CDNKlasykaDoKhBank_Pozycja.csv"))
				File.Delete(CLOgolne.SciezkaImportEksport + "zrd_CDNKlasykaDoKhBank_Pozycja.csv");

			// The sources are the names the CSV writes above are expected to produce; if one is
			// absent File.Move throws FileNotFoundException and Zamknij below is not reached.
			File.Move(CLOgolne.SciezkaImportEksport + "CDNKhKasa_Pozycja.csv", CLOgolne.SciezkaImportEksport + "zrd_CDNKlasykaDoKhKasa_Pozycja.csv");
			File.Move(CLOgolne.SciezkaImportEksport + "CDNKhBank_Pozycja.csv", CLOgolne.SciezkaImportEksport + "zrd_CDNKlasykaDoKhBank_Pozycja.csv");

			fmProgress.Zamknij();
			#endregion pliki
				
			}


        /// <summary>
        /// tworzy katalogi i kasuje pliki
        /// </summary>
        private void OczyscFormularz()
            {
            // Paths are built by plain concatenation, so SciezkaImportEksport must end with a
            // directory separator; only files directly inside v2 and v2wzorcowe are deleted, and
            // their subfolders stay.
            string sciezka = CLOgolne.SciezkaImportEksport;

			if (!Directory.Exists(sciezka + @"XLS"))
				Directory.CreateDirectory(sciezka + @"XLS");

			fmProgress.Krok();
			if (!Directory.Exists(sciezka + @"v1"))
				Directory.CreateDirectory(sciezka + @"v1");

			fmProgress.Krok();
			if (!Directory.Exists(sciezka + @"v2"))
				{
				Directory.CreateDirectory(sciezka + @"v2");
				}
			else
				{
				string[] filePaths = Directory.GetFiles(sciezka + @"v2");
				foreach (string filePath in filePaths)
					File.Delete(filePath);
				}

			fmProgress.Krok();
			if (!Directory.Exists(sciezka + @"v2wzorcowe"))
				{
				Directory.CreateDirectory(sciezka + @"v2wzorcowe");
				}
			else
				{
				string[] filePaths = Directory.GetFiles(sciezka + @"v2wzorcowe");
				foreach (string filePath in filePaths)
					File.Delete(filePath);
				}
			fmProgress.Krok();
            }

		private bool SprawdźAnulowanie(FmProgressDuzy p)
			{
			if (p.Anuluj)
				{
				OczyscFormularz();
				p.Zamknij();
				return true;
				}

			return false;
			}
        }
    }
