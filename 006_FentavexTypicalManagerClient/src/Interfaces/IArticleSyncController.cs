/*
 * Contract with two article sync calls; the Async one returns void, so callers cannot await it.
 */
using DevExpress.XtraBars;
using MoreLinq;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Client.Events;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IArticleSyncController
    {
        void SyncUpdatedArticlesAsync();

        void SyncAllArticles();
    }
}
