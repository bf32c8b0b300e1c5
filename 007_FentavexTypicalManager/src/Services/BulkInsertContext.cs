/*
 * Collects what one bulk-insert run produces against an XPO Session: inserted articles, updated
 * electrical data, deletions, related, lookup, IO value and derived records, each kind in its own
 * list, plus running long counters. The lists are exposed only as IEnumerable views, and the same
 * Session is returned both internally and through the interface's Session2. Batch size and timeout
 * are read again from application settings on every access, with fixed fallbacks.
 */
using System.Collections.Generic;
using System.Configuration;

using DevExpress.Xpo;

namespace Fentavex.TypicalManager.Services
{
  internal partial class BulkInsertContext : IBulkInsertSession
  {
    private const string BulkInsertBatchSizeKey = "BulkInsertBatchSize";
    private const string BulkInsertTimeoutKey = "BulkInsertTimeout";

    private long insertedCount;
    private long updatedCount;
    private long deletedCount;

    internal BulkInsertContext(Session session)
    {
      ArgumentGuard.CastAs(session, nameof(session));
      Session = session;
    }

    private readonly List<ArticleEntity> insertedItems = new List<ArticleEntity>();
    private readonly List<ModuleElectricalDataEntity> updatedItems = new List<ModuleElectricalDataEntity>();
    private readonly List<DeleteRecord> deletedItems = new List<DeleteRecord>();
    private readonly List<RelatedRecord> relatedItems = new List<RelatedRecord>();
    private readonly List<LookupRecord> lookupItems = new List<LookupRecord>();
    private readonly List<ModuleIoDataEntity> valueItems = new List<ModuleIoDataEntity>();
    private readonly List<DerivedRecord> derivedItems = new List<DerivedRecord>();

    internal Session Session { get; }

    /// <summary>
    /// Explicit interface member, so callers holding only IBulkInsertSession reach the same Session
    /// object that internal code uses.
    /// </summary>
    Session IBulkInsertSession.Session2 => Session;

    internal IEnumerable<ArticleEntity> InsertedItems => insertedItems;

    internal IEnumerable<ModuleElectricalDataEntity> UpdatedItems => updatedItems;

    internal IEnumerable<DeleteRecord> DeletedItems => deletedItems;

    internal IEnumerable<RelatedRecord> RelatedItems => relatedItems;

    internal IEnumerable<ModuleIoDataEntity> ValueItems => valueItems;

    internal IEnumerable<DerivedRecord> DerivedItems => derivedItems;

    public event BulkInsertSessionClosingEventHandler ChangesFlushed;

    /// <summary>
    /// True only while at least one handler is subscribed, which lets the event be skipped when
    /// nobody listens.
    /// </summary>
    private bool CanRaiseClosingEvent => ChangesFlushed != null;

    private int BulkInsertBatchSize
    {
      get
      {
        // A missing or non-numeric setting (TryParse fails on null or "abc") falls back to 250,
        // while any parsable integer, including "0" or "-5", is returned unchanged.
        if (!int.TryParse(ConfigurationManager.AppSettings[AppSettingKeys.BulkInsertBatchSize], out int batchSize))
        {
          return 250;
        }

        return batchSize;
      }
    }

    private int BulkInsertTimeout
    {
      get
      {
        // Same rule as the batch size: a missing or unparsable value gives 300, and any parsed
        // integer is returned as it is.
        if (!int.TryParse(ConfigurationManager.AppSettings[AppSettingKeys.BulkInsertTimeout], out int timeout))
        {
          return 300;
        }

        return timeout;
      }
    }
  }
}
