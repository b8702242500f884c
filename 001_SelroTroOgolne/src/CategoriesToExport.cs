/*
 * Collects category rows into a list of CategoryToExport, copying only the id and name columns,
 * one entry per AddCategoryToExport call.
 */
using System.Collections.Generic;
using System.Data;

namespace SelroTro.Ogolne
{
    public class CategoriesToExport
    {
        public List<CategoryToExport> Categories { get; set; }

        public CategoriesToExport()
        {
            Categories = new List<CategoryToExport>();
        }

        /// <summary>
        /// No duplicate check is made, so adding the same row twice gives two entries.
        /// </summary>
        public void AddCategoryToExport(DataRow dataRow)
        {
            var category = new CategoryToExport
            {
                Id = dataRow["id"].ToInt(),
                Name = dataRow["name"].ToString()
            };
            Categories.Add(category);
        }
    }

    public class CategoryToExport
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
