/*
 * Reads and writes two kinds of SQL Server rows: a team activity row per project and team menu
 * item activity rows. Each call opens its own connection from SqlConnectionBuilder and disposes it
 * before returning. Writes are built column by column with InsertQueryBuilder or
 * UpdateQueryBuilder, with timestamps set by GETDATE(), and reads run prebuilt queries from
 * TeamActivityQueryBuilder through Dapper. The project activity row carries a fingerprint GUID
 * that UpdateClaimActivity checks and replaces, so a caller must read the row with GetActivity
 * before it can claim it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Dapper;
using Microsoft.SqlServer.Management.Smo;
using Fentavex.TypicalManager.DataLayer.Definition;
using Tables = Fentavex.TypicalManager.DataLayer.Definition.Tables;
using Fentavex.TypicalManager.DataLayer.Services.QueryBuilder;
using Fentavex.TypicalManager.DataLayer.Support;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.DataLayer.Services
{
    /// <summary>
    /// Holds no fields, so every method works only from its arguments and the database.
    /// </summary>
    public class DatTeamActivityService : IDatTeamActivityService
    {
        public DatTeamActivityService()
        {
        }

        /// <summary>
        /// Creates an entry with a default status and empty user name and fingerprint
        /// </summary>
        public void CreateDefaultActivity(int projectId)
        {
            using (var connection = SqlConnectionBuilder.Instance.Create())
            {
                // The new row gets status 0, an empty user name and a random fingerprint, so no
                // caller holds that fingerprint until it reads the row back.
                InsertDefaultActivity(connection, projectId);
            }
        }

        /// <summary>
        /// Gets the current activity
        /// </summary>
        public TeamActivityDto GetActivity(int projectId)
        {
            var query = TeamActivityQueryBuilder.GetActivity();
            using (var connection = SqlConnectionBuilder.Instance.Create())
            {
                // Yields the type's default, null for a class, when no row matches the project.
                return connection.QueryFirstOrDefault<TeamActivityDto>(query, new { ProjectId = projectId });
            }
        }

        #region Team Menu Item Activity

        /// <summary>
        /// Creates a new entry in the team own menu item activity table.
        /// </summary>
        public void CreateMyTeamMenuItem(TeamWorkMenuItemDto myActivity)
        {
            using (var connection = SqlConnectionBuilder.Instance.Create())
            using (var query = new InsertQueryBuilder(TableNames.TeamMenuItemActivity, connection))
            {
                // The row id comes from the caller and is not generated here, so the caller must
                // set a fresh GUID before calling.
                query.AddColumnWithValue(Tables.TeamMenuItemActivity.TeamMenuItemActivityId, myActivity.TeamMenuItemActivityId, SqlDataType.UniqueIdentifier);
                query.AddColumnWithValue(Tables.TeamMenuItemActivity.CompanyStandardId, myActivity.CompanyStandardId, SqlDataType.Int);
                query.AddColumnWithValue(Tables.TeamMenuItemActivity.ProjectId, myActivity.ProjectId, SqlDataType.Int);
                query.AddColumnWithValue(Tables.TeamMenuItemActivity.MenuItem, myActivity.MenuItem, SqlDataType.Int);
                query.AddColumnWithValue(Tables.TeamMenuItemActivity.UserId, myActivity.UserId, SqlDataType.Int);
                // The timestamp is taken from the database server's clock rather than the
                // caller's, and it is the only column this insert does not take from the DTO.
                query.SetColumnBySqlStatement(Tables.TeamMenuItemActivity.LastUpdateOn, "GETDATE()");
                query.AddColumnWithValue(Tables.TeamMenuItemActivity.ActionByUser, myActivity.ActionByUser, SqlDataType.NVarChar);
                query.AddColumnWithValue(Tables.TeamMenuItemActivity.ActionFingerprint, myActivity.ActionFingerprint, SqlDataType.UniqueIdentifier);
                query.Execute();
            }
        }

        /// <summary>
        /// Updates and existing team work menu item entry.
        /// </summary>
        public void UpdateMyTeamMenuItem(TeamWorkMenuItemDto myActivity, bool isAliveUpdate)
        {
            using (var connection = SqlConnectionBuilder.Instance.Create())
            using (var query = new UpdateQueryBuilder(TableNames.TeamMenuItemActivity, connection))
            {
                // The row is matched by its id alone, with no fingerprint check, so concurrent
                // updates to the same row simply overwrite each other.
                query.SetWhereClause(Tables.TeamMenuItemActivity.TeamMenuItemActivityId, myActivity.TeamMenuItemActivityId, SqlDataType.UniqueIdentifier);
                query.SetColumnBySqlStatement(Tables.TeamMenuItemActivity.LastUpdateOn, "GETDATE()");
                // An alive update only moves LastUpdateOn forward and leaves the other columns as
                // stored; UserId is never changed by this method in either case.
                if (!isAliveUpdate)
                {
                    query.SetColumn(Tables.TeamMenuItemActivity.ActionFingerprint, myActivity.ActionFingerprint, SqlDataType.UniqueIdentifier);
                    query.SetColumn(Tables.TeamMenuItemActivity.ActionByUser, myActivity.ActionByUser, SqlDataType.NVarChar);
                    query.SetColumn(Tables.TeamMenuItemActivity.MenuItem, myActivity.MenuItem, SqlDataType.Int);
                    query.SetColumn(Tables.TeamMenuItemActivity.ProjectId, myActivity.ProjectId, SqlDataType.Int);
                    query.SetColumn(Tables.TeamMenuItemActivity.CompanyStandardId, myActivity.CompanyStandardId, SqlDataType.Int);

                }
                query.Execute();
            }
        }

        /// <summary>
        /// Returns a team work menu item instance for a given user id.
        /// </summary>
        public TeamWorkMenuItemDto GetMyTeamMenuItem(int userId)
        {
            var query = TeamActivityQueryBuilder.GetTeamMenuItemActivity();
            using (var connection = SqlConnectionBuilder.Instance.Create())
            {
                // Yields the type's default when the user has no row.
                return connection.QueryFirstOrDefault<TeamWorkMenuItemDto>(query, new { UserId = userId });
            }
        }

        /// <summary>
        /// Returns the team members of the own logged in user and the current expiration time.
        /// </summary>
        public IEnumerable<TeamWorkMenuItemDto> GetMembersMenuItem(int userId, int companyStandardId, int expirationTimeInMin)
        {
            var inUseLeastTimeInSec = 5;
            // For example, 10 minutes gives 10 * 60 + 5 = 605, which is passed to the query as
            // ExpirationTime in seconds.
            var queryExpirationTime = expirationTimeInMin * 60 + inUseLeastTimeInSec;
            var query = TeamActivityQueryBuilder.GetTeamMemberActivities();
            using (var connection = SqlConnectionBuilder.Instance.Create())
            {
                // Dapper buffers the rows by default, so the returned sequence is filled before
                // the connection is disposed.
                return connection.Query<TeamWorkMenuItemDto>(query, new { UserId = userId, CompanyStandardId = companyStandardId, ExpirationTime = queryExpirationTime });
            }
        }

        #endregion

        #region Helper

        /// <summary>
        /// Updates the activity and claims the activity fingerprint.
        /// </summary>
        public bool UpdateClaimActivity(TeamActivityDto activity, bool asAlive)
        {
            // The replacement fingerprint is created before the update so it can be written to the
            // row and copied to the DTO afterwards.
            var newFingerprint = Guid.NewGuid();
            var noChanged = 0;

            using (var connection = SqlConnectionBuilder.Instance.Create())
            using (var query = new UpdateQueryBuilder(TableNames.TeamActivity, connection))
            {
                query.SetWhereClause(Tables.TeamActivity.TeamActivityId, activity.TeamActivityId, SqlDataType.UniqueIdentifier);
                // This clause ties the update to the fingerprint the caller last read, so once
                // another caller has replaced it, this update changes no row.
                query.SetWhereClause(Tables.TeamActivity.ActionFingerprint, activity.ActionFingerprint, SqlDataType.UniqueIdentifier);
                query.SetColumnBySqlStatement(Tables.TeamActivity.ModifiedOn, "GETDATE()");
                // The fingerprint is replaced even on an alive update, so any other holder of the
                // old value fails its next claim.
                query.SetColumn(Tables.TeamActivity.ActionFingerprint, newFingerprint, SqlDataType.UniqueIdentifier);
                if (!asAlive)
                {
                    query.SetColumn(Tables.TeamActivity.TeamActivityStatus, (int)activity.TeamActivityStatus, SqlDataType.Int);
                    query.SetColumn(Tables.TeamActivity.ActionByUser, activity.ActionByUser, SqlDataType.NVarChar);
                }
                // The result of Execute is treated as the count of changed rows.
                noChanged = query.Execute();
            }
            // On failure the DTO keeps its old fingerprint, so the caller has to call GetActivity
            // again before a retry can succeed.
            if (noChanged > 0)
            {
                activity.ActionFingerprint = newFingerprint;
            }
            return noChanged > 0;
        }

        /// <summary>
        /// Uses the caller's connection and leaves disposing it to the caller.
        /// </summary>
        private static void InsertDefaultActivity(SqlConnection connection, int projectId)
        {
            using (var insert = new InsertQueryBuilder(TableNames.TeamActivity, connection))
            {
                insert.AddColumnWithValue(Tables.TeamActivity.TeamActivityId, Guid.NewGuid(), SqlDataType.UniqueIdentifier);
                insert.AddColumnWithValue(Tables.TeamActivity.ProjectId, projectId, SqlDataType.Int);
                insert.AddColumnWithValue(Tables.TeamActivity.ActionByUser, string.Empty, SqlDataType.NVarChar);
                insert.AddColumnWithValue(Tables.TeamActivity.TeamActivityStatus, 0, SqlDataType.Int);
                // The row id and the fingerprint are two separate GUIDs.
                insert.AddColumnWithValue(Tables.TeamActivity.ActionFingerprint, Guid.NewGuid(), SqlDataType.UniqueIdentifier);
                insert.Execute();
            }
        }
        #endregion
    }
}
