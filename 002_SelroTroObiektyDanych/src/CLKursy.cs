/*
 * Keeps exchange-rate tables in storage through ZWSlowniki and fills them from the NBP
 * average-rate files. PobierzKursyNBP reads the directory listing, finds the file for a given day
 * and loads its XML into a DataSet. ZapiszKursyNbp then creates a table of kind 'K', in which
 * every known currency first gets rate 1, and overwrites each currency present in the file with
 * its rate per single unit. A failed rate write deletes the whole table.
 */
using System;
using System.IO;
using System.Net;
using System.Data;
using System.Xml;
using SelroTro.Zwrotnica;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    public class CLKursy
    {
        private ZWSlowniki zwSl = new ZWSlowniki();

        // Funkcja tworzy nową tabelę kursów oraz walut do niej przypisanych
        public int ZapiszEdytujTabeleKursow( char rodzaj, string numerTabeli, DateTime dataObowiazywania, DateTime dataPublikacji )
        {
            // Each currency from Waluty.ZwrocNazwyWalut gets rate 1. The first failed write
            // deletes the new table, stops the loop and makes the method return -1.
            int idTab = zwSl.ZapiszEdytujTabeleKursow( rodzaj, numerTabeli, dataObowiazywania, dataPublikacji );
            foreach ( int idWaluty in Waluty.ZwrocNazwyWalut().Keys )
            {
                if ( !EdytujKurs( idTab, idWaluty, 1M ) )
                {
                    UsunTabKursow( idTab );
                    idTab = -1;
                    break;
                }
            }
            return idTab;
        }

        public bool EdytujKurs( int idTabeli, int nrWaluty, decimal kurs )
        {
            bool komunikat = zwSl.EdytujKurs( idTabeli, nrWaluty, kurs );
            return komunikat;
        }

        // Zwraca true w przypadku pomyślnego usunięcia
        public bool UsunTabKursow( int idTab )
        {
            bool komunikat = zwSl.UsunTabKursow( idTab );
            return komunikat;
        }

        /// <summary>
        /// Wyszukuje w wykazie plików NBP tabelę kursów średnich z podanego dnia i zwraca ją jako DataSet. Jeżeli tabeli z tego dnia nie ma, zwraca pusty DataSet.
        /// </summary>
        /// <param name="data">Nie ma znaczenia jaka godzina - zostanie będzie przycięta</param>
        public DataSet PobierzKursyNBP( DateTime data )
        {
            WebClient wc = new WebClient();
            string url = CLOgolne.AdresKursowNBP;
            Stream sr = wc.OpenRead( url + "dir_A.txt" );
            StreamReader reader = new StreamReader( sr );
            string NazwaPliku;
            string plik;
            DataSet ds;

            // Builds the yyMMdd fragment searched for in the listing: the last two digits of the
            // year, then month and day padded to two digits. So month 3 gives "03" and day 14
            // stays "14".
            NazwaPliku = String.Concat( data.Year.ToString().Substring( 2 ), data.Month.ToString().Length != 1 ? data.Month.ToString() : "0" + data.Month.ToString(), data.Day.ToString().Length != 1 ? data.Day.ToString() : "0" + data.Day.ToString() );

            plik = String.Empty;
            while ( !reader.EndOfStream )
            {
                string linia = reader.ReadLine();
                // Only lines that start with lowercase 'a' and contain the fragment qualify. The
                // first such line is taken as the file name, without its extension.
                if ( linia.IndexOf( NazwaPliku ) != -1 && linia[ 0 ] == 'a' )
                {
                    plik = linia;
                    break;
                }
            }
            reader.Close();
            sr.Close();

            ds = new DataSet();
            // When no line matched, the empty DataSet is returned and no second request is made.
            if ( plik == String.Empty )
                return ds;

            sr = wc.OpenRead( url + plik + ".xml" );
            reader = new StreamReader( sr );
            XmlReaderSettings ustawienia = new XmlReaderSettings();
            // DTDs are ignored and no resolver is set, so the reader fetches no external resources
            // while parsing the rate file.
            ustawienia.DtdProcessing = DtdProcessing.Ignore;
            ustawienia.XmlResolver = null;
            ds.ReadXml( XmlReader.Create( reader, ustawienia ) );
            sr.Close();
            return ds;
        }

        public void ZapiszKursyNbp( DataSet ds )
        {
            string numerTabeli = ds.Tables[ "tabela_kursow" ].Rows[ 0 ][ "numer_tabeli" ].ToString();
            DateTime data = DateTime.Parse( ds.Tables[ 0 ].Rows[ 0 ][ "data_notowania" ].ToString() );
            // The publication and validity dates are both set to the quotation date read from the
            // first row of the first table.
            int idTab = ZapiszEdytujTabeleKursow( 'K', numerTabeli, data, data );
            if ( idTab == -1 )
                return;

            foreach ( int idWaluty in Waluty.ZwrocNazwyWalut().Keys )
            {
                // Single quotes in the currency code are doubled, as DataTable.Select filter
                // syntax needs inside a quoted literal. Currencies absent from the file keep the
                // rate 1 written when the table was created.
                DataRow[] dr = ds.Tables[ "pozycja" ].Select( "kod_waluty = '" + Waluty.ZwrocNazwyWalut()[ idWaluty ].Replace( "'", "''" ) + "'" );
                if ( dr.Length == 0 )
                    continue;
                decimal kurs = dr[ 0 ][ "kurs_sredni" ].ToDecimal();
                decimal licznik = dr[ 0 ][ "przelicznik" ].ToDecimal();
                // Stores the rate per single unit: a kurs_sredni of 4.5 with przelicznik 100 gives
                // 0.045.
                if ( !EdytujKurs( idTab, idWaluty, kurs / licznik ) )
                {
                    UsunTabKursow( idTab );
                    break;
                }
            }
        }
    }
}
