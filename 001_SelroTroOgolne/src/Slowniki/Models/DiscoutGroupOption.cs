/*
 * A group position plus the DefaultValueForChild flag. It is built either from a position in JSON
 * together with a flag text, or from a JSON array of options.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SelroTro.Ogolne.Slowniki.Models
{
    public class DiscoutGroupOption : DiscoutGroupsUnit.DiscoutGroupPosition
    {
        public DiscoutGroupOption() { }
        /// <summary>
        /// Takes the four ids from the position JSON. The flag is true only when the second
        /// argument equals "T"; any other text, "t" included, gives false.
        /// </summary>
        public DiscoutGroupOption(dynamic nr_grupy_rabatowej, dynamic domyslna_wartosc_dla_podgrup)
        {
            DiscoutGroupsUnit.DiscoutGroupPosition o = JsonConvert.DeserializeObject<DiscoutGroupsUnit.DiscoutGroupPosition>(nr_grupy_rabatowej);
            this.DiscoutGroupId = o.DiscoutGroupId;
            this.SubGroupId = o.SubGroupId;
            this.RotationId = o.RotationId;
            this.PriceIntervalId = o.PriceIntervalId;
            this.DefaultValueForChild = domyslna_wartosc_dla_podgrup == "T" ? true : false;
        
        }
        public bool DefaultValueForChild { get; set; }

        public static List<DiscoutGroupOption> ConvertJsonToListResult(string raw)
        {
            return JsonConvert.DeserializeObject<List<DiscoutGroupOption>>(raw);
        }
    }
}
