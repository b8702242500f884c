/*
 * Converts DataRows describing contractors into ContrahentToExport objects with a parsed address.
 * AddContrahentToExport copies the plain columns, maps the origin letter to an enum id and splits
 * the combined street-and-building column into street, building number and flat number. The
 * country name is resolved through a caller-supplied name-to-symbol dictionary and then an enum
 * lookup, with Poland as the fallback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SelroTro.Ogolne
{
    public class ContrahentsToExport
    {
        public List<ContrahentToExport> Contrahents { get; set; }
        /// <summary>
        /// Must not be null, since ReturnCountryId calls TryGetValue on it for every contractor;
        /// name matching follows the dictionary's own comparer.
        /// </summary>
        private Dictionary<string, string> _countrySymbolDictionary;

        /// <summary>
        /// Maps a country name to an enum symbol; ReturnCountryId looks the name up in it.
        /// </summary>
        public ContrahentsToExport(Dictionary<string, string> countrySymbolDictionary)
        {
            Contrahents = new List<ContrahentToExport>();
            _countrySymbolDictionary = countrySymbolDictionary;
        }

        public void AddContrahentToExport(DataRow data)
        {
            var contrahent = new ContrahentToExport
            {
                Name = data["name"].ToString(),
                ShortName = data["shortName"].ToString(),
                Nip = data["nip"].ToString(),
                Address = ReturnContrahentAddress(data),
                EmailAddress = data["emailAddress"].ToString(),
                PhoneNumber = data["phoneNumber"].ToString(),
                OriginId = ReturnOriginId(data["origin"].ToString()),
            };

            Contrahents.Add(contrahent);
        }

        /// <summary>
        /// Maps "K", "U" and "N" to domestic, EU and non-EU; any other value, including empty,
        /// gives -1.
        /// </summary>
        private int ReturnOriginId(string origin)
        {
            switch (origin)
            {
                case "K":
                    return (int)ContractorOrigin.Domestic;
                case "U":
                    return (int)ContractorOrigin.Eu;
                case "N":
                    return (int)ContractorOrigin.NonEu;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Only the streetBuilding, postCode, city and country columns feed the address.
        /// </summary>
        private ContrahentToExport.ContrahentToExport_Address ReturnContrahentAddress(DataRow data)
        {
            string building = null, flat = null, streetName = null;

            SeparateStreetAndBuilding(data["streetBuilding"].ToString(), out building, out flat, out streetName);

            return new ContrahentToExport.ContrahentToExport_Address
            {
                Street = streetName,
                BuildingNumber = building,
                PostCode = data["postCode"].ToString(),
                City = data["city"].ToString(),
                CountryId = ReturnCountryId(data["country"].ToString()),
                FlatNumber = flat
            };
        }

        /// <summary>
        /// A country name missing from the dictionary, or a symbol that is present but unknown, falls
        /// back to Poland.
        /// </summary>
        private int ReturnCountryId(string countryName)
        {
            Country country;
            string symbol;
            if (_countrySymbolDictionary.TryGetValue(countryName, out symbol) && Enum.TryParse<Country>(symbol, out country))
            {
                return (int)country;
            }
            else
            {
                return (int)Country.PL;
            }
        }

        /// <summary>
        /// Works from the end of the text. The last space-separated token is the building or
        /// building/flat, unless it contains no digit; then the token before it is used and both
        /// are cut from the street. "Main 5/3" gives street "Main", building "5", flat "3". "Main
        /// 12 A" gives street "Main" and building "12", and the "A" is dropped.
        /// </summary>
        private void SeparateStreetAndBuilding(string streetBuilding, out string buildingNumber, out string flatNumber, out string streetName)
        {
            buildingNumber = null;
            flatNumber = null;
            streetName = null;

            // Blank or all-space input leaves all three outputs null.
            if (string.IsNullOrEmpty(streetBuilding.Trim()))
                return;

            List<string> splitedStreetBuilding = new List<string>();

            // Splitting on single spaces gives empty strings for runs of spaces, and those are
            // skipped.
            foreach (string s in streetBuilding.Split(' '))
            {
                if (s != "" && s != " ")
                    splitedStreetBuilding.Add(s);
            }
            var temp = splitedStreetBuilding[splitedStreetBuilding.Count - 1];

            if (!temp.Any(x => char.IsNumber(x)) && splitedStreetBuilding.Count > 1)
            {
                // Only the last occurrence of each token is removed.
                streetName = RemoveLastOccurrence(streetBuilding, " " + temp);
                temp = splitedStreetBuilding[splitedStreetBuilding.Count - 2].Trim();
                streetName = RemoveLastOccurrence(streetName, " " + temp).Trim();
            }
            else
            {
                // A single token such as "15" has no leading space to remove, so streetName stays
                // "15" until the equality check below clears it.
                streetName = RemoveLastOccurrence(streetBuilding, " " + splitedStreetBuilding[splitedStreetBuilding.Count - 1]);
            }



            // Only the first two slash parts are kept: "5/3/1" gives building "5" and flat "3".
            if (temp.Contains('/'))
            {
                buildingNumber = temp.Split('/')[0];
                flatNumber = temp.Split('/')[1];
            }
            else
            {
                buildingNumber = temp;
            }


            // A lone token, such as "15" or a single word, ends up as the building number with a
            // null street.
            if (buildingNumber == streetName)
            {
                streetName = null;
            }
        }

        /// <summary>
        /// Ordinal matching ignores culture rules, and the source comes back unchanged when the
        /// token is absent.
        /// </summary>
        private static string RemoveLastOccurrence(string source, string token)
        {
            int index = source.LastIndexOf(token, StringComparison.Ordinal);
            return index < 0 ? source : source.Remove(index, token.Length);
        }
    }

    public sealed class ContrahentToExport
    {
        /// <summary>
        /// Holds -1 when the origin letter was not recognised.
        /// </summary>
        public int OriginId { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string Nip { get; set; }
        public ContrahentToExport_Address Address { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNumber { get; set; }

        public sealed class ContrahentToExport_Address
        {
            public string Street { get; set; }
            public string BuildingNumber { get; set; }
            public string PostCode { get; set; }
            public string City { get; set; }
            public int CountryId { get; set; }
            public string FlatNumber { get; set; }
        }
    }
}
