/*
 * Checks the mapping of DataTable rows into export objects. ArticlesToExport turns text symbols
 * and prices into numeric ids and decimals. ContrahentsToExport splits a street line into street,
 * building and flat, and maps country names through the dictionary it is given. CategoriesToExport
 * and AttributesToExport parse their ids from text. Columns are added without a type, so they are
 * string columns and every conversion from text is under test.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SelroTro.Ogolne;
using Xunit;

namespace SelroTro.Tests
{
    public class DoEksportuTests
    {
        /// <summary>
        /// Columns added by name alone get the string type, so every cell reaches the exporters as
        /// text.
        /// </summary>
        private static DataTable Tabela(params string[] kolumny)
        {
            var tabela = new DataTable();
            foreach (var k in kolumny)
                tabela.Columns.Add(k);
            return tabela;
        }

        /// <summary>
        /// The column order here must match the order of values in each object array passed in.
        /// </summary>
        private static DataTable Artykuly(params object[][] wiersze)
        {
            var tabela = Tabela("name", "number", "description", "attributeId", "measureUnitId", "gtuCodeId",
                "currency", "vatRate", "baseGrossPrice", "retailGrossPrice", "ee", "b_spv");
            foreach (var w in wiersze)
                tabela.Rows.Add(w);
            return tabela;
        }

        [Fact]
        public void Artykuly_IdentyfikatoryZSymboli()
        {
            var eksport = new ArticlesToExport();
            // Both "123,45" (a comma decimal) and "1 234.50" (a space thousands separator with a
            // dot decimal) are parsed, to 123.45 and 1234.50. "szt." with its dot maps to a unit
            // id.
            eksport.AddArticlesToExport(Artykuly(new object[] { "Filtr", "F-1", "opis", "7", "szt.", "GTU_07", "EUR", "23", "123,45", "1 234.50", "T", "T" }));

            var a = eksport.Articles.Single();
            Assert.Equal(new object[] { "Filtr", "F-1", "opis", 7 }, new object[] { a.Name, a.Number, a.Description, a.AttributeId });
            Assert.Equal(1, a.MeasureUnitId);              // SZT
            Assert.Equal(7, a.GtuCodeId);                  // GTU_07
            Assert.Equal(2, a.Pricing.CurrencyId);         // EUR
            Assert.Equal(4, a.Pricing.VatRateId);          // _23
            Assert.Equal(123.45m, a.Pricing.BaseGrossPrice);
            Assert.Equal(1234.50m, a.Pricing.RetailGrossPrice);
            // Flags set to "T" add ids to VatProceduresIds in column order, ee before b_spv.
            Assert.Equal(new int?[] { 9, 5 }, a.VatProceduresIds); // EE, B_SPV
        }

        [Fact]
        public void Artykuly_NieznaneSymbole_DomyslneWartosci()
        {
            var eksport = new ArticlesToExport();
            // Row X tests fallbacks: the unknown unit "opak" and the blank GTU give null, the
            // blank currency gives the default, the unknown rate "7" gives the same id as 0 %, and
            // the blank price gives 0. Row Y has both flags "N".
            eksport.AddArticlesToExport(Artykuly(new object[] { "X", "X-1", "", "", "opak", "", "", "7", "", "", "N", "T" },
                                                 new object[] { "Y", "Y-1", "", "", "kg", "", "", "0", "", "", "N", "N" }));

            var x = eksport.Articles[0];
            Assert.Null(x.MeasureUnitId);
            Assert.Null(x.GtuCodeId);
            Assert.Equal(1, x.Pricing.CurrencyId);         // PLN
            Assert.Equal(1, x.Pricing.VatRateId);          // _0
            Assert.Equal(0m, x.Pricing.BaseGrossPrice);
            Assert.Equal(new int?[] { 5 }, x.VatProceduresIds);
            Assert.Equal(4, eksport.Articles[1].MeasureUnitId); // KG
            // With no flag set the list is null rather than empty.
            Assert.Null(eksport.Articles[1].VatProceduresIds);
        }

        /// <summary>
        /// The dictionary maps "Niemcy" to "DE" and "Atlantyda" to "XX". Per the assertions, "XX"
        /// and an empty country both end up as id 25, origin "U" becomes 2 and any other origin
        /// becomes -1.
        /// </summary>
        private static ContrahentToExport Kontrahent(string ulica, string kraj = "Niemcy", string pochodzenie = "U")
        {
            var tabela = Tabela("name", "shortName", "nip", "streetBuilding", "postCode", "city", "country", "emailAddress", "phoneNumber", "origin");
            tabela.Rows.Add("Firma Sp. z o.o.", "Firma", "5260250995", ulica, "00-001", "Warszawa", kraj, "a@b.example", "123", pochodzenie);
            var eksport = new ContrahentsToExport(new Dictionary<string, string> { { "Niemcy", "DE" }, { "Atlantyda", "XX" } });
            eksport.AddContrahentToExport(tabela.Rows[0]);
            return eksport.Contrahents.Single();
        }

        [Fact]
        public void Kontrahent_AdresKrajIPochodzenie()
        {
            // "12/3" is split at the slash into building 12 and flat 3, and the double space
            // inside the street name is kept.
            var k = Kontrahent("Ulica  Długa 12/3");

            Assert.Equal(new object[] { "Firma Sp. z o.o.", "Firma", "5260250995", "a@b.example", "123", 2 },
                new object[] { k.Name, k.ShortName, k.Nip, k.EmailAddress, k.PhoneNumber, k.OriginId });
            Assert.Equal(new[] { "Ulica  Długa", "12", "3", "00-001", "Warszawa" },
                new[] { k.Address.Street, k.Address.BuildingNumber, k.Address.FlatNumber, k.Address.PostCode, k.Address.City });
            Assert.Equal(10, k.Address.CountryId);         // DE
            Assert.Equal(25, Kontrahent("A 1", "Atlantyda").Address.CountryId); // PL
            Assert.Equal(25, Kontrahent("A 1", "").Address.CountryId);
            Assert.Equal(-1, Kontrahent("A 1", pochodzenie: "Z").OriginId);
        }

        /// <summary>
        /// Traced cases: in "Polna 5 A" the building is "5" and the trailing letter is dropped. In
        /// "Aleja 3 Maja 3" only the final number is the building, and the earlier digit stays in
        /// the street. A single word becomes the building with no street. A blank line gives nulls
        /// throughout.
        /// </summary>
        [Theory]
        [InlineData("Polna 5 A", "Polna", "5", null)]
        [InlineData("Aleja 3 Maja 3", "Aleja 3 Maja", "3", null)]
        [InlineData("Rynek", null, "Rynek", null)]
        [InlineData("   ", null, null, null)]
        public void Kontrahent_PodzialUlicyINumeru(string ulica, string nazwa, string budynek, string lokal)
        {
            var adres = Kontrahent(ulica).Address;
            Assert.Equal(new[] { nazwa, budynek, lokal }, new[] { adres.Street, adres.BuildingNumber, adres.FlatNumber });
        }

        [Fact]
        public void KategorieIAtrybuty_ZWierszy()
        {
            var kategorie = new CategoriesToExport();
            var atrybuty = new AttributesToExport();
            // DataRowCollection.Add returns the new row, which is passed in directly; the "3" and
            // "8" texts become int ids.
            kategorie.AddCategoryToExport(Tabela("id", "name").Rows.Add("3", "Filtry"));
            atrybuty.AddAttributeToExport(Tabela("id", "name", "categoryId").Rows.Add("8", "Średnica", "3"));

            Assert.Equal(new object[] { 3, "Filtry" }, new object[] { kategorie.Categories[0].Id, kategorie.Categories[0].Name });
            Assert.Equal(new object[] { 8, "Średnica", 3 }, new object[] { atrybuty.Attributes[0].Id, atrybuty.Attributes[0].Name, atrybuty.Attributes[0].CategoryId });
        }
    }
}
