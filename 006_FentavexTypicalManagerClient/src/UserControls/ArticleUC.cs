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
    /// ArticleController hides while article sync is not active.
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
