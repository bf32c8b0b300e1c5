/*
 * Shows report definitions in a grid and turns clicks into base-class grid operations or into
 * events for an outside handler. Two routes reach the same private actions: buttons registered
 * through the button extender helper in the constructor, and the DevExpress popup menu built in
 * InitializeComponent. New, copy and delete call the base grid methods. Edit and export raise
 * events carrying the selected Report records, print raises one with the focused IReport, and
 * import raises one with no data. AddDropDownButtons runs after InitializeComponent, so
 * layoutControlButtons, which AddLayoutItem inserts into, already exists.
 */
namespace Fentavex.TypicalManager.Client.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.XtraBars;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using Fentavex.TypicalManager.Common.UI.Components;
    using static Fentavex.TypicalManager.Common.UI.GuiSupport;
    using Fentavex.TypicalManager.Common.UI.Interfaces.Extenders;
    using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
    using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Res = Fentavex.TypicalManager.Client.Properties.Resources;
    using CasteExt = Castle.Core.Internal.CollectionExtensions;

    public class ReportDefinitionsUC : BaseGridUC, IReportDefinitionsUC
    {
        /// <summary>
        /// Signature for OnImportReport; the subscriber receives nothing from the grid.
        /// </summary>
        public delegate void ImportReport();

        public delegate void PrintReport(IReport report);

        /// <summary>
        /// Resolved from the ServiceLocator before InitializeComponent and used by the three Add*
        /// methods to register buttons on this control.
        /// </summary>
        private readonly IButtonExtenderHelper fButtonExtenderHelper;

        private System.ComponentModel.IContainer components;
        private BarButtonItem barButtonItemNew;
        private BarButtonItem barButtonItemDelete;
        private BarButtonItem barButtonItemCopy;
        private BarButtonItem barButtonItemPrint;
        private BarButtonItem barButtonItemExportReport;
        private BarManager barManagerReportDefinition;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private PopupMenu popupMenuReportDefinition;
        private BarButtonItem barButtonItemImportReport;
        private BarButtonItem barButtonItemEditReport;
        private LayoutControl layoutControlButtons;
        private LayoutControlGroup layoutControlGroup1;

        /// <summary>
        /// Raised only when at least one Report is selected, with GridView as sender and the
        /// selected list.
        /// </summary>
        public event Common.UI.Events.Select<Report> OnEdit;

        public event Common.UI.Events.Select<Report> OnExport;

        public event ImportReport OnImportReport;

        /// <summary>
        /// Raised only with a non-null report, through OnPrint.
        /// </summary>
        public event PrintReport OnPrintReport;

        public ReportDefinitionsUC() : base(GuiView.ReportDefinition)
        {
            fButtonExtenderHelper = ServiceLocator.Get<IButtonExtenderHelper>();
            InitializeComponent();

            // Hands the popup menu to the base class, and multi-select lets the delete, edit and
            // export lists hold several rows.
            ManualPopUpMenu = popupMenuReportDefinition;
            MultiSelectMode = true;

            this.layoutControlButtons.AutoSize = true;

            AddDropDownButtons();
        }

        private void AddDropDownButtons()
        {
            AddCopyAddDeleteButton();
            AddPrintButton();
            AddImportExportButton();
        }

        private void AddCopyAddDeleteButton()
        {
            // designItem is the face of the button and runs edit when clicked; the array supplies
            // the drop-down entries, so design appears both on the face and in the list.
            var designItem = new FentavexDropDownButtonItem(Res.Button_Design, OnDoEditAttribute, 0);
            var dropDownButtoItems = new[]
                                     {
                                         new FentavexDropDownButtonItem(Res.Button_New, OnDoAddNewAttribute, 1),
                                         new FentavexDropDownButtonItem(Res.Button_Design, OnDoEditAttribute, 2),
                                         new FentavexDropDownButtonItem(Res.Button_Copy, OnDoCopyAttribute, 3),
                                         new FentavexDropDownButtonItem(Res.ButtonDelete, OnDoDeleteAttribute, 4)
                                     };

            fButtonExtenderHelper.AddDropDownButton(this, designItem, dropDownButtoItems);
        }

        private void AddPrintButton()
        {
            var index = 1;
            var title = Res.Button_Print;
            // Both predicates need a focused record, so the button is hidden and disabled on an
            // empty grid; GetFocusedRecord supplies the item that the lambda passes to OnPrint.
            fButtonExtenderHelper.AddCommandButton(this, title, item => OnPrint(item), CanExecute, IsVisible, GetFocusedRecord<IReport>, index);

            bool CanExecute(IReport item) => item != null;

            bool IsVisible(IReport item) => item != null;
        }

        private void AddImportExportButton()
        {
            // Same face-plus-list pattern as the design button, with import on the face.
            var designItem = new FentavexDropDownButtonItem(Res.Caption_Import, OnButtonImport_Click, 2);
            var dropDownButtoItems = new[]
                                     {
                                         new FentavexDropDownButtonItem(Res.Caption_Import, OnButtonImport_Click, 1),
                                         new FentavexDropDownButtonItem(Res.Caption_Export, OnButtonExport_Click, 2)
                                     };

            fButtonExtenderHelper.AddDropDownButton(this, designItem, dropDownButtoItems);
        }

        private void OnDoAddNewAttribute(object sender, EventArgs e) => Add();

        private void OnDoEditAttribute(object sender, EventArgs e) => EditReportDefinition();

        private void OnDoCopyAttribute(object sender, EventArgs e) => Copy();

        private void OnDoDeleteAttribute(object sender, EventArgs e) => Delete();

        private void OnPrint(IReport report)
        {
            // This guard keeps subscribers from receiving null, whichever path delivers the
            // report.
            if (report is null) return;

            OnPrintReport?.Invoke(report);
        }

        private void OnButtonImport_Click(object sender, EventArgs e) => ImportReportDefinition();

        private void OnButtonExport_Click(object sender, EventArgs e) => ExportReportDefinition();

        private void barButtonItemNew_ItemClick(object sender, ItemClickEventArgs e) => Add();

        private void barButtonItemDelete_ItemClick(object sender, ItemClickEventArgs e) => Delete();

        private void barButtonItemCopy_ItemClick(object sender, ItemClickEventArgs e) => Copy();

        private void barButtonItemPrint_ItemClick(object sender, ItemClickEventArgs e) => Print();

        /// <summary>
        /// These wrappers let the drop-down buttons and the popup menu share one action each.
        /// </summary>
        private void Add() => AddObject();

        private void Delete() => DeleteObjects();

        private void Copy() => CopyObject();

        private void Print()
        {
            // Print uses the focused record, not the selection, so with several rows selected only
            // the focused one is printed.
            IReport item = GetFocusedRecord<IReport>();
            if (item is null) return;

            OnPrint(item);
        }

        private void ExportReportDefinition()
        {
            List<Report> list = GetSelectedRecords<Report>();
            // Castle's IsNullOrEmpty is true for a null list or for zero items, and in either case
            // no event is raised.
            if (!CasteExt.IsNullOrEmpty(list))
            {
                OnExport?.Invoke(GridView, list);
            }
        }

        private void ImportReportDefinition()
        {
            // Import does not depend on the grid state; it is raised even with nothing selected.
            OnImportReport?.Invoke();
        }

        private void EditReportDefinition()
        {
            List<Report> list = GetSelectedRecords<Report>();
            if (!CasteExt.IsNullOrEmpty(list))
            {
                OnEdit?.Invoke(GridView, list);
            }
        }

        private void barButtonItemExportReport_ItemClick(object sender, ItemClickEventArgs e) => ExportReportDefinition();

        private void barButtonItemImportReport_ItemClick(object sender, ItemClickEventArgs e) => ImportReportDefinition();

        private void barButtonItemEditReport_ItemClick(object sender, ItemClickEventArgs e) => EditReportDefinition();

        public override void AddLayoutItem(LayoutControlItem layoutControlItem, int index)
        {
            // With existing items, the new item goes left of the item at index, so index must
            // address an existing item; for items [A, B] and index 1 the order becomes A, new, B.
            // The first item is added directly and index is ignored.
            if (layoutControlButtons.Items.Any())
            {
                layoutControlButtons.AddItem(layoutControlItem, layoutControlButtons.Items[index], InsertType.Left);
                return;
            }

            layoutControlButtons.AddItem(layoutControlItem);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the popup menu and the bar manager, because both were constructed
            // with it, so they are disposed with the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the bottom-docked button layout, the popup menu and the bar manager with its four
        /// dock controls, between BeginInit/EndInit and SuspendLayout/ResumeLayout. The popup lists
        /// seven links with separators before print and export. MaxItemId 7 is one above the
        /// highest item Id, 6.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControlButtons = new LayoutControl();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.popupMenuReportDefinition = new PopupMenu(this.components);
            this.barButtonItemNew = new BarButtonItem();
            this.barButtonItemDelete = new BarButtonItem();
            this.barButtonItemCopy = new BarButtonItem();
            this.barButtonItemPrint = new BarButtonItem();
            this.barButtonItemEditReport = new BarButtonItem();
            this.barButtonItemExportReport = new BarButtonItem();
            this.barButtonItemImportReport = new BarButtonItem();
            this.barManagerReportDefinition = new BarManager(this.components);
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlButtons)).BeginInit();
            this.layoutControlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReportDefinition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerReportDefinition)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlButtons
            // 
            this.layoutControlButtons.AllowCustomization = false;
            this.layoutControlButtons.AutoSize = true;
            this.layoutControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.layoutControlButtons.Location = new System.Drawing.Point(0, -37);
            this.layoutControlButtons.Name = "layoutControlButtons";
            this.layoutControlButtons.OptionsPrint.AppearanceGroupCaption.BackColor = System.Drawing.Color.LightGray;
            this.layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Font = new System.Drawing.Font("Tahoma", 10.25F);
            this.layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Options.UseBackColor = true;
            this.layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Options.UseFont = true;
            this.layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Options.UseTextOptions = true;
            this.layoutControlButtons.OptionsPrint.AppearanceGroupCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutControlButtons.OptionsPrint.AppearanceGroupCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.layoutControlButtons.OptionsPrint.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlButtons.OptionsPrint.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.layoutControlButtons.OptionsPrint.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.layoutControlButtons.Root = this.layoutControlGroup1;
            this.layoutControlButtons.Size = new System.Drawing.Size(0, 37);
            this.layoutControlButtons.TabIndex = 15;
            this.layoutControlButtons.Text = "layoutControl1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 1, 1);
            this.layoutControlGroup1.Size = new System.Drawing.Size(608, 28);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // popupMenuReportDefinition
            // 
            this.popupMenuReportDefinition.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.barButtonItemNew),
            new LinkPersistInfo(this.barButtonItemEditReport),
            new LinkPersistInfo(this.barButtonItemCopy),
            new LinkPersistInfo(this.barButtonItemDelete),
            new LinkPersistInfo(this.barButtonItemPrint, true),
            new LinkPersistInfo(this.barButtonItemExportReport, true),
            new LinkPersistInfo(this.barButtonItemImportReport)});
            this.popupMenuReportDefinition.Manager = this.barManagerReportDefinition;
            this.popupMenuReportDefinition.Name = "popupMenuReportDefinition";
            // 
            // barButtonItemNew
            // 
            this.barButtonItemNew.Caption = Res.Button_New;
            this.barButtonItemNew.Id = 0;
            this.barButtonItemNew.Name = "barButtonItemNew";
            this.barButtonItemNew.ItemClick += new ItemClickEventHandler(this.barButtonItemNew_ItemClick);
            // 
            // barButtonItemEditReport
            // 
            this.barButtonItemEditReport.Caption = Res.Button_Design;
            this.barButtonItemEditReport.Id = 5;
            this.barButtonItemEditReport.Name = "barButtonItemEditReport";
            this.barButtonItemEditReport.ItemClick += new ItemClickEventHandler(this.barButtonItemEditReport_ItemClick);
            // 
            // barButtonItemCopy
            // 
            this.barButtonItemCopy.Caption = Res.Button_Copy;
            this.barButtonItemCopy.Id = 2;
            this.barButtonItemCopy.Name = "barButtonItemCopy";
            this.barButtonItemCopy.ItemClick += new ItemClickEventHandler(this.barButtonItemCopy_ItemClick);
            // 
            // barButtonItemDelete
            // 
            this.barButtonItemDelete.Caption = Res.ButtonDelete;
            this.barButtonItemDelete.Id = 1;
            this.barButtonItemDelete.Name = "barButtonItemDelete";
            this.barButtonItemDelete.ItemClick += new ItemClickEventHandler(this.barButtonItemDelete_ItemClick);
            // 
            // barButtonItemPrint
            // 
            this.barButtonItemPrint.Caption = Res.Button_Print;
            this.barButtonItemPrint.Id = 6;
            this.barButtonItemPrint.Name = "barButtonItemPrint";
            this.barButtonItemPrint.ItemClick += new ItemClickEventHandler(this.barButtonItemPrint_ItemClick);
            // 
            // barButtonItemExportReport
            // 
            this.barButtonItemExportReport.Caption = "&Export";
            this.barButtonItemExportReport.Id = 3;
            this.barButtonItemExportReport.Name = "barButtonItemExportReport";
            this.barButtonItemExportReport.ItemClick += new ItemClickEventHandler(this.barButtonItemExportReport_ItemClick);
            // 
            // barButtonItemImportReport
            // 
            this.barButtonItemImportReport.Caption = "&Import";
            this.barButtonItemImportReport.Id = 4;
            this.barButtonItemImportReport.Name = "barButtonItemImportReport";
            this.barButtonItemImportReport.ItemClick += new ItemClickEventHandler(this.barButtonItemImportReport_ItemClick);
            // 
            // barManagerReportDefinition
            // 
            this.barManagerReportDefinition.DockControls.Add(this.barDockControlTop);
            this.barManagerReportDefinition.DockControls.Add(this.barDockControlBottom);
            this.barManagerReportDefinition.DockControls.Add(this.barDockControlLeft);
            this.barManagerReportDefinition.DockControls.Add(this.barDockControlRight);
            this.barManagerReportDefinition.Form = this;
            this.barManagerReportDefinition.Items.AddRange(new BarItem[] {
            this.barButtonItemNew,
            this.barButtonItemDelete,
            this.barButtonItemCopy,
            this.barButtonItemPrint,
            this.barButtonItemExportReport,
            this.barButtonItemImportReport,
            this.barButtonItemEditReport});
            this.barManagerReportDefinition.MaxItemId = 7;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 0);
            this.barDockControlBottom.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(0, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 0);
            // 
            // ReportDefinitionsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.layoutControlButtons);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ReportDefinitionsUC";
            this.Size = new System.Drawing.Size(0, 0);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlButtons)).EndInit();
            this.layoutControlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReportDefinition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerReportDefinition)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
