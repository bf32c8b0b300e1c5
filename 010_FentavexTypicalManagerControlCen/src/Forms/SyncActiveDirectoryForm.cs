/*
 * Builds the sync dialog for one database. The title carries the database name, and two grids,
 * each with a plain GridView, are put in the client panel for the caller to fill.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.ControlCenter.Client.Controllers;
using Fentavex.TypicalManager.DevExpressComponent.UI.Forms;

namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    /// <summary>
    /// The directory users to add to a database, with their profiles, above the database users to remove.
    /// </summary>
    public class SyncActiveDirectoryForm : BaseOKCancelForm
    {
        public SyncActiveDirectoryForm(string databaseName)
        {
            DatabaseName = databaseName;
            Text = Localizer.GetString("RibbonSyncAD") + " " + databaseName;
            // The filled grid is added before the bottom grid, so the bottom grid docks first and
            // the added-users grid fills the space above it.
            AddedUsersGrid = CreateGrid(DockStyle.Fill);
            RemoveUsersGrid = CreateGrid(DockStyle.Bottom);
            clientPanel.Controls.Add(AddedUsersGrid);
            clientPanel.Controls.Add(RemoveUsersGrid);
        }

        public string DatabaseName { get; }

        public GridControl AddedUsersGrid { get; }

        public GridControl RemoveUsersGrid { get; }

        /// <summary>
        /// One controller for both grids; the form itself binds no data.
        /// </summary>
        public GridController GridController { get; } = new GridController();

        private static GridControl CreateGrid(DockStyle dock)
        {
            var grid = new GridControl { Dock = dock };
            // A grid shows nothing without a MainView, so each gets a GridView owned by that grid.
            grid.MainView = new GridView(grid);
            return grid;
        }
    }
}
