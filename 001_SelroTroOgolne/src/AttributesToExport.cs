/*
 * Collects attribute rows into a list of AttributeToExport, copying the id, name and categoryId
 * columns, one entry per AddAttributeToExport call.
 */
using System.Collections.Generic;
using System.Data;

namespace SelroTro.Ogolne
{
    public class AttributesToExport
    {
        public List<AttributeToExport> Attributes { get; set; }

        public AttributesToExport()
        {
            Attributes = new List<AttributeToExport>();
        }

        /// <summary>
        /// Each call appends, so adding a row twice gives a duplicate entry. All three columns must
        /// exist in the row.
        /// </summary>
        public void AddAttributeToExport(DataRow dataRow)
        {
            var attr = new AttributeToExport
            {
                Id = dataRow["id"].ToInt(),
                Name = dataRow["name"].ToString(),
                CategoryId = dataRow["categoryId"].ToInt(),
            };
            Attributes.Add(attr);
        }
    }

    public class AttributeToExport
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int CategoryId { get; set; }
    }
}
