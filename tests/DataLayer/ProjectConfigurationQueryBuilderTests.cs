/*
 * Checks the SQL text of two project configuration queries. The current calculation is looked up
 * for the project parameter among calculate states 0, 1 and 2, and state 3 never appears in the
 * query. Calculation logs are limited with TOP to the given count and ordered newest first by
 * ChangeOn.
 */
using Fentavex.TypicalManager.DataLayer.Services.QueryBuilder;
using Xunit;

namespace TypicalManager.UnitTesting.DataLayer
{
    public class ProjectConfigurationQueryBuilderTests
    {
        [Fact]
        public void TheCurrentCalculationIsSoughtAmongTheNotObsoleteStates()
        {
            string sql = ProjectConfigurationQueryBuilder.GetProjectCalculation();

            Assert.Contains("ProjectId = @ProjectId", sql);
            Assert.Contains("CalculateState = 0 OR", sql);
            Assert.Contains("CalculateState = 1 OR", sql);
            Assert.Contains("CalculateState = 2)", sql);
            Assert.DoesNotContain("= 3", sql);
        }

        [Fact]
        public void CalculationLogsAreTheNewestOnesUpToTheMaximum()
        {
            // With 15 the query begins SELECT TOP 15, so only the 15 most recent logs of the
            // calculation given by parameter come back.
            string sql = ProjectConfigurationQueryBuilder.GetCalculationLogs(15);

            Assert.StartsWith("SELECT TOP 15 ", sql);
            Assert.Contains("ProjectConfigurationCalculationId = @ProjectConfigurationCalculationId", sql);
            Assert.EndsWith("ORDER BY ChangeOn DESC", sql);
        }
    }
}
