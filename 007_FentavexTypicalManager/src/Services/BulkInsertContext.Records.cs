/*
 * Declares empty record types, the setting names for batch size and timeout, and the lifecycle of
 * the buffer that collects bulk-insert changes. The session manager keeps at most one active
 * context and reuses it only for the same Session. BeginBulkInsert closes a context opened for
 * another session before creating a new one, then always calls Open. Close adds the buffered
 * counts to the totals, raises ChangesFlushed, and then empties the buffers.
 */
using System;
using System.Collections.Generic;

using DevExpress.Xpo;

namespace Fentavex.TypicalManager.Services
{
  internal delegate void BulkInsertSessionClosingEventHandler(object sender, EventArgs e);

  internal sealed class ArticleEntity { }

  internal sealed class ModuleElectricalDataEntity { }

  internal sealed class DeleteRecord { }

  internal sealed class RelatedRecord { }

  internal sealed class LookupRecord { }

  internal sealed class ModuleIoDataEntity { }

  internal sealed class DerivedRecord { }

  internal static class AppSettingKeys
  {
    internal const string BulkInsertBatchSize = "BulkInsertBatchSize";
    internal const string BulkInsertTimeout = "BulkInsertTimeout";
  }

  internal partial class BulkInsertContext
  {
    /// <summary>
    /// Starts an empty buffer.
    /// </summary>
    public void Open()
    {
      // Zeroing the totals here means they count only what was closed since the last Open.
      insertedCount = updatedCount = deletedCount = 0;
      Clear();
    }

    /// <summary>
    /// Counts what the buffer held, tells the subscribers, and empties it.
    /// </summary>
    public void Close()
    {
      // The counts are added before Clear. Totals therefore grow across several Close calls until
      // the next Open.
      insertedCount += insertedItems.Count;
      updatedCount += updatedItems.Count;
      deletedCount += deletedItems.Count;
      // Subscribers run before Clear, so they can still see the buffered items.
      if (CanRaiseClosingEvent)
        ChangesFlushed(this, EventArgs.Empty);
      Clear();
    }

    private void Clear()
    {
      insertedItems.Clear();
      updatedItems.Clear();
      deletedItems.Clear();
      relatedItems.Clear();
      lookupItems.Clear();
      valueItems.Clear();
      derivedItems.Clear();
    }
  }

  internal partial class BulkInsertSessionManager
  {
    /// <summary>
    /// When the active context belongs to this session, Open still runs on it. That zeroes its
    /// totals and empties its buffers without counting them.
    /// </summary>
    public IBulkInsertSession BeginBulkInsert(Session session)
    {
      var bulkInsert = GetBulkInsert(session);
      if (bulkInsert == null)
      {
        // Closing the previous context counts its buffer and lets its subscribers run before it is
        // replaced.
        activeBulkInsertSession?.Close();
        bulkInsert = ActiveBulkInsertSession = new BulkInsertContext(session);
      }
      bulkInsert.Open();
      return bulkInsert;
    }

    /// <summary>
    /// Returns null when there is no active context or when it was opened for another session.
    /// </summary>
    public IBulkInsertSession GetBulkInsert(Session session)
      => activeBulkInsertSession != null && activeBulkInsertSession.Session2 == session ? activeBulkInsertSession : null;
  }
}
