/*
 * Shows electrical location records in a DevExpress tree with a top toolbar and a right-click
 * menu, and turns menu clicks into events for the host to handle. The host fills the tree with
 * InitializeTree and empties it with ClearTree. The buttons that need loaded data stay hidden
 * until InitializeTree finishes binding. Each sync command first refreshes the bound data, keeping
 * the tree state through TreeListHelper. It then raises its event with the selected records, the
 * top-level records, or no records.
 */
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Utils = Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.UserControls
{
    public partial class ElectricalLocationUC : UserControl
    {
        #region Create delegates and events

        /// <summary>
        /// Both delegates take the same SyncEventArgs, built by Sync, SyncVariableToAutocad or
        /// SyncVariableToTypicalManager from the tree's current records.
        /// </summary>
        public delegate void Synchronize(object sender, Utils.SyncEventArgs e);
        public delegate void SynchronizeVariable(object sender, Utils.SyncEventArgs e);

        public event Synchronize OnSynchronize;
        public event SynchronizeVariable OnSynchronizeVariableToAutoCAD;
        public event SynchronizeVariable OnSynchronizeVariableToTypicalManager;

        /// <summary>
        /// These are raised with EventArgs.Empty through ?.Invoke, so a click with no subscriber
        /// does nothing.
        /// </summary>
        public event EventHandler OnShowSettings;
        public event EventHandler OnConnect;
        public event EventHandler OnShowHelp;
        public event EventHandler OnShowAbout;
        public event EventHandler OnShowSupport;
        
        #endregion

        #region Private fields

        /// <summary>
        /// Null until InitializeTree runs; locationTree_GetSelectImage reads it, and that handler
        /// is attached only after this field is set.
        /// </summary>
        private ImageList fImageList;

        /// <summary>
        /// Field name of a hidden column whose string value is used as the image key for each node.
        /// </summary>
        private const string TYPEDISPLAY = "TypeDisplay";

        #endregion

        #region Constructor

        public ElectricalLocationUC()
        {
            InitializeComponent();
            // Hides the connected buttons from the start, so only Connect and the Help menu show
            // until data is loaded.
            ClearTree();
        }

        #endregion

        #region Clear and Initialize tree
        /// <summary>
        /// Unbinds the data and hides the connected buttons; the columns and attached handlers stay
        /// in place.
        /// </summary>
        public void ClearTree()
        {
            locationTree.DataSource = null;
            SetConnectedButtonsVisibility(BarItemVisibility.Never);
        }

        public void InitializeTree(object datasource, Dictionary<string, string> columns, ImageList images)
        {
            try
            {
                locationTree.BeginUpdate();

                // Unbinding before the columns are rebuilt lets the new columns be set up before
                // the data is bound again below.
                locationTree.DataSource = null;

                locationTree.Columns.Clear();
                // Added first and kept out of the customization form, so the user cannot show it,
                // yet GetValue(TYPEDISPLAY) still finds the node's image key.
                TreeListColumn col = locationTree.Columns.Add();
                col.Visible = false;
                col.Caption = TYPEDISPLAY;
                col.FieldName = TYPEDISPLAY;
                col.OptionsColumn.ShowInCustomizationForm = false;

                // The key is the data field and the value is the caption; for example {"Name",
                // "Location"} gives a read-only column colName captioned "Location".
                foreach (KeyValuePair<string, string> column in columns)
                {
                    col = locationTree.Columns.Add();
                    // SequenceNumber is hidden but sets the ascending row order; AllowSort is
                    // false on every column, so the user cannot re-sort by clicking headers.
                    col.Visible = (column.Key != "SequenceNumber");
                    col.Caption = column.Value;
                    col.FieldName = column.Key;
                    col.OptionsColumn.AllowEdit = false;
                    col.OptionsColumn.ReadOnly = true;
                    col.OptionsColumn.ShowInCustomizationForm = true;
                    col.OptionsColumn.AllowSort = false;
                    col.Name = "col" + col.FieldName;
                    if (column.Key == "SequenceNumber")
                    {
                        col.SortOrder = SortOrder.Ascending;
                    }

                }

                fImageList = images;
                locationTree.SelectImageList = fImageList;
                locationTree.GetSelectImage += locationTree_GetSelectImage;
                locationTree.ShowCustomizationForm += LocationTree_ShowCustomizationForm;

                // The data is bound last, inside BeginUpdate, and the buttons are shown only if
                // binding did not throw; the finally block always ends the update.
                locationTree.DataSource = datasource;
                SetConnectedButtonsVisibility(BarItemVisibility.Always);
            }
            finally
            {
                locationTree.EndUpdate();
            }
        }

        /// <summary>
        /// TopMost keeps the column chooser above other windows while it is open.
        /// </summary>
        private void LocationTree_ShowCustomizationForm(object sender, EventArgs e)
        {
            // Makes the customization form always on top
            locationTree.CustomizationForm.TopMost = true;
            locationTree.CustomizationForm.BringToFront();
        }

        private void locationTree_GetSelectImage(object sender, GetSelectImageEventArgs e)
        {
            // Reads the hidden TypeDisplay value of the node being drawn.
            string image = (string)e.Node.GetValue(TYPEDISPLAY);

            // Find the image in the fImageList
            e.NodeImageIndex = fImageList.Images.IndexOfKey(image);
        }
        #endregion

        #region Tree functions

        private void locationTree_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the right button opens the popup, at the cursor's screen position; the
            // selection is left as it is.
            if (e.Button == MouseButtons.Right)
            {
                popupMenu.ShowPopup(Control.MousePosition);
            }
        }

        /// <summary>
        /// With no subscriber the method returns at once, without refreshing the tree.
        /// </summary>
        private void Sync(bool syncSelection)
        {
            if (OnSynchronize != null)
            {
                // The refresh runs before the arguments are built, so the records passed reflect
                // the reloaded data.
                RefreshTree();

                Utils.SyncEventArgs args;

                if (syncSelection)
                {
                    args = new Utils.SyncEventArgs(GetSelectedObjects());
                }
                else
                {
                    args = new Utils.SyncEventArgs();
                }
                OnSynchronize(this, args);
            }
        }

        private void SyncVariableToAutocad(bool syncSelection)
        {
            if (OnSynchronizeVariableToAutoCAD != null)
            {
                RefreshTree();

                Utils.SyncEventArgs args;

                if (syncSelection)
                {
                    args = new Utils.SyncEventArgs(GetSelectedObjects());
                }
                else
                {
                    args = new Utils.SyncEventArgs();
                }

                OnSynchronizeVariableToAutoCAD(this, args);
            }
        }

        /// <summary>
        /// Unlike the other two sync methods, "all" here passes the top-level records with a false
        /// flag instead of empty arguments.
        /// </summary>
        private void SyncVariableToTypicalManager(bool syncSelection)
        {
            if (OnSynchronizeVariableToTypicalManager != null)
            {
                RefreshTree();

                Utils.SyncEventArgs args;

                if (syncSelection)
                {
                    args = new Utils.SyncEventArgs(GetSelectedObjects());
                }
                else
                {
                    args = new Utils.SyncEventArgs(GetAllTopNodeObjects(), false);
                }

                OnSynchronizeVariableToTypicalManager(this, args);
            }
        }

        /// <summary>
        /// Returns one data record per selected node, and several when more than one is selected,
        /// since MultiSelect is on; the list is empty when nothing is selected.
        /// </summary>
        internal List<object> GetSelectedObjects()
        {
            List<object> selectedObjects = new List<object>();

            foreach (TreeListNode node in locationTree.Selection)
            {
                selectedObjects.Add(locationTree.GetDataRecordByNode(node));
            }

            return selectedObjects;
        }

        /// <summary>
        /// Only the root nodes are read, so the records of child nodes are not in this list.
        /// </summary>
        internal List<object> GetAllTopNodeObjects()
        {
            List<object> selectedObjects = new List<object>();

            foreach (TreeListNode node in locationTree.Nodes)
            {
                selectedObjects.Add(locationTree.GetDataRecordByNode(node));
            }

            return selectedObjects;
        }
        #endregion

        #region IUltraContainer region

        private void button_Connect_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnConnect?.Invoke(this, EventArgs.Empty);
        }

        private void button_Settings_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnShowSettings?.Invoke(this, EventArgs.Empty);
        }

        private void button_Help_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnShowHelp?.Invoke(this, EventArgs.Empty);
        }

        private void barButtonItemAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnShowAbout?.Invoke(this, EventArgs.Empty);
        }

        private void button_RefreshTree_ItemClick(object sender, ItemClickEventArgs e)
        {
            RefreshTree();
        }

        private void barButtonItemSupport_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnShowSupport?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The helper must capture the state before RefreshDataSource and restore it after;
        /// swapping these steps would lose the state.
        /// </summary>
        private void RefreshTree()
        {
            Utils.TreeListHelper helper = new Utils.TreeListHelper(locationTree);
            helper.SaveState();
            this.locationTree.RefreshDataSource();
            helper.LoadState();
        }

        private void barButtonItem_SyncAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            Sync(false);
        }

        private void barButtonItem_SyncSelection_ItemClick(object sender, ItemClickEventArgs e)
        {
            Sync(true);
        }

        /// <summary>
        /// Wired to the "All" item under "To Typical Manager", so it passes false for the
        /// whole-tree case.
        /// </summary>
        private void button_SyncSelectionAllToTypicalManager_ItemClick(object sender, ItemClickEventArgs e)
        {
            SyncVariableToTypicalManager(false);
        }

        private void button_SyncSelectionVariableToTypicalManager_ItemClick(object sender, ItemClickEventArgs e)
        {
            SyncVariableToTypicalManager(true);
        }

        private void button_SyncAllVariableToAutocad_ItemClick(object sender, ItemClickEventArgs e)
        {
            SyncVariableToAutocad(false);
        }

        private void button_SyncSelectionVariableToAutocad_ItemClick(object sender, ItemClickEventArgs e)
        {
            SyncVariableToAutocad(true);
        }

        /// <summary>
        /// Expands the focused node and its whole subtree; BeginUpdate holds repainting until
        /// EndUpdate, and the finally block restores the cursor even if expanding throws.
        /// </summary>
        private void barButtonItem_ExpandNode_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (locationTree.FocusedNode == null)
            {
                return;
            }
            locationTree.BeginUpdate();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                locationTree.FocusedNode.ExpandAll();
            }
            finally
            {
                locationTree.EndUpdate();
                Cursor.Current = Cursors.Default;
            }
        }

        private void barButtonItem_ExpandAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Returns without acting when no node has focus, even though this command expands the
            // whole tree.
            if (locationTree.FocusedNode == null)
            {
                return;
            }
            locationTree.BeginUpdate();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                locationTree.ExpandAll();
            }
            finally
            {
                locationTree.EndUpdate();
                Cursor.Current = Cursors.Default;
            }
        }

        private void barButtonItem_CollapseAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (locationTree.FocusedNode == null)
            {
                return;
            }
            locationTree.BeginUpdate();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                locationTree.CollapseAll();
            }
            finally
            {
                locationTree.EndUpdate();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Covers the toolbar Synchronize and Settings buttons and the popup's refresh and sync
        /// entries; Connect, the Help menu and the expand and collapse items are not changed.
        /// </summary>
        private void SetConnectedButtonsVisibility(DevExpress.XtraBars.BarItemVisibility visibility)
        {
            button_Synchronize.Visibility = visibility;
            button_Settings.Visibility = visibility;
            barSubItem_Sync.Visibility = visibility;
            barSubItem_SyncVariable.Visibility = visibility;
            button_RefreshTree.Visibility = visibility;
        }

        /// <summary>
        /// Toggles only the general sync items and the to-Typical-Manager variable buttons; refresh
        /// and the to-AutoCAD variable buttons keep their state.
        /// </summary>
        public void SetDocumentButtonsEnabled(bool enabled)
        {
            barSubItem_Sync.Enabled = enabled;
            barSubItem_SyncVariable.Enabled = enabled;
            barButtonItem_SyncAll.Enabled = enabled;
            barButtonItem_SyncSelection.Enabled = enabled;
            button_SyncAllVariableToTypicalManager.Enabled = enabled;
            button_SyncSelectionVariableToTypicalManager.Enabled = enabled;
        }
        #endregion
    }
}
