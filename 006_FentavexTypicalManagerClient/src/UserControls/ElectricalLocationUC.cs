/*
 * A tree-list control for electrical locations that adds Generate, Lock, Unlock and Import/Export
 * actions to the base tree-list control and hands each one to the caller as an event. The
 * constructor builds the designer components, then sets up the footer buttons, then may disable
 * some context-menu entries. The footer Generate button and the Generate menu item both raise
 * OnGenerate. Lock and Unlock send along the currently selected items.
 */
namespace Fentavex.TypicalManager.Client.UserControls
{
    using Fentavex.TypicalManager.Common.UI.Events;
    using System;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;

    public partial class ElectricalLocationUC : BaseDBTreeListUC, IElectricalLocationUC
    {
        public event EventHandler OnGenerate;
        public event ItemsEventHandler<Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFentavexBase> OnLock;
        public event ItemsEventHandler<Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFentavexBase> OnUnLock;

        /// <summary>
        /// An explicit interface member, so the tree list's tooltip controller can only be reached
        /// through IElectricalLocationUC.
        /// </summary>
        ToolTipController IElectricalLocationUC.ToolTipController => fFentavexTreeList.ToolTipController;

        public ElectricalLocationUC(bool isCogineerTab)
        {
            this.InitializeComponent();

            this.InitView();

            // This must follow InitializeComponent, because it walks the popup-menu links that the
            // designer code adds.
            this.SetContextMenu(isCogineerTab);
        }

        private void InitView()
        {
            this.ShowExportExcelButton = false;
            this.ShowImportExportButton = true;
            this.AddButton(this.simpleButtonGenerate);
        }


        /// <summary>
        /// When isCogineerTab is false, the menu is left unchanged. When it is true, the delete,
        /// import/export, lock and unlock entries are disabled. Entries are matched by their Name
        /// strings, so renaming one of these items stops it from being disabled.
        /// </summary>
        private void SetContextMenu(bool isCogineerTab)
        {
            if(!isCogineerTab)
            {
                return;
            }

            foreach (LinkPersistInfo item in fPopupMenuBaseDBTreeList.LinksPersistInfo)
            {
                if (item.Item.Name == "barButtonItemDelete"
                    || item.Item.Name == "barButtonItemImportExport"
                    || item.Item.Name == "barButtonItemLock"
                    || item.Item.Name == "barButtonItemUnlock")
                {
                    item.Item.Enabled = false;
                }
            }
        }
        #region WinForm Events

        private void SimpleButtonGenerate_Click(object sender, EventArgs e)
        {
            this.GenerateElectricalSchemas();
        }

        #endregion //WinForm Events

        #region ToolStrip Events

        private void BarButtonItemGenerate_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.GenerateElectricalSchemas();
        }

        private void GenerateElectricalSchemas()
        {
            // If no handler is attached, Generate does nothing.
            OnGenerate?.Invoke(this, EventArgs.Empty);
        }

        #endregion //ToolStrip Events

        #region ToolBar Events

        private void BarButtonItemLock_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The selection is read when the item is clicked, so handlers get the items selected
            // at that moment.
            OnLock?.Invoke(this, new ItemsEventArgs<Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFentavexBase>(this.GetSelectedItems()));
        }

        private void BarButtonItemUnlock_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnUnLock?.Invoke(this, new ItemsEventArgs<Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFentavexBase>(this.GetSelectedItems()));
        }
        private void BarButtonItemImportExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Passes the bar item's sender and arguments to DoImport.
            DoImport(sender, e);
        }
        #endregion //ToolBar Events
    }
}
