/*
 * Builds and drives one manufacturer's location tree tab. GetTabPage creates and configures the
 * tree control, derives FormTag and wires the control's events. The handlers link, unlink, lock,
 * unlock, validate and restrict editing, and they raise this controller's own events so the parent
 * tab controller can relay them. GetTabPage must run before any member that uses TabUC or Project.
 * Lock, unlock and unlink all persist through DoSaveAll. Ids of typicals added in the session are
 * kept so their rows are highlighted when drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using Fentavex.TypicalManager.Services;
using static Fentavex.TypicalManager.Client.UserControls.TabViewUC;
using Localize = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    public abstract partial class SoftwareLocationTabManufacturerController : BaseController, ISoftwareLocationTabManufacturerController
    {
        /// <summary>
        /// Lazy, so the location provider is created only on the first lock or unlock.
        /// </summary>
        protected Lazy<ILocationLevelProvider> SoftwareLocationService { get; }
        protected ITemplateProvider SoftwareService { get; }
        protected ISoftwareLocationTreeUC TabUC { get; private set; }

        /// <summary>
        /// Global ids of typicals added through AddTypicalToTheAddedTypicalCollection. The list
        /// only grows, and DoDrawNodeCell highlights rows whose id is in it.
        /// </summary>
        protected readonly List<Guid> fNewlyLinkedTypicals = new List<Guid>();

        /// <summary>
        /// The manufacturer name is not checked, but every other dependency must be non-null.
        /// </summary>
        protected SoftwareLocationTabManufacturerController(string manufacturer, ISoftwareLocationTabManufacturerDisplayFieldsBuilder softwareLocationTabManufacturerDisplayFieldsBuilder, Lazy<ILocationLevelProvider> softwareLocationService, ITemplateProvider softwareService, ITreeViewService treeViewService)
            : base(GuiView.Detail)
        {
            Manufacturer = manufacturer;
            SoftwareLocationTabManufacturerDisplayFieldsBuilder = softwareLocationTabManufacturerDisplayFieldsBuilder.EnsureNotNull("ISoftwareLocationTabManufacturerDisplayFieldsBuilder");
            SoftwareLocationService = softwareLocationService.EnsureNotNull("ILocationLevelProvider");
            SoftwareService = softwareService.EnsureNotNull("ITemplateProvider");
            TreeViewService = treeViewService.EnsureNotNull("ITreeViewService");
        }

        public event EventHandler AfterUnlinkTreeObjects;
        public event EventHandler BeforeUnlinkTreeObjects;
        public event EventHandler GenerateSoftware;
        public event EventHandler AfterLinkSources;
        public event FocusedNodeChanged TreeListFocusedNodeChanged;
        public event AfterTreeSetCellValueEventHandler AfterTreeSetCellValue;

        string ISoftwareLocationTabManufacturerController.Manufacturer => Manufacturer;

        List<Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFentavexBase> ISoftwareLocationTabManufacturerController.GetSelectedLocations()
            => TabUC.GetSelectedItems();

        Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFentavexBase ISoftwareLocationTabManufacturerController.GetFocusedRow()
            => TabUC.GetFocusedRecord();

        /// <summary>
        /// The order matters: Project and TabUC are set first, then FormTag is computed, because
        /// SetTags copies FormTag onto the control before the events are wired.
        /// </summary>
        TabPage ISoftwareLocationTabManufacturerController.GetTabPage(IProject project)
        {
            Project = project;
            TabUC = GetSoftwareLocationView(project);
            // The tag is built as text and parsed as an int. For example, form tag 12 and module
            // Oid 5 give "120005", which becomes 120005. A result outside the int range makes
            // int.Parse throw.
            FormTag = int.Parse($"{SoftwareLocationFormTag}000{BusinessServices.PluginModuleSetting.Get(Manufacturer, ModulePermissions).Oid}");
            SetTags(TabUC, Position.None, (int)TreeViewType);
            SetEvents();
            // Name and Tag both hold the manufacturer. The parent looks tabs up by name and reads
            // Tag to fall back to the first tab.
            return new TabPage { Name = Manufacturer, Tag = Manufacturer, Control = TabUC };
        }

        /// <summary>
        /// The tree is reloaded only when the service returns a collection, and the NodeProperties
        /// save-state type is passed to keep per-node state across the reload.
        /// </summary>
        public void ReloadLocationTree()
        {
            var tree = TreeViewService.GetTreeViewCollection(TreeViewType, Project, Manufacturer);
            if (tree != null)
            {
                TabUC.Reload(tree, TreeListSaveStateType.NodeProperties);
            }
        }

        /// <summary>
        /// A null collection is ignored. Ids are not de-duplicated, which does not change the
        /// Contains check used when drawing.
        /// </summary>
        public void AddTypicalToTheAddedTypicalCollection(IList<ISelectionTypicalSoftware> collection)
        {
            if (collection == null)
                return;

            foreach (var typical in collection)
                fNewlyLinkedTypicals.Add(typical.GetGlobalId());
        }

        private ISoftwareLocationTreeUC GetSoftwareLocationView(IProject project)
        {
            var displayFields = GetDisplayFields();
            // Sorting is disabled on the display fields before they are passed to the control.
            displayFields.DisableSorting();

            var treeViewCollection = GetTreeViewCollection(project);

            var softwareLocationView = UserControlBuilder.BuildSoftwareLocationTreeUC();
            softwareLocationView.Configure(treeViewCollection, displayFields, GetImages());

            return softwareLocationView;
        }

        private void SetEvents()
        {
            SetDelegates(TabUC);
            TabUC.TreeListFocusedNodeChanged += TreeListNodeChanged;
            TabUC.DrawNodeCell += DoDrawNodeCell;
            TabUC.CustomNodeCellEditor += DoHandleNodeCellEditor;
            TabUC.BeforeShowingTreeEditor += DoBeforeShowingTreeEditor;
            TabUC.OnGenerateSoftware += OnGenerateSoftware;
            TabUC.OnLinkSources += OnLinkSources;
            TabUC.OnAcceptSources += OnAcceptSources;
            TabUC.UnlinkTreeObjects += DoUnlinkTreeObjects;
            TabUC.CheckUnlinkPermitted += DoCheckUnlinkPermitted;
            TabUC.OnLock += OnLock;
            TabUC.OnUnlock += OnUnlock;
            TabUC.OnGetUnboundImage += OnGetUnboundImage;
            TabUC.OnAfterTreeSetCellValue += OnAfterTreeSetCellValue;
        }

        private void TreeListNodeChanged(object sender, IType nodeItem)
            => TreeListFocusedNodeChanged?.Invoke(sender, nodeItem);

        private void OnAfterTreeSetCellValue(object sender, AfterTreeSetCellValueEventArgs e)
            => AfterTreeSetCellValue?.Invoke(sender, e);

        /// <summary>
        /// A null control is ignored. FormTag is copied as it is at call time, so it must already
        /// be computed.
        /// </summary>
        private void SetTags(IBaseUC baseUC, Position position, int functionId)
        {
            if (baseUC == null)
                return;

            baseUC.Position = position;
            baseUC.FunctionTag = functionId;
            baseUC.FormTag = FormTag;
        }

        private List<KeyValuePair<string, Image>> GetImages()
            => ImageService.GetImageList("Attribute");

        /// <summary>
        /// Selected rows keep their selection look. Only unselected rows of newly added typicals
        /// get ItemNewColor.
        /// </summary>
        private void DoDrawNodeCell(object entity, CustomDrawNodeCellEventArgs e)
        {
            if (TabUC.GetSelectedObjects().Contains(entity))
                return;

            if (entity is ISelectionTypicalSoftware typical && fNewlyLinkedTypicals.Contains(typical.GetGlobalId()))
                e.Appearance.BackColor = Appearance.ItemNewColor;
        }

        /// <summary>
        /// The Lock column is found by its localized header text. Rows other than TemplateSoftware
        /// get a plain text editor in that column.
        /// </summary>
        private static void DoHandleNodeCellEditor(object entity, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column.FieldName == Localize.GetString("Gridheader_Lock") && !(entity is Fentavex.TypicalManager.BusinessLayer.BusinessObjects.TemplateSoftware))
                e.RepositoryItem = ComponentCreator.CreateTextEditControl();
        }

        private void DoBeforeShowingTreeEditor(object sender, BeforeShowingTreeEditorEventArgs e)
        {
            // Because && binds tighter than ||, a cell is editable only when the node is an
            // ISoftwareLocation and the column is Name or Description. The Lock column then
            // overrides this: for a TemplateSoftware row the first line sets read-only and the
            // second clears it.
            e.ReadOnly = !(e.NodeData is ISoftwareLocation) || e.Column.FieldName != "Name" && e.Column.FieldName != "Description";
            if (e.Column.FieldName == Localize.GetString("Gridheader_Lock"))
                e.ReadOnly = !(e.NodeData is Fentavex.TypicalManager.BusinessLayer.BusinessObjects.TemplateSoftware);
        }

        private void OnGenerateSoftware()
            => GenerateSoftware?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Unlinks every selected ILinked item, chosen from the control's selection, from the owner
        /// given by GetOwnerForUnlink. It saves once after all unlinks, between the Before and
        /// After events.
        /// </summary>
        private void DoUnlinkTreeObjects(List<IType> treeObjects)
        {
            BeforeUnlinkTreeObjects?.Invoke(this, EventArgs.Empty);
            foreach (var treeObject in TabUC.GetSelectedItems<ILinked>(true))
            {
                var owner = GetOwnerForUnlink(treeObject);
                BusinessServices.Linker.UnLink(owner, treeObject);
            }
            DoSaveAll();
            AfterUnlinkTreeObjects?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Unlock deletes the basics of the selected items and lock saves them. Both save
        /// everything and then refresh the selection display.
        /// </summary>
        private void OnUnlock(List<IFentavexBase> selectedItems)
        {
            SoftwareLocationService.Value.DeleteBasics(selectedItems);
            DoSaveAll();
            TabUC.RefreshSelection();
        }

        private void OnLock(List<IFentavexBase> selectedItems)
        {
            SoftwareLocationService.Value.SaveBasics(selectedItems);
            DoSaveAll();
            TabUC.RefreshSelection();
        }

        /// <summary>
        /// Protected so that derived controllers can raise AfterLinkSources once their linking is
        /// done.
        /// </summary>
        protected void DoAfterLinkSources()
        {
            AfterLinkSources?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Stops at the first item the linker refuses, cancels the unlink and reports the linker's
        /// failure message.
        /// </summary>
        private void DoCheckUnlinkPermitted(object sender, CheckUnlinkPermittedEventArgs e)
        {
            foreach (var treeObject in e.Items.OfType<ILinked>())
            {
                var owner = GetOwnerForUnlink(treeObject);
                if (!BusinessServices.Linker.CheckUnLinkPermitted(owner, treeObject))
                {
                    e.Cancel = true;
                    e.Message = BusinessServices.Linker.FailMessage;
                    break;
                }
            }
        }

        /// <summary>
        /// A selection typical is owned by its template software when it has one. Otherwise the
        /// item's own owner is used. The check and the unlink both use this rule, so they agree.
        /// </summary>
        private ILinkedOwner GetOwnerForUnlink(ILinked source)
        {
            var selectionSoftware = source as ISelectionTypicalSoftware;
            var templateSoftware = selectionSoftware?.TemplateSoftware;
            return templateSoftware ?? source.GetOwner();
        }

        /// <summary>
        /// Error text is set only for the TemplateTypeSoftware field on TemplateSoftware rows.
        /// </summary>
        protected void TemplateType_DoGetColumnError(object sender, ValidateRowEventArgs e)
        {
            if (e.FieldName == "TemplateTypeSoftware")
            {
                if (e.Row is TemplateSoftware templateSoftware)
                    e.ErrorInfo.ErrorText = TemplateTypeValidation.GetErrorText(templateSoftware);
            }
        }
    }
}
