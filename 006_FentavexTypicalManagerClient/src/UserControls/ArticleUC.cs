namespace Fentavex.TypicalManager.Client.UserControls
{
    using System;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using static Fentavex.TypicalManager.Common.UI.GuiSupport;

    /// <summary>
    /// The grid of articles with its maintenance buttons, among them a sync button that
    /// ArticleController hides while article sync is not active, and the import/export button.
    /// </summary>
    public class ArticleUC : BaseGridUC
    {
        private readonly LayoutControlItem fSyncItem;

        public ArticleUC()
            : base(GuiView.Full)
        {
            var syncButton = new SimpleButton { Text = "Sync" };
            syncButton.Click += (sender, e) => OnSync?.Invoke(sender, e);
            fSyncItem = new LayoutControlItem { Control = syncButton, TextVisible = false };
            AddLayoutItem(fSyncItem, 0);
            // The import/export button imports the way its caption names, the one ArticleController set last.
            ShowImportExportButton = true;
            OnImport += (sender, e) => (fImportExportCaption == Properties.Resources.Caption_ImportExport_ByAlias ? OnImportByImportName : OnImportByDisplayName)?.Invoke();
        }

        private string fImportExportCaption;

        internal new void SetImportExportButtonCaption(string caption)
        {
            fImportExportCaption = caption;
            base.SetImportExportButtonCaption(caption);
        }

        internal event Action OnImportByDisplayName;

        internal event Action OnImportByImportName;

        internal event Action<string> OnImportExportBy;

        internal event EventHandler OnSync;

        internal void SetSyncButtonHide()
        {
            fSyncItem.Visibility = LayoutVisibility.Never;
        }
    }
}
