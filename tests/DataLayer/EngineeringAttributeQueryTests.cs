/*
 * Checks the SQL of the three attribute queries built for a module type name. Each query puts the
 * name in a quoted LIKE pattern with its single quote doubled, matches type names ending in a dot
 * plus that name, and takes the project as a parameter. Only the two selection queries also take
 * the attribute filter parameter.
 */
using Fentavex.TypicalManager.DataLayer.Services.QueryBuilder;
using Xunit;

namespace TypicalManager.UnitTesting.DataLayer
{
    public class EngineeringAttributeQueryTests
    {
        private readonly EngineeringQueryBuilder fBuilder = new EngineeringQueryBuilder();

        [Fact]
        public void AttributeQueriesQuoteTheModuleTypeNameAndMatchItAsTypeNameSuffix()
        {
            string byModule = fBuilder.CreateSelectAttributesByModuleSelection("Io'X");
            string byAttribute = fBuilder.CreateSelectAttributesByAttributeSelection("Io'X");
            string selected = fBuilder.CreateSelectSelectedAttributesOfModule("Io'X");

            foreach (string sql in new[] { byModule, byAttribute, selected })
            {
                // For example, Io'X becomes '%.Io''X', so a type name such as A.Io'X matches,
                // while Io'X with no dot before it does not.
                Assert.Contains("LIKE '%.Io''X'", sql);
                Assert.Contains("= @ProjectId", sql);
            }
            Assert.Contains("= @AttributeFilterId", byModule);
            Assert.Contains("= @AttributeFilterId", byAttribute);
            Assert.DoesNotContain("@AttributeFilterId", selected);
        }
    }
}
