using System;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.ControlCenter.Client.Controllers;

namespace Fentavex.TypicalManager.ControlCenter.Client.UserControls
{
    /// <summary>
    /// Databases with their users as a detail level; the detail view is the template the grid controller copies.
    /// </summary>
    public class DataBasesUC : BaseGridUC
    {
        public DataBasesUC()
        {
            Name = nameof(DataBasesUC);
            GridViewDetail = new GridView(GridControl) { Name = "GridViewDetail" };
            GridView.PopupMenuShowing += (sender, e) => OnRightClick?.Invoke(sender, e);
            GridView.DoubleClick += (sender, e) => OnAddUserForm?.Invoke(sender, e);
            GridView.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Delete)
                    OnDeleteUserClick?.Invoke(sender, e);
            };
            GridView.CustomUnboundColumnData += (sender, e) => DoCustomUnboundColumnData?.Invoke(sender, e);
        }

        public GridView GridViewDetail { get; }

        internal event GridController.OnCustomUnboundColumnData DoCustomUnboundColumnData;

        internal event EventHandler OnAddUserForm;

        internal event EventHandler OnDeleteUserClick;

        internal event PopupMenuShowingEventHandler OnRightClick;
    }

    /// <summary>
    /// Users against the databases they are in.
    /// </summary>
    public class UsersUC : BaseGridUC
    {
        public UsersUC()
        {
            Name = nameof(UsersUC);
        }
    }
}
