/*
 * User control holding one filled grid with a GridView as its main view. Callers can switch
 * multiple selection on and read the selected rows as typed records.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.ControlCenter.Client.Controllers;

namespace Fentavex.TypicalManager.ControlCenter.Client.UserControls
{
    /// <summary>
    /// A grid filling the control, with the controller that builds its columns.
    /// </summary>
    public class BaseGridUC : XtraUserControl
    {
        public BaseGridUC()
        {
            GridControl = new GridControl { Dock = DockStyle.Fill };
            // The view is created with the grid as its owner, then made its MainView so the grid
            // shows it.
            GridView = new GridView(GridControl) { Name = "GridView" };
            GridControl.MainView = GridView;
            Controls.Add(GridControl);
        }

        public GridControl GridControl { get; }

        public GridView GridView { get; }

        /// <summary>
        /// Created with the control, so each grid has its own controller.
        /// </summary>
        public GridController GridController { get; } = new GridController();

        /// <summary>
        /// Set by the owner; nothing in this class reads it.
        /// </summary>
        public PopupMenu PopUpMenu { get; set; }

        public bool MultiSelect
        {
            // Both selection properties pass straight through to the view, so changes made
            // directly on GridView show here too.
            get => GridView.OptionsSelection.MultiSelect;
            set => GridView.OptionsSelection.MultiSelect = value;
        }

        public GridMultiSelectMode MultiSelectMode
        {
            get => GridView.OptionsSelection.MultiSelectMode;
            set => GridView.OptionsSelection.MultiSelectMode = value;
        }

        /// <summary>
        /// Rows come back in the order GridView reports them. Null rows and rows of another type
        /// are dropped by OfType, so the list can be shorter than the selection.
        /// </summary>
        public List<T> GetSelectedRecords<T>() => GridView.GetSelectedRows().Select(GridView.GetRow).OfType<T>().ToList();
    }
}
