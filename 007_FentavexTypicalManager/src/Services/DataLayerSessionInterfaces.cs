/*
 * Contracts for database work through XPO. ISessionDataAccess runs raw SQL against a given Session
 * as a query, a command or a scalar, and IsAvailable reports whether it can be used.
 * IDataLayerSession owns an IDataLayer: it connects it, reports whether it is initialized and
 * whether its connection is open, and updates the schema with an AutoCreateOption. It also loads,
 * saves or refreshes a Session.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

namespace Fentavex.TypicalManager.Services
{
    internal interface ISessionDataAccess
    {
        SelectedData ExecuteQuery(DevExpress.Xpo.Session session, string sql);
        /// <summary>
        /// Parameter names and values are passed as two separate arrays, not as pairs.
        /// </summary>
        SelectedData ExecuteQuery(DevExpress.Xpo.Session session, string sql, string[] parameterNames, object[] parameterValues);
        int ExecuteNonQuery(DevExpress.Xpo.Session session, string sql, string[] parameterNames, object[] parameterValues);
        int ExecuteNonQuery(DevExpress.Xpo.Session session, string sql);
        object ExecuteScalar(DevExpress.Xpo.Session session, string sql);
        bool IsAvailable { get; }
    }
    public interface IDataLayerSession
    {
        IDataLayer DataLayer { get; }
        void UpdateSchema(AutoCreateOption autoCreateOption);
        void Connect();
        bool IsInitialized();
        bool IsConnectionOpen();
        /// <summary>
        /// The schema option with which a closed connection is opened again.
        /// </summary>
        void SetConnectionClosedCreateDatabaseStructureSchemaOption(AutoCreateOption autoCreateOption);
        void Load(Session session);
        void Save(Session session);
        void Refresh(Session session);
    }
}
