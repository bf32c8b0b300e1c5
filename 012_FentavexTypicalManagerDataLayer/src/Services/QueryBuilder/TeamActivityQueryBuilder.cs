/*
 * Builds three SELECT statements for team activity records, filtered by project, by user, or by
 * company standard. Every elapsed-time figure is computed in SQL against GETDATE, so ages follow
 * the database server's clock and not the client's.
 */
using Fentavex.TypicalManager.DataLayer.Definition.Tables;

namespace Fentavex.TypicalManager.DataLayer.Services.QueryBuilder
{
    internal class TeamActivityQueryBuilder
    {
        public static string GetActivity()
        {
            // LastUpdateInSec is the number of seconds from ModifiedOn to the server's current
            // time, so a row modified 90 seconds ago reports 90.
            string sql = $@"SELECT {TeamActivity.TeamActivityId}
      ,{TeamActivity.ActionByUser}
      ,{TeamActivity.ActionFingerprint}      
      ,{TeamActivity.CreatedOn}
      ,{TeamActivity.ModifiedOn}
      ,{TeamActivity.TeamActivityStatus}
      ,{TeamActivity.ProjectId}
      ,DATEDIFF (second, {TeamActivity.ModifiedOn}, GETDATE()) LastUpdateInSec
FROM [dbo].{nameof(TeamActivity)}
WHERE {TeamActivity.ProjectId} = @ProjectId";
            return sql;
        }
        /// <summary>
        /// Filters on UserId without returning it, so the caller must already hold the id it
        /// passed.
        /// </summary>
        public static string GetTeamMenuItemActivity()
        {
            string sql = $@"SELECT {TeamMenuItemActivity.TeamMenuItemActivityId}
      ,{TeamMenuItemActivity.ActionByUser}
      ,{TeamMenuItemActivity.ActionFingerprint}
      ,{TeamMenuItemActivity.MenuItem}
      ,{TeamMenuItemActivity.CompanyStandardId}
      ,{TeamMenuItemActivity.ProjectId}
FROM [dbo].{nameof(TeamMenuItemActivity)}
WHERE {TeamMenuItemActivity.UserId} = @UserId";
            return sql;
        }

        public static string GetTeamMemberActivities()
        {
            // The CTE keeps one company standard's rows whose LastUpdateOn year differs from the
            // current year by at most one. The outer WHERE then keeps only those updated less than
            // @ExpirationInSec seconds ago. Because the project join is a LEFT JOIN, rows with no
            // matching project still appear, with ProjectName set to NULL.
            string sql = $@"
WITH OtherUserActivity AS
(
    SELECT {TeamMenuItemActivity.ActionFingerprint}
          ,{TeamMenuItemActivity.LastUpdateOn}
          ,{TeamMenuItemActivity.CompanyStandardId}
          ,{TeamMenuItemActivity.ProjectId}
          ,{TeamMenuItemActivity.MenuItem}
          ,{TeamMenuItemActivity.UserId}
          ,{TeamMenuItemActivity.ActionByUser}
    FROM [dbo].{nameof(TeamMenuItemActivity)}
    WHERE {TeamMenuItemActivity.CompanyStandardId} = @CompanyStandardId AND
          ABS(YEAR({TeamMenuItemActivity.LastUpdateOn}) - YEAR(GETDATE())) < 2
)
SELECT T.{TeamMenuItemActivity.ActionFingerprint}
      ,T.{TeamMenuItemActivity.LastUpdateOn}
      ,T.{TeamMenuItemActivity.CompanyStandardId}
      ,T.{TeamMenuItemActivity.ProjectId}
      ,T.{TeamMenuItemActivity.MenuItem}
      ,T.{TeamMenuItemActivity.UserId}
      ,T.{TeamMenuItemActivity.ActionByUser}
      ,T.{TeamMenuItemActivity.ProjectId}
      ,P.Name AS ProjectName
FROM OtherUserActivity T LEFT JOIN
     [dbo].{nameof(Project)} P ON T.ProjectId = P.OID
WHERE DATEDIFF (second, T.{TeamMenuItemActivity.LastUpdateOn}, GETDATE()) < @ExpirationInSec";
            return sql;
        }
    }
}
