/*
 * Handles connection, cancel, session bookkeeping, login lookup and commit for the XPO data
 * service. A context session is a Guid that m_SessionToUnitOfWork maps to a unit of work. Dispose
 * handlers remove every mapping to a disposed unit of work, and nested isolated units are also
 * tracked in m_Isolated. Changing the connection follows a fixed order: dispose the main session,
 * then close the connection and set the new connection string, and only after the schema update
 * create a new main session.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Exceptions;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.DataLayer.Support;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.DataLayerXpo;

namespace Fentavex.TypicalManager.Services
{
    internal sealed partial class XpoDataService
    {
        #region Connection
        private void SetConnection(IXpoConnectorService xpoConnectorService, string connectionString)
        {
            // The main session's unit of work is disposed before the connection it uses is closed
            // and replaced.
            this.DisposeMainSession();
            xpoConnectorService.CloseDatabaseConnection();
            xpoConnectorService.SetConnectionString(connectionString);
        }

        /// <summary>
        /// Opens the data layer with the given schema option and a new main session on it.
        /// </summary>
        private void CreateXpoDatabaseConnectionAndSchema(AutoCreateOption autoCreateOption)
        {
            m_ServiceContainer.DataAccess.SetConnectionClosedCreateDatabaseStructureSchemaOption(autoCreateOption);
            // The schema is updated before the main session is recreated, so the new session opens
            // on the updated layer.
            m_ServiceContainer.DataAccess.UpdateSchema(autoCreateOption);
            this.DisposeMainSession();
            this.CreateMainSession();
        }

        public void CreateDatabase(IDatabaseConnectionLogin login)
        {
            this.SetDatabaseConnection(login);
            this.CreateXpoDatabaseAndSchema();
        }

        /// <summary>
        /// The server of the open connection.
        /// </summary>
        public string GetSqlServerName()
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = m_ServiceContainer.DataAccess.DataLayer.ConnectionString };
            // Connection string keys ignore case, so "Data Source=srv" gives "srv". A string that
            // names its server under any other key gives null.
            return builder.TryGetValue("data source", out var server) ? Convert.ToString(server) : null;
        }

        public void UpdateXPObjects()
        {
            // Updates only the schema; SchemaOnly does not create the database.
            m_ServiceContainer.DataAccess.UpdateSchema(AutoCreateOption.SchemaOnly);
        }

        public void DisconnectFromSql()
        {
            this.DisposeMainSession();
            ServiceLocator.Resolve<IXpoConnectorService>().CloseDatabaseConnection();
            // Clears the stored login along with the session and the connection.
            SqlConnectionBuilder.Instance.Login = null;
        }
        #endregion Connection

        #region Cancel
        public void CancelAll()
        {
            this.CancelAll(CurrentSession);
        }

        public void CancelAll(IContextSession session)
        {
            // The flag is reset in finally, so it never stays set after a rollback throws.
            m_CancelChangesInProgress = true;
            try
            {
                // Isolated changes are rolled back first, then the session's own unit of work.
                this.CancelIsolatedChanges();
                this.GetUnitOfWork(session)?.RollbackTransaction();
            }
            finally
            {
                m_CancelChangesInProgress = false;
            }
        }

        public void CancelIsolatedChanges()
        {
            // Counts down, newest first, so an entry removed from m_Isolated during the loop
            // leaves the remaining indices on entries not yet visited.
            for (var i = m_Isolated.Count - 1; i >= 0; i--)
                CancelIsolatedChanges(m_Isolated[i]);
        }

        public void CancelIsolatedChanges(IContextSession contextSession)
        {
            // A session whose unit of work is not nested gives null, and nothing is rolled back.
            CancelIsolatedChanges(GetUnitOfWork(contextSession) as NestedUnitOfWork);
        }

        public void CancelIsolatedChanges(NestedUnitOfWork nestedUnitOfWork)
        {
            nestedUnitOfWork?.RollbackTransaction();
        }
        #endregion Cancel

        #region Sessions
        private void CreateMainSession()
        {
            m_MainSession = CreateNewContextSession(CreateUnitOfWork());
        }

        private void CloseMainSession()
        {
            this.DisposeMainSession();
        }

        /// <summary>
        /// Forgets the main session without disposing its unit of work.
        /// </summary>
        private void ReleaseMainSession()
        {
            // Only the mapping is removed; the unit of work stays alive.
            if (m_MainSession != null)
                m_SessionToUnitOfWork.Remove(m_MainSession.ContextSessionId);
            m_MainSession = null;
        }

        private NestedUnitOfWork CreateIsolatedUnitOfWork(IContextSession contextSession)
        {
            return CreateIsolatedUnitOfWork(GetUnitOfWork(contextSession));
        }

        private IContextSession CreateNewContextSession(UnitOfWork unitOfWork)
        {
            // Each call makes a new Guid, so several context sessions can map to one unit of work.
            var contextSession = new ContextSession(this, Guid.NewGuid());
            m_SessionToUnitOfWork[contextSession.ContextSessionId] = unitOfWork;
            return contextSession;
        }

        private void UnitOfWorkOnDisposed(object sender, EventArgs e)
        {
            ForgetUnitOfWork(sender as UnitOfWork);
        }

        private void IsolatedUnitOfWorkOnDisposed(object sender, EventArgs e)
        {
            m_Isolated.Remove(sender as NestedUnitOfWork);
            ForgetUnitOfWork(sender as UnitOfWork);
        }

        private void ForgetUnitOfWork(UnitOfWork unitOfWork)
        {
            // ToList collects the keys first, because removing from a dictionary while enumerating
            // it throws. All context sessions mapped to that unit of work are forgotten.
            foreach (var id in m_SessionToUnitOfWork.Where(p => p.Value == unitOfWork).Select(p => p.Key).ToList())
                m_SessionToUnitOfWork.Remove(id);
        }
        #endregion Sessions

        #region Login
        /// <summary>
        /// The enabled or disabled user of the login: by user name for Windows authentication, by user name and
        /// password otherwise; null when there is none.
        /// </summary>
        private IUser LoginUser(IDatabaseConnectionLogin loginInfo)
        {
            // Windows authentication looks only at the user name; otherwise the password must
            // match as well.
            var criteria = loginInfo.IsAuthenticationModeWindows
                ? CriteriaOperator.Parse("UserName = ?", loginInfo.UserName)
                : CriteriaOperator.Parse("UserName = ? And Password = ?", loginInfo.UserName, loginInfo.UserPassword);
            // InTransaction also finds objects that are changed but not yet committed in this unit
            // of work.
            return UnitOfWork.FindObject<User>(PersistentCriteriaEvaluationBehavior.InTransaction, criteria);
        }

        private void ReloadActiveUserModule()
        {
            m_ServiceContainer.CurrentUserContext.ReloadUsers();
        }
        #endregion Login

        #region Commit
        private static List<object> GetChanges(UnitOfWork unitOfWork)
        {
            return unitOfWork.GetObjectsToSave().Cast<object>().ToList();
        }

        /// <summary>
        /// A locking conflict is retried, at most retries times in all.
        /// </summary>
        private static void CommitChanges(UnitOfWork unitOfWork, int retries)
        {
            // With retries = 3, attempts 1 and 2 swallow a LockingException and attempt 3 lets it
            // through. With retries of 1 or less, the first failure is thrown. There is no pause
            // between attempts, and any other exception ends the loop at once.
            for (var attempt = 1; ; attempt++)
            {
                try
                {
                    unitOfWork.CommitChanges();
                    return;
                }
                catch (LockingException) when (attempt < retries)
                {
                }
            }
        }

        /// <summary>
        /// The change history has no dependents in this build.
        /// </summary>
        private void UpdateChangeHistoryDependents(UnitOfWork unitOfWork)
        {
        }
        #endregion Commit
    }

    internal static class IsolatedObjectExtensions
    {
        /// <summary>
        /// The objects as the nested unit of work sees them.
        /// </summary>
        public static List<IFentavexBase> GetIsolatedObjects(this IList<IFentavexBase> list, NestedUnitOfWork isolatedSession)
        {
            // Each object is swapped for its counterpart in the nested unit of work, keeping the
            // list order.
            return list.Select(o => (IFentavexBase)isolatedSession.GetNestedObject(o)).ToList();
        }
    }
}
