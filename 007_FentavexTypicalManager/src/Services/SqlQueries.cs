namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Holds SQL text templates. Placeholders like {0} are filled with string.Format by the caller,
  /// so any literal braces added to these texts must be doubled.
  /// </summary>
  public static class SqlQueries
  {
    #region --- P ---
    /// <summary>
    /// {0} is used twice: as the database name and as the prefix of the log file's logical name.
    /// {1} and {2} are megabyte counts. For example, "Db1", 2048, 64 gives ALTER DATABASE [Db1]
    /// MODIFY FILE (NAME = 'Db1_log', MAXSIZE = 2048MB, FILEGROWTH = 64MB).
    /// </summary>
    public const string AlterLogFileSizeSql = @"ALTER DATABASE [{0}] MODIFY FILE (NAME = '{0}_log', MAXSIZE = {1}MB, FILEGROWTH = {2}MB)";
    #endregion --- P ---
    #region --- S ---
    /// <summary>
    /// Each filter starts with " AND", so it can only be appended to a statement that already has a
    /// WHERE clause. The value goes between single quotes, so it is compared as a string literal.
    /// </summary>
    public const string ModuleKeyFilter = " AND [ModuleKey] = '{0}'";
    /// <summary>
    /// Same rule as above: append after an existing WHERE, and the value is quoted.
    /// </summary>
    public const string ChildIdFilter = " AND [ChildId] = '{0}'";
    /// <summary>
    /// Same rule as above: append after an existing WHERE, and the value is quoted.
    /// </summary>
    public const string DefinitionIdFilter = " AND [DefinitionId] = '{0}'";

    /// <summary>
    /// Gets the name of the server for the SQLServer connection, regardless of whether LocalDb is being used or SQLServer itself. Return value from query can be either ".\SQLEXPRESS" for LocalDb or "COMPUTER" for SQLServer.
    /// </summary>
    internal const string ServerNameQuery = "SELECT SERVERPROPERTY('ServerName')";

    /// <summary>
    /// Sets the auto close of the database to off.
    /// </summary>
    public const string DisableAutoCloseSql = "ALTER DATABASE CURRENT SET AUTO_CLOSE OFF";

    /// <summary>
    /// Statment to get all projects.
    /// </summary>
    public const string ProjectIdsQuery = "SELECT [OID] AS projectId FROM [Project]";

    /// <summary>
    /// Statment to get configuration calculation projects.
    /// </summary>
    public const string ConfigurationProjectIdsQuery = "SELECT DISTINCT projectId FROM [ProjectConfigurationCalculation]";

    /// <summary>
    /// Statment to check whether a format is used in the product hierarchy of a project.
    /// </summary>
    internal const string ProjectProductFormatExistsQuery = ";WITH projectProductHierarchy AS(" +
      "   SELECT psb.OID as ProjectProductOid," +
      "          t.TagStructureFormat" +
      "     FROM ProjectProduct pp" +
      "     JOIN ProductStructureBase psb ON psb.OID = pp.OID" +
      "     JOIN Tag t ON t.OID = psb.Tag" +
      "    WHERE pp.ParentProjectProduct IS NULL" +
      "      AND pp.Project = @projectOid" +
      "   UNION ALL" +
      "   SELECT psb.OID as ProjectProductOid," +
      "          t.TagStructureFormat" +
      "     FROM ProjectProduct pp" +
      "     JOIN ProductStructureBase psb ON psb.OID = pp.OID" +
      "     JOIN Tag t ON t.OID = psb.Tag" +
      "     JOIN projectProductHierarchy y ON y.ProjectProductOid = pp.ParentProjectProduct" +
      " ) SELECT CASE WHEN EXISTS (" +
      "     SELECT TOP 1 TagStructureFormat FROM projectProductHierarchy WHERE TagStructureFormat = @formatOid" +
      "      ) THEN CAST(1 AS BIT) ELSE CAST(0 AS BIT) END";

    /// <summary>
    /// Sql query to delete a windows user
    /// </summary>
    public const string DeleteWindowsUserSql = "DELETE FROM [dbo].[WindowsUser] WHERE [OID] = {0}";

    /// <summary>
    /// Sql script to get the key from database
    /// </summary>
    public const string NextKeySql = "IF EXISTS(SELECT TOP(1) [NextKey] FROM [dbo].[FentavexKey] WHERE TypeName = '@pTypeName')\r\n" +
      "BEGIN\r\n" +
      "\tDECLARE @NextKey int\r\n" +
      "\tSET @NextKey = (SELECT TOP(1) [NextKey] FROM [dbo].[FentavexKey] WHERE TypeName = '@pTypeName')\r\n" +
      "\tUPDATE [dbo].[FentavexKey] SET NextKey = @NextKey+1, OptimisticLockField=OptimisticLockField+1 WHERE TypeName =  '@pTypeName'\r\n" +
      "\tSELECT @NextKey\r\n" +
      "END\r\n" +
      "ELSE\r\n" +
      "BEGIN\r\n" +
      "\tINSERT INTO [dbo].[FentavexKey] (NextKey, TypeName,OptimisticLockField) VALUES (2, '@pTypeName',2)\r\n" +
      "\tSELECT 1\r\n" +
      "END";
    #endregion --- S ---
  }
}
