namespace Fentavex.TypicalManager.Client.UserControls
{
    using System;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using static Fentavex.TypicalManager.Common.UI.GuiSupport;

    /// <summary>
    /// The I/O demand of the focused panel per I/O type and signal type.
    /// </summary>
    public class PanelIoOverviewUC : BaseGridUC
    {
        public PanelIoOverviewUC(GuiView viewMode, DragDropMode dragDropMode, Position position)
            : base(viewMode, dragDropMode, position)
        {
            VisibleChanged += (sender, e) =>
            {
                if (Visible)
                    OnRefreshIoOverviewDetail?.Invoke(this, EventArgs.Empty);
            };
        }

        /// <summary>
        /// Asks the owner for the rows of the focused panel; raised whenever the overview is shown.
        /// </summary>
        public event EventHandler OnRefreshIoOverviewDetail;
    }
}
