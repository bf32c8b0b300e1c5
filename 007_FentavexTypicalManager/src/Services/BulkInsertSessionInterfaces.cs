/*
 * Contracts for bulk inserts over an XPO Session: a holder starts or looks up a bulk-insert
 * session for a given Session and exposes the active one, and that bulk-insert session offers
 * Open, Close and a second Session.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.Services
{
    internal interface IBulkInsertSession
    {
        void Open();
        void Close();
        Session Session2 { get; }
    }
    internal interface IBulkInsertSessionHolder
    {
        IBulkInsertSession ActiveBulkInsertSession { get; }
        IBulkInsertSession BeginBulkInsert(Session session);
        IBulkInsertSession GetBulkInsert(Session session);
    }
}
