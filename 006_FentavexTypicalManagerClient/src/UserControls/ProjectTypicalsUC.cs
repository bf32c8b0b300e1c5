/*
 * Wraps a grid of project typicals in a panel and adds a Divide drop-down button and a context
 * menu that pass the selected grid records to subscribers for dividing. The constructor builds the
 * designer controls, then InitView creates the inner BaseGridUC, attaches the context menu and
 * picks which divide items are visible. Divide handlers gather records through
 * GetGroupAndRowsRecords and raise OnDivideProjectTypicals or OnDivideProjectTypicalsBy. The "all"
 * variants select every row first and clear that selection again when the divide reports false.
 * Configure and Reload forward to the inner grid's controller.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;	
using DIVIDETYPICALSBY = Fentavex.TypicalManager.Interface.BusinessLayer.Enum.DivideSetting;

namespace Fentavex.TypicalManager.Client.UserControls
{
    public partial class ProjectTypicalsUC : BaseGridUC, IProjectTypicalsUC, IBaseGridUC
    {
        /// <summary>
        /// Subscribers return true when the divide succeeded; the "all" handlers use a false result
        /// to undo their select-all.
        /// </summary>
        public delegate bool DivideTypicals(List<IFentavexBase> selection);

        public event DivideTypicals OnDivideProjectTypicals;
        /// <summary>
        /// Raised with the selection and a DivideSetting by the "by sorting" and "by I/O position"
        /// menu items.
        /// </summary>
        internal event DivideTypicalsBy OnDivideProjectTypicalsBy;

        public ProjectTypicalsUC(GuiView viewMode, DragDropMode dragDropMode, bool allowDivide, bool divideByProjectSetting)
        {
            // InitializeComponent must run first, because InitView sets properties on the menus,
            // buttons and panel it creates.
            InitializeComponent();
            InitView(viewMode, dragDropMode, allowDivide, divideByProjectSetting);
        }

        /// <summary>
        /// Set once in InitView and hosted inside panelControlContent.
        /// </summary>
        public BaseGridUC TypicalGridUC { get; private set; }

        /// <param name="data">The data required for the initialisation of the GridUC.</param>
        /// <param name="displayFields">Determines all visible fields.</param>
        public void Configure(object data, List<GridField> displayFields)
        {
            TypicalGridUC.GridController.Configure(data, displayFields);
        }
		/// <param name="data">Neuer Query zum Laden.</param>
        public void Reload(object data)
        {
            var layoutOptions = new GridLayoutOptions
            {
                SelectedRows = false
            };
            TypicalGridUC.GridController.Reload(data, layoutOptions);
        }

        #region Interface-Member: IProjectTypicalsUC

        IBaseGridUC IProjectTypicalsUC.TypicalGridUC => TypicalGridUC;

        #endregion

        #region Member-Functions

        private void InitView(GuiView viewMode, DragDropMode dragDropMode, bool allowDivide, bool divideByProjectSetting)
        {
            TypicalGridUC = new BaseGridUC(viewMode, dragDropMode);
            TypicalGridUC.ManualPopUpMenu = popupMenuProjectTypicals;

            // When divide is not allowed, the whole button strip is hidden, not just the button.
            layoutControlButtons.Visible = allowDivide;
            dropDownButtonDivide.Visible = allowDivide;

            // The same bar items are linked into both popup menus, so these settings apply to
            // each. Example: allowDivide true and divideByProjectSetting false shows the plain All
            // and Selection items. With both true, the All and Selection sub-menus show instead.
            // With allowDivide false, none show.
            barSubItemDivide.Visibility = allowDivide ? BarItemVisibility.Always : BarItemVisibility.Never;
            barButtonItemDivideAll.Visibility = (allowDivide && !divideByProjectSetting)
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;
            barButtonItemDivideSelection.Visibility = (allowDivide && !divideByProjectSetting)
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;

            barSubItemDivideAll.Visibility = (allowDivide && divideByProjectSetting)
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;
            barSubItemDivideSelection.Visibility = (allowDivide && divideByProjectSetting)
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;

            // The grid is added to the panel only after it is fully configured.
            panelControlContent.Controls.Add(TypicalGridUC);
        }

        private void barButtonItemDivideSelection_ItemClick(object sender, ItemClickEventArgs e)
        {
            DivideSelection();
        }

        private void barButtonItemDivideAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Selecting every row makes GetGroupAndRowsRecords return the whole grid.
            TypicalGridUC.GridView.SelectAll();

            // A false result, which includes the case with no subscriber, clears the select-all
            // again.
            if (!DivideSelection())
                TypicalGridUC.GridView.ClearSelection();
        }

        private bool DivideSelection()
        {
            var selection = TypicalGridUC.GetGroupAndRowsRecords(true);

            // With no subscriber, the null-conditional yields null and the result falls back to
            // false.
            return OnDivideProjectTypicals?.Invoke(selection) ?? false;
        }

        private bool DivideSelection(DIVIDETYPICALSBY divideSetting)
        {
            var selection = TypicalGridUC.GetGroupAndRowsRecords(true);

            // Same fallback to false as the parameterless overload, but raises the event that also
            // carries the divide setting.
            return OnDivideProjectTypicalsBy?.Invoke(selection, divideSetting) ?? false;
        }

        private void barButtonItemDivideAllBySorting_ItemClick(object sender, ItemClickEventArgs e)
        {
            TypicalGridUC.GridView.SelectAll();

            if (!DivideSelection(DIVIDETYPICALSBY.SORTING))
                TypicalGridUC.GridView.ClearSelection();
        }

        private void barButtonItemDivideAllByIo_ItemClick(object sender, ItemClickEventArgs e)
        {
            TypicalGridUC.GridView.SelectAll();

            if (!DivideSelection(DIVIDETYPICALSBY.IOPOSITION))
                TypicalGridUC.GridView.ClearSelection();
        }

        private void barButtonItemDivideSelectionBySorting_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The selection variants ignore the result, so the user's selection stays as it was
            // either way.
            DivideSelection(DIVIDETYPICALSBY.SORTING);
        }

        private void barButtonItemDivideSelectionByIo_ItemClick(object sender, ItemClickEventArgs e)
        {
            DivideSelection(DIVIDETYPICALSBY.IOPOSITION);
        }

        #endregion

        #region Interface-Members

        /// <summary>
        /// Explicit interface members expose the control's own properties through IBaseGridUC,
        /// IBaseUC and IContextMenuUC without adding public members.
        /// </summary>
        int IBaseGridUC.Width => Width;

        ControlCollection IBaseGridUC.Controls => Controls;

        string IBaseUC.Name { get => Name; set => Name = value; }

        object IBaseUC.Tag { get => Tag; set => Tag = value; }

        bool IBaseUC.Enabled { get => Enabled; set => Enabled = value; }

        bool IContextMenuUC.ContainsFocus => ContainsFocus;

        #endregion
    }
}
