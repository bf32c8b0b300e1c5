/*
 * A tree-list control for library products that adds a non-localized "Go to original product"
 * popup entry with Ctrl+G, a Configure command button and a find-references popup entry to what
 * NewLevelTreeUC provides. When the focused node changes, it finds popup menu links by their exact
 * caption and enables or disables the create, copy, attribute, delete, enable and disable
 * commands. The choice depends on whether the focused LibraryProduct is a root, a direct child of
 * a root, or deeper. Actions reach the host through the OnGoToOriginalProduct and OnConfigure
 * events, and delete permission reuses the delete button state that the focus handler last set.
 */
namespace Fentavex.TypicalManager.Client.UserControls
{
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;

    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Client.Events;
    using Fentavex.TypicalManager.Common.UI.Events;
    using Fentavex.TypicalManager.Common.UI.Interfaces.Extenders;
    using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
    using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using App;
    using Ensure = Fentavex.TypicalManager.Guard;

    public class ProductUC : NewLevelTreeUC, IProductUC, IButtonExtender
    {
        #region Constants

        /// <summary>
        /// Used as the menu caption exactly as written, with no localization lookup.
        /// </summary>
        private const string GO_TO_ORIGINAL_PRODUCT = "Go to original product";

        #endregion

        #region Events

        /// <summary>
        /// Raised only when a visible node is focused and its record is a LibraryProduct.
        /// </summary>
        internal event GoToOriginalProductEventHandler OnGoToOriginalProduct;

        /// <summary>
        /// Raised by the Configure command with the focused ILibraryProduct record.
        /// </summary>
        internal event ItemEventHandler<ILibraryProduct> OnConfigure;

        #endregion

        #region Fields

        private readonly IButtonExtenderHelper fButtonExtenderHelper;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructors

        /// <summary>
        /// Resolves the button helper from the ServiceLocator and delegates to the main
        /// constructor.
        /// </summary>
        public ProductUC(NewLevelTreeSettings settings)
            : this(settings, ServiceLocator.Get<IButtonExtenderHelper>())
        {
        }

        public ProductUC(NewLevelTreeSettings settings, IButtonExtenderHelper buttonExtenderHelper)
            : base(settings)
        {
            // The helper is checked here because both button registrations below use it.
            this.fButtonExtenderHelper = Ensure.IsNotNull(buttonExtenderHelper, nameof(IButtonExtenderHelper));

            this.InitializeComponent();

            this.AddGoToOriginalProductButton();
            this.AddConfigureButton();
            // Attached after the menu entries exist, so the caption lookups in the handler can
            // find them.
            this.DbTreeList.FocusedNodeChanged += this.DbTreeList_FocusedNodeChanged;
            this.AddCustomButtonToPopupMenu(this.barButtonItemFindReferences, true);
        }

        #endregion

        #region override methods

        /// <summary>
        /// Registers Configure at position 3. It is visible whenever a record is focused but
        /// enabled only when exactly one object is selected; for example, two selected rows with a
        /// focused product show it disabled.
        /// </summary>
        private void AddConfigureButton()
        {
            int index = 3;
            string caption = LocalizeExtensions.Localize(ResourceKeys.Caption_Configure);
            this.fButtonExtenderHelper.AddCommandButton(
                this,
                caption,
                item => this.OnConfigure?.Invoke(this, new ItemEventArgs<ILibraryProduct>(item)),
                item => item != null && this.GetSelectedObjects().Count == 1,
                IsVisible,
                this.GetFocusedRecord<ILibraryProduct>,
                index);

            bool IsVisible(ILibraryProduct item)
            {
                return item != null;
            }
        }

        /// <summary>
        /// Returns early for records that are not LibraryProduct, so those nodes keep the button
        /// states from the previous focus.
        /// </summary>
        private void DbTreeList_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            if (!(this.DbTreeList.GetDataRecordByNode(e.Node) is LibraryProduct treeListNode))
            {
                return;
            }

            // Each lookup yields null when no popup link has that caption, and the null checks
            // below skip that link.
            BarItemLink newChildButtonItemLink = this.GetItemByString(this.Settings.NewChildNodeCaption);
            BarItemLink newButtonItemLink = this.GetItemByString(this.Settings.NewNodeCaption);
            BarItemLink copyButtonItemLink = this.GetItemByString("Copy");
            BarItemLink reloadAttributesItemLink = this.GetItemByString(LocalizeExtensions.Localize(ResourceKeys.Menu_Library_Attributes_ShowAttributeRelation));
            BarItemLink deleteButtonItemLink = this.GetItemByString("Delete");
            BarItemLink enableButtonItemLink = this.GetItemByString("Enable");
            BarItemLink disableButtonItemLink = this.GetItemByString("Disable");

