/*
 * Hosts a grid and a second view in two captioned group boxes on either side of a split container.
 * It exposes the splitter position and the column header height of both sides. Only the X
 * coordinate of SplitterLocation is used: the setter ignores Y and the getter always returns 0 for
 * it.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// A grid on the left and a second view on the right, each under its caption, with a splitter between.
    /// </summary>
    public class SplitViewUC : BaseUC, ISplitViewUC
    {
        private readonly SplitContainerControl fSplit = new SplitContainerControl { Dock = DockStyle.Fill };
        private readonly GroupControl fLeftGroup = new GroupControl { Dock = DockStyle.Fill };
        private readonly GroupControl fRightGroup = new GroupControl { Dock = DockStyle.Fill };
        /// <summary>
        /// Both views are kept so SetColumnPanelHeight can reach their grid views after
        /// construction.
        /// </summary>
        private readonly IBaseGridUC fLeftControl;
        private readonly IBaseUC fRightControl;

        public SplitViewUC(IBaseGridUC leftControl, IBaseUC rightControl)
        {
            fLeftControl = leftControl;
            fRightControl = rightControl;
            AddToGroup(fLeftGroup, leftControl);
            AddToGroup(fRightGroup, rightControl);
            fSplit.Panel1.Controls.Add(fLeftGroup);
            fSplit.Panel2.Controls.Add(fRightGroup);
            Controls.Add(fSplit);
        }

        /// <summary>
        /// Example: setting (250, 80) moves the splitter to 250, and reading it back gives (250,
        /// 0).
        /// </summary>
        public Point SplitterLocation
        {
            get => new Point(fSplit.SplitterPosition, 0);
            set => fSplit.SplitterPosition = value.X;
        }

        public void SetLeftControlCaption(string caption) => fLeftGroup.Text = caption;

        public void SetRightControlCaption(string caption) => fRightGroup.Text = caption;

        /// <summary>
        /// Always sets the left grid's header row height; the right view is changed only when it is
        /// also a grid, and any other view is left as it is.
        /// </summary>
        public void SetColumnPanelHeight()
        {
            fLeftControl.GridView.ColumnPanelRowHeight = 26;
            if (fRightControl is IBaseGridUC rightGrid)
            {
                rightGrid.GridView.ColumnPanelRowHeight = 26;
            }
        }

        /// <summary>
        /// Only views that are WinForms controls are added; any other IBaseUC implementation leaves
        /// its group empty without an error.
        /// </summary>
        private static void AddToGroup(GroupControl group, IBaseUC control)
        {
            if (control is Control view)
            {
                view.Dock = DockStyle.Fill;
                group.Controls.Add(view);
            }
        }
    }
}
