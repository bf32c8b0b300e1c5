namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.UserControls
{
    partial class ElectricalLocationUC
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            this.locationTree = new DevExpress.XtraTreeList.TreeList();
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.button_RefreshTree = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem_Sync = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem_SyncAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_SyncSelection = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem_SyncVariable = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem_SyncVariableToAutocad = new DevExpress.XtraBars.BarSubItem();
            this.button_SyncAllVariableToAutocad = new DevExpress.XtraBars.BarButtonItem();
            this.button_SyncSelectionVariableToAutocad = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem_SyncVariableToTypicalManager = new DevExpress.XtraBars.BarSubItem();
            this.button_SyncAllVariableToTypicalManager = new DevExpress.XtraBars.BarButtonItem();
            this.button_SyncSelectionVariableToTypicalManager = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ExpandNode = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ExpandAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_CollapseAll = new DevExpress.XtraBars.BarButtonItem();
            this.barManagerPopup = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barManagerButtons = new DevExpress.XtraBars.BarManager(this.components);
            this.barButtons = new DevExpress.XtraBars.Bar();
            this.button_Connect = new DevExpress.XtraBars.BarLargeButtonItem();
            this.button_Synchronize = new DevExpress.XtraBars.BarSubItem();
            this.button_Settings = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barSubItemHelp = new DevExpress.XtraBars.BarSubItem();
            this.button_Help = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barButtonItemAbout = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItemSupport = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.locationTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerPopup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerButtons)).BeginInit();
            this.SuspendLayout();
            // 
            // locationTree
            // 
            this.locationTree.Cursor = System.Windows.Forms.Cursors.Default;
            this.locationTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.locationTree.Location = new System.Drawing.Point(0, 28);
            this.locationTree.LookAndFeel.UseDefaultLookAndFeel = false;
            this.locationTree.LookAndFeel.UseWindowsXPTheme = true;
            this.locationTree.Name = "locationTree";
            this.locationTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.locationTree.OptionsSelection.MultiSelect = true;
            this.locationTree.OptionsView.ShowIndicator = false;
            this.locationTree.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowForFocusedRow;
            this.locationTree.Size = new System.Drawing.Size(651, 395);
            this.locationTree.TabIndex = 0;
            this.locationTree.MouseClick += new System.Windows.Forms.MouseEventHandler(this.locationTree_MouseClick);
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.button_RefreshTree),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem_Sync),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem_SyncVariable),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_ExpandNode, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_ExpandAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_CollapseAll)});
            this.popupMenu.Manager = this.barManagerPopup;
            this.popupMenu.Name = "popupMenu";
            // 
            // button_RefreshTree
            // 
            this.button_RefreshTree.Caption = "Refresh tree";
            this.button_RefreshTree.Id = 10;
            this.button_RefreshTree.ImageOptions.Image = global::Fentavex.TypicalManager.AddIn.AutoCAD.Core.Properties.Resources.refresh_20;
            this.button_RefreshTree.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
            this.button_RefreshTree.Name = "button_RefreshTree";
            this.button_RefreshTree.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.False;
            this.button_RefreshTree.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.button_RefreshTree_ItemClick);
            // 
            // barSubItem_Sync
            // 
            this.barSubItem_Sync.Caption = "Synchronize";
            this.barSubItem_Sync.Id = 18;
            this.barSubItem_Sync.ImageOptions.Image = global::Fentavex.TypicalManager.AddIn.AutoCAD.Core.Properties.Resources.refresh_20;
            this.barSubItem_Sync.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_SyncAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_SyncSelection)});
            this.barSubItem_Sync.Name = "barSubItem_Sync";
            // 
            // barButtonItem_SyncAll
            // 
            this.barButtonItem_SyncAll.Caption = "All";
            this.barButtonItem_SyncAll.Id = 12;
            this.barButtonItem_SyncAll.Name = "barButtonItem_SyncAll";
            this.barButtonItem_SyncAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_SyncAll_ItemClick);
            // 
            // barButtonItem_SyncSelection
            // 
            this.barButtonItem_SyncSelection.Caption = "Selection";
            this.barButtonItem_SyncSelection.Id = 19;
            this.barButtonItem_SyncSelection.Name = "barButtonItem_SyncSelection";
            this.barButtonItem_SyncSelection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_SyncSelection_ItemClick);
            // 
            // barSubItem_SyncVariable
            // 
            this.barSubItem_SyncVariable.Caption = "Synchronize variable";
            this.barSubItem_SyncVariable.Id = 14;
            this.barSubItem_SyncVariable.ImageOptions.Image = global::Fentavex.TypicalManager.AddIn.AutoCAD.Core.Properties.Resources.refresh_20;
            this.barSubItem_SyncVariable.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem_SyncVariableToAutocad),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem_SyncVariableToTypicalManager)});
            this.barSubItem_SyncVariable.Name = "barSubItem_SyncVariable";
            // 
            // barSubItem_SyncVariableToAutocad
            // 
            this.barSubItem_SyncVariableToAutocad.Caption = "To Autocad";
            this.barSubItem_SyncVariableToAutocad.Id = 23;
            this.barSubItem_SyncVariableToAutocad.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.button_SyncAllVariableToAutocad),
            new DevExpress.XtraBars.LinkPersistInfo(this.button_SyncSelectionVariableToAutocad)});
            this.barSubItem_SyncVariableToAutocad.Name = "barSubItem_SyncVariableToAutocad";
            // 
            // button_SyncAllVariableToAutocad
            // 
            this.button_SyncAllVariableToAutocad.Caption = "All";
            this.button_SyncAllVariableToAutocad.Id = 25;
            this.button_SyncAllVariableToAutocad.Name = "button_SyncAllVariableToAutocad";
            this.button_SyncAllVariableToAutocad.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.button_SyncAllVariableToAutocad_ItemClick);
            // 
            // button_SyncSelectionVariableToAutocad
            // 
            this.button_SyncSelectionVariableToAutocad.Caption = "Selection";
            this.button_SyncSelectionVariableToAutocad.Id = 26;
            this.button_SyncSelectionVariableToAutocad.Name = "button_SyncSelectionVariableToAutocad";
            this.button_SyncSelectionVariableToAutocad.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.button_SyncSelectionVariableToAutocad_ItemClick);
            // 
            // barSubItem_SyncVariableToTypicalManager
            // 
            this.barSubItem_SyncVariableToTypicalManager.Caption = "To Typical Manager";
            this.barSubItem_SyncVariableToTypicalManager.Id = 24;
            this.barSubItem_SyncVariableToTypicalManager.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.button_SyncAllVariableToTypicalManager),
            new DevExpress.XtraBars.LinkPersistInfo(this.button_SyncSelectionVariableToTypicalManager)});
            this.barSubItem_SyncVariableToTypicalManager.Name = "barSubItem_SyncVariableToTypicalManager";
            // 
            // button_SyncAllVariableToTypicalManager
            // 
            this.button_SyncAllVariableToTypicalManager.Caption = "All";
            this.button_SyncAllVariableToTypicalManager.Id = 15;
            this.button_SyncAllVariableToTypicalManager.Name = "button_SyncAllVariableToTypicalManager";
            this.button_SyncAllVariableToTypicalManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.button_SyncSelectionAllToTypicalManager_ItemClick);
            // 
            // button_SyncSelectionVariableToTypicalManager
            // 
            this.button_SyncSelectionVariableToTypicalManager.Caption = "Selection";
            this.button_SyncSelectionVariableToTypicalManager.Id = 16;
            this.button_SyncSelectionVariableToTypicalManager.Name = "button_SyncSelectionVariableToTypicalManager";
            this.button_SyncSelectionVariableToTypicalManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.button_SyncSelectionVariableToTypicalManager_ItemClick);
            // 
            // barButtonItem_ExpandNode
            // 
            this.barButtonItem_ExpandNode.Caption = "Expand node";
            this.barButtonItem_ExpandNode.Id = 12;
            this.barButtonItem_ExpandNode.Name = "barButtonItem_ExpandNode";
            this.barButtonItem_ExpandNode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ExpandNode_ItemClick);
            // 
            // barButtonItem_ExpandAll
            // 
            this.barButtonItem_ExpandAll.Caption = "Expand all";
            this.barButtonItem_ExpandAll.Id = 13;
            this.barButtonItem_ExpandAll.Name = "barButtonItem_ExpandAll";
            this.barButtonItem_ExpandAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ExpandAll_ItemClick);
            // 
            // barButtonItem_CollapseAll
            // 
            this.barButtonItem_CollapseAll.Caption = "Collapse all";
            this.barButtonItem_CollapseAll.Id = 14;
            this.barButtonItem_CollapseAll.Name = "barButtonItem_CollapseAll";
            this.barButtonItem_CollapseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_CollapseAll_ItemClick);
            // 
            // barManagerPopup
            // 
            this.barManagerPopup.DockControls.Add(this.barDockControlTop);
            this.barManagerPopup.DockControls.Add(this.barDockControlBottom);
            this.barManagerPopup.DockControls.Add(this.barDockControlLeft);
            this.barManagerPopup.DockControls.Add(this.barDockControlRight);
            this.barManagerPopup.Form = this;
            this.barManagerPopup.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem_ExpandNode,
            this.barButtonItem_ExpandAll,
            this.barButtonItem_CollapseAll});
            this.barManagerPopup.MaxItemId = 16;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 28);
            this.barDockControlTop.Manager = this.barManagerPopup;
            this.barDockControlTop.Size = new System.Drawing.Size(651, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 423);
            this.barDockControlBottom.Manager = this.barManagerPopup;
            this.barDockControlBottom.Size = new System.Drawing.Size(651, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 28);
            this.barDockControlLeft.Manager = this.barManagerPopup;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 395);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(651, 28);
            this.barDockControlRight.Manager = this.barManagerPopup;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 395);
            // 
            // barManagerButtons
            // 
            this.barManagerButtons.AllowCustomization = false;
            this.barManagerButtons.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barButtons});
            this.barManagerButtons.DockControls.Add(this.barDockControl1);
            this.barManagerButtons.DockControls.Add(this.barDockControl2);
            this.barManagerButtons.DockControls.Add(this.barDockControl3);
            this.barManagerButtons.DockControls.Add(this.barDockControl4);
            this.barManagerButtons.Form = this;
            this.barManagerButtons.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.button_Connect,
            this.button_Synchronize,
            this.button_Settings,
            this.button_Help,
            this.button_RefreshTree,
            this.barButtonItem_SyncAll,
            this.barSubItem_SyncVariable,
            this.button_SyncAllVariableToTypicalManager,
            this.button_SyncSelectionVariableToTypicalManager,
            this.barSubItem_Sync,
            this.barButtonItem_SyncSelection,
            this.barButtonItemAbout,
            this.barSubItemHelp,
            this.barSubItem_SyncVariableToAutocad,
            this.barSubItem_SyncVariableToTypicalManager,
            this.button_SyncAllVariableToAutocad,
            this.button_SyncSelectionVariableToAutocad,
            this.barButtonItemSupport});
            this.barManagerButtons.MainMenu = this.barButtons;
            this.barManagerButtons.MaxItemId = 28;
            // 
            // barButtons
            // 
            this.barButtons.BarName = "Main menu";
            this.barButtons.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.barButtons.DockCol = 0;
            this.barButtons.DockRow = 0;
            this.barButtons.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barButtons.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.button_Connect),
            new DevExpress.XtraBars.LinkPersistInfo(this.button_Synchronize),
            new DevExpress.XtraBars.LinkPersistInfo(this.button_Settings),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemHelp)});
            this.barButtons.OptionsBar.AllowQuickCustomization = false;
            this.barButtons.OptionsBar.DisableClose = true;
            this.barButtons.OptionsBar.DisableCustomization = true;
            this.barButtons.OptionsBar.DrawBorder = false;
            this.barButtons.OptionsBar.DrawDragBorder = false;
            this.barButtons.OptionsBar.UseWholeRow = true;
            this.barButtons.Text = "Main menu";
            // 
            // button_Connect
            // 
            this.button_Connect.Caption = "Connect to Typical Manager";
            this.button_Connect.Id = 0;
            this.button_Connect.ImageOptions.Image = global::Fentavex.TypicalManager.AddIn.AutoCAD.Core.Properties.Resources.Connect_20;
            this.button_Connect.Name = "button_Connect";
            toolTipTitleItem1.Text = "Connect to Typical Manager";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Shows a popup window to connect to a Typical Manager database and select a Company standard with a Project to load the Electrical location tree inside Autocad";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.button_Connect.SuperTip = superToolTip1;
            this.button_Connect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.button_Connect_ItemClick);
            // 
            // button_Synchronize
            // 
            this.button_Synchronize.Id = 1;
            this.button_Synchronize.ImageOptions.Image = global::Fentavex.TypicalManager.AddIn.AutoCAD.Core.Properties.Resources.refresh_20;
            this.button_Synchronize.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.button_RefreshTree),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem_Sync),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem_SyncVariable)});
            this.button_Synchronize.Name = "button_Synchronize";
            this.button_Synchronize.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            toolTipTitleItem2.Text = "Synchronize or Refresh";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Synchronize data from Typical Manager to Autocad or Refresh the Electrical location tree.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.button_Synchronize.SuperTip = superToolTip2;
            // 
            // button_Settings
            // 
            this.button_Settings.Caption = "Settings";
            this.button_Settings.Id = 7;
            this.button_Settings.ImageOptions.Image = global::Fentavex.TypicalManager.AddIn.AutoCAD.Core.Properties.Resources.Settings_20;
            this.button_Settings.Name = "button_Settings";
            this.button_Settings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.button_Settings_ItemClick);
            // 
            // barSubItemHelp
            // 
            this.barSubItemHelp.Id = 22;
            this.barSubItemHelp.ImageOptions.Image = global::Fentavex.TypicalManager.AddIn.AutoCAD.Core.Properties.Resources.help_20;
            this.barSubItemHelp.ImageOptions.LargeImage = global::Fentavex.TypicalManager.AddIn.AutoCAD.Core.Properties.Resources.help_20;
            this.barSubItemHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.button_Help),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSupport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAbout)});
            this.barSubItemHelp.Name = "barSubItemHelp";
            this.barSubItemHelp.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.barSubItemHelp.ShowMenuCaption = true;
            // 
            // button_Help
            // 
            this.button_Help.Caption = "Help";
            this.button_Help.Id = 9;
            this.button_Help.ImageOptions.Image = global::Fentavex.TypicalManager.AddIn.AutoCAD.Core.Properties.Resources.help_20;
            this.button_Help.Name = "button_Help";
            toolTipTitleItem3.Text = "Help";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Shows the Typical Manager help.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.button_Help.SuperTip = superToolTip3;
            this.button_Help.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.button_Help_ItemClick);
            // 
            // barButtonItemAbout
            // 
            this.barButtonItemAbout.Caption = "About";
            this.barButtonItemAbout.Id = 21;
            this.barButtonItemAbout.ImageOptions.Image = global::Fentavex.TypicalManager.AddIn.AutoCAD.Core.Properties.Resources.help_20;
            this.barButtonItemAbout.Name = "barButtonItemAbout";
            this.barButtonItemAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAbout_ItemClick);
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Manager = this.barManagerButtons;
            this.barDockControl1.Size = new System.Drawing.Size(651, 28);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 423);
            this.barDockControl2.Manager = this.barManagerButtons;
            this.barDockControl2.Size = new System.Drawing.Size(651, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 28);
            this.barDockControl3.Manager = this.barManagerButtons;
            this.barDockControl3.Size = new System.Drawing.Size(0, 395);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(651, 28);
            this.barDockControl4.Manager = this.barManagerButtons;
            this.barDockControl4.Size = new System.Drawing.Size(0, 395);
            // 
            // barButtonItemSupport
            // 
            this.barButtonItemSupport.Caption = "Support";
            this.barButtonItemSupport.Id = 27;
            this.barButtonItemSupport.ImageOptions.Image = global::Fentavex.TypicalManager.AddIn.AutoCAD.Core.Properties.Resources.help_20;
            this.barButtonItemSupport.Name = "barButtonItemSupport";
            this.barButtonItemSupport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSupport_ItemClick);
            // 
            // ElectricalLocationUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.locationTree);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "ElectricalLocationUC";
            this.Size = new System.Drawing.Size(651, 423);
            ((System.ComponentModel.ISupportInitialize)(this.locationTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerPopup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerButtons)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraTreeList.TreeList locationTree;
        private DevExpress.XtraBars.PopupMenu popupMenu;
        private DevExpress.XtraBars.BarManager barManagerPopup;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarManager barManagerButtons;
        private DevExpress.XtraBars.Bar barButtons;
        private DevExpress.XtraBars.BarLargeButtonItem button_Connect;
        private DevExpress.XtraBars.BarSubItem button_Synchronize;
        private DevExpress.XtraBars.BarLargeButtonItem button_Settings;
        private DevExpress.XtraBars.BarLargeButtonItem button_Help;
        private DevExpress.XtraBars.BarButtonItem button_RefreshTree;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_SyncAll;
        private DevExpress.XtraBars.BarSubItem barSubItem_SyncVariable;
        private DevExpress.XtraBars.BarButtonItem button_SyncAllVariableToTypicalManager;
        private DevExpress.XtraBars.BarButtonItem button_SyncSelectionVariableToTypicalManager;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ExpandNode;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ExpandAll;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_CollapseAll;
        private DevExpress.XtraBars.BarSubItem barSubItem_Sync;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_SyncSelection;
        private DevExpress.XtraBars.BarSubItem barSubItemHelp;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAbout;
        private DevExpress.XtraBars.BarSubItem barSubItem_SyncVariableToAutocad;
        private DevExpress.XtraBars.BarButtonItem button_SyncAllVariableToAutocad;
        private DevExpress.XtraBars.BarButtonItem button_SyncSelectionVariableToAutocad;
        private DevExpress.XtraBars.BarSubItem barSubItem_SyncVariableToTypicalManager;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSupport;
    }
}
