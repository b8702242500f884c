/*
 * Checks the product licence. The constructor reads an RSA key in XML form from Key.txt next to
 * the executable, takes the encrypted product key from CLOgolne.KluczProduktu and gets the current
 * date from ZWInne. WeryfikujLicencje decrypts the product key with that RSA key, then reads the
 * station limit, the expiry date and two flags that can clear blocking switches in CLOgolne.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;
using SelroTro.Zwrotnica;
using SelroTro.Ogolne;
using System.Text;
using System.Data;

namespace SelroTro.ObiektyDanych
{
    public class CLLicencja
    {
        ZWInne inne;
        private RSACryptoServiceProvider RSA;
        private string licencja;
        private string Klucz;
        int maxStanowisk = 0;
        int licznik = 0;
        DateTime dataa;

        public CLLicencja()
        {
            // Runs outside any try block, so a missing Key.txt makes the constructor throw.
            licencja = ZwrocLicencje();
            inne = new ZWInne();
            Klucz = Ogolne.CLOgolne.KluczProduktu;
            dataa = inne.ZwrocAktualnaDate();
        }

        private string ZwrocLicencje()
        {
            string licencja = string.Empty;
            string p = Path.GetDirectoryName( Application.ExecutablePath );
            using ( StreamReader sw = new StreamReader( p + "/Key.txt" ) )
            {
                licencja = sw.ReadToEnd();
            }
            return licencja;
        }

        public bool WeryfikujLicencje( out int maxIloscStanowisk, out int dniDoKonca )
        {
            try
            {
                using ( RSA = new RSACryptoServiceProvider() )
                {
                    RSA.FromXmlString( licencja );
                    // Exporting with private parameters throws when the XML holds only a public
                    // key, which sends control to the catch block.
                    RSAParameters rsa = RSA.ExportParameters( true );
                    int liczniknowy = Klucz.Length;
                    string klucznowy = OdszyfrujKlucz( Klucz, RSA );
                    bool wynik = OdbierzDatyZDeszyfrowanegoPola( klucznowy, out dniDoKonca );
                    if ( wynik )
                        return true;

                    return false;
                }
            }
            catch
            {
                // Any failure in import, decryption or parsing yields false with zero days left.
                dniDoKonca = 0;
                return false;
            }
            finally
            {
                // Runs on every path, so maxIloscStanowisk is 0 unless parsing reached the station
                // field.
                maxIloscStanowisk = maxStanowisk;
            }
        }

        private string OdszyfrujKlucz( string klucz, RSACryptoServiceProvider RSA )
        {
            UTF8Encoding trans = new UTF8Encoding();
            byte[] bytes = Convert.FromBase64String( klucz );
            // The false argument selects PKCS#1 v1.5 padding instead of OAEP.
            byte[] decrypted = RSA.Decrypt( bytes, false );
            return trans.GetString( decrypted );
        }

        public static byte[] StringToByteArray( string s )
        {
            UTF8Encoding trans = new UTF8Encoding();
            byte[] b;

            b = trans.GetBytes( s );
            return b;
        }

        private bool OdbierzDatyZDeszyfrowanegoPola( string klucz, out int iloscDni )
        {
            // The decrypted text is split on ':'. Field 2 is the station limit and field 3 the
            // expiry date. Fields 4 and 5 equal to "1" switch the corresponding CLOgolne blocks
            // off; this method never switches them back on.
            string[] tab = klucz.Split( ':' );
            DateTime data1 = DateTime.Parse( tab[ 3 ] );

            if ( tab[4] =="1")
            {
                CLOgolne.BlokadaIloscStanowisk = false;
            }
            if ( tab[5] == "1" )
            {
                CLOgolne.BlokadaTerminowa = false;
            }

            maxStanowisk = int.Parse( tab[ 2 ] );

            TimeSpan ts = data1 - dataa;
            // Days truncates toward zero, so 36 hours left gives 1 and 20 hours gives 0.
            iloscDni = ts.Days;
            // The licence counts as valid only while the expiry date is strictly later than the
            // current date.
            if ( data1 > dataa )
                return true;

            return false;
        }
    }
}
