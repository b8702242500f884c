/*
 * Turns the three-element string array returned by a reservation into typed ids and quantities.
 * The constructor rejects a null array or one whose length is not exactly three. It then parses
 * element 0 as the position, element 1 as the reg position and element 2 as the waiting position,
 * each a '|'-separated record. Any failure inside a parser is rethrown as a FormatException that
 * wraps the original error and quotes the offending text.
 */
using System;

namespace SelroTro.Ogolne.Abstractions.Sprzedaz.Results
{
    public class RezerwacjaArtykuluNaMagazynieResult
    {
        public RezerwacjaArtykuluNaMagazynieResult(string[] wynik)
        {
            if (wynik == null)
                throw new ArgumentNullException(nameof(wynik));

            // Example: {"12|3", "40|1.5|77", "0|0"} is accepted, while a two- or four-element
            // array fails here before any parsing starts.
            if (wynik.Length != 3)
                throw new ArgumentException("Expected [wynik to have three elements Pozycja/PozycjaReg/PozycjaOczekujaca, got: [" + string.Join(";", wynik));

            ParsePozycjaData(wynik[0]);
            ParsePozycjaRegData(wynik[1]);
            ParsePozycjaOczekujacaData(wynik[2]);
        }

        public int PozycjaId { get; set; }
        public decimal PozycjaIlosc { get; set; }
        public int PozycjaOczekujacaId { get; set; }
        public decimal PozycjaOczekujacaIlosc { get; set; }
        public int PozycjaRegId { get; set; }
        public int PozycjaRegArtId { get; set; }
        public decimal PozycjaRegIlosc { get; set; }

        /// <summary>
        /// Expects the form id|quantity. Fields after the second are ignored. A missing field
        /// raises IndexOutOfRangeException, and a null element makes Split throw; both are caught
        /// and rewrapped.
        /// </summary>
        private void ParsePozycjaOczekujacaData(string data)
        {
            try
            {
                var subStr = data.Split('|');

                PozycjaOczekujacaId = int.Parse(subStr[0]);
                // decimal.Parse uses the current culture, so the decimal separator in the quantity
                // must match that culture or parsing fails.
                PozycjaOczekujacaIlosc = decimal.Parse(subStr[1]);
            }
            catch (Exception ex)
            {
                throw new FormatException($"Failed to parse Pozycja data, expected [pozOczekujacaId|Quantity], got [{data}]", ex);
            }
        }

        /// <summary>
        /// Expects three fields, id|quantity|articleId. For example, "40|1.5|77" gives PozycjaRegId
        /// 40, PozycjaRegIlosc 1.5 and PozycjaRegArtId 77.
        /// </summary>
        private void ParsePozycjaRegData(string data)
        {
            try
            {
                var subStr = data.Split('|');

                PozycjaRegId = int.Parse(subStr[0]);
                PozycjaRegIlosc = decimal.Parse(subStr[1]);
                PozycjaRegArtId = int.Parse(subStr[2]);
            }
            catch (Exception ex)
            {
                throw new FormatException($"Failed to parse Pozycja data, expected [pozRegId|Quantity|RegArtId], got [{data}]", ex);
            }
        }

        /// <summary>
        /// Expects the form id|quantity. For example, "12|3" sets PozycjaId 12 and PozycjaIlosc 3.
        /// </summary>
        private void ParsePozycjaData(string data)
        {
            try
            {
                var subStr = data.Split('|');

                PozycjaId = int.Parse(subStr[0]);
                PozycjaIlosc = decimal.Parse(subStr[1]);
            }
            catch (Exception ex)
            {
                throw new FormatException($"Failed to parse Pozycja data, expected [pozId|Quantity], got [{data}]", ex);
            }
        }
    }
}
