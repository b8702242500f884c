/*
 * Turns rows of a DataTable into ArticleToExport objects, mapping text columns to numeric ids
 * through enum lookups. AddArticlesToExport appends one article per row to Articles and fills
 * pricing, measure unit, GTU code and VAT procedures through private helpers. Manufacturer,
 * pictures and documentation URL are always left null. Currency and VAT rate fall back to the
 * default ids PLN and _0, while the other lookups give null when the text matches no enum name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SelroTro.Ogolne
{
    public class ArticlesToExport
    {
        public List<ArticleToExport> Articles { get; set; }

        public ArticlesToExport()
        {
            Articles = new List<ArticleToExport>();
        }

        /// <summary>
        /// Appends rather than replaces, so calling it twice keeps both tables' rows. Every column
        /// named here must exist in the table, or the DataRow indexer throws.
        /// </summary>
        public void AddArticlesToExport(DataTable data)
        {
            foreach (DataRow row in data.Rows)
            {
                var newArticle = new ArticleToExport
                {
                    Name = row["name"].ToString(),
                    Number = row["number"].ToString(),
                    Description = row["description"].ToString(),
                    AttributeId = row["attributeId"].ToInt(),
                    MeasureUnitId = ReturnMeasureUnit(row["measureUnitId"].ToString()),
                    ManufacturerId = null,
                    GtuCodeId = ReturnGTUCode(row["gtuCodeId"].ToString()),
                    Pricing = ReturnArticlePricing(row),
                    VatProceduresIds = ReturnVatProceduresIDs(row["ee"].ToString(), row["b_spv"].ToString()),
                    PicturesIds = null,
                    DocumentationUrl = null
                };
                Articles.Add(newArticle);
            }
        }

        /// <summary>
        /// Reads the currency, vatRate, baseGrossPrice and retailGrossPrice columns from the same
        /// row as the article.
        /// </summary>
        private ArticleToExport.Article_Price ReturnArticlePricing(DataRow row)
        {
            return new ArticleToExport.Article_Price
            {
                CurrencyId = ReturnCurrencyId(row["currency"].ToString()),
                VatRateId = ReturnVatRateId(row["vatRate"].ToString()),
                BaseGrossPrice = row["baseGrossPrice"].ToDecimal(),
                RetailGrossPrice = row["retailGrossPrice"].ToDecimal()
            };
        }

        /// <summary>
        /// Enum.TryParse is case-sensitive and also accepts numeric strings, so "1" parses even
        /// without a matching name; unrecognised text gives PLN.
        /// </summary>
        private int ReturnCurrencyId(string currency)
        {
            Currency waluta;
            if (Enum.TryParse<Currency>(currency, out waluta))
            {
                return (int)waluta;
            }
            return (int)Currency.PLN;
        }

        private int ReturnVatRateId(string vatRate)
        {
            // The rate text gets an underscore prefix before it is matched to an enum name, so
            // "23" is looked up as "_23". Unknown rates fall back to _0.
            vatRate = "_" + vatRate;
            VatRate vat;
            if (Enum.TryParse<VatRate>(vatRate, out vat))
            {
                return (int)vat;
            }
            return (int)VatRate._0;
        }

        /// <summary>
        /// The ee and b_spv flags are compared with exactly "T". With both set the array is {EE,
        /// B_SPV} in that order, and with neither the result is null rather than an empty array.
        /// </summary>
        private int?[] ReturnVatProceduresIDs(string ee, string b_spv)
        {
            var ids = new List<int?>();
            if (ee == "T")
            {
                ids.Add((int)VatProcedures.EE);
            }
            if (b_spv == "T")
            {
                ids.Add((int)VatProcedures.B_SPV);
            }
            if (ids.Count > 0)
            {
                return ids.ToArray();
            }
            return null;
        }

        /// <summary>
        /// Normalises before matching: "szt." becomes "SZT" and "m 2" becomes "M2". Because the
        /// text is upper-cased, only all-uppercase enum names can match, and unmatched symbols give
        /// null.
        /// </summary>
        private int? ReturnMeasureUnit(string symbol)
        {
            symbol = symbol.ToUpper();
            symbol = symbol.Replace(".", "");
            symbol = symbol.Replace(" ", "");
            MeasureUnit jm;
            if (Enum.TryParse<MeasureUnit>(symbol, out jm))
            {
                return (int)jm;
            }
            return null;
        }

        /// <summary>
        /// The GTU text is used as-is, so it must match an enum name exactly or be numeric;
        /// otherwise the id is null.
        /// </summary>
        private int? ReturnGTUCode(string gtuCode)
        {
            JpkGtuCode code;
            if (Enum.TryParse<JpkGtuCode>(gtuCode, out code))
            {
                return (int)code;
            }

            return null;
        }
    }

    public sealed class ArticleToExport
    {
        public string Name { get; set; }
        public string Number { get; set; }
        public string Description { get; set; }
        public int? AttributeId { get; set; }
        public int? MeasureUnitId { get; set; }
        public int? ManufacturerId { get; set; }
        public int? GtuCodeId { get; set; }
        public Article_Price Pricing { get; set; }
        public int?[] VatProceduresIds { get; set; }
        public int?[] PicturesIds { get; set; }
        public string DocumentationUrl { get; set; }

        /// <summary>
        /// CurrencyId and VatRateId are never left unset, because their lookups fall back to
        /// default ids.
        /// </summary>
        public sealed class Article_Price
        {
            public int CurrencyId { get; set; }
            public int VatRateId { get; set; }
            public decimal BaseGrossPrice { get; set; }
            public decimal RetailGrossPrice { get; set; }
        }
    }
}
