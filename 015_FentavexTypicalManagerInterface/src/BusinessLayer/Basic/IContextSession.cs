/*
 * Declares a disposable session with isolated and all-changes variants of commit and cancel, a
 * bulk-insert start, reloads for one item or a list, and a generic GetEntityInSession that returns
 * an entity of the same type.
 */
using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    public interface IContextSession : IDisposable
    {
        Guid ContextSessionId { get; }
        bool HasChanges();
        void CommitIsolatedChanges();
        void CommitAllChanges();
        void CancelAllChanges();
        void CancelIsolatedChanges();
        void StartBulkInsert();
        T GetEntityInSession<T>(T entity) where T : class, IFentavexBase;
        void Reload(object item);
        void Reload<T>(IEnumerable<T> list);
    }
}
