/*
 * Banded value-set grid whose add, delete, copy and import actions can each be reached from a
 * button in a layout strip and from a popup menu item. Both routes call the same base-class
 * method. InitializeComponent builds the bar manager, popup menu and layout first. The constructor
 * then stores the view mode, and InitGUILayout hides the strip for delete and read-only views,
 * turns off the group panel and makes the popup the grid's manual menu. The bar manager and the
 * popup belong to the components container and are released in Dispose.
 */
using System;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Client.UserControls.Base;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// Grid of an attribute's value-set values, shown as a banded view. Add, delete, copy and
    /// import can be triggered both from the button strip and from the right-click menu.
    /// </summary>
    public class ValueSetAttributeValuesUC : BaseGridUC, IValueSetAttributeValuesUC
    {
        /// <summary>
        /// Read only by InitGUILayout to decide whether the button strip is shown.
        /// </summary>
        private readonly GuiView fViewMode;
        /// <summary>
        /// Owns the bar manager and popup menu created in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private BarButtonItem barButtonItemAdd;
        private BarButtonItem barButtonItemDelete;
        private BarButtonItem barButtonItemCopy;
        private BarButtonItem barButtonItemImportValues;
        private BarManager barManagerValueSetAttributeValues;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private SimpleButton simpleButtonAdd;
        private SimpleButton simpleButtonCopy;
        private SimpleButton simpleButtonDelete;
        private SimpleButton simpleButtonImportValues;
        private PopupMenu popupMenuValueSetAttributeValues;
        private DevExpress.XtraLayout.LayoutControl layoutControlButtons;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;

        /// <summary>
        /// The base grid is put into banded mode; when no drag mode is given it defaults to none.
        /// </summary>
        public ValueSetAttributeValuesUC(GuiView viewMode, DragDropMode dragDropMode = DragDropMode.NONE)
            : base(GridMode.BandedView, viewMode, dragDropMode)
        {
            InitializeComponent();
            // Stored after InitializeComponent and before InitGUILayout, which reads it to decide
            // whether the buttons are shown.
            fViewMode = viewMode;
            InitGUILayout();
        }

        private void InitGUILayout()
        {
            // Delete and read-only views hide the whole button strip. The layout control is
            // created in InitializeComponent, so it must run before this check.
            if (fViewMode == GuiView.DELETE || fViewMode == GuiView.READONLY)
            {
                // Only the strip is hidden. The popup menu is still assigned below, so in these
                // views the actions remain on the right-click menu.
                layoutControlButtons?.Hide();
            }

            ((GridView)GridControl.MainView).OptionsView.ShowGroupPanel = false;
            // The right-click menu uses the same bar items as the buttons, so both routes end in
            // the same base actions.
            ManualPopUpMenu = popupMenuValueSetAttributeValues;
            // Auto-size lets the strip take the height its buttons need instead of its designed
            // size, and scrolling is turned off so no scroll bar appears in it.
            if (layoutControlButtons != null)
            {
                layoutControlButtons.AutoSize = true;
                layoutControlButtons.AutoScroll = false;
            }
        }

        /// <summary>
        /// The button handlers call the base add, delete, copy and import methods directly; this
        /// control adds no checks of its own first.
        /// </summary>
        private void SimpleButtonAdd_Click(object sender, EventArgs e)
        {
            AddObject();
        }

        private void SimpleButtonDelete_Click(object sender, EventArgs e)
        {
            DeleteObjects();
        }

        private void SimpleButtonCopy_Click(object sender, EventArgs e)
        {
            CopyObject();
        }

        private void SimpleButtonImportValues_Click(object sender, EventArgs e)
        {
            ImportObjects();
        }

        /// <summary>
        /// The bar item handlers mirror the button handlers one to one.
        /// </summary>
        private void BarButtonItemAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddObject();
        }

        private void BarButtonItemDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DeleteObjects();
        }

        private void BarButtonItemCopy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CopyObject();
        }

        private void BarButtonItemImportValues_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ImportObjects();
        }

        protected override void Dispose(bool disposing)
        {
            // The bar manager and popup menu were created with this container, so disposing it
            // also disposes them.
            if (disposing && components != null)
            {
                // The container is disposed only when disposing is true, so the finalizer path
                // never touches managed components.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every component before configuring any of them. BeginInit/EndInit and
        /// SuspendLayout/ResumeLayout wrap the setup so initialization and layout run once at the
        /// end. Captions and sizes come from this class's resources through ApplyResources. The bar
        /// manager's Form is this control, and its four dock controls are added to this control so
        /// bars can dock at its edges. The popup links the same four bar items as the buttons, with
        /// import starting a new group.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValueSetAttributeValuesUC));
            barButtonItemAdd = new BarButtonItem();
            barButtonItemDelete = new BarButtonItem();
            barButtonItemCopy = new BarButtonItem();
            barButtonItemImportValues = new BarButtonItem();
            barManagerValueSetAttributeValues = new BarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            simpleButtonAdd = new SimpleButton();
            simpleButtonCopy = new SimpleButton();
            simpleButtonDelete = new SimpleButton();
            simpleButtonImportValues = new SimpleButton();
            popupMenuValueSetAttributeValues = new PopupMenu(components);
            layoutControlButtons = new DevExpress.XtraLayout.LayoutControl();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)barManagerValueSetAttributeValues).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupMenuValueSetAttributeValues).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlButtons).BeginInit();
            layoutControlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
            SuspendLayout();
            // 
            // barButtonItemAdd
            // 
            resources.ApplyResources(barButtonItemAdd, "barButtonItemAdd");
            barButtonItemAdd.Id = 0;
            barButtonItemAdd.Name = "barButtonItemAdd";
            barButtonItemAdd.ItemClick += new ItemClickEventHandler(BarButtonItemAdd_ItemClick);
            // 
            // barButtonItemDelete
            // 
            resources.ApplyResources(barButtonItemDelete, "barButtonItemDelete");
            barButtonItemDelete.Id = 1;
            barButtonItemDelete.Name = "barButtonItemDelete";
            barButtonItemDelete.ItemClick += new ItemClickEventHandler(BarButtonItemDelete_ItemClick);
            // 
            // barButtonItemCopy
            // 
            resources.ApplyResources(barButtonItemCopy, "barButtonItemCopy");
            barButtonItemCopy.Id = 2;
            barButtonItemCopy.Name = "barButtonItemCopy";
            barButtonItemCopy.ItemClick += new ItemClickEventHandler(BarButtonItemCopy_ItemClick);
            // 
            // barButtonItemImportValues
            // 
            resources.ApplyResources(barButtonItemImportValues, "barButtonItemImportValues");
            barButtonItemImportValues.Id = 4;
            barButtonItemImportValues.Name = "barButtonItemImportValues";
            barButtonItemImportValues.ItemClick += new ItemClickEventHandler(BarButtonItemImportValues_ItemClick);
            // 
            // barManagerValueSetAttributeValues
            // 
            barManagerValueSetAttributeValues.DockControls.Add(barDockControlTop);
            barManagerValueSetAttributeValues.DockControls.Add(barDockControlBottom);
            barManagerValueSetAttributeValues.DockControls.Add(barDockControlLeft);
            barManagerValueSetAttributeValues.DockControls.Add(barDockControlRight);
            barManagerValueSetAttributeValues.Form = this;
            barManagerValueSetAttributeValues.Items.AddRange(new BarItem[] {
                barButtonItemAdd,
                barButtonItemDelete,
                barButtonItemCopy,
                barButtonItemImportValues});
            barManagerValueSetAttributeValues.MaxItemId = 7;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            // 
            // simpleButtonAdd
            // 
            simpleButtonAdd.AutoWidthInLayoutControl = true;
            resources.ApplyResources(simpleButtonAdd, "simpleButtonAdd");
            simpleButtonAdd.Name = "simpleButtonAdd";
            simpleButtonAdd.StyleController = layoutControlButtons;
            simpleButtonAdd.Click += new EventHandler(SimpleButtonAdd_Click);
            // 
            // simpleButtonCopy
            // 
            simpleButtonCopy.AutoWidthInLayoutControl = true;
            resources.ApplyResources(simpleButtonCopy, "simpleButtonCopy");
            simpleButtonCopy.Name = "simpleButtonCopy";
            simpleButtonCopy.StyleController = layoutControlButtons;
            simpleButtonCopy.Click += new EventHandler(SimpleButtonCopy_Click);
            // 
            // simpleButtonDelete
            // 
            simpleButtonDelete.AutoWidthInLayoutControl = true;
            resources.ApplyResources(simpleButtonDelete, "simpleButtonDelete");
            simpleButtonDelete.Name = "simpleButtonDelete";
            simpleButtonDelete.StyleController = layoutControlButtons;
            simpleButtonDelete.Click += new EventHandler(SimpleButtonDelete_Click);
            // 
            // simpleButtonImportValues
            // 
            simpleButtonImportValues.AutoWidthInLayoutControl = true;
            resources.ApplyResources(simpleButtonImportValues, "simpleButtonImportValues");
            simpleButtonImportValues.Name = "simpleButtonImportValues";
            simpleButtonImportValues.StyleController = layoutControlButtons;
            simpleButtonImportValues.Click += new EventHandler(SimpleButtonImportValues_Click);
            // 
            // popupMenuValueSetAttributeValues
            // 
            popupMenuValueSetAttributeValues.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(barButtonItemAdd),
                new LinkPersistInfo(barButtonItemDelete),
                new LinkPersistInfo(barButtonItemCopy),
                new LinkPersistInfo(barButtonItemImportValues, true)});
            popupMenuValueSetAttributeValues.Manager = barManagerValueSetAttributeValues;
            popupMenuValueSetAttributeValues.Name = "popupMenuValueSetAttributeValues";
            // 
            // layoutControlButtons
            // 
            layoutControlButtons.AllowCustomization = false;
            resources.ApplyResources(layoutControlButtons, "layoutControlButtons");
            layoutControlButtons.Controls.Add(simpleButtonImportValues);
            layoutControlButtons.Controls.Add(simpleButtonCopy);
            layoutControlButtons.Controls.Add(simpleButtonAdd);
            layoutControlButtons.Controls.Add(simpleButtonDelete);
            layoutControlButtons.Name = "layoutControlButtons";
            layoutControlButtons.OptionsPrint.AppearanceGroupCaption.BackColor = (System.Drawing.Color)resources.GetObject("layoutControl1.OptionsPrint.AppearanceGroupCaption.BackColor");
            layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Font = (System.Drawing.Font)resources.GetObject("layoutControl1.OptionsPrint.AppearanceGroupCaption.Font");
            layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Options.UseBackColor = true;
            layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Options.UseFont = true;
            layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Options.UseTextOptions = true;
            layoutControlButtons.OptionsPrint.AppearanceGroupCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            layoutControlButtons.OptionsPrint.AppearanceGroupCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            layoutControlButtons.OptionsPrint.AppearanceItemCaption.Options.UseTextOptions = true;
            layoutControlButtons.OptionsPrint.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            layoutControlButtons.OptionsPrint.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            layoutControlButtons.Root = layoutControlGroup1;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                layoutControlItem1,
                layoutControlItem2,
                layoutControlItem3,
                layoutControlItem5});
            layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 1, 1);
            layoutControlGroup1.ShowInCustomizationForm = false;
            layoutControlGroup1.Size = new System.Drawing.Size(1263, 51);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = simpleButtonAdd;
            layoutControlItem1.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(98, 49);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            layoutControlItem1.TrimClientAreaToControl = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = simpleButtonDelete;
            layoutControlItem2.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            layoutControlItem2.Location = new System.Drawing.Point(98, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(98, 49);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            layoutControlItem2.TrimClientAreaToControl = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = simpleButtonCopy;
            layoutControlItem3.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            layoutControlItem3.Location = new System.Drawing.Point(196, 0);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(98, 49);
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            layoutControlItem3.TrimClientAreaToControl = false;
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = simpleButtonImportValues;
            layoutControlItem5.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            layoutControlItem5.Location = new System.Drawing.Point(392, 0);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(851, 49);
            layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem5.TextVisible = false;
            layoutControlItem5.TrimClientAreaToControl = false;
            // 
            // ValueSetAttributeValuesUC
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            Controls.Add(layoutControlButtons);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "ValueSetAttributeValuesUC";
            ((System.ComponentModel.ISupportInitialize)barManagerValueSetAttributeValues).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenuValueSetAttributeValues).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlButtons).EndInit();
            layoutControlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #region NOT AUTOGENERATED
        /// <summary>
        /// Explicit interface members forward to the control's own properties, so callers holding
        /// only the interface see the live control state.
        /// </summary>
        int IBaseGridUC.Width => Width;
        /// <summary>
        /// Each member maps an interface member onto the Control member of the same name on this
        /// instance.
        /// </summary>
        System.Windows.Forms.Control.ControlCollection IBaseGridUC.Controls => Controls;
        string IBaseUC.Name { get => Name; set => Name = value; }
        object IBaseUC.Tag { get => Tag; set => Tag = value; }
        bool IBaseUC.Enabled { get => Enabled; set => Enabled = value; }
        /// <summary>
        /// True when this control or any child, such as the grid or a button, has input focus.
        /// </summary>
        bool IContextMenuUC.ContainsFocus => ContainsFocus;
        #endregion

    }
}
