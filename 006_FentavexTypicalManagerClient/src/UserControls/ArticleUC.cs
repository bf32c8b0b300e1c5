namespace Fentavex.TypicalManager.Client.UserControls
{
    using System;
    using DevExpress.XtraBars;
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
            // The import/export button imports the way its caption names, the one ArticleController set last; the
            // drop-down beside it chooses the way.
            ShowImportExportButton = true;
            OnImport += (sender, e) => (fImportExportCaption == Properties.Resources.Caption_ImportExport_ByAlias ? OnImportByImportName : OnImportByDisplayName)?.Invoke();
            var ways = new PopupMenu();
            foreach (var caption in new[] { Properties.Resources.Caption_ImportExport_ByDisplayName, Properties.Resources.Caption_ImportExport_ByAlias })
            {
                var way = new BarButtonItem { Caption = caption };
                way.ItemClick += (sender, e) => OnImportExportBy?.Invoke(e.Item.Caption);
                ways.AddItem(way);
            }
            AddLayoutItem(new LayoutControlItem { Control = new DropDownButton { DropDownControl = ways, ActAsDropDown = true }, TextVisible = false }, 0);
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
