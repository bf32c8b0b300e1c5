/*
 * Declares the data access contract built on DevExpress XPO. It hands out a main UnitOfWork,
 * context sessions and nested units of work for isolated edits, and it commits or cancels changes
 * at each of those levels. It also sets up the database connection and schema, and runs typed
 * lookups by key or by criteria. In XPO a UnitOfWork works against a data layer, so the sessions
 * and queries here depend on a connection set through one of the connection methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Utils;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    public interface IDataService
    {
        bool CancelChangesInProgress { get; }
        IAttributeLookUpTextItemValueService AttributeLookUpTextItemValueService { get; }
        UnitOfWork UnitOfWork { get; }
        IContextSession CurrentSession { get; }
        IRootDerivedProvider RootDerivedProvider { get; set; }
        bool HasChanges(IContextSession session);
        void CommitAll();
        void CommitAll(UnitOfWork unitOfWork);
        void CommitAll(IContextSession session);
        void CommitAll(bool closeOnCommitted);
        /// <summary>
        /// commitParent chooses whether the changes are also committed in the parent. Committing an
        /// XPO NestedUnitOfWork on its own only moves its changes into the session it was created
        /// from.
        /// </summary>
        void CommitIsolatedChanges(bool commitParent);
        void CommitIsolatedChanges(NestedUnitOfWork nestedUnitOfWork, bool commitParent);
        void CancelAll();
        void CancelIsolatedChanges();
        void CancelIsolatedChanges(IContextSession contextSession);
        void CancelIsolatedChanges(NestedUnitOfWork nestedUnitOfWork);
        void CancelAll(IContextSession session);
        IContextSession CreateNewContextSession();
        IContextSession CreateNewContextSessionWithNestedUnitOfWork();
        IContextSession CreateNewContextSessionWithNestedUnitOfWork(IContextSession contextSession);
        bool IsConnectionOpen();
        void SetUnitTestDatabaseConnection(string connectionString);
        void SetDatabaseConnection(IDatabaseConnectionLogin login);
        void CreateXpoConnectionAndSession();
        void CreateXpoDatabaseAndSchema();
        void UpdateSchema();
        void CreateDatabase(IDatabaseConnectionLogin login);
        String GetSqlServerName();
        void CreateXpoConnectionAndSession(IDatabaseConnectionLogin loginInfo);
        void UpdateXPObjects();
        void DisconnectFromSql();
        DateTime GetDatabaseDateTime(IContextSession contextSession);
        IValidationResult TrySetDatabaseConnection(IDatabaseConnectionLogin loginInfo);
        /// <summary>
        /// In XPO, objects loaded in a nested unit of work are separate instances from those in its
        /// parent. GetParentObjects and GetIsolatedObjects therefore take a list from one side and
        /// return the matching objects for the other.
        /// </summary>
        NestedUnitOfWork CreateIsolatedUnitOfWork();
        NestedUnitOfWork CreateIsolatedUnitOfWork(Session session);
        UnitOfWork CreateUnitOfWork();
        void EnsureMainSession();
        void DisposeMainSession();
        void DisposeUnitOfWork(IContextSession session);
        void DisposeUnitOfWork(UnitOfWork unitOfWork);
        void DisposeBackGroundUnitOfWork();
        /// <summary>
        /// disposeOldUnitOfWork is true when the argument is omitted.
        /// </summary>
        void ResetUnitOfWork(bool disposeOldUnitOfWork = true);
        UnitOfWork GetUnitOfWork(IContextSession session);
        IList<ILinked> GetParentObjects(NestedUnitOfWork isolatedSession, IList<ILinked> list);
        List<IFentavexBase> GetIsolatedObjects(NestedUnitOfWork isolatedSession, IList<IFentavexBase> list);
        /// <summary>
        /// alwaysGetFromDataStore follows XPO's GetObjectByKey flag. When true, the object is read
        /// again from the database instead of being taken from the objects the session has already
        /// loaded.
        /// </summary>
        T GetByKey<T>(object key, bool alwaysGetFromDataStore);
        T GetByKey<T>(Session session, object key, bool alwaysGetFromDataStore);
        T GetObjectInSessionByKey<T>(object key, Session session) where T : PersistentBase;
        IFentavexBase Find(Session unitOfWork, Type type, CriteriaOperator criteria);
        T Find<T>(Session session, CriteriaOperator criteria) where T : class, IFentavexBase;
        /// <summary>
        /// The PersistentCriteriaEvaluationBehavior overloads choose, as in XPO, between querying
        /// only the data store (BeforeTransaction) and also matching uncommitted changes held in
        /// the session (InTransaction).
        /// </summary>
        T Find<T>(IContextSession contextSession, CriteriaOperator criteria, PersistentCriteriaEvaluationBehavior behavior) where T : class, IFentavexBase;
        T Find<T>(Session session, CriteriaOperator criteria, PersistentCriteriaEvaluationBehavior behavior) where T : class, IFentavexBase;
        IFentavexBase Find(Type type, CriteriaOperator criteria);
        IList FindAll(Session unitOfWork, Type type, CriteriaOperator criteria);
        IList<T> FindAll<T>(Session unitOfWork, CriteriaOperator criteria);
        IList<T> FindAll<T>(IContextSession contextSession, CriteriaOperator criteria, PersistentCriteriaEvaluationBehavior behavior);
        IList<T> FindAll<T>(Session unitOfWork, CriteriaOperator criteria, PersistentCriteriaEvaluationBehavior behavior);
        XPCollection<T> XpoFindAll<T>(Session unitOfWork, CriteriaOperator criteria);
        void ResetForUnitTest();
    }
}
