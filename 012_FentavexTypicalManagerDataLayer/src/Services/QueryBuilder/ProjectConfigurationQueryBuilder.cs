/*
 * Produces SQL text for project configuration calculations, their items and their change logs. The
 * state filters embed ProjectConfigurationCalculationState values as integer literals when the
 * string is built, so they follow the enum's numeric values rather than a parameter. The queries
 * take ids through named parameters, which the caller binds. GetCalculationLogs is the one
 * exception, because its row cap is written into the text.
 */
using Fentavex.TypicalManager.DataLayer.Definition.Tables;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.DataLayer.Services.QueryBuilder
{
    internal class ProjectConfigurationQueryBuilder
    {
        /// <summary>
        /// Returns the calculations of one project whose state is Absent, Valid or Invalid; a row
        /// in any other state, such as Obsolete, is not returned.
        /// </summary>
        public static string GetProjectCalculation()
        {
            string sql = $@"SELECT {ProjectConfigurationCalculation.ProjectConfigurationCalculationId}
      ,{ProjectConfigurationCalculation.CalculateTime}
      ,{ProjectConfigurationCalculation.CreatedByUser}
      ,{ProjectConfigurationCalculation.CreatedOn}
      ,{ProjectConfigurationCalculation.CalculateState}
      ,{ProjectConfigurationCalculation.Fingerprint}
      ,{ProjectConfigurationCalculation.ProjectId}
      ,{ProjectConfigurationCalculation.LanguageId}
FROM [dbo].{nameof(ProjectConfigurationCalculation)}
WHERE {ProjectConfigurationCalculation.ProjectId} = @ProjectId AND 
      ({ProjectConfigurationCalculation.CalculateState} = {(int)ProjectConfigurationCalculationState.Absent} OR
       {ProjectConfigurationCalculation.CalculateState} = {(int)ProjectConfigurationCalculationState.Valid} OR
       {ProjectConfigurationCalculation.CalculateState} = {(int)ProjectConfigurationCalculationState.Invalid})";
            return sql;
        }

        /// <summary>
        /// Accepts the same three states but returns only the state and fingerprint, so an empty
        /// result means either the id is unknown or the row is in another state.
        /// </summary>
        public static string GetProjectCalculationById()
        {
            string sql = $@"SELECT {ProjectConfigurationCalculation.CalculateState}
      ,{ProjectConfigurationCalculation.Fingerprint}
FROM [dbo].{nameof(ProjectConfigurationCalculation)}
WHERE {ProjectConfigurationCalculation.ProjectConfigurationCalculationId} = @ProjectConfigurationCalculationId AND 
      ({ProjectConfigurationCalculation.CalculateState} = {(int)ProjectConfigurationCalculationState.Valid} OR
       {ProjectConfigurationCalculation.CalculateState} = {(int)ProjectConfigurationCalculationState.Invalid} OR
       {ProjectConfigurationCalculation.CalculateState} = {(int)ProjectConfigurationCalculationState.Absent})";
            return sql;
        }

        public static string UpdateCalculationToState()
        {
            string sql = $@"UPDATE [dbo].{nameof(ProjectConfigurationCalculation)}
SET {ProjectConfigurationCalculation.CalculateState} = @CalculateState
WHERE {ProjectConfigurationCalculation.ProjectConfigurationCalculationId} = @ProjectConfigurationCalculationId AND 
      ({ProjectConfigurationCalculation.CalculateState} != {(int) ProjectConfigurationCalculationState.Absent} OR
       @CalculateState = {(int)ProjectConfigurationCalculationState.Obsolete})";
            return sql;
        }

        public static string GetCalculationItems()
        {
            string sql = $@"SELECT {ProjectConfigurationCalculationItem.InstanceProductId}
      ,{ProjectConfigurationCalculationItem.ProductAttributeId}
      ,{ProjectConfigurationCalculationItem.ProductModuleId}
      ,{ProjectConfigurationCalculationItem.ModuleTypicalId}
      ,{ProjectConfigurationCalculationItem.IsSelected}
      ,{ProjectConfigurationCalculationItem.IsConfigurationAttribute}
FROM [dbo].{nameof(ProjectConfigurationCalculationItem)}
WHERE {ProjectConfigurationCalculationItem.ProjectConfigurationCalculationId} = @ProjectConfigurationCalculationId";
            return sql;
        }

        /// <summary>
        /// maxLength goes into TOP as a literal, not a parameter. With 20 the query returns the 20
        /// entries with the latest ChangeOn, newest first.
        /// </summary>
        public static string GetCalculationLogs(int maxLength)
        {
            string sql = $@"SELECT TOP {maxLength} {ProjectConfigurationCalculationLog.ChangeByUser}
      ,{ProjectConfigurationCalculationLog.ChangeOn}
      ,{ProjectConfigurationCalculationLog.ChangeTitle}
FROM [dbo].{nameof(ProjectConfigurationCalculationLog)}
WHERE {ProjectConfigurationCalculationLog.ProjectConfigurationCalculationId} = @ProjectConfigurationCalculationId
ORDER BY {ProjectConfigurationCalculationLog.ChangeOn} DESC";
            return sql;
        }

        /// <summary>
        /// Counts every log entry of the calculation with no cap, so comparing it with the capped
        /// list shows whether entries were left out.
        /// </summary>
        public static string GetCalculationLogCount()
        {
            string sql = $@"SELECT COUNT(*)
FROM [dbo].{nameof(ProjectConfigurationCalculationLog)}
WHERE {ProjectConfigurationCalculationLog.ProjectConfigurationCalculationId} = @ProjectConfigurationCalculationId";
            return sql;
        }

        public static string MoveCalculationLogs()
        {
            string sql = $@"
UPDATE [dbo].{nameof(ProjectConfigurationCalculationLog)} 
SET {ProjectConfigurationCalculationLog.ProjectConfigurationCalculationId}= @newConfiguration
FROM [dbo].{nameof(ProjectConfigurationCalculationLog)} 
WHERE {ProjectConfigurationCalculationLog.ProjectConfigurationCalculationId} = @previousConfiguration AND
	  {ProjectConfigurationCalculationLog.ChangeOn} > 
    (SELECT TOP 1 {ProjectConfigurationCalculationLog.ChangeOn}
     FROM [dbo].{nameof(ProjectConfigurationCalculationLog)} 
     WHERE {ProjectConfigurationCalculationLog.ProjectConfigurationCalculationId}= @previousConfiguration AND 
	      {ProjectConfigurationCalculationLog.NextCalculationId} = @newConfiguration
)";
            return sql;
        }

        /// <summary>
        /// Finds calculations whose project is a library under the given root library, joining
        /// ProjectId to Library.Oid, and keeps the same three states as GetProjectCalculation.
        /// </summary>
        public static string GetCompanyStandardCalculations()
        {
            string sql = $@"SELECT PC.ProjectConfigurationCalculationId, 
    PC.{ProjectConfigurationCalculation.CalculateState},
    PC.{ProjectConfigurationCalculation.ProjectId}
FROM [dbo].{nameof(ProjectConfigurationCalculation)} PC 
     INNER JOIN [dbo].{nameof(Library)} LB ON PC.ProjectId = LB.Oid
WHERE LB.RootLibraryId = @CompanyStandardGlobalId AND
      (PC.{ProjectConfigurationCalculation.CalculateState} = {(int)ProjectConfigurationCalculationState.Absent} OR
       PC.{ProjectConfigurationCalculation.CalculateState} = {(int)ProjectConfigurationCalculationState.Valid} OR
       PC.{ProjectConfigurationCalculation.CalculateState} = {(int)ProjectConfigurationCalculationState.Invalid})";
            return sql;
        }

        /// <summary>
        /// Uses the database server's clock, which can differ from the local DateTime.Now that is
        /// used for CreatedOn.
        /// </summary>
        public static string GetDatabaseDateTimeNow()
        {
            return "SELECT GETDATE() AS DatabaseDateTimeNow";
        }
    }
}
