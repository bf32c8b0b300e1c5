/*
 * Tree-list control for I/O positions that adds addressing, lock/unlock, import/export, I/O-type
 * and spare-I/O actions to the base list, and turns each click into an event for the host to
 * handle. The designer part creates the address button plus the address, import/export, lock and
 * unlock menu items; InitView then adds the set-type item, a clear-type submenu with two choices
 * and two spare-divide items. Lock and unlock pass a copy of the current selection; every other
 * action raises its event with empty arguments.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// User control zur Anzeige / Verwaltung der I/O-Position-Liste
    /// </summary>
    public partial class IoPositionUC : BaseDBTreeListUC
    {
        #region Const

        /// <summary>
        /// Caption given to the base control's delete button through DeleteButtonText.
        /// </summary>
        private const string DELETE_BUTTON_TEXT_REMOVE = "Remove";

        #endregion Const


        /// <summary>
        /// Initialisiert die Instanz von <see cref="IoPositionUC"/>
        /// </summary>
        public IoPositionUC() : base()
        {
            // Must run before InitView, because InitView hands simpleButtonAddress, which is
            // created here, to AddButton.
            this.InitializeComponent();
            this.InitView();
        }

        private void InitView()
        {
            // Hides the Excel export button and shows the import/export button, whose menu item
            // routes to DoImport.
            this.ShowExportExcelButton = false;
            this.ShowImportExportButton = true;
            this.DeleteButtonText = DELETE_BUTTON_TEXT_REMOVE;

            // Adds the designer-created address button to the base control's buttons; its Click
            // handler and the address menu item both end in AddressIo.
            this.AddButton(this.simpleButtonAddress);

            // Toolbar for io signal type
            var control = new BarButtonItem() { Caption = Properties.Resources.GetString("Caption_SetIoType") };
            control.ItemClick += this.BarButtonItemSetIoType_ItemClick;

            // Toolbar for sfc
            BarSubItem subMenuItem = new BarSubItem() { Caption = Properties.Resources.GetString("Caption_ClearIoSignalType") };
            BarButtonItem barButtonItemToPreference = new BarButtonItem() { Caption = Properties.Resources.GetString("Caption_ToPreference") };
            barButtonItemToPreference.ItemClick += this.BarButtonItemToPreference_ItemClick;
            BarButtonItem barButtonItemToAllowed = new BarButtonItem() { Caption = Properties.Resources.GetString("Caption_ToAllAllowed") };
            barButtonItemToAllowed.ItemClick += this.BarButtonItemToAllowed_ItemClick;
            // The two clear-type choices are linked only inside this submenu, not directly in the
            // popup menu.
            subMenuItem.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(barButtonItemToPreference), new LinkPersistInfo(barButtonItemToAllowed) });


            // spare io signal divider for sfc
            BarButtonItem barButtonItemDivideAll = new BarButtonItem() { Caption = Properties.Resources.GetString("Caption_DivideSpareIoAll") };
            barButtonItemDivideAll.ItemClick += this.BarButtonItemDivideAllSpareIo_ItemClick;

            // spare io signal divider for sfc
            BarButtonItem barButtonItemDivideSelection = new BarButtonItem() { Caption = Properties.Resources.GetString("Caption_DivideSpareIoSelection") };
            barButtonItemDivideSelection.ItemClick += this.BarButtonItemDivideSelection_ItemClick;

            // All six runtime items, including the two submenu children, are registered with the
            // bar manager, even though only four of them are linked directly in the popup.
            this.fBarManagerBaseDBTreeList.Items.AddRange(new BarItem[] {barButtonItemDivideAll, barButtonItemDivideSelection, control, subMenuItem, barButtonItemToPreference, barButtonItemToAllowed});
            // These links are added after the designer's address, import/export, lock and unlock
            // links, so they appear below them in the popup.
            this.fPopupMenuBaseDBTreeList.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(control), new LinkPersistInfo(subMenuItem), new LinkPersistInfo(barButtonItemDivideAll), new LinkPersistInfo(barButtonItemDivideSelection)});
        }


        #region EventHandling

        /// <summary>
        /// Events for the host. The ones raised with ?.Invoke make a click do nothing when there is
        /// no subscriber.
        /// </summary>
        internal event EventHandler OnDivideAllSpareIo;
        internal event EventHandler OnDivideSelectionSpareIo;
        internal event EventHandler OnToPreference;
        internal event EventHandler OnSetIoType;
        internal event EventHandler OnToAllAllowed;
        internal event EventHandler IoAddressing;
        /// <summary>
        /// Lock and unlock carry the items selected when the menu item was clicked.
        /// </summary>
        internal event EventHandler<IList<IFentavexBase>> OnLock;
        internal event EventHandler<IList<IFentavexBase>> OnUnLock;

        private void SimpleButtonAddress_Click(object sender, EventArgs e)
        {
            this.AddressIo();
        }

        private void BarButtonItemAddress_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.AddressIo();
        }

        /// <summary>
        /// Used by both the address button and the address menu item, so both raise the same event.
        /// </summary>
        private void AddressIo()
        {
            this.IoAddressing?.Invoke(this, EventArgs.Empty);
        }

        private void BarButtonItemUnlock_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Returns before reading the selection when no one listens.
            if (this.OnUnLock == null) { return; }

            // Copies the selection into a new list on each click, so a handler that changes the
            // list does not affect the tree.
            var list = new List<IFentavexBase>(this.GetSelectedItems());
            this.OnUnLock.Invoke(this, list);
        }

        private void BarButtonItemLock_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.OnLock == null) { return; }

            var list = new List<IFentavexBase>(this.GetSelectedItems());
            this.OnLock.Invoke(this, list);
        }

        private void BarButtonItemImportExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Import/export is handled by the base control, which receives this menu item's sender
            // and arguments.
            base.DoImport(sender, e);
        }

        private void BarButtonItemDivideAllSpareIo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.OnDivideAllSpareIo?.Invoke(this, EventArgs.Empty);
        }

        private void BarButtonItemDivideSelection_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Like the divide-all event, this one carries no items; a handler needs to read the
            // selection elsewhere.
            this.OnDivideSelectionSpareIo?.Invoke(this, EventArgs.Empty);
        }

        private void BarButtonItemToPreference_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.OnToPreference?.Invoke(this, EventArgs.Empty);
        }

        private void BarButtonItemToAllowed_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.OnToAllAllowed?.Invoke(this, EventArgs.Empty);
        }

        private void BarButtonItemSetIoType_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.OnSetIoType?.Invoke(this, EventArgs.Empty);
        }


        #endregion Events

    }
}
