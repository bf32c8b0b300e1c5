/*
 * Shows a product's ID and read-only description above a split area: the left pane hosts the tree
 * view passed to the constructor, and the right pane shows one detail grid at a time. Callers swap
 * the right pane with ChangeProductTreeDetailView, which hides every hosted grid and shows the
 * chosen one. The edit-mode, focused-row and selection members then act on whichever grid is
 * visible. Toggling the view-all checkbox raises OnViewAllModeChanged with the new checked state.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.UserControls.Base;

namespace Fentavex.TypicalManager.Client.UserControls
{
    #region Class TreeDetailsUC
    public class ProjectProductDetailsUC : BaseLayoutControlUC
    {
        private IContainer components = null;

        /// <summary>
        /// Raised with the checkbox's current Checked value each time its edit value changes.
        /// </summary>
        internal event BooleanValueChangedEventHandler OnViewAllModeChanged;

        #region ConstructorDestructor
        public ProjectProductDetailsUC(BaseDBTreeListUC treeView)
        {
            InitializeComponent();
            panelControl_TreeView.Controls.Add(treeView);
            // Subscribed after InitializeComponent, because the checkbox is only created there.
            this.value_ViewAllMode.EditValueChanged += ViewAllModeChanged;
            treeView.AllowDeleting = false;
        }
        #endregion

        private void ViewAllModeChanged(object sender, EventArgs e)
        {
            // With no subscribers, the change is not reported.
            if (OnViewAllModeChanged == null) return;

            var arg = new BooleanValueChangedEventArgs(value_ViewAllMode.Checked);
            OnViewAllModeChanged(this, arg);
        }

        public bool ViewAllMode
        {
            get { return value_ViewAllMode.Checked; }
        }

        #region Properties ID, Description
        public string ID
        {
            get { return this.value_ID.Text; }
            set { this.value_ID.Text = value; }
        }

        public string Description
        {
            get { return this.value_Description.Text; }
            set { this.value_Description.Text = value; }
        }
        #endregion

        #region Properties TreeDetails
        public bool IsActiveTreeDetailsInEditMode
        {
            get
            {
                var activeTreeDetails = GetActiveTreeDetails();
                // Returns false when no grid is visible or the visible control is not a
                // BaseGridUC.
                return activeTreeDetails?.EditMode ?? false;
            }
        }

        public int GetFocusedRowHandle
        {
            get
            {
                var activeTreeDetails = GetActiveTreeDetails();
                // Returns -1 when there is no active grid.
                return activeTreeDetails?.GridView.FocusedRowHandle ?? -1;
            }
        }

        public void SetEditMode()
        {
            var activeTreeDetails = GetActiveTreeDetails();
            activeTreeDetails?.SetEditMode();
        }

        public void SelectRow(int rowHandle)
        {
            var activeTreeDetails = GetActiveTreeDetails();
            var view = activeTreeDetails?.GridView;

            if (view == null) return;

            // Clearing first leaves only the given row selected. Focusing it afterwards makes it
            // the row returned by GetFocusedRowHandle.
            view.ClearSelection();
            view.SelectRow(rowHandle);
            view.FocusedRowHandle = rowHandle;
        }

        /// <summary>
        /// Only the first visible child is taken, so a visible non-grid control ahead of a grid
        /// yields null. ChangeProductTreeDetailView keeps at most one child visible.
        /// </summary>
        private BaseGridUC GetActiveTreeDetails()
        {
            return panelControl_TreeDetails
                .Controls.OfType<Control>()
                .FirstOrDefault(x => x.Visible) as BaseGridUC;
        }
        #endregion

        protected internal override LayoutControl GetLayoutControl()
        {
            return layoutControlProductDetail;
        }

        /// <summary>
        /// Hidden grids stay in the panel, so showing one again reuses it instead of adding a
        /// duplicate. Passing null hides everything, and the members above then fall back to false,
        /// -1 or no action.
        /// </summary>
        internal void ChangeProductTreeDetailView(BaseGridUC control)
        {
            foreach (Control c in panelControl_TreeDetails.Controls)
                c.Visible = false;

            // After this return every child is hidden, so GetActiveTreeDetails finds nothing.
            if (control == null) return;

            if (!panelControl_TreeDetails.Controls.Contains(control))
                panelControl_TreeDetails.Controls.Add(control);

            control.Visible = true;
            control.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks the ID label, the read-only description and the checkbox in rows at the top.
        /// Below them, the tree panel and the details panel sit side by side, separated by a
        /// splitter that can be dragged.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControlProductDetail = new DevExpress.XtraLayout.LayoutControl();
            this.panelControl_TreeDetails = new DevExpress.XtraEditors.PanelControl();
            this.panelControl_TreeView = new DevExpress.XtraEditors.PanelControl();
            this.value_ViewAllMode = new DevExpress.XtraEditors.CheckEdit();
            this.value_ID = new DevExpress.XtraEditors.LabelControl();
            this.value_Description = new DevExpress.XtraEditors.MemoExEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControl_Description = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControl_ID = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControl_ViewAllMode = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControl_TreeView = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControl_TreeDetails = new DevExpress.XtraLayout.LayoutControlItem();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlProductDetail)).BeginInit();
            this.layoutControlProductDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_TreeDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_TreeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.value_ViewAllMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.value_Description.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl_Description)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl_ID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl_ViewAllMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl_TreeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl_TreeDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlProductDetail
            // 
            this.layoutControlProductDetail.Controls.Add(this.panelControl_TreeDetails);
            this.layoutControlProductDetail.Controls.Add(this.panelControl_TreeView);
            this.layoutControlProductDetail.Controls.Add(this.value_ViewAllMode);
            this.layoutControlProductDetail.Controls.Add(this.value_ID);
            this.layoutControlProductDetail.Controls.Add(this.value_Description);
            this.layoutControlProductDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlProductDetail.Location = new System.Drawing.Point(0, 0);
            this.layoutControlProductDetail.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControlProductDetail.Name = "layoutControlProductDetail";
            this.layoutControlProductDetail.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1973, 288, 250, 350);
            this.layoutControlProductDetail.Root = this.layoutControlGroup1;
            this.layoutControlProductDetail.Size = new System.Drawing.Size(1439, 683);
            this.layoutControlProductDetail.TabIndex = 0;
            this.layoutControlProductDetail.Text = "Product ID:";
            // 
            // panelControl_TreeDetails
            // 
            this.panelControl_TreeDetails.Location = new System.Drawing.Point(697, 70);
            this.panelControl_TreeDetails.Name = "panelControl_TreeDetails";
            this.panelControl_TreeDetails.Size = new System.Drawing.Size(740, 611);
            this.panelControl_TreeDetails.TabIndex = 16;
            // 
            // panelControl_TreeView
            // 
            this.panelControl_TreeView.Location = new System.Drawing.Point(2, 70);
            this.panelControl_TreeView.Name = "panelControl_TreeView";
            this.panelControl_TreeView.Size = new System.Drawing.Size(681, 611);
            this.panelControl_TreeView.TabIndex = 15;
            // 
            // value_ViewAllMode
            // 
            this.value_ViewAllMode.Location = new System.Drawing.Point(77, 47);
            this.value_ViewAllMode.Name = "value_ViewAllMode";
            this.value_ViewAllMode.Properties.Caption = "";
            this.value_ViewAllMode.Size = new System.Drawing.Size(1360, 20);
            this.value_ViewAllMode.StyleController = this.layoutControlProductDetail;
            this.value_ViewAllMode.TabIndex = 10;
            // 
            // value_ID
            // 
            this.value_ID.Location = new System.Drawing.Point(77, 6);
            this.value_ID.Name = "value_ID";
            this.value_ID.Size = new System.Drawing.Size(1360, 13);
            this.value_ID.StyleController = this.layoutControlProductDetail;
            this.value_ID.TabIndex = 7;
            // 
            // value_Description
            // 
            this.value_Description.Location = new System.Drawing.Point(77, 23);
            this.value_Description.Name = "value_Description";
            this.value_Description.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.value_Description.Properties.ReadOnly = true;
            this.value_Description.Properties.ShowIcon = false;
            this.value_Description.Size = new System.Drawing.Size(1360, 20);
            this.value_Description.StyleController = this.layoutControlProductDetail;
            this.value_Description.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.splitterItem1,
            this.layoutControl_Description,
            this.layoutControl_ID,
            this.layoutControl_ViewAllMode,
            this.layoutControl_TreeView,
            this.layoutControl_TreeDetails});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(1439, 683);
            this.layoutControlGroup1.Tag = "";
            this.layoutControlGroup1.Text = "Product ID";
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.Location = new System.Drawing.Point(685, 68);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(10, 615);
            // 
            // layoutControl_Description
            // 
            this.layoutControl_Description.Control = this.value_Description;
            this.layoutControl_Description.Location = new System.Drawing.Point(0, 21);
            this.layoutControl_Description.MaxSize = new System.Drawing.Size(0, 24);
            this.layoutControl_Description.MinSize = new System.Drawing.Size(121, 24);
            this.layoutControl_Description.Name = "layoutControl_Description";
            this.layoutControl_Description.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 2);
            this.layoutControl_Description.Size = new System.Drawing.Size(1439, 24);
            this.layoutControl_Description.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControl_Description.Text = "Description ";
            this.layoutControl_Description.TextSize = new System.Drawing.Size(64, 13);
            // 
            // layoutControl_ID
            // 
            this.layoutControl_ID.Control = this.value_ID;
            this.layoutControl_ID.CustomizationFormText = "Id";
            this.layoutControl_ID.Location = new System.Drawing.Point(0, 0);
            this.layoutControl_ID.MaxSize = new System.Drawing.Size(0, 21);
            this.layoutControl_ID.MinSize = new System.Drawing.Size(71, 21);
            this.layoutControl_ID.Name = "layoutControl_ID";
            this.layoutControl_ID.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 6, 2);
            this.layoutControl_ID.Size = new System.Drawing.Size(1439, 21);
            this.layoutControl_ID.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControl_ID.Text = "Id";
            this.layoutControl_ID.TextSize = new System.Drawing.Size(64, 13);
            // 
            // layoutControl_ViewAllMode
            // 
            this.layoutControl_ViewAllMode.Control = this.value_ViewAllMode;
            this.layoutControl_ViewAllMode.Location = new System.Drawing.Point(0, 45);
            this.layoutControl_ViewAllMode.MaxSize = new System.Drawing.Size(0, 23);
            this.layoutControl_ViewAllMode.MinSize = new System.Drawing.Size(90, 23);
            this.layoutControl_ViewAllMode.Name = "layoutControl_ViewAllMode";
            this.layoutControl_ViewAllMode.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 2);
            this.layoutControl_ViewAllMode.Size = new System.Drawing.Size(1439, 23);
            this.layoutControl_ViewAllMode.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControl_ViewAllMode.Text = "View all mode";
            this.layoutControl_ViewAllMode.TextSize = new System.Drawing.Size(64, 13);
            // 
            // layoutControl_TreeView
            // 
            this.layoutControl_TreeView.Control = this.panelControl_TreeView;
            this.layoutControl_TreeView.Location = new System.Drawing.Point(0, 68);
            this.layoutControl_TreeView.Name = "layoutControl_TreeView";
            this.layoutControl_TreeView.Size = new System.Drawing.Size(685, 615);
            this.layoutControl_TreeView.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControl_TreeView.TextVisible = false;
            // 
            // layoutControl_TreeDetails
            // 
            this.layoutControl_TreeDetails.Control = this.panelControl_TreeDetails;
            this.layoutControl_TreeDetails.Location = new System.Drawing.Point(695, 68);
            this.layoutControl_TreeDetails.Name = "layoutControl_TreeDetails";
            this.layoutControl_TreeDetails.Size = new System.Drawing.Size(744, 615);
            this.layoutControl_TreeDetails.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControl_TreeDetails.TextVisible = false;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Location = new System.Drawing.Point(0, 0);
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(1402, 20);
            this.Root.TextVisible = false;
            // 
            // ProjectProductDetailsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.layoutControlProductDetail);
            this.Name = "ProjectProductDetailsUC";
            this.Position = Fentavex.TypicalManager.Common.UI.GuiSupport.Position.Top;
            this.Size = new System.Drawing.Size(1439, 683);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlProductDetail)).EndInit();
            this.layoutControlProductDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_TreeDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_TreeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.value_ViewAllMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.value_Description.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl_Description)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl_ID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl_ViewAllMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl_TreeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl_TreeDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraLayout.LayoutControl layoutControlProductDetail;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraEditors.MemoExEdit value_Description;
        private DevExpress.XtraLayout.LayoutControlItem layoutControl_Description;
        private DevExpress.XtraEditors.CheckEdit value_ViewAllMode;
        private DevExpress.XtraEditors.LabelControl value_ID;
        private DevExpress.XtraLayout.LayoutControlItem layoutControl_ID;
        private DevExpress.XtraLayout.LayoutControlItem layoutControl_ViewAllMode;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraEditors.PanelControl panelControl_TreeDetails;
        private DevExpress.XtraEditors.PanelControl panelControl_TreeView;
        private DevExpress.XtraLayout.LayoutControlItem layoutControl_TreeView;
        private DevExpress.XtraLayout.LayoutControlItem layoutControl_TreeDetails;

        #endregion
    }
    #endregion

}
