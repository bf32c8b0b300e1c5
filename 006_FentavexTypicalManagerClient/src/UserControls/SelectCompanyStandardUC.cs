/*
 * Wraps a company-standard grid in a single-select picker that passes the chosen rows to whoever
 * subscribes. The constructor builds the designer controls first, then creates the inner grid and
 * places it in the content panel. The Select button and the grid's popup menu item both call one
 * method, which raises OnSelectCompanyStandard with the grid view and its selected records. Change
 * tracking and saving are passed straight through to the inner grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Controls;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using XtraPadding = DevExpress.XtraLayout.Utils.Padding;
using System.Diagnostics.CodeAnalysis;

namespace Fentavex.TypicalManager.Client.UserControls
{
    [SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Automatically generated code."
    )]
    public class SelectCompanyStandardUC : EditableBaseUC
    {
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2213:DisposableFieldsShouldBeDisposed",
            Justification = "CompanyStandardUC will be disposed by the dispose method of the parenting child."
        )]
        private readonly CompanyStandardUC fCompanyStandardUC;

        public SelectCompanyStandardUC()
        {
            InitializeComponent();

            // Created after InitializeComponent because it is added to panelControlContent and
            // given popupMenuSelectCompany, and neither exists until the designer code has run.
            fCompanyStandardUC = new CompanyStandardUC(GuiView.SelectCompanyStandardUC);
            panelControlContent.Controls.Add(fCompanyStandardUC);
            fCompanyStandardUC.Dock = DockStyle.Fill;
            fCompanyStandardUC.MultiSelectMode = false;
            fCompanyStandardUC.BringToFront();
            // The popup menu holds one link, the select item, so choosing it from the grid's menu
            // follows the same path as the button.
            fCompanyStandardUC.ManualPopUpMenu = popupMenuSelectCompany;
            // Shrinks the button strip to the minimum size of its root group, so the strip takes
            // only the room its one button and padding need.
            layoutControlButtons.Size = layoutControlButtons.Root.MinSize;
            layoutControlButtons.AllowCustomization = false;
        }

        internal event Select<CompanyStandard> OnSelectCompanyStandard;

        public BaseGridUC CompanyStandardUC => fCompanyStandardUC;
        public Controllers.GridController GridController => fCompanyStandardUC.GridController;

        private void barButtonItemSelectCompanyStandard_ItemClick(object sender, ItemClickEventArgs e)
        {
            SelectCompanyStandard();
        }

        private void SelectCompanyStandard()
        {
            // With the null-conditional call, the arguments are evaluated only when a handler is
            // attached, so the selection is not read when nobody listens.
            OnSelectCompanyStandard?.Invoke(
                fCompanyStandardUC.GridView,
                fCompanyStandardUC.GetSelectedRecords<CompanyStandard>()
            );
        }

        private void simpleButtonSelect_Click(object sender, EventArgs e)
        {
            SelectCompanyStandard();
        }

        /// <summary>
        /// The modified state and saving come entirely from the inner grid, since this control
        /// holds no editable data of its own.
        /// </summary>
        protected override bool GetIsModified()
        {
            return fCompanyStandardUC.IsModified;
        }

        protected override bool DoSaveModifications()
        {
            return fCompanyStandardUC.SaveModifications();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Generated Code

        private IContainer components;
        private PanelControl panelControlContent;
        private SimpleButton simpleButtonSelect;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarManager barManagerSelectCompany;
        private BarButtonItem barButtonItemSource;
        private BarButtonItem barButtonItemLink;
        private BarStaticItem barStaticItem1;
        private BarButtonItem barButtonItemExportExcel;
        private PopupMenu popupMenuSelectCompany;
        private BarButtonItem barButtonItemSelectCompanyStandard;
        private LayoutControl layoutControlButtons;
        private LayoutControlGroup layoutControlGroupButtons;
        private LayoutControlItem layoutControlItem1;

        /// <summary>
        /// Of the five bar items, only the select item has an ItemClick handler and is linked into
        /// the popup menu; the other items are registered with the bar manager without handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectCompanyStandardUC));
            panelControlContent = new PanelControl();
            barManagerSelectCompany = new BarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            barButtonItemSource = new BarButtonItem();
            barButtonItemLink = new BarButtonItem();
            barStaticItem1 = new BarStaticItem();
            barButtonItemExportExcel = new BarButtonItem();
            barButtonItemSelectCompanyStandard = new BarButtonItem();
            simpleButtonSelect = new SimpleButton();
            layoutControlButtons = new LayoutControl();
            layoutControlGroupButtons = new LayoutControlGroup();
            layoutControlItem1 = new LayoutControlItem();
            popupMenuSelectCompany = new PopupMenu(components);
            ((ISupportInitialize)panelControlContent).BeginInit();
            ((ISupportInitialize)barManagerSelectCompany).BeginInit();
            ((ISupportInitialize)layoutControlButtons).BeginInit();
            layoutControlButtons.SuspendLayout();
            ((ISupportInitialize)layoutControlGroupButtons).BeginInit();
            ((ISupportInitialize)layoutControlItem1).BeginInit();
            ((ISupportInitialize)popupMenuSelectCompany).BeginInit();
            SuspendLayout();
            //
            // panelControlContent
            //
            panelControlContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(panelControlContent, "panelControlContent");
            panelControlContent.Name = "panelControlContent";
            panelControlContent.TabStop = true;
            //
            // barManagerSelectCompany
            //
            barManagerSelectCompany.DockControls.Add(barDockControlTop);
            barManagerSelectCompany.DockControls.Add(barDockControlBottom);
            barManagerSelectCompany.DockControls.Add(barDockControlLeft);
            barManagerSelectCompany.DockControls.Add(barDockControlRight);
            barManagerSelectCompany.Form = this;
            barManagerSelectCompany.Items.AddRange(new BarItem[]
            {
                barButtonItemSource,
                barButtonItemLink,
                barStaticItem1,
                barButtonItemExportExcel,
                barButtonItemSelectCompanyStandard
            });
            barManagerSelectCompany.MaxItemId = 8;
            //
            // barDockControlTop
            //
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            barDockControlTop.Manager = barManagerSelectCompany;
            //
            // barDockControlBottom
            //
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            barDockControlBottom.Manager = barManagerSelectCompany;
            //
            // barDockControlLeft
            //
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            barDockControlLeft.Manager = barManagerSelectCompany;
            //
            // barDockControlRight
            //
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            barDockControlRight.Manager = barManagerSelectCompany;
            //
            // barButtonItemSource
            //
            resources.ApplyResources(barButtonItemSource, "barButtonItemSource");
            barButtonItemSource.Id = 0;
            barButtonItemSource.Name = "barButtonItemSource";
            //
            // barButtonItemLink
            //
            resources.ApplyResources(barButtonItemLink, "barButtonItemLink");
            barButtonItemLink.Id = 1;
            barButtonItemLink.Name = "barButtonItemLink";
            //
            // barStaticItem1
            //
            resources.ApplyResources(barStaticItem1, "barStaticItem1");
            barStaticItem1.Id = 3;
            barStaticItem1.Name = "barStaticItem1";
            //
            // barButtonItemExportExcel
            //
            resources.ApplyResources(barButtonItemExportExcel, "barButtonItemExportExcel");
            barButtonItemExportExcel.Id = 2;
            barButtonItemExportExcel.Name = "barButtonItemExportExcel";
            //
            // barButtonItemSelectCompanyStandard
            //
            resources.ApplyResources(barButtonItemSelectCompanyStandard, "barButtonItemSelectCompanyStandard");
            barButtonItemSelectCompanyStandard.Id = 6;
            barButtonItemSelectCompanyStandard.Name = "barButtonItemSelectCompanyStandard";
            barButtonItemSelectCompanyStandard.ItemClick += new ItemClickEventHandler(barButtonItemSelectCompanyStandard_ItemClick);
            //
            // simpleButtonSelect
            //
            simpleButtonSelect.AutoWidthInLayoutControl = true;
            resources.ApplyResources(simpleButtonSelect, "simpleButtonSelect");
            simpleButtonSelect.Name = "simpleButtonSelect";
            simpleButtonSelect.StyleController = layoutControlButtons;
            simpleButtonSelect.Click += new EventHandler(simpleButtonSelect_Click);
            //
            // layoutControlButtons
            //
            layoutControlButtons.Controls.Add(simpleButtonSelect);
            resources.ApplyResources(layoutControlButtons, "layoutControlButtons");
            layoutControlButtons.Name = "layoutControlButtons";
            layoutControlButtons.Root = layoutControlGroupButtons;
            //
            // layoutControlGroupButtons
            //
            layoutControlGroupButtons.AllowHide = false;
            layoutControlGroupButtons.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroupButtons.GroupBordersVisible = false;
            layoutControlGroupButtons.Items.AddRange(new BaseLayoutItem[] { layoutControlItem1 });
            layoutControlGroupButtons.Name = "layoutControlGroupButtons";
            layoutControlGroupButtons.Padding = new XtraPadding(10, 10, 1, 1);
            layoutControlGroupButtons.ShowInCustomizationForm = false;
            layoutControlGroupButtons.Size = new Size(118, 33);
            layoutControlGroupButtons.TextVisible = false;
            //
            // layoutControlItem1
            //
            layoutControlItem1.Control = simpleButtonSelect;
            resources.ApplyResources(layoutControlItem1, "layoutControlItem1");
            layoutControlItem1.Location = new Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.ShowInCustomizationForm = false;
            layoutControlItem1.Size = new Size(98, 31);
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextVisible = false;
            layoutControlItem1.TrimClientAreaToControl = false;
            //
            // popupMenuSelectCompany
            //
            popupMenuSelectCompany.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(barButtonItemSelectCompanyStandard)
            });
            popupMenuSelectCompany.Manager = barManagerSelectCompany;
            popupMenuSelectCompany.Name = "popupMenuSelectCompany";
            //
            // SelectCompanyStandardUC
            //
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(panelControlContent);
            Controls.Add(layoutControlButtons);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            resources.ApplyResources(this, "$this");
            Name = "SelectCompanyStandardUC";
            ((ISupportInitialize)panelControlContent).EndInit();
            ((ISupportInitialize)barManagerSelectCompany).EndInit();
            ((ISupportInitialize)layoutControlButtons).EndInit();
            layoutControlButtons.ResumeLayout(false);
            ((ISupportInitialize)layoutControlGroupButtons).EndInit();
            ((ISupportInitialize)layoutControlItem1).EndInit();
            ((ISupportInitialize)popupMenuSelectCompany).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
