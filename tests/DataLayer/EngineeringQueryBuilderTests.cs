/*
 * Checks which view the project products query reads, depending on the filter id. No filter gives
 * the all-rows view with only the project parameter. Any filter id, zero included, gives the
 * attribute filter view with both parameters.
 */
using Fentavex.TypicalManager.DataLayer.Services.QueryBuilder;
using Xunit;

namespace TypicalManager.UnitTesting.DataLayer
{
    public class EngineeringQueryBuilderTests
    {
        private readonly EngineeringQueryBuilder fBuilder = new EngineeringQueryBuilder();

        [Fact]
        public void ProjectProductsWithoutFilterReadTheAllRowsViewOfTheProject()
        {
            string sql = fBuilder.CreateSelectProjectProducts(null);

            Assert.Contains("FROM ViewEngineeringProjectProductsAllRows", sql);
            Assert.Contains("= @ProjectId", sql);
            Assert.DoesNotContain("@AttributeFilterId", sql);
        }

        [Fact]
        public void ProjectProductsWithAFilterIdIncludingZeroReadTheFilteredViewByParameter()
        {
            // Zero is passed on purpose: only null selects the unfiltered view, so zero is not
            // read as "no filter".
            string sql = fBuilder.CreateSelectProjectProducts(0);

            Assert.Contains("FROM ViewEngineeringProjectProductsAttributeFilter", sql);
            Assert.Contains("= @ProjectId", sql);
            Assert.Contains("= @AttributeFilterId", sql);
        }
    }
}
