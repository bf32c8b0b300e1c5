/*
 * Wraps an XPO connector so callers get a data layer that connects itself on first use, and lets
 * sessions be loaded, committed and reloaded. The schema option set while the connection is closed
 * decides how the next lazy connect builds the database structure.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager.Interface.DataLayerXpo;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.DataLayerXpo
{
    /// <summary>
    /// The data layer of the connector; a closed connection is opened with the schema option last set.
    /// </summary>
    internal sealed class DataLayerSession : IDataLayerSession
    {
        private readonly IXpoConnectorService fConnector;
        /// <summary>
        /// None by default, so a lazy connect leaves the schema alone until another option is set.
        /// </summary>
        private AutoCreateOption fClosedConnectionOption = AutoCreateOption.None;

        public DataLayerSession(IXpoConnectorService connector)
        {
            fConnector = connector;
        }

        public IDataLayer DataLayer
        {
            get
            {
                // Connecting first ensures the connector's data layer exists when it is returned.
                Connect();
                return fConnector.DataLayerXpo;
            }
        }

        public void UpdateSchema(AutoCreateOption autoCreateOption)
        {
            // Sets the connection up with the given option even when it is already open, then
            // updates the schema through a short-lived unit of work.
            fConnector.SetupXpoConnection(autoCreateOption);
            using (var unitOfWork = new UnitOfWork(fConnector.DataLayerXpo))
                unitOfWork.UpdateSchema();
        }

        public void Connect()
        {
            if (!fConnector.IsConnectionOpen())
                fConnector.SetupXpoConnection(fClosedConnectionOption);
        }

        public bool IsInitialized() => fConnector.IsConnectionOpen();

        public bool IsConnectionOpen() => fConnector.IsConnectionOpen();

        public void SetConnectionClosedCreateDatabaseStructureSchemaOption(AutoCreateOption autoCreateOption)
        {
            // Affects only the next Connect that finds the connection closed.
            fClosedConnectionOption = autoCreateOption;
        }

        public void Load(Session session)
        {
            session.Connect();
        }

        /// <summary>
        /// Only a UnitOfWork is committed; any other kind of session is left unchanged.
        /// </summary>
        public void Save(Session session)
        {
            (session as UnitOfWork)?.CommitChanges();
        }

        public void Refresh(Session session)
        {
            (session as UnitOfWork)?.ReloadChangedObjects();
        }
    }
}
