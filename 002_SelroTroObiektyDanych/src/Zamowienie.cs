/*
 * Turns a short order-source code into a readable name for display.
 */
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    public class Zamowienie
    {
        public Zamowienie()
        {

        }
        /// <summary>
        /// Zwraca jeżeli kod jest prawidłowy informację o tym skąd pochodzi zamówienie.
        /// </summary>
        public static string ZwrocTekstZrodloZamowienia(string kod)
        {
            // The match is exact and case-sensitive, so "ot" falls through to default. A code that
            // matches no case, such as "XY", comes back unchanged. A null code also reaches
            // default and returns null.
            switch (kod)
            {
                case "LAND_ROVER": 
                    return "Land Rover";
                case "OT": 
                    return "OTOMOTO";
                case "OL": 
                    return "OLX";
                case "ON": 
                    return "ON Motor";
                case "CZ": 
                    return "CzęściSamochodowe.pl";
                case "AL": 
                    return "Allegro";
                case "IG":
                    return "InterGlobe";
                case "KL":
                    return "Kielce.Lublin";
                default:
                    return kod;
            }
        }
    }
}
