/*
 * Manages XPO units of work: one main unit of work behind the current context session, nested
 * isolated units of work begun from it, and a map from context session ids to units of work.
 * CurrentSession creates the main session on first use, and most queries and commits that take no
 * explicit session go through it. A commit first flushes the isolated nested units, newest first.
 * It then registers the changed objects, commits with a retry limit and updates change-history
 * dependents. Connection setup builds or takes a connection string, opens it with a chosen
 * schema-creation option, and validates the module version and the logging-in user.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Exceptions;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.DataLayerXpo;
using Fentavex.TypicalManager.Interface.Utils;
using Fentavex.TypicalManager.Interface.Utils.Dto;


namespace Fentavex.TypicalManager.Services
{
    #region IDataService
    internal sealed partial class XpoDataService : IDataService
    {
        #region Fields
        private UnitOfWork m_BackGroundUnitOfWork;
        /// <summary>
        /// This is the retry limit passed to CommitChanges on every commit made through
        /// CommitAll(UnitOfWork).
        /// </summary>
        private const int m_MAX_COMMIT_RETRIES = 10;
        private bool m_CancelChangesInProgress;
        /// <summary>
        /// GetUnitOfWork looks entries up by the context session id. A session with no entry
        /// resolves to null, which HasChanges and CommitAll treat as nothing to do.
        /// </summary>
        private readonly Dictionary<Guid, UnitOfWork> m_SessionToUnitOfWork = new Dictionary<Guid, UnitOfWork>();
        /// <summary>
        /// This list holds the nested units created by CreateIsolatedUnitOfWork, each with its
        /// Disposed handler attached. CommitIsolatedChanges walks it from the end.
        /// </summary>
        private readonly List<NestedUnitOfWork> m_Isolated = new List<NestedUnitOfWork>();

        private ServiceContainer m_ServiceContainer = new ServiceContainer();

        private IRootDerivedProvider m_DerivedProvider = new RootDerivedProvider();
        /// <summary>
        /// Null means no main session is open. IsMainSessionOpen, and through it CurrentSession and
        /// EnsureMainSession, test this field.
        /// </summary>
        private IContextSession m_MainSession;
        #endregion Fields

        public bool IsConnectionOpen()
        {
            return m_ServiceContainer.DataAccess.IsConnectionOpen();
        }

        /// <summary>
        /// This resolves to the unit of work mapped to CurrentSession, so reading it may create the
        /// main session.
        /// </summary>
        public UnitOfWork UnitOfWork => this.GetUnitOfWork(CurrentSession);
        public IContextSession CurrentSession
        {
            get
            {
                if (IsMainSessionOpen == false)
                {
                    // Before creating the main session on demand, the closed connection's schema
                    // option is set to None, so creating it here requests no database or schema
                    // creation.
                    m_ServiceContainer.DataAccess.SetConnectionClosedCreateDatabaseStructureSchemaOption(AutoCreateOption.None);
                    this.CreateMainSession();
                }
                return m_MainSession;
            }
        }

        /// <summary>
        /// Replaces the container and clears both collections, then drops the main session so that
        /// the next CurrentSession access creates a new one.
        /// </summary>
        public void ResetForUnitTest()
        {
            m_ServiceContainer = new ServiceContainer();
            m_SessionToUnitOfWork.Clear();
            m_Isolated.Clear();
            this.DisposeMainSession();
        }

        public void EnsureMainSession()
        {
            if (IsMainSessionOpen)
                return;
            this.CreateMainSession();
        }

        public bool IsMainSessionOpen => m_MainSession != null;

        public void DisposeMainSession()
        {
            if (IsMainSessionOpen == false)
                return;

            // Disposes whatever unit of work is mapped to the main session, then nulls the field
            // so that the next CurrentSession access recreates it.
            this.DisposeUnitOfWork(m_MainSession);
            m_MainSession = null;
        }

        public bool CancelChangesInProgress => m_CancelChangesInProgress;

        public IAttributeLookUpTextItemValueService AttributeLookUpTextItemValueService { get; } = new AttributeLookUpTextItemValueService();

        public bool HasChanges(IContextSession session)
        {
            // Gives false when the session has no mapped unit of work; otherwise gives true when
            // GetChanges reports at least one changed object.
            var unitOfWork = GetUnitOfWork(session);
            if (unitOfWork == null)
                return false;
            return GetChanges(unitOfWork).Any();
        }

        public IRootDerivedProvider RootDerivedProvider
        {
            get => m_DerivedProvider;
            set => m_DerivedProvider = value;
        }

        public IList<ILinked> GetParentObjects(NestedUnitOfWork isolatedSession, IList<ILinked> list)
        {
            // Items that are not FentavexBase are dropped by OfType before they are mapped back
            // into the nested unit's parent session.
            return isolatedSession.GetParentObjects(list.OfType<FentavexBase>()).Cast<ILinked>().ToList();
        }

        public List<IFentavexBase> GetIsolatedObjects(NestedUnitOfWork isolatedSession, IList<IFentavexBase> list)
        {
            return list.GetIsolatedObjects(isolatedSession);
        }

        #region Saving
        public void CommitAll()
        {
            this.CommitAll(CurrentSession);
        }

        public void CommitAll(bool closeOnCommitted)
        {
            // The commit always runs through the current session, and the main session is closed
            // only after it, when requested.
            this.CommitAll();
            if (closeOnCommitted)
                this.CloseMainSession();
        }

        public void CommitAll(IContextSession session)
        {
            // Isolated nested units are committed first so that their pending changes are flushed
            // to their parent sessions before this unit of work is committed.
            this.CommitIsolatedChanges(false);
            this.CommitAll(GetUnitOfWork(session));
        }

        public void CommitAll(UnitOfWork unitOfWork)
        {
            // A null unit does nothing, and so does one that is already saving objects, which
            // keeps a commit from starting from inside a save in progress.
            if (unitOfWork == null || unitOfWork.IsObjectsSaving)
                return;

            // The changed objects are collected before CommitChanges runs and handed to the
            // register first. After the commit, change-history dependents are updated for the same
            // unit.
            var changedObjects = GetChanges(unitOfWork);

            m_ServiceContainer.CommitChangesRegister.RegisterChanges(changedObjects);
            CommitChanges(unitOfWork, m_MAX_COMMIT_RETRIES);
            UpdateChangeHistoryDependents(unitOfWork);
        }

        public bool HasIsolatedUnitsOfWork => m_Isolated.Any();

        // Helper method Commits pending changes of isolated NestedUnitOfWorks
        public void CommitIsolatedChanges(bool commitParent)
        {
            if (HasIsolatedUnitsOfWork == false)
                return;

            // commit it backwards, the last one first.
            for (var i = m_Isolated.Count - 1; i >= 0; i--)
                CommitIsolatedChanges(m_Isolated[i], false);

            if (commitParent)
                CommitAll(this.UnitOfWork);
        }

        // Helper method Commits pending changes of isolated NestedUnitOfWork
        public void CommitIsolatedChanges(NestedUnitOfWork nestedUnitOfWork, bool commitParent)
        {
            // A null nested unit is ignored. Otherwise it goes through the same CommitAll path,
            // which commits its changes into the session it was begun from.
            if (nestedUnitOfWork == null)
                return;

            CommitAll(nestedUnitOfWork);
            if (commitParent)
                CommitAll(this.UnitOfWork);
        }
        #endregion

        #region SetConnection
        public void SetUnitTestDatabaseConnection(string connectionString)
        {
            // Uses the given connection string as it is, skipping the login-based string builder
            // that SetDatabaseConnection uses.
            var xpoConnectorService = ServiceLocator.Resolve<IXpoConnectorService>();
            this.SetConnection(xpoConnectorService, connectionString);
        }

        public void CreateXpoConnectionAndSession(IDatabaseConnectionLogin loginInfo)
        {
            // Sets the connection from the login, then opens it without creating a database or
            // schema.
            this.SetDatabaseConnection(loginInfo);
            this.CreateXpoConnectionAndSession();
        }

        public void SetDatabaseConnection(IDatabaseConnectionLogin login)
        {
            var xpoConnectorService = ServiceLocator.Resolve<IXpoConnectorService>();
            var connectionString = xpoConnectorService.BuildXpoConnectionString(login);
            this.SetConnection(xpoConnectorService, connectionString);
        }

        public void CreateXpoConnectionAndSession()
        {
            // AutoCreateOption.None expects an existing database and schema;
            // CreateXpoDatabaseAndSchema below asks for both to be created.
            this.CreateXpoDatabaseConnectionAndSchema(AutoCreateOption.None);
        }

        public void CreateXpoDatabaseAndSchema()
        {
            this.CreateXpoDatabaseConnectionAndSchema(AutoCreateOption.DatabaseAndSchema);
        }

        public void UpdateSchema()
        {
            // Opening the main session here first means the CurrentSession getter does not take
            // its branch that sets the schema option to None before UpdateSchema runs.
            EnsureMainSession();
            UnitOfWork.UpdateSchema();
        }

        /// <summary>
        /// Returns null on success. Otherwise the first failing check gives the result: version
        /// validation, then an unknown user or wrong password, then a disabled user. Only
        /// UnableToOpenDatabaseException is caught, and its inner exception's message (null when
        /// there is none) becomes the result; other exceptions propagate.
        /// </summary>
        public IValidationResult TrySetDatabaseConnection(IDatabaseConnectionLogin loginInfo)
        {
            try
            {
                this.CreateXpoConnectionAndSession(loginInfo);

                var validationResultDto = ServiceLocator.Resolve<IVersionedModule>().Validate();
                if (validationResultDto != null)
                    return validationResultDto;

                var user = LoginUser(loginInfo);
                if (user == null)
                    return new ValidationResultDto(MessageCatalog.Lookup("STRING_SYS_CORE_WRNG_LOGIN_SQL_USER_NAME_OR_PWD_NOT_VALID"));

                if (user.Enabled == false)
                    return new ValidationResultDto(MessageCatalog.Lookup("STRING_SYS_CORE_WRNG_LOGIN_SQL_USER_IS_NOT_ENABLED"));

            }
            catch (UnableToOpenDatabaseException exception)
            {
                return new ValidationResultDto(exception.InnerException?.Message);
            }
            return null;
        }
        #endregion SetConnection

        #region GetDB-Objects

        public T GetObjectInSessionByKey<T>(object key, Session session) where T : PersistentBase
        {
            var persistentObject = session.GetObjectByKey<T>(key);
            // An object that is still held by the session but marked deleted counts as not found,
            // so callers get null for a missing key and for a deleted object alike.
            if (persistentObject != null && persistentObject.IsDeleted == false)
            {
                return persistentObject;
            }
            return null;
        }

        #endregion GetDB-Objects

        #region Unit of Work

        public UnitOfWork CreateUnitOfWork()
        {
            // The unit is built on the container's current data layer. Its Disposed handler is
            // attached here, but this method does not add it to the session map.
            var unitOfWork = new UnitOfWork(m_ServiceContainer.DataAccess.DataLayer);
            unitOfWork.Disposed += UnitOfWorkOnDisposed;
            return unitOfWork;
        }

        /// <summary>
        /// Order matters here. The active user module is reloaded and the user id is read before
        /// the session is released or disposed. Then the default XPO session is cleared and a new
        /// main session is created. Only after that is the user looked up again by that id,
        /// followed by branch info and the active project.
        /// </summary>
        public void ResetUnitOfWork(bool disposeOldUnitOfWork = true)
        {
            ReloadActiveUserModule();
            var oldUserOid = m_ServiceContainer.DataContext.LoggedIn.UserId;
            if (disposeOldUnitOfWork == false)
            {
                // With disposeOldUnitOfWork false, the old main session goes through
                // ReleaseMainSession instead of being disposed.
                ReleaseMainSession();
            }
            else
            {
                this.DisposeMainSession();
            }
            XpoDefault.Session = null;

            this.CreateMainSession();

            var user = m_ServiceContainer.CurrentUserContext.GetUser(oldUserOid);
            m_ServiceContainer.CurrentUserContext.SetLoggedInUserFresh(user);
            m_ServiceContainer.CompanyStandardRepository.RecreateBranchInfo();

            m_ServiceContainer.Projects.ReloadActiveProject();
        }

        public void DisposeBackGroundUnitOfWork()
        {
            DisposeUnitOfWork(m_BackGroundUnitOfWork);
            // Nulling the field makes a second call harmless, since DisposeUnitOfWork ignores
            // null.
            m_BackGroundUnitOfWork = null;
        }

        public void DisposeUnitOfWork(IContextSession session)
        {
            DisposeUnitOfWork(GetUnitOfWork(session));
        }

        public void DisposeUnitOfWork(UnitOfWork unitOfWork)
        {
            if (unitOfWork == null)
                return;
            // Any XpoDefault.Session is disposed and cleared whenever a non-null unit is disposed,
            // whether or not it is that same session.
            if (XpoDefault.Session != null)
            {
                XpoDefault.Session.Dispose();
                XpoDefault.Session = null;
            }
            unitOfWork.Dispose();
        }
        #endregion Unit of Work

        #region Isolated Unit of Work

        public NestedUnitOfWork CreateIsolatedUnitOfWork()
        {
            return CreateIsolatedUnitOfWork(UnitOfWork);
        }

        public NestedUnitOfWork CreateIsolatedUnitOfWork(Session session)
        {
            // The nested unit is begun from the given session and added to the isolated list so
            // that CommitIsolatedChanges picks it up. Its Disposed handler is attached after it is
            // added.
            var unitOfWork = session.BeginNestedUnitOfWork();
            m_Isolated.Add(unitOfWork);
            unitOfWork.Disposed += IsolatedUnitOfWorkOnDisposed;
            return unitOfWork;
        }
        #endregion Isolated Unit of Work

        #region Context Sessions

        public IContextSession CreateNewContextSessionWithNestedUnitOfWork()
        {
            // Returns null when no main session is open, rather than creating one as
            // CurrentSession does.
            if (IsMainSessionOpen == false)
                return null;

            return this.CreateNewContextSession(this.CreateIsolatedUnitOfWork(m_MainSession));
        }

        public IContextSession CreateNewContextSession()
        {
            return CreateNewContextSession(CreateUnitOfWork());
        }

        public IContextSession CreateNewContextSessionWithNestedUnitOfWork(IContextSession contextSession)
        {
            return CreateNewContextSession(this.CreateIsolatedUnitOfWork(contextSession));
        }

        public UnitOfWork GetUnitOfWork(IContextSession contextSession)
        {
            // A null context session and a session id with no entry both give null.
            if (contextSession != null)
            {
                if (m_SessionToUnitOfWork.TryGetValue(contextSession.ContextSessionId, out var uow))
                    return uow;
            }
            return null;
        }
        #endregion Context Sessions

        #region Find
        #region DateTime
        public DateTime GetDatabaseDateTime(IContextSession contextSession)
        {
            // Evaluates the Now function through the session against XPObjectType, so the time
            // comes from the database rather than from the local clock.
            return (DateTime)GetUnitOfWork(contextSession).Evaluate(typeof(XPObjectType), new FunctionOperator(FunctionOperatorType.Now), null);
        }
        #endregion

        #region Get by Key
        public T GetByKey<T>(object key, bool alwaysGetFromDataStore)
        {
            return GetByKey<T>(UnitOfWork, key, alwaysGetFromDataStore);
        }

        public T GetByKey<T>(Session session, object key, bool alwaysGetFromDataStore)
        {
            var unitOfWork = ArgumentGuard.CastAs<Session>(session, nameof(session));
            // When alwaysGetFromDataStore is true, XPO reloads the object from the database
            // instead of returning an instance it already holds.
            return session.GetObjectByKey<T>(key, alwaysGetFromDataStore);
        }
        #endregion

        #region Find Queries

        #region FindIn... can be used with a context session
        public IFentavexBase Find(Session unitOfWork, Type type, CriteriaOperator criteria)
        {
            // InTransaction evaluation takes into account objects created, changed or deleted in
            // the session but not yet committed. The as-cast gives null when the found object is
            // not IFentavexBase.
            return unitOfWork.FindObject(PersistentCriteriaEvaluationBehavior.InTransaction, type, criteria) as IFentavexBase;
        }

        public T Find<T>(Session session, CriteriaOperator criteria) where T : class, IFentavexBase
        {
            return session.FindObject<T>(PersistentCriteriaEvaluationBehavior.InTransaction, criteria);
        }

        public T Find<T>(IContextSession contextSession, CriteriaOperator criteria, PersistentCriteriaEvaluationBehavior behavior) where T : class, IFentavexBase
        {
            return Find<T>(GetUnitOfWork(contextSession), criteria, behavior);
        }

        public T Find<T>(Session session, CriteriaOperator criteria, PersistentCriteriaEvaluationBehavior behavior) where T : class, IFentavexBase
        {
            return session.FindObject<T>(behavior, criteria);
        }
        #endregion FindIn..

        #region Find Query no session
        public IFentavexBase Find(Type type, CriteriaOperator criteria)
        {
            // Uses the main unit of work, which creates the main session on first use through
            // CurrentSession.
            return UnitOfWork.FindObject(PersistentCriteriaEvaluationBehavior.InTransaction, type, criteria) as IFentavexBase;
        }
        #endregion Find Query no session
        #endregion Find Queries

        #region FindAll... can be used with a context session

        public IList FindAll(Session unitOfWork, Type type, CriteriaOperator criteria)
        {
            // The XPCollection is returned without being loaded; XPO loads it on first access,
            // using the session given here.
            return new XPCollection(PersistentCriteriaEvaluationBehavior.InTransaction, unitOfWork, type, criteria);
        }

        public IList<T> FindAll<T>(Session unitOfWork, CriteriaOperator criteria)
        {
            return FindAll<T>(unitOfWork, criteria, PersistentCriteriaEvaluationBehavior.InTransaction);
        }

        public IList<T> FindAll<T>(IContextSession contextSession, CriteriaOperator criteria, PersistentCriteriaEvaluationBehavior behavior)
        {
            // Runs the same query against the unit of work mapped to the context session.
            return FindAll<T>(GetUnitOfWork(contextSession), criteria, behavior);
        }

        public IList<T> FindAll<T>(Session unitOfWork, CriteriaOperator criteria, PersistentCriteriaEvaluationBehavior behavior)
        {
            return new XPCollection<T>(behavior, unitOfWork, criteria);
        }

        public XPCollection<T> XpoFindAll<T>(Session unitOfWork, CriteriaOperator criteria)
        {
            // Returns the concrete XPCollection type for callers that need XPO collection features
            // beyond IList.
            return new XPCollection<T>(PersistentCriteriaEvaluationBehavior.InTransaction, unitOfWork, criteria);
        }
        #endregion FindAll..
        #endregion Find
    }
    #endregion IDataService
}
