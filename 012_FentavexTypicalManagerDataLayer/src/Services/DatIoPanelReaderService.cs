/*
 * Reads IO panel product and module rows for a project from SQL Server. Each interface method
 * creates its own connection, runs query text from the shared query builder through Dapper with
 * the project id as its parameter, and maps the rows into IoPanelProductDto lists. The connection
 * is disposed when the method returns.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Dapper;
using Fentavex.TypicalManager.DataLayer.Services.QueryBuilder;
using Fentavex.TypicalManager.DataLayer.Support;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.DataLayer.Services
{
    internal class DatIoPanelReaderService : IDatIoPanelReaderService
    {
        private readonly IoPanelQueryBuilder fBuilder = new IoPanelQueryBuilder();

        #region Implementation of IDatIoPanelReaderService

        List<IoPanelProductDto> IDatIoPanelReaderService.GetIoPanelProducts(int projectOid)
        {
            MethodTracer tracer = new MethodTracer(TraceCategory.DataLayer, "DatIoPanelReaderService GetIoPanelProducts", null, false);
            tracer.Trace(null, null, false);

            using (SqlConnection connection = SqlConnectionBuilder.Instance.Create())
            {
                // If the query throws, the closing trace call is skipped, and the using block
                // still disposes the connection.
                List<IoPanelProductDto> moduleDropoints = GetProducts(connection, projectOid);
                tracer.Trace(null, null);
                return moduleDropoints;
            }
        }

        List<IoPanelProductDto> IDatIoPanelReaderService.GetIoPanelModules(int projectOid)
        {
            MethodTracer tracer = new MethodTracer(TraceCategory.DataLayer, "DatIoPanelReaderService GetIoPanelModules", null, false);
            tracer.Trace(null, null, false);

            using (SqlConnection connection = SqlConnectionBuilder.Instance.Create())
            {
                List<IoPanelProductDto> modules = GetModules(connection, projectOid);
                tracer.Trace(null, null);
                return modules;
            }
        }

        #endregion Implementation of IDatIoPanelReaderService

        private List<IoPanelProductDto> GetProducts(SqlConnection connection, int projectOid)
        {
            string cmdString = fBuilder.CreateSelectProducts();
            // Dapper names the SQL parameter after the anonymous property, so the builder's text
            // must refer to a parameter named projectOid.
            return connection.Query<IoPanelProductDto>(cmdString, new {projectOid}).AsList();
        }

        private List<IoPanelProductDto> GetModules(SqlConnection connection, int projectId)
        {
            string cmdString = fBuilder.CreateSelectModules();
            // Here the property, and so the parameter, is named projectId, so the modules query
            // must refer to projectId rather than projectOid.
            return connection.Query<IoPanelProductDto>(cmdString, new { projectId }).AsList();
        }
    }
}
