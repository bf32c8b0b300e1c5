/*
 * Runs article synchronisation through the injected sync service while a progress dialog shows a
 * sync wait action, and routes the service's progress updates to OnProgressUpdate. A full sync
 * runs on the calling thread and waits for the service to finish. Syncing only the outdated
 * articles is started on a separate task that nobody waits on.
 */
using System.Threading.Tasks;
namespace Fentavex.TypicalManager.Client.Controllers
{
    using System;
    using static Common.UI.GuiSupport;
    using Exceptions;
    using Interfaces;
    using Interface.BusinessLayer.Service.Dto;
    using Interface.Enum;
    using Fentavex.TypicalManager.Utils.Exceptions;

    public sealed partial class ArticleSyncController
            : BaseController, IArticleSyncController
    {
        #region Interface Method Implementation

        /// <see cref="IArticleSyncController.SyncUpdatedArticlesAsync" />
        void IArticleSyncController.SyncUpdatedArticlesAsync()
        {
            // Returns at once: the task from StartNew is dropped, so the caller gets no result and
            // no exception back.
            Task.Factory.StartNew(SyncUpdatedArticlesAsync);
        }

        /// <see cref="IArticleSyncController.SyncAllArticles" />
        void IArticleSyncController.SyncAllArticles()
        {
            try
            {
                DialogProgress.ShowForm(WaitAction.Sync);
                fArticleSyncService.SyncAllArticles();
            }
            finally
            {
                // Closing the dialog in finally removes it even when the full sync throws, and
                // that exception still reaches the caller.
                DialogProgress.CloseForm();
            }
        }

        #endregion
        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="ArticleSyncController" /> class.
        /// </summary>
        /// <param name="articleSyncService">The module sync service</param>
        public ArticleSyncController(IArticleSyncService articleSyncService) : base(GuiView.ArticleNaming)
        {
            articleSyncService.AssertConstructorParameter(nameof(articleSyncService));
            fArticleSyncService = articleSyncService;

            // Progress events raised by the service reach this controller from construction on.
            fArticleSyncService.GuiAutoUpdateProgress.OnUpdate += OnProgressUpdate;
        }

        #endregion

        private async Task<IAsyncResult> SyncUpdatedArticlesAsync()
        {
            try
            {
                DialogProgress.ShowForm(WaitAction.Sync);
                fArticleSyncService.SyncOutdatedArticles();
            }
            catch (TechnicalException e)
            {
                // Technical errors go to the shared handler. Any other exception is swallowed, so
                // the background task never faults.
                TmExceptionHandler.ManageExceptionMainFormThread(e);
            }
            catch (Exception)
            {
                // ignored
            }
            finally
            {
                DialogProgress.CloseForm();
            }

            // A completed task is itself an IAsyncResult, so it serves as the return value; the
            // method has no await and runs to the end synchronously on the task's thread.
            return Task.FromResult<Exception>(null);
        }
    }
}
