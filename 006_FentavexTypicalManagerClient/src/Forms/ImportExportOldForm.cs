/*
 * A modal dialog shows the given data in a read-only grid and passes export, import and cancel
 * actions to the subscribers of its events. The constructor first builds the designer controls,
 * then creates the grid user control, configures it with the supplied data and fields, and hooks
 * its callbacks, which are forwarded unchanged through the form's own events. Export and Import
 * can each be reached from a bottom button and from a context-menu item, and both routes end in
 * shared private methods. The form closes itself after an import only when the import subscriber
 * returns true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using DevExpress.XtraGrid.Views.Base;
using Fentavex.TypicalManager.Interface.PresentationLayer;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Common.UI.Events;
using A = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>Dialog for importing the settings.</summary>
    [System.ComponentModel.TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class ImportExportOldForm : BaseModalForm
    {
        /// <summary>
        /// Created in InitializeView rather than in the designer; exposed through ImportGrid and
        /// handed to export subscribers.
        /// </summary>
        private BaseGridUC fImportDataGridUC;
        private System.ComponentModel.IContainer components;
        protected internal DevExpress.XtraEditors.PanelControl panelControlButtons;
        protected DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        protected DevExpress.XtraEditors.SimpleButton simpleButtonImport;
        protected DevExpress.XtraEditors.SimpleButton simpleButtonExport;
        private DevExpress.XtraEditors.PanelControl panelControlContent;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExport;
        private DevExpress.XtraBars.BarButtonItem barButtonItemImport;
        private DevExpress.XtraBars.PopupMenu popupMenuImport;
        private DevExpress.XtraEditors.CheckEdit checkBoxImportEmptyValues;
        private DevExpress.XtraLayout.LayoutControl layoutControlButtons;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupButtonBar;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemExport;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemImportEmptyValues;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemImport;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCancel;

        /// <summary>Initializes a new instance of the <see cref="ImportExportOldForm" /> class.</summary>
        public ImportExportOldForm(object data, List<GridField> gridFields, bool allowImportEmptyValues, TmForms tmForm, bool saveRestoreUserSettingsBaseUC)
            : this(data, gridFields, allowImportEmptyValues, tmForm, saveRestoreUserSettingsBaseUC, false)
        {
           
        }
        /// <summary>
        /// InitializeComponent must run first, because InitializeView adds the grid to
        /// panelControlContent and InitializeCheckBoxImport uses the layout item, and both are null
        /// until then.
        /// </summary>
        public ImportExportOldForm(object data, List<GridField> gridFields, bool allowImportEmptyValues, TmForms tmForm, bool saveRestoreUserSettingsBaseUC, bool customSortModePlaceNullValuesAtBottom) : base(tmForm)
        {
            InitializeComponent();
            InitializeView(data, gridFields, tmForm, customSortModePlaceNullValuesAtBottom);
            InitializeCheckBoxImport(allowImportEmptyValues);
            // Runs after InitializeComponent, since layoutControlButtons does not exist before
            // that call.
            layoutControlButtons.SetAllowCustomizeLayoutControl(false);
            SaveRestoreBaseUC = saveRestoreUserSettingsBaseUC;
        }

        /// <summary>Occurs when Export button is clicked.</summary>
        internal event ExportEventHandler OnExport;

        /// <summary>Occurs when Import button is clicked.</summary>
        internal event ImportEventHandler OnImport;

        /// <summary>Occurs when Cancel button is clicked.</summary>
        internal event EventHandler OnCancel;

        /// <summary>Occurs after the component has populated all the underlying data.</summary>
        internal event CustomColumnDataEventHandler OnDoCustomUnboundColumnData;

        /// <summary>
        /// Raised from the grid controller's own callback, and its result is returned to that
        /// controller.
        /// </summary>
        internal event GetDtoCellValueType OnGetDtoCellValueType;

        /// <summary>
        /// Relays the grid's cell-style event so the subscriber can style cells in the import grid.
        /// </summary>
        internal event RowCellStyleEventHandler OnDoManageRowCellSetStyleEvent;

        /// <summary>Gets a value indicating whether NVAs, which are not found in google translator should be imported without translation.</summary>
        public bool ImportEmptyValues => checkBoxImportEmptyValues.Checked;

        /// <summary>
        /// Disables both import entry points, the button and the menu item, so Import cannot be
        /// triggered; export and cancel stay available.
        /// </summary>
        public void DisableImport()
        {
            barButtonItemImport.Enabled = false;
            simpleButtonImport.Enabled = false;
        }

        internal BaseGridUC ImportGrid => fImportDataGridUC;

        /// <summary>Initializes Gui elements.</summary>
        private void InitializeView(object data, List<GridField> gridFields, TmForms tmForm, bool customSortModePlaceNullValuesAtBottom)
        {
            // The value-set import form gets a banded view; every other form gets a plain grid
            // view.
            var gridMode = BaseGridUC.GridMode.GridView;

            if (tmForm == TmForms.ImportValueSetForm)
                gridMode = BaseGridUC.GridMode.BandedView;

            fImportDataGridUC = new BaseGridUC(gridMode, GuiSupport.GuiView.Import, GuiSupport.DragDropMode.None, GuiSupport.Position.Right);
            fImportDataGridUC.GridController.CustomSortModePlaceNullValuesAtBottom = customSortModePlaceNullValuesAtBottom;
            fImportDataGridUC.GridController.Configure(data, gridFields);
            fImportDataGridUC.MultiSelectMode = false;
            fImportDataGridUC.ShowDeletingButton = false;
            fImportDataGridUC.ManualPopUpMenu = popupMenuImport;
            // Whole-row multi-selection is turned off, but single-cell selection is still allowed,
            // so the user can pick individual cells.
            fImportDataGridUC.GridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            fImportDataGridUC.GridController.DoCustomUnboundColumnData += GridController_DoCustomUnboundColumnData;
            fImportDataGridUC.GridController.OnGetDtoCellValueType += GridController_OnGetDtoCellValueType;

            fImportDataGridUC.RowCellSetStyleEvent += fImportDataGridUC_RowCellSetStyleEvent;
            fImportDataGridUC.BeforeShowingGridEditor += fImportDataGridUC_BeforeShowingGridEditor;

            // Best-fit measures only the first 30 rows, which limits its cost on large data sets;
            // it runs after Configure, so the columns already exist.
            fImportDataGridUC.GridView.BestFitMaxRowCount = 30;
            fImportDataGridUC.GridView.BestFitColumns();
            // Only the banded view hides the group panel; the plain grid view keeps its default
            // setting.
            if (gridMode == BaseGridUC.GridMode.BandedView)
                fImportDataGridUC.GridView.OptionsView.ShowGroupPanel = false;
            panelControlContent.Controls.Add(fImportDataGridUC);
            // The form identifier is stored twice, once as the view's Tag object and once as an
            // integer FormTag.
            fImportDataGridUC.GridView.Tag = tmForm;
            fImportDataGridUC.FormTag = (int)tmForm;
            fImportDataGridUC.Position = GuiSupport.Position.Right;
            fImportDataGridUC.FunctionTag = 0;
        }

        private void fImportDataGridUC_BeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            // Every cell editor opens read-only, so the grid can be viewed and selected but never
            // edited here.
            e.ReadOnly = true;
        }

        private void InitializeCheckBoxImport(bool allowImportEmptyValues)
        {
            // When empty values are not allowed, the check box row is hidden, and
            // ImportEmptyValues then reports the check box's unchanged default state.
            layoutControlItemImportEmptyValues.Visibility = allowImportEmptyValues
                ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always
                : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            if (allowImportEmptyValues)
            {
                // Tooltip texts are loaded from resources only when the check box is shown.
                checkBoxImportEmptyValues.ToolTipTitle = A.GetString("ToolTip_ImportForm_ImportEmptyValues_Title");
                checkBoxImportEmptyValues.ToolTip = A.GetString("ToolTip_ImportForm_ImportEmptyValues_Text");
            }
        }

        /// <summary>Occurs when export button is clicked</summary>
        private void simpleButtonExport_Click(object sender, EventArgs e)
        {
            Export(sender, e, fImportDataGridUC);
        }

        /// <summary>Occurs when export menu item is clicked</summary>
        private void barButtonItemExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Export(sender, e, fImportDataGridUC);
        }

        /// <summary>do export from context menu</summary>
        private void Export(object sender, EventArgs e, BaseGridUC baseGridUC)
        {
            // Passes the grid along so the handler can read its rows; this does nothing when there
            // is no subscriber.
            OnExport?.Invoke(sender, e, baseGridUC);
        }

        /// <summary>Occurs when import button is clicked</summary>
        private void simpleButtonImport_Click(object sender, EventArgs e)
        {
            Import();
        }

        /// <summary>Occurs when import menu item is clicked</summary>
        private void barButtonItemImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Import();
        }

        /// <summary>do import from context menu</summary>
        private void Import()
        {
            // With no subscriber, import does nothing. With a subscriber, the dialog closes only
            // when the handler returns true, so an import that is rejected or fails leaves the
            // dialog open for another try. With several subscribers, only the last handler's
            // result counts.
            if (OnImport != null && OnImport())
                Close();
        }

        /// <summary>close dialog and set a new status</summary>
        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            // Only raises the event; the dialog is closed by the button's DialogResult of Cancel,
            // and Escape reaches this button because it is the form's CancelButton.
            OnCancel?.Invoke(sender, e);
        }

        private void GridController_DoCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            OnDoCustomUnboundColumnData?.Invoke(sender, e);
        }

        private GridField GridController_OnGetDtoCellValueType(IDtoDataSource dto, CustomRowCellEditEventArgs e)
        {
            // Returns null when nobody has subscribed, which leaves the controller without a field
            // type.
            return OnGetDtoCellValueType?.Invoke(dto, e);
        }

        private void fImportDataGridUC_RowCellSetStyleEvent(object sender, RowCellStyleEventArgs e)
        {
            OnDoManageRowCellSetStyleEvent?.Invoke(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns the popup menu, which was created with it, so the menu is
            // disposed here as well.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelControlButtons = new DevExpress.XtraEditors.PanelControl();
            this.layoutControlButtons = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonExport = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonImport = new DevExpress.XtraEditors.SimpleButton();
            this.checkBoxImportEmptyValues = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroupButtonBar = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemExport = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemImportEmptyValues = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemImport = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.panelControlContent = new DevExpress.XtraEditors.PanelControl();
            this.popupMenuImport = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemExport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemImport = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).BeginInit();
            this.panelControlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlButtons)).BeginInit();
            this.layoutControlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxImportEmptyValues.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupButtonBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImportEmptyValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuImport)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemExport,
            this.barButtonItemImport});
            this.ribbon.MaxItemId = 2;
            this.ribbon.Size = new System.Drawing.Size(560, 49);
            // 
            // clientPanel
            // 
            this.clientPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.clientPanel.Appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.clientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.clientPanel.Appearance.Options.UseBackColor = true;
            this.clientPanel.Controls.Add(this.panelControlContent);
            this.clientPanel.Controls.Add(this.panelControlButtons);
            this.clientPanel.Size = new System.Drawing.Size(560, 149);
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 198);
            this.ribbonStatusBar.Size = new System.Drawing.Size(560, 31);
            // 
            // TMToolTipController
            // 
            this.TMToolTipController.ToolTipStyle = DevExpress.Utils.ToolTipStyle.WindowsXP;
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.AutoSize = true;
            this.panelControlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlButtons.Controls.Add(this.layoutControlButtons);
            this.panelControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlButtons.Location = new System.Drawing.Point(0, 120);
            this.panelControlButtons.Name = "panelControlButtons";
            this.panelControlButtons.Size = new System.Drawing.Size(560, 29);
            this.panelControlButtons.TabIndex = 17;
            // 
            // layoutControlButtons
            // 
            this.layoutControlButtons.AutoSize = true;
            this.layoutControlButtons.Controls.Add(this.simpleButtonCancel);
            this.layoutControlButtons.Controls.Add(this.simpleButtonExport);
            this.layoutControlButtons.Controls.Add(this.simpleButtonImport);
            this.layoutControlButtons.Controls.Add(this.checkBoxImportEmptyValues);
            this.layoutControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.layoutControlButtons.Location = new System.Drawing.Point(0, 0);
            this.layoutControlButtons.Name = "layoutControlButtons";
            this.layoutControlButtons.Root = this.layoutControlGroupButtonBar;
            this.layoutControlButtons.Size = new System.Drawing.Size(560, 28);
            this.layoutControlButtons.TabIndex = 1;
            this.layoutControlButtons.Text = "layoutControlButtons";
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.AutoWidthInLayoutControl = true;
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Location = new System.Drawing.Point(306, 3);
            this.simpleButtonCancel.MinimumSize = new System.Drawing.Size(94, 0);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(94, 22);
            this.simpleButtonCancel.StyleController = this.layoutControlButtons;
            this.simpleButtonCancel.TabIndex = 3;
            this.simpleButtonCancel.Text = "&Cancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // simpleButtonExport
            // 
            this.simpleButtonExport.AutoWidthInLayoutControl = true;
            this.simpleButtonExport.Location = new System.Drawing.Point(12, 3);
            this.simpleButtonExport.MinimumSize = new System.Drawing.Size(94, 0);
            this.simpleButtonExport.Name = "simpleButtonExport";
            this.simpleButtonExport.Size = new System.Drawing.Size(94, 22);
            this.simpleButtonExport.StyleController = this.layoutControlButtons;
            this.simpleButtonExport.TabIndex = 1;
            this.simpleButtonExport.Text = "&Export";
            this.simpleButtonExport.Click += new System.EventHandler(this.simpleButtonExport_Click);
            // 
            // simpleButtonImport
            // 
            this.simpleButtonImport.AutoWidthInLayoutControl = true;
            this.simpleButtonImport.Location = new System.Drawing.Point(110, 3);
            this.simpleButtonImport.MinimumSize = new System.Drawing.Size(94, 0);
            this.simpleButtonImport.Name = "simpleButtonImport";
            this.simpleButtonImport.Size = new System.Drawing.Size(94, 22);
            this.simpleButtonImport.StyleController = this.layoutControlButtons;
            this.simpleButtonImport.TabIndex = 2;
            this.simpleButtonImport.Text = "&Import";
            this.simpleButtonImport.Click += new System.EventHandler(this.simpleButtonImport_Click);
            // 
            // checkBoxImportEmptyValues
            // 
            this.checkBoxImportEmptyValues.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxImportEmptyValues.AutoSizeInLayoutControl = true;
            this.checkBoxImportEmptyValues.Location = new System.Drawing.Point(427, 4);
            this.checkBoxImportEmptyValues.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxImportEmptyValues.MenuManager = this.ribbon;
            this.checkBoxImportEmptyValues.Name = "checkBoxImportEmptyValues";
            this.checkBoxImportEmptyValues.Properties.Caption = "Import empty values";
            this.checkBoxImportEmptyValues.Size = new System.Drawing.Size(121, 19);
            this.checkBoxImportEmptyValues.StyleController = this.layoutControlButtons;
            this.checkBoxImportEmptyValues.TabIndex = 5;
            this.checkBoxImportEmptyValues.ToolTipController = this.TMToolTipController;
            this.checkBoxImportEmptyValues.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.checkBoxImportEmptyValues.Visible = false;
            // 
            // layoutControlGroupButtonBar
            // 
            this.layoutControlGroupButtonBar.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupButtonBar.GroupBordersVisible = false;
            this.layoutControlGroupButtonBar.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemExport,
            this.layoutControlItemImportEmptyValues,
            this.layoutControlItemImport,
            this.layoutControlItemCancel});
            this.layoutControlGroupButtonBar.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupButtonBar.Name = "layoutControlGroupButtonBar";
            this.layoutControlGroupButtonBar.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 1, 1);
            this.layoutControlGroupButtonBar.Size = new System.Drawing.Size(560, 28);
            this.layoutControlGroupButtonBar.TextVisible = false;
            // 
            // layoutControlItemExport
            // 
            this.layoutControlItemExport.Control = this.simpleButtonExport;
            this.layoutControlItemExport.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItemExport.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItemExport.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemExport.Name = "layoutControlItemExport";
            this.layoutControlItemExport.ShowInCustomizationForm = false;
            this.layoutControlItemExport.Size = new System.Drawing.Size(98, 26);
            this.layoutControlItemExport.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemExport.TextVisible = false;
            this.layoutControlItemExport.TrimClientAreaToControl = false;
            // 
            // layoutControlItemImportEmptyValues
            // 
            this.layoutControlItemImportEmptyValues.Control = this.checkBoxImportEmptyValues;
            this.layoutControlItemImportEmptyValues.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.layoutControlItemImportEmptyValues.Location = new System.Drawing.Point(415, 0);
            this.layoutControlItemImportEmptyValues.Name = "layoutControlItemImportEmptyValues";
            this.layoutControlItemImportEmptyValues.ShowInCustomizationForm = false;
            this.layoutControlItemImportEmptyValues.Size = new System.Drawing.Size(125, 26);
            this.layoutControlItemImportEmptyValues.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemImportEmptyValues.TextVisible = false;
            this.layoutControlItemImportEmptyValues.TrimClientAreaToControl = false;
            // 
            // layoutControlItemImport
            // 
            this.layoutControlItemImport.Control = this.simpleButtonImport;
            this.layoutControlItemImport.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItemImport.Location = new System.Drawing.Point(98, 0);
            this.layoutControlItemImport.Name = "layoutControlItemImport";
            this.layoutControlItemImport.ShowInCustomizationForm = false;
            this.layoutControlItemImport.Size = new System.Drawing.Size(98, 26);
            this.layoutControlItemImport.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemImport.TextVisible = false;
            this.layoutControlItemImport.TrimClientAreaToControl = false;
            // 
            // layoutControlItemCancel
            // 
            this.layoutControlItemCancel.Control = this.simpleButtonCancel;
            this.layoutControlItemCancel.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItemCancel.Location = new System.Drawing.Point(294, 0);
            this.layoutControlItemCancel.Name = "layoutControlItemCancel";
            this.layoutControlItemCancel.ShowInCustomizationForm = false;
            this.layoutControlItemCancel.Size = new System.Drawing.Size(98, 26);
            this.layoutControlItemCancel.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCancel.TextVisible = false;
            this.layoutControlItemCancel.TrimClientAreaToControl = false;
            // 
            // panelControlContent
            // 
            this.panelControlContent.AutoSize = true;
            this.panelControlContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlContent.Location = new System.Drawing.Point(0, 0);
            this.panelControlContent.Name = "panelControlContent";
            this.panelControlContent.Size = new System.Drawing.Size(560, 120);
            this.panelControlContent.TabIndex = 18;
            // 
            // popupMenuImport
            // 
            this.popupMenuImport.ItemLinks.Add(this.barButtonItemExport);
            this.popupMenuImport.ItemLinks.Add(this.barButtonItemImport);
            this.popupMenuImport.Name = "popupMenuImport";
            this.popupMenuImport.Ribbon = this.ribbon;
            // 
            // barButtonItemExport
            // 
            this.barButtonItemExport.Caption = "&Export";
            this.barButtonItemExport.Id = 0;
            this.barButtonItemExport.Name = "barButtonItemExport";
            this.barButtonItemExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemImport
            // 
            this.barButtonItemImport.Caption = "&Import";
            this.barButtonItemImport.Id = 1;
            this.barButtonItemImport.Name = "barButtonItemImport";
            this.barButtonItemImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemImport_ItemClick);
            // 
            // ImportExportOldForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Caption = "Import";
            this.ClientSize = new System.Drawing.Size(560, 229);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(570, 230);
            this.Name = "ImportForm";
            this.Text = "Import";
            this.CancelButton = this.simpleButtonCancel;
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            this.clientPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).EndInit();
            this.panelControlButtons.ResumeLayout(false);
            this.panelControlButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlButtons)).EndInit();
            this.layoutControlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxImportEmptyValues.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupButtonBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImportEmptyValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuImport)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Receives the import grid in addition to the usual sender and arguments, so one handler
        /// can serve both the button and the menu.
        /// </summary>
        internal delegate void ExportEventHandler(object sender, EventArgs e, BaseGridUC baseGridUC);

        /// <summary>
        /// Return true to report a successful import, which lets the dialog close.
        /// </summary>
        internal delegate bool ImportEventHandler();
    }
}