            if (newButtonItemLink != null)
            {
                newButtonItemLink.Item.Enabled = treeListNode.IsRoot;
            }

            this.NewRowButton.Enabled = treeListNode.IsRoot;

            if (newChildButtonItemLink != null)
            {
                // Enabled for a root or a child of a root; for a grandchild, Parent.IsRoot is
                // false, so the entry is disabled.
                newChildButtonItemLink.Item.Enabled = treeListNode.IsRoot || treeListNode.Parent.IsRoot;
            }

            this.NewSubItemButton.Enabled = treeListNode.IsRoot || treeListNode.Parent.IsRoot;
            // The combined New button stays usable while either of its two variants is allowed.
            this.NewButton.Enabled = this.NewRowButton.Enabled || this.NewSubItemButton.Enabled;

            if (copyButtonItemLink != null)
            {
                copyButtonItemLink.Item.Enabled = treeListNode.IsRoot;
            }

            this.CopyButton.Enabled = treeListNode.IsRoot;

            if (reloadAttributesItemLink != null)
            {
                reloadAttributesItemLink.Item.Enabled = treeListNode.IsRoot;
            }

            // Delete is allowed for a node with no parent or whose parent is a root, so
            // grandchildren cannot be deleted.
            bool deleteButtonsEnabled = treeListNode.Parent == null || treeListNode.Parent.IsRoot;
            if (deleteButtonItemLink != null)
            {
                deleteButtonItemLink.Item.Enabled = deleteButtonsEnabled;
            }

            this.DeleteButton.Enabled = deleteButtonsEnabled;

            if (enableButtonItemLink != null)
            {
                enableButtonItemLink.Item.Enabled = treeListNode.IsRoot;
            }

            if (disableButtonItemLink != null)
            {
                disableButtonItemLink.Item.Enabled = treeListNode.IsRoot;
            }
        }

        /// <summary>
        /// Follows the DeleteButton state set by the last focus change.
        /// </summary>
        protected internal override bool AllowDeleteNodes()
        {
            return this.DeleteButton.Enabled;
        }

        #endregion

        /// <summary>
        /// Matches captions by exact string equality and returns the first matching link, or null
        /// if none matches.
        /// </summary>
        private BarItemLink GetItemByString(string caption)
        {
            return ((PopupMenuBase)this.ManualPopUpMenu).ItemLinks.FirstOrDefault(item => item.Caption == caption);
        }

        private void AddGoToOriginalProductButton()
        {
            BarButtonItem goToOriginalProductButton = new BarButtonItem
            {
                Caption = GO_TO_ORIGINAL_PRODUCT,
                ItemShortcut = new BarShortcut(Keys.Control | Keys.G)
            };
            goToOriginalProductButton.ItemClick += this.buttonGoToOriginalProduct_ItemClick;
            this.AddCustomButtonToPopupMenu(goToOriginalProductButton, true);
        }

        private void buttonGoToOriginalProduct_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A missing or hidden focused node raises nothing.
            if (this.GetFocusedTreeListNode() == null || !this.GetFocusedTreeListNode().Visible)
            {
                return;
            }

            if (this.OnGoToOriginalProduct != null)
            {
                if (this.GetFocusedTreeListObject() is LibraryProduct origProd)
                {
                    this.OnGoToOriginalProduct?.Invoke(this, new LibraryProductActionEventArgs(origProd));
                }
            }
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.fLayoutControl_Footer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fPopupMenuBaseDBTreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // fLayoutControl_Footer
            // 
            this.fLayoutControl_Footer.Location = new System.Drawing.Point(0, -28);
            this.fLayoutControl_Footer.OptionsView.UseDefaultDragAndDropRendering = false;
            this.fLayoutControl_Footer.Size = new System.Drawing.Size(0, 27);
            // 
            // ProductUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "ProductUC";
            this.ShowPanelButton = false;
            this.Size = new System.Drawing.Size(1340, 585);
            ((System.ComponentModel.ISupportInitialize)(this.fLayoutControl_Footer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fPopupMenuBaseDBTreeList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
