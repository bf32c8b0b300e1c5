/*
 * Adds a popup menu to the inherited tree view, whose New, Delete, Copy, Expand all, Expand and
 * Collapse all items forward to inherited operations. The view-mode constructors first build the
 * designer components, then install that menu as the manual popup and show the button layout.
 */
using static Fentavex.TypicalManager.Common.UI.GuiSupport;

namespace Fentavex.TypicalManager.Client.UserControls.Base
{
    public partial class ModuleBaseUC : BaseTreeViewUC
    {
        /// <summary>
        /// Runs neither InitializeComponent nor InitializeView, so no popup menu or bar items are
        /// created for this instance.
        /// </summary>
        public ModuleBaseUC()
        {
        }

        public ModuleBaseUC(GuiView viewMode)
            : base(viewMode)
        {
            InitializeComponent();

            // Must follow InitializeComponent, because it reads popupMenuModules, which only the
            // designer code creates.
            InitializeView();
        }

        public ModuleBaseUC(GuiView viewMode, DragDropMode dragDropMode)
            : base(viewMode, dragDropMode)
        {
            InitializeComponent();

            InitializeView();
        }

        private void InitializeView()
        {
            ManualPopUpMenu = popupMenuModules;
            LayoutControlButtons.Visible = true;
        }

        /// <summary>
        /// Copies the flag onto the popup's Copy item, then lets the base class apply it as well.
        /// </summary>
        internal override void SetCopyButtonAvailability(bool isEnabled)
        {
            barButtonItemCopy.Enabled = isEnabled;

            base.SetCopyButtonAvailability(isEnabled);
        }

        #region Events

        #region PopupMenu

        /// <summary>
        /// Each click handler ignores its event arguments and just calls the matching inherited
        /// operation.
        /// </summary>
        private void barButtonItemNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddObject();
        }

        private void barButtonItemDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DeleteObjects();
        }

        private void barButtonItemCopy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CopyObject();
        }

        private void barButtonItemExpandAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExpandAll();
        }

        private void barButtonItemExpandRow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExpandRow();
        }

        private void barButtonItemCollapseAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CollapseAll();
        }

        #endregion

        #endregion
    }
}
