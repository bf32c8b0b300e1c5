/*
 * Checks the team activity query. It reads the project's rows from dbo.TeamActivity and computes
 * each row's age in seconds with DATEDIFF against GETDATE, which uses the database server's clock.
 */
using Fentavex.TypicalManager.DataLayer.Services.QueryBuilder;
using Xunit;

namespace TypicalManager.UnitTesting.DataLayer
{
    public class TeamActivityQueryBuilderTests
    {
        [Fact]
        public void TheAgeOfAnActivityIsWorkedOutOnTheServerClock()
        {
            string sql = TeamActivityQueryBuilder.GetActivity();

            Assert.Contains("DATEDIFF (second, ModifiedOn, GETDATE()) LastUpdateInSec", sql);
            Assert.Contains("FROM [dbo].TeamActivity", sql);
            Assert.Contains("ProjectId = @ProjectId", sql);
        }
    }
}
