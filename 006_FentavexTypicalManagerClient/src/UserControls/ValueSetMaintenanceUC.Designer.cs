namespace Fentavex.TypicalManager.Client.UserControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using static Fentavex.TypicalManager.Common.UI.GuiSupport;
    using Fentavex.TypicalManager.Client.UserControls.Base;

    /// <summary>
    /// Interface for value set maintenance.
    /// </summary>
    public class ValueSetMaintenanceUC : BaseGridUC
    {
        private IContainer components;
        private SimpleButton simpleButtonCopy;
        private SimpleButton simpleButtonAdd;
        private SimpleButton simpleButtonExportReportDefinitions;
        private SimpleButton simpleButtonDelete;
        private SimpleButton simpleButtonConfig;
        private PopupMenu popupMenuValueSet;
        private BarButtonItem barButtonItemAdd;
        private BarButtonItem barButtonItemDelete;
        private BarButtonItem barButtonItemCopy;
        private BarButtonItem barButtonItemConfig;
        private BarManager barManagerValueSet;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private LayoutControl layoutControlButtons;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlItem layoutControlItem4;
        private LayoutControlItem layoutControlItem5;

        public delegate void Config();

        /// <summary>
        /// Is raised when the configuration is clicked.
        /// </summary>
        public event EventHandler OnConfig;

        /// <summary>
        /// Creates a value set maintenance interface.
        /// </summary>
        /// <param name="viewMode">
        /// View mode of this interface.
        /// </param>
        public ValueSetMaintenanceUC(GuiView viewMode)
            : base(viewMode)
        {
            this.InitializeComponent();
            this.layoutControlButtons.AutoSize = true;
            this.layoutControlButtons.AutoScroll = false;
            AddMenuEntryToPopup(this.barButtonItemConfig);
        }

        /// <summary>
        /// Adds an object to the list.
        /// </summary>
        private void Add()
        {
            AddObject();
        }

        /// <summary>
        /// Deletes one or more selected objects from the list.
        /// </summary>
        private void Delete()
        {
            DeleteObjects();
        }

        /// <summary>
        /// Copies one object from the list.
        /// </summary>
        private void Copy()
        {
            CopyObject();
        }

        /// <summary>
        /// Exports value sets to excel.
        /// </summary>
        private void ExportExcel()
        {
            ExportToExcel();
        }

        /// <summary>
        /// Shows configuration window.
        /// </summary>
        private void ConfigValueSet()
        {
            if (this.OnConfig != null)
            {
                this.OnConfig(this, EventArgs.Empty);
            }
        }

        #region Event handling

        private void simpleButtonAdd_Click(object sender, EventArgs e)
        {
            Add();
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            Delete();
        }

        private void simpleButtonCopy_Click(object sender, EventArgs e)
        {
            Copy();
        }

        private void simpleButtonExportReportDefinitions_Click(object sender, EventArgs e)
        {
            ExportExcel();
        }

        private void simpleButtonConfig_Click(object sender, EventArgs e)
        {
            ConfigValueSet();
        }

        private void barButtonItemAdd_ItemClick(object sender, ItemClickEventArgs e)
        {
            Add();
        }

        private void barButtonItemDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            Delete();
        }

        private void barButtonItemCopy_ItemClick(object sender, ItemClickEventArgs e)
        {
            Copy();
        }

        private void barButtonItemConfig_ItemClick(object sender, ItemClickEventArgs e)
        {
            ConfigValueSet();
        }

        #endregion Event handling

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new Container();
            this.simpleButtonConfig = new SimpleButton();
            this.layoutControlButtons = new LayoutControl();
            this.simpleButtonAdd = new SimpleButton();
            this.simpleButtonExportReportDefinitions = new SimpleButton();
            this.simpleButtonCopy = new SimpleButton();
            this.simpleButtonDelete = new SimpleButton();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.layoutControlItem1 = new LayoutControlItem();
            this.layoutControlItem2 = new LayoutControlItem();
            this.layoutControlItem3 = new LayoutControlItem();
            this.layoutControlItem4 = new LayoutControlItem();
            this.layoutControlItem5 = new LayoutControlItem();
            this.popupMenuValueSet = new PopupMenu(this.components);
            this.barButtonItemAdd = new BarButtonItem();
            this.barButtonItemDelete = new BarButtonItem();
            this.barButtonItemCopy = new BarButtonItem();
            this.barButtonItemConfig = new BarButtonItem();
            this.barManagerValueSet = new BarManager(this.components);
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            ((ISupportInitialize)(this.layoutControlButtons)).BeginInit();
            this.layoutControlButtons.SuspendLayout();
            ((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((ISupportInitialize)(this.popupMenuValueSet)).BeginInit();
            ((ISupportInitialize)(this.barManagerValueSet)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonConfig
            // 
            this.simpleButtonConfig.AutoWidthInLayoutControl = true;
            this.simpleButtonConfig.Location = new Point(404, 3);
            this.simpleButtonConfig.MinimumSize = new Size(94, 0);
            this.simpleButtonConfig.Name = "simpleButtonConfig";
            this.simpleButtonConfig.Size = new Size(94, 22);
            this.simpleButtonConfig.StyleController = this.layoutControlButtons;
            this.simpleButtonConfig.TabIndex = 4;
            this.simpleButtonConfig.Text = "Configure";
            this.simpleButtonConfig.Click += new EventHandler(this.simpleButtonConfig_Click);
            // 
            // layoutControlButtons
            // 
            this.layoutControlButtons.AutoSize = true;
            this.layoutControlButtons.Controls.Add(this.simpleButtonConfig);
            this.layoutControlButtons.Controls.Add(this.simpleButtonAdd);
            this.layoutControlButtons.Controls.Add(this.simpleButtonExportReportDefinitions);
            this.layoutControlButtons.Controls.Add(this.simpleButtonCopy);
            this.layoutControlButtons.Controls.Add(this.simpleButtonDelete);
            this.layoutControlButtons.Dock = DockStyle.Bottom;
            this.layoutControlButtons.Location = new Point(0, 547);
            this.layoutControlButtons.Name = "layoutControlButtons";
            this.layoutControlButtons.OptionsPrint.AppearanceGroupCaption.BackColor = Color.LightGray;
            this.layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Font = new Font("Tahoma", 10.25F);
            this.layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Options.UseBackColor = true;
            this.layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Options.UseFont = true;
            this.layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Options.UseTextOptions = true;
            this.layoutControlButtons.OptionsPrint.AppearanceGroupCaption.TextOptions.HAlignment = HorzAlignment.Center;
            this.layoutControlButtons.OptionsPrint.AppearanceGroupCaption.TextOptions.VAlignment = VertAlignment.Center;
            this.layoutControlButtons.OptionsPrint.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlButtons.OptionsPrint.AppearanceItemCaption.TextOptions.HAlignment = HorzAlignment.Near;
            this.layoutControlButtons.OptionsPrint.AppearanceItemCaption.TextOptions.VAlignment = VertAlignment.Center;
            this.layoutControlButtons.Root = this.layoutControlGroup1;
            this.layoutControlButtons.Size = new Size(1263, 28);
            this.layoutControlButtons.TabIndex = 16;
            this.layoutControlButtons.Text = "layoutControl1";
            // 
            // simpleButtonAdd
            // 
            this.simpleButtonAdd.AutoWidthInLayoutControl = true;
            this.simpleButtonAdd.Location = new Point(12, 3);
            this.simpleButtonAdd.MinimumSize = new Size(94, 0);
            this.simpleButtonAdd.Name = "simpleButtonAdd";
            this.simpleButtonAdd.Size = new Size(94, 22);
            this.simpleButtonAdd.StyleController = this.layoutControlButtons;
            this.simpleButtonAdd.TabIndex = 0;
            this.simpleButtonAdd.Text = "&New";
            this.simpleButtonAdd.Click += new EventHandler(this.simpleButtonAdd_Click);
            // 
            // simpleButtonExportReportDefinitions
            // 
            this.simpleButtonExportReportDefinitions.AutoWidthInLayoutControl = true;
            this.simpleButtonExportReportDefinitions.Location = new Point(306, 3);
            this.simpleButtonExportReportDefinitions.MinimumSize = new Size(94, 0);
            this.simpleButtonExportReportDefinitions.Name = "simpleButtonExportReportDefinitions";
            this.simpleButtonExportReportDefinitions.Size = new Size(94, 22);
            this.simpleButtonExportReportDefinitions.StyleController = this.layoutControlButtons;
            this.simpleButtonExportReportDefinitions.TabIndex = 3;
            this.simpleButtonExportReportDefinitions.Text = "&Export Excel";
            this.simpleButtonExportReportDefinitions.Click += new EventHandler(this.simpleButtonExportReportDefinitions_Click);
            // 
            // simpleButtonCopy
            // 
            this.simpleButtonCopy.AutoWidthInLayoutControl = true;
            this.simpleButtonCopy.Location = new Point(208, 3);
            this.simpleButtonCopy.MinimumSize = new Size(94, 0);
            this.simpleButtonCopy.Name = "simpleButtonCopy";
            this.simpleButtonCopy.Size = new Size(94, 22);
            this.simpleButtonCopy.StyleController = this.layoutControlButtons;
            this.simpleButtonCopy.TabIndex = 2;
            this.simpleButtonCopy.Text = "&Copy";
            this.simpleButtonCopy.Click += new EventHandler(this.simpleButtonCopy_Click);
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.AutoWidthInLayoutControl = true;
            this.simpleButtonDelete.Location = new Point(110, 3);
            this.simpleButtonDelete.MinimumSize = new Size(94, 0);
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.Size = new Size(94, 22);
            this.simpleButtonDelete.StyleController = this.layoutControlButtons;
            this.simpleButtonDelete.TabIndex = 1;
            this.simpleButtonDelete.Text = "&Delete";
            this.simpleButtonDelete.Click += new EventHandler(this.simpleButtonDelete_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5});
            this.layoutControlGroup1.Location = new Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 1, 1);
            this.layoutControlGroup1.ShowInCustomizationForm = false;
            this.layoutControlGroup1.Size = new Size(1263, 28);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.simpleButtonAdd;
            this.layoutControlItem1.ControlAlignment = ContentAlignment.MiddleCenter;
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(98, 26);
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            this.layoutControlItem1.TrimClientAreaToControl = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.simpleButtonDelete;
            this.layoutControlItem2.ControlAlignment = ContentAlignment.MiddleCenter;
            this.layoutControlItem2.Location = new Point(98, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new Size(98, 26);
            this.layoutControlItem2.TextSize = new Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            this.layoutControlItem2.TrimClientAreaToControl = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.simpleButtonCopy;
            this.layoutControlItem3.ControlAlignment = ContentAlignment.MiddleCenter;
            this.layoutControlItem3.Location = new Point(196, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new Size(98, 26);
            this.layoutControlItem3.TextSize = new Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            this.layoutControlItem3.TrimClientAreaToControl = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.simpleButtonExportReportDefinitions;
            this.layoutControlItem4.ControlAlignment = ContentAlignment.MiddleCenter;
            this.layoutControlItem4.Location = new Point(294, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new Size(98, 26);
            this.layoutControlItem4.TextSize = new Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            this.layoutControlItem4.TrimClientAreaToControl = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.simpleButtonConfig;
            this.layoutControlItem5.ControlAlignment = ContentAlignment.MiddleLeft;
            this.layoutControlItem5.Location = new Point(392, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new Size(851, 26);
            this.layoutControlItem5.TextSize = new Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            this.layoutControlItem5.TrimClientAreaToControl = false;
            // 
            // popupMenuValueSet
            // 
            this.popupMenuValueSet.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.barButtonItemAdd),
            new LinkPersistInfo(this.barButtonItemDelete),
            new LinkPersistInfo(this.barButtonItemCopy),
            new LinkPersistInfo(this.barButtonItemConfig, true)});
            this.popupMenuValueSet.Manager = this.barManagerValueSet;
            this.popupMenuValueSet.Name = "popupMenuValueSet";
            // 
            // barButtonItemAdd
            // 
            this.barButtonItemAdd.Caption = "&New";
            this.barButtonItemAdd.Id = 7;
            this.barButtonItemAdd.Name = "barButtonItemAdd";
            this.barButtonItemAdd.ItemClick += new ItemClickEventHandler(this.barButtonItemAdd_ItemClick);
            // 
            // barButtonItemDelete
            // 
            this.barButtonItemDelete.Caption = "&Delete";
            this.barButtonItemDelete.Id = 1;
            this.barButtonItemDelete.Name = "barButtonItemDelete";
            this.barButtonItemDelete.ItemClick += new ItemClickEventHandler(this.barButtonItemDelete_ItemClick);
            // 
            // barButtonItemCopy
            // 
            this.barButtonItemCopy.Caption = "&Copy";
            this.barButtonItemCopy.Id = 2;
            this.barButtonItemCopy.Name = "barButtonItemCopy";
            this.barButtonItemCopy.ItemClick += new ItemClickEventHandler(this.barButtonItemCopy_ItemClick);
            // 
            // barButtonItemConfig
            // 
            this.barButtonItemConfig.Caption = "Con&fig";
            this.barButtonItemConfig.Id = 3;
            this.barButtonItemConfig.Name = "barButtonItemConfig";
            this.barButtonItemConfig.ItemClick += new ItemClickEventHandler(this.barButtonItemConfig_ItemClick);
            // 
            // barManagerValueSet
            // 
            this.barManagerValueSet.DockControls.Add(this.barDockControlTop);
            this.barManagerValueSet.DockControls.Add(this.barDockControlBottom);
            this.barManagerValueSet.DockControls.Add(this.barDockControlLeft);
            this.barManagerValueSet.DockControls.Add(this.barDockControlRight);
            this.barManagerValueSet.Form = this;
            this.barManagerValueSet.Items.AddRange(new BarItem[] {
            this.barButtonItemAdd,
            this.barButtonItemDelete,
            this.barButtonItemCopy,
            this.barButtonItemConfig});
            this.barManagerValueSet.MaxItemId = 5;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Size = new Size(1263, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 575);
            this.barDockControlBottom.Size = new Size(1263, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 0);
            this.barDockControlLeft.Size = new Size(0, 575);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(1263, 0);
            this.barDockControlRight.Size = new Size(0, 575);
            // 
            // ValueSetMaintenanceUC
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.layoutControlButtons);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ValueSetMaintenanceUC";
            this.Size = new Size(1263, 575);
            ((ISupportInitialize)(this.layoutControlButtons)).EndInit();
            this.layoutControlButtons.ResumeLayout(false);
            ((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((ISupportInitialize)(this.popupMenuValueSet)).EndInit();
            ((ISupportInitialize)(this.barManagerValueSet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
