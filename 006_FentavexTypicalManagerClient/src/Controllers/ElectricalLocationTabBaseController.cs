/*
 * Builds and drives one manufacturer's electrical location tab: a tree of locations, electrical
 * templates and selection typicals, with drag-and-drop linking, unlinking, locking, import and
 * generation. GetTabPage must run first, because it stores the project, builds the tree control
 * and subscribes every tree handler that the later operations need. Drops flow from
 * OnAcceptSources, which only answers yes or no, into DoLinkSources, which sends each source kind
 * to its own link routine through Linker. New locations and library templates then open a multiply
 * dialog whose OnSetValues callbacks add or remove copies, with results committed on OK and
 * cancelled otherwise. Fields such as fTargetElectricalLocationLevel, fDraggedTemplateElectrical,
 * fDragInsertPosition and fMultiplyObjectTypeForm carry drag state from the link routines into
 * those callbacks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Exceptions;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Client.Events;

using TabPage = Fentavex.TypicalManager.Client.UserControls.TabViewUC.TabPage;
using Localization = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal abstract partial class ElectricalLocationTabBaseController : BaseController, IElectricalLocationTabBaseController
    {
        /// <summary>
        /// Receives every collaborator through the constructor. The Lazy wrappers are null-checked
        /// here, but their values are only resolved on first .Value access, so creating the tree
        /// view, generate or analytics service is deferred until a tab or action needs it.
        /// </summary>
        protected ElectricalLocationTabBaseController(TmFunctions function,
            IElectricalLocationDisplayFieldsBuilder electricalLocationDisplayFieldsBuilder,
            IAttributeController attributeController,
            IElectricalService electricalService,
            Lazy<IElectricalLocationGenerateController> electricalLocationGenerateController,
            Lazy<ITreeViewService> treeViewService,
            Lazy<IAnalyticsManager> analyticsManager)
            : base(GuiView.MultiView)
        {
            // Holds the global ids of typicals linked in this session. DoDrawNodeCell reads it to
            // tint those rows, so it must exist before any drawing happens.
            fNewlyLinkedTypicals = new List<Guid>();
            // The function id becomes the form tag, which SetTags later copies onto the tab's user
            // control.
            FormTag = (int)function;
            ElectricalLocationDisplayFieldsBuilder = electricalLocationDisplayFieldsBuilder.ThrowIfArgumentNull(nameof(IElectricalLocationDisplayFieldsBuilder));
            AttributeController = attributeController.ThrowIfArgumentNull(nameof(IAttributeController));
            ElectricalService = electricalService.ThrowIfArgumentNull(nameof(IElectricalService));
            ElectricalLocationGenerateController = electricalLocationGenerateController.ThrowIfArgumentNull(nameof(IElectricalLocationGenerateController));
            TreeViewService = treeViewService.ThrowIfArgumentNull(nameof(ITreeViewService));
            AnalyticsManager = analyticsManager.ThrowIfArgumentNull(nameof(IAnalyticsManager));
        }

        /// <summary>
        /// Raised at the very start of DoUnlinkTreeObjects, before any item is unlinked.
        /// </summary>
        public event EventHandler BeforeUnlinkTreeObjects;

        /// <summary>
        /// Raised at the end of DoUnlinkTreeObjects, after templates are updated and all changes
        /// are saved.
        /// </summary>
        public event EventHandler AfterUnlinkTreeObjects;

        /// <summary>
        /// Relays the tree control's focused-node change to outside listeners, passing the control
        /// as sender.
        /// </summary>
        public event FocusedNodeChanged TreeListFocusedNodeChanged;

        /// <summary>
        /// Raised from the finally block of DoLinkSources, so listeners hear about every link
        /// attempt, including failed or rejected ones.
        /// </summary>
        public event EventHandler AfterLinkSources;

        /// <summary>
        /// Relays the tree control's after-set-cell-value notification unchanged.
        /// </summary>
        public event AfterTreeSetCellValueEventHandler OnAfterTreeSetCellValue;

        string IElectricalLocationTabBaseController.TabName => TabName;

        string IElectricalLocationTabBaseController.TabTag => TabTag;

        /// <summary>
        /// Order matters here. Project must be set before GetElectricalLocationView, which loads
        /// the tree collection for it, and TabUC must be assigned before SetDelegates, which
        /// subscribes to TabUC's events. Calling this again replaces TabUC and subscribes the
        /// handlers on the new control.
        /// </summary>
        TabPage IElectricalLocationTabBaseController.GetTabPage(Interface.BusinessLayer.BusinessObject.IProject project)
        {
            Project = project;
            TabUC = GetElectricalLocationView(project);
            SetTags(TabUC, Position.None, (int)TreeViewTypes);
            SetDelegates();
            TabPage result = GetTabPage();
            result.Control = TabUC;
            return result;
        }

        /// <summary>
        /// Returns the project's selection typicals filtered by this tab's manufacturer.
        /// </summary>
        IEnumerable<Interface.BusinessLayer.BusinessObject.ISelectionTypicalElectrical> IElectricalLocationTabBaseController.GetProjectTypicalsDetailDataSource()
        {
            return GetProjectTypicalsDetailDataSource();
        }

        /// <summary>
        /// Lists plugin templates first, then library templates. A null result from either source
        /// is treated as empty, so the concatenation never fails on null.
        /// </summary>
        IEnumerable<Interface.BusinessLayer.BusinessObject.ITemplateElectrical> IElectricalLocationTabBaseController.GetLibraryElectricalTemplateDetailDataSource()
        {
            var electricalTemplatesOfPlugin = GetLibraryElectricalTemplatesOfPlugin()?.ToList() ?? new List<Interface.BusinessLayer.BusinessObject.ITemplateElectrical>();
            var libraryElectricalTemplates = ElectricalService.GetLibraryElectricalTemplates()?.ToList() ?? new List<Interface.BusinessLayer.BusinessObject.ITemplateElectrical>();
            return electricalTemplatesOfPlugin.Concat(libraryElectricalTemplates);
        }

        /// <summary>
        /// Lets other controllers mark typicals as newly linked, so that this tab highlights them.
        /// </summary>
        void IElectricalLocationTabBaseController.AddTypicalToTheAddedTypicalCollection(IEnumerable<IFentavexBase> collection)
        {
            AddTypicalToTheAddedTypicalCollection(collection);
        }

        /// <summary>
        /// Rebuilds the tree from the given collection. The save-state type controls how the tree
        /// state is kept across the reload.
        /// </summary>
        void IElectricalLocationTabBaseController.Reload(ITreeViewCollection treeCollection, TreeListSaveStateType treeListSaveType)
        {
            TabUC.Reload(treeCollection, treeListSaveType);
        }

        /// <summary>
        /// Returns the record behind the focused tree node, which may be a location, a template or
        /// a selection typical.
        /// </summary>
        object IElectricalLocationTabBaseController.GetFocusedTreeListObject()
        {
            return ((IBaseDBTreeListUC)TabUC).GetFocusedRecord();
        }

        /// <summary>
        /// Writes a numeric value into the focused node's cell for the named column.
        /// </summary>
        void IElectricalLocationTabBaseController.SetNodeCellData(string columnName, double value)
        {
            ((IBaseDBTreeListUC)TabUC).SetNodeCellData(columnName, value);
        }

        /// <summary>
        /// Name of the Tab is identical with the Manufacturer.
        /// </summary>
        private string TabName => Manufacturer;

        /// <summary>
        /// Name of the Tab is identical with the Manufacturer.
        /// </summary>
        private string TabTag => Manufacturer;

        /// <summary>
        /// Display fields come from the builder with sorting switched off. The tree collection is
        /// fetched for this tab's tree view type. For one specific manufacturer value, the
        /// import/export button and deleting are hidden. Excel export is hidden for every
        /// manufacturer.
        /// </summary>
        private IElectricalLocationUC GetElectricalLocationView(Interface.BusinessLayer.BusinessObject.IProject project)
        {
            // A fresh field list is taken on each call, so DisableSorting only changes this tab's
            // copy.
            List<GridField> displayFields = ElectricalLocationDisplayFieldsBuilder.GetDisplayFieldsElectricalLocation();
            var treeCollection = TreeViewService.Value.GetTreeViewCollection(TreeViewTypes, project);
            var tabUserControl = BuildElectricalLocationUC();

            displayFields.DisableSorting();
            tabUserControl.ShowExportExcelButton = false;
            tabUserControl.ShowImportExportButton = Manufacturer != "Eplan Cogineer/eBuild";
            tabUserControl.AllowDeleting = Manufacturer != "Eplan Cogineer/eBuild";
            tabUserControl.Configure(treeCollection, displayFields, GetImages());
            return tabUserControl;
        }

        /// <summary>
        /// Supplies the image list that the tree uses for node icons, which OnGetUnboundImage
        /// selects by key.
        /// </summary>
        private List<KeyValuePair<string, Image>> GetImages()
        {
            return ImageService.GetImageList("Attribute");
        }

        /// <summary>
        /// The manufacturer filter keeps other manufacturers' typicals out of this tab.
        /// </summary>
        private IEnumerable<Interface.BusinessLayer.BusinessObject.ISelectionTypicalElectrical> GetProjectTypicalsDetailDataSource()
        {
            return ElectricalService.GetProjectTypicals(Manufacturer);
        }

        /// <summary>
        /// Name and Tag both resolve to Manufacturer, so each tab page is identified by its
        /// manufacturer.
        /// </summary>
        private TabPage GetTabPage()
        {
            return new TabPage { Name = TabName, Tag = TabTag };
        }

        /// <summary>
        /// Subscribes every tree interaction this controller handles: drawing, editors, linking and
        /// acceptance, unlinking, lock, import, generate, images and tooltips. The base
        /// SetDelegates(TabUC) runs first. Each call adds handlers again, so the method is meant to
        /// run once per control.
        /// </summary>
        private void SetDelegates()
        {
            SetDelegates(TabUC);
            TabUC.TreeListFocusedNodeChanged += TreeListNodeChanged;
            TabUC.DrawNodeCell += DoDrawNodeCell;
            TabUC.CustomNodeCellEditor += DoHandleNodeCellEditor;
            TabUC.BeforeShowingTreeEditor += DoBeforeShowingTreeEditor;
            TabUC.OnGenerate += DoGenerate;
            TabUC.OnLinkSources += DoLinkSources;
            TabUC.OnAcceptSources += OnAcceptSources;
            TabUC.UnlinkTreeObjects += DoUnlinkTreeObjects;
            TabUC.CheckUnlinkPermitted += DoCheckUnlinkPermitted;
            TabUC.OnImportOld += OnImport;
            TabUC.OnLock += OnLock;
            TabUC.OnUnLock += OnUnLock;
            TabUC.OnGetUnboundImage += OnGetUnboundImage;
            TabUC.OnAfterTreeSetCellValue += LocationTreeOnAfterTreeSetCellValue;
            TabUC.ToolTipController.GetActiveObjectInfo += ToolTipController_GetActiveObjectInfo;
        }

        /// <summary>
        /// Empty hook for tooltips over tree elements. Derived tabs override it to fill in tooltip
        /// details.
        /// </summary>
        protected virtual void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
        }

        /// <summary>
        /// Forwards focus changes only when someone is subscribed, thanks to the null-conditional
        /// call.
        /// </summary>
        private void TreeListNodeChanged(object sender, IType nodeItem)
        {
            TreeListFocusedNodeChanged?.Invoke(sender, nodeItem);
        }

        /// <summary>
        /// Pass-through so that consumers subscribe to this controller rather than to the user
        /// control.
        /// </summary>
        private void LocationTreeOnAfterTreeSetCellValue(object sender, AfterTreeSetCellValueEventArgs e)
        {
            OnAfterTreeSetCellValue?.Invoke(sender, e);
        }

        /// <summary>
        /// Marks the chosen items as locked in the service and saves right away, so the lock
        /// persists without a separate save. The selection is then refreshed to show the new state.
        /// </summary>
        private void OnLock(object sender, ItemsEventArgs<IFentavexBase> e)
        {
            ElectricalService.LockedItems(e.Items.ToList());
            DoSaveAll();
            ((IBaseDBTreeListUC)TabUC).RefreshSelection();
        }

        /// <summary>
        /// Mirror of OnLock: unlocks the items, saves, and refreshes the selection.
        /// </summary>
        private void OnUnLock(object sender, ItemsEventArgs<IFentavexBase> e)
        {
            ElectricalService.UnLockedItems(e.Items.ToList());
            DoSaveAll();
            ((IBaseDBTreeListUC)TabUC).RefreshSelection();
        }

        /// <summary>
        /// Creates a new import controller for each click. It gets the project and the
        /// session-based plugin setting for this manufacturer's electrical permission, and the tree
        /// is refreshed once import finishes.
        /// </summary>
        private void OnImport(object sender, EventArgs e)
        {
            var importController = new ImportExportOld.ImportElectricalLocationController(Project,
                PluginModuleSetting.GetSessionBased(Manufacturer, Interface.Enum.ModulePermission.Electrical));

            importController.OnAfterImport += AfterImport;
            importController.Import();
        }

        /// <summary>
        /// Reloads the tree data after an import, so newly imported records show up.
        /// </summary>
        private void AfterImport()
        {
            ((IBaseDBTreeListUC)TabUC).RefreshData(true);
        }

        /// <summary>
        /// Decides whether a cell may be edited. Location Name and Description cells and template
        /// Name cells are editable. Typical X-Position and Y-Position cells are read-only. Lock is
        /// editable only on templates. NewTemplate is editable only on typicals whose
        /// IsNewTemplateEditable is true. Every other cell is read-only.
        /// </summary>
        private void DoBeforeShowingTreeEditor(object sender, BeforeShowingTreeEditorEventArgs e)
        {
            switch (e.NodeData)
            {
                // Pattern cases with when-guards stack, so both location and template name cells
                // fall through to the same editable branch and return early.
                case Interface.BusinessLayer.BusinessObject.IElectricalLocation _ when (e.Column.FieldName == "Name" || e.Column.FieldName == "Description"):
                case Interface.BusinessLayer.BusinessObject.ITemplateElectrical _ when e.Column.FieldName == "Name":
                    e.ReadOnly = false;
                    return;
                case Interface.BusinessLayer.BusinessObject.ISelectionTypicalElectrical _ when e.Column.FieldName is "X-Position" or "Y-Position":
                    e.ReadOnly = true;
                    return;
            }

            // Reached only when no pattern case above matched. Lock is editable on template rows
            // and read-only on any other row.
            if (e.Column.FieldName == "Lock")
            {
                e.ReadOnly = !(e.NodeData is Interface.BusinessLayer.BusinessObject.ITemplateElectrical);
                return;
            }

            // NewTemplate is matched case-insensitively here, whereas DoHandleNodeCellEditor
            // compares it case-sensitively.
            if (e.Column.FieldName.EqualsToIgnoreCase("NewTemplate"))
            {
                if (e.NodeData is Interface.BusinessLayer.BusinessObject.ISelectionTypicalElectrical selectionTypicalElectrical)
                {
                    e.ReadOnly = !selectionTypicalElectrical.IsNewTemplateEditable;
                }
                else
                {
                    e.ReadOnly = true;
                }
            }
            else
            {
                e.ReadOnly = true;
            }
        }

        /// <summary>
        /// Swaps in a plain text editor for the Lock column on non-template rows and for the
        /// NewTemplate column on non-typical rows. That way each column's own editor appears only
        /// on the row type it applies to. Other columns keep their default editor.
        /// </summary>
        private void DoHandleNodeCellEditor(object entity, GetCustomNodeCellEditEventArgs e)
        {
            var fieldName = e.Column.FieldName;
            if (fieldName == "Lock")
            {
                if (!(entity is Interface.BusinessLayer.BusinessObject.ITemplateElectrical))
                {
                    e.RepositoryItem = ComponentCreator.CreateTextEditControl();
                }
            }
            else if (fieldName == "NewTemplate")
            {
                if (!(entity is Interface.BusinessLayer.BusinessObject.ISelectionTypicalElectrical))
                {
                    e.RepositoryItem = ComponentCreator.CreateTextEditControl();
                }
            }
        }

        /// <summary>
        /// Chooses the node icon key. The TypeDisp display text decides the key for typicals and
        /// templates. Location rows use their Level name as the key. Any other row gets no image
        /// key. Derived tabs may override this.
        /// </summary>
        protected virtual void OnGetUnboundImage(object sender, UnboundImageEventArgs e)
        {
            if (Convert.ToString(e.Node.GetValue("TypeDisp")) == "Selection Typical Electrical")
            {
                e.ImageKey = "Selection Typical Electrical";
                return;
            }

            if (Convert.ToString(e.Node.GetValue("TypeDisp")) == "Template electrical")
            {
                e.ImageKey = "Template electrical";
                return;
            }

            if (e.NodeData is Interface.BusinessLayer.BusinessObject.IElectricalLocation electricalLocation)
            {
                // For example, a location whose Level is a given enum member uses that member's
                // name as its image key.
                e.ImageKey = electricalLocation.Level.ToString();
            }
        }

        /// <summary>
        /// Custom cell painting. Selected rows and any row that is not a selection typical keep
        /// their default look. Typicals linked in this session get the new-item background. A
        /// NewTemplate cell that cannot be edited gets the disabled background. Because that
        /// assignment comes later, it wins for that cell even on a new row.
        /// </summary>
        private void DoDrawNodeCell(object entity, CustomDrawNodeCellEventArgs e)
        {
            if (TabUC.GetSelectedItems<IFentavexBase>().Contains(entity)
                || (entity as Interface.BusinessLayer.BusinessObject.ISelectionTypicalElectrical) == null)
            {
                return;
            }

            var typical = entity as Interface.BusinessLayer.BusinessObject.ISelectionTypicalElectrical;
            // IndexOf only needs one match, so duplicate ids in fNewlyLinkedTypicals do no harm
            // here.
            if (fNewlyLinkedTypicals.IndexOf(typical.GetGlobalId()) > -1)
            {
                e.Appearance.BackColor = GuiSupport.Appearance.ItemNewColor;
            }

            if (e.Column.FieldName.EqualsToIgnoreCase("NewTemplate") && !typical.IsNewTemplateEditable)
            {
                e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
            }
        }

        /// <summary>
        /// The tree view type picks both the tree collection to load and the function tag set on
        /// the control. Derived tabs can override it.
        /// </summary>
        public virtual TreeViewTypes TreeViewTypes => TreeViewTypes.Electrical;

        /// <summary>
        /// Rewires the generate controller's events, then starts generation with the output path
        /// saved from the previous run.
        /// </summary>
        private void DoGenerate(object sender, EventArgs e)
        {
            SetGenerateDelegates();
            Generate(GetGeneratePopupOutputPath());
        }

        /// <summary>
        /// Default generation hands the manufacturer and output path to the shared generate
        /// controller. Derived tabs may replace it.
        /// </summary>
        protected virtual void Generate(string outputPath)
        {
            ElectricalLocationGenerateController.Value.DoGenerate(Manufacturer, outputPath);
        }

        /// <summary>
        /// The generate controller is shared through a Lazy instance. Removing each handler before
        /// adding it keeps every one subscribed exactly once, however many times Generate is
        /// clicked.
        /// </summary>
        private void SetGenerateDelegates()
        {
            ElectricalLocationGenerateController.Value.OnGenerationApproved -= OnGenerationApproved;
            ElectricalLocationGenerateController.Value.OnButtonUserSettingsClick -= OnButtonUserSettingsClick;
            ElectricalLocationGenerateController.Value.OnButtonProjectSettingsClick -= OnButtonProjectSettingsClick;
            ElectricalLocationGenerateController.Value.OnValidateOkButtonClick -= OnValidateOkButtonClick;

            ElectricalLocationGenerateController.Value.OnGenerationApproved += OnGenerationApproved;
            ElectricalLocationGenerateController.Value.OnButtonUserSettingsClick += OnButtonUserSettingsClick;
            ElectricalLocationGenerateController.Value.OnButtonProjectSettingsClick += OnButtonProjectSettingsClick;
            ElectricalLocationGenerateController.Value.OnValidateOkButtonClick += OnValidateOkButtonClick;
        }

        /// <summary>
        /// Runs only when the sender is the generate form, and ignores any other sender. It saves
        /// the chosen path, selection and mode, tracks the page view, then writes the init log
        /// message before and after the structure is generated.
        /// </summary>
        private void OnGenerationApproved(object sender, EventArgs e)
        {
            if (!(sender is IGenerateElectricalLocationForm form))
            {
                return;
            }

            SaveUserSettings(form.SelectedGenerateOutputPath, form.SelectedGenerateSelection, form.SelectedGenerationMode);
            AnalyticsManager.Value.TrackTmPageView("Electrical Location", "Generate");

            var initMessage = new LogMessages.InitSettingsMessages(LogCategory.Generate, "ELC-GEN", null, false);
            initMessage.Write(null, null, false);

            GenerateElectricalStructure(form);

            initMessage.Write(null, null);
        }

        /// <summary>
        /// Passes the form's selection, output path and the tree's selected entities to the
        /// generator. It then opens the produced Excel file with the finished message.
        /// </summary>
        protected virtual void GenerateElectricalStructure(IGenerateElectricalLocationForm generateForm)
        {
            FileHelper.OpenExcelFile(GenerateElectricalStructure(generateForm.GenerateSelection,
                generateForm.SelectedGenerateOutputPath, ((IBaseDBTreeListUC)TabUC).GetSelectedItems<IEntityBase>()), Localization.GetString("Info_Finished_Generated_Files"));
        }

        /// <summary>
        /// The path goes through the popup setting, so the next DoGenerate starts from it.
        /// Selection and mode are stored as strings under fixed keys. DoSaveAll then persists them.
        /// </summary>
        private void SaveUserSettings(string outputPath, int selectedSelection, int selectedMode)
        {
            SetGeneratePopupOutputPath(outputPath);
            BusinessServices.UserSetting.SetUserSetting("SelectedGenerateElectricalLocationsGenerateSelection", selectedSelection.ToString());
            BusinessServices.UserSetting.SetUserSetting("SelectedGenerateElectricalLocationsGenerationMode", selectedMode.ToString());
            DoSaveAll();
        }

        /// <summary>
        /// Empty hooks for the generate form's settings buttons and OK validation. Derived tabs
        /// override them.
        /// </summary>
        protected virtual void OnButtonUserSettingsClick(object sender, EventArgs e)
        {
        }

        protected virtual void OnButtonProjectSettingsClick(object sender, EventArgs e)
        {
        }

        protected virtual void OnValidateOkButtonClick(object sender, ValidateEventArgs e)
        {
        }

        /// <summary>
        /// Decides whether a drop is allowed, without changing data. An empty source list or a null
        /// first source is rejected. A drop on empty space (null target) accepts only location
        /// levels or locations that the project itself accepts. Otherwise the target's type picks
        /// the rule, and an unknown target type is rejected. Only the first source's type is
        /// inspected.
        /// </summary>
        private bool OnAcceptSources(ILinked target, List<ILinked> sources, DragInsertPosition dragInsertPosition)
        {
            // A null list throws here instead of failing on the index access below.
            sources.ThrowIfArgumentNull(nameof(List<ILinked>));

            if (sources.Count == 0 || sources[0] == null)
            {
                return false;
            }

            if (target == null)
            {
                return IsElectricalLocationLevel(sources[0]) && Linker.Accepts(Project, sources);
            }

            switch (target)
            {
                case Interface.BusinessLayer.BusinessObject.IElectricalLocation electricalLocation:
                    {
                        return AreSourcesAcceptedForElectricalLocation(electricalLocation, target, dragInsertPosition, sources);
                    }
                case Interface.BusinessLayer.BusinessObject.ITemplateElectrical templateElectrical:
                    {
                        return AreSourcesAcceptedForElectricalTemplate(templateElectrical, sources);
                    }
                case Interface.BusinessLayer.BusinessObject.ISelectionTypicalElectrical selectionTypicalElectrical:
                    {
                        return AreSourcesAcceptedForSelectionTypicalElectrical(selectionTypicalElectrical, sources);
                    }
            }

            return false;
        }

        /// <summary>
        /// A Before or After drop means inserting next to the location, so the real parent is its
        /// TopLocation. A null parent means top level, which the project check handles. Location
        /// sources are checked against that parent. Template sources are checked against the
        /// hovered location itself, whatever the position.
        /// </summary>
        private bool AreSourcesAcceptedForElectricalLocation(Interface.BusinessLayer.BusinessObject.IElectricalLocation electricalLocation, ILinked target, DragInsertPosition dragInsertPosition, IList<ILinked> sources)
        {
            if (dragInsertPosition == DragInsertPosition.Before || dragInsertPosition == DragInsertPosition.After)
            {
                target = electricalLocation.TopLocation;
            }

            if (target == null)
            {
                return IsElectricalLocationLevel(sources[0]) && Linker.Accepts(Project, sources);
            }

            if (IsElectricalLocationLevel(sources[0]))
            {
                // The cast needs the concrete ElectricalLocation class. If the parent were some
                // other ILinked implementation, this would throw an InvalidCastException.
                return Linker.Accepts((ElectricalLocation)target, sources);
            }

            return sources[0] is Interface.BusinessLayer.BusinessObject.ITemplateElectrical && Linker.Accepts(electricalLocation, sources);
        }

        /// <summary>
        /// Dropping a template on a template means placing it beside the target, so acceptance is
        /// checked against the target's location. Dropping typicals on a template is checked
        /// against the template itself. Any other source type is refused.
        /// </summary>
        private bool AreSourcesAcceptedForElectricalTemplate(Interface.BusinessLayer.BusinessObject.ITemplateElectrical targetTemplateElectrical, IList<ILinked> sources)
        {
            switch (sources[0])
            {
                case Interface.BusinessLayer.BusinessObject.ITemplateElectrical _:
                    return Linker.Accepts(targetTemplateElectrical.ElectricalLocation, sources);
                case Interface.BusinessLayer.BusinessObject.ISelectionTypicalElectrical _:
                    return Linker.Accepts(targetTemplateElectrical, sources);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Typicals dropped on a typical become its siblings, so acceptance is checked against the
        /// target typical's template.
        /// </summary>
        private bool AreSourcesAcceptedForSelectionTypicalElectrical(Interface.BusinessLayer.BusinessObject.ISelectionTypicalElectrical targetISelectionTypicalElectrical, IList<ILinked> sources)
        {
            return sources[0] is Interface.BusinessLayer.BusinessObject.ISelectionTypicalElectrical && Linker.Accepts(targetISelectionTypicalElectrical.TemplateElectrical, sources);
        }

        /// <summary>
        /// Location levels and existing locations take the same linking path, and this check groups
        /// them.
        /// </summary>
        private bool IsElectricalLocationLevel(ILinked linked)
        {
            return linked is LocationLevelElectrical || linked is Interface.BusinessLayer.BusinessObject.IElectricalLocation;
        }

        /// <summary>
        /// Performs the drop. A location level creates a new location through the multiply dialog.
        /// Existing locations are relinked one by one. Templates and typicals each have their own
        /// routine. Exceptions are routed to TmExceptionHandler, and AfterLinkSources always fires.
        /// An empty list is returned on failure or when the source type matches no branch.
        /// </summary>
        private IList<ILinked> DoLinkSources(ILinked target, List<ILinked> sources, DragInsertPosition dragInsertPosition)
        {
            sources.ThrowIfArgumentNull(nameof(List<ILinked>));

            // The target is stored in a field because DoSetValuesElectricalLocations links extra
            // copies against the same target later, from the dialog callback.
            var fentavexTarget = fTargetElectricalLocationLevel = target as IFentavexBase;
            try
            {
                // An empty list makes sources[0] throw. That exception is handled by the catch
                // below and the method returns an empty result.
                if (IsElectricalLocationLevel(sources[0]))
                {
                    if (sources[0] is LocationLevelElectrical source)
                    {
                        // The new level is given the session-based plugin setting for this
                        // manufacturer before linking.
                        source.PluginModuleSetting = PluginModuleSetting.GetSessionBased(Manufacturer, Interface.Enum.ModulePermission.Electrical);
                        return LinkLocationLevel(source, fentavexTarget, dragInsertPosition);
                    }
                    return LinkCollection(sources, fentavexTarget, dragInsertPosition);
                }

                switch (sources[0])
                {
                    case Interface.BusinessLayer.BusinessObject.ITemplateElectrical _:
                        return LinkTemplateElectrical(sources, fentavexTarget, dragInsertPosition);
                    case Interface.BusinessLayer.BusinessObject.ISelectionTypicalElectrical _:
                        return LinkTypicalElectrical(sources, fentavexTarget, dragInsertPosition);
                }
            }
            catch (Exception error)
            {
                TmExceptionHandler.ManageException(error);
            }
            finally
            {
                AfterLinkSources?.Invoke(this, EventArgs.Empty);
            }

            return new List<ILinked>();
        }

        /// <summary>
        /// Links one new location from the level and names it after the level. It then lets the
        /// user multiply it. OK commits all pending data. Cancel calls Data.CancelAll and returns
        /// an empty list. A rejected target also returns an empty list before any dialog is shown.
        /// </summary>
        private List<ILinked> LinkLocationLevel(LocationLevelElectrical source, IFentavexBase target, DragInsertPosition dragInsertDirection)
        {
            var newElectricalLocation = LinkElectricalLocation(source, target, dragInsertDirection);
            if (newElectricalLocation == null)
            {
                return new List<ILinked>();
            }

            newElectricalLocation.Name = source.Level.ToString();
            // Remembered so that the dialog callback can link more copies of the same level.
            fDraggedElectricalLocationLevel = source;
            object collection = null;
            if (MultiplyElectricalLocations(newElectricalLocation, ref collection, dragInsertDirection))
            {
                Data.CommitAll();
                // The collection is the form's list, which the callback has grown or shrunk to the
                // final set of locations.
                return (collection as List<Interface.BusinessLayer.BusinessObject.IElectricalLocation>).OfTypeRealizing<ILinked>();
            }

            Data.CancelAll();
            return new List<ILinked>();
        }

        /// <summary>
        /// Works out the owner and the sequence number for inserting a location. With no target, it
        /// appends to the project: with 5 top-level locations the sequence is 5. Before a location
        /// with sequence 3 gives 3 under its parent, After gives 4, and AsChild appends after its
        /// existing sublocations. A missing parent falls back to the project. A non-location target
        /// yields null.
        /// </summary>
        private Interface.BusinessLayer.BusinessObject.IElectricalLocation LinkElectricalLocation(ILinked source, IFentavexBase target, DragInsertPosition dragInsertDirection)
        {
            var sequenceNumber = 0;
            ILinkedOwner owner = null;

            if (target == null)
            {
                owner = Project;
                sequenceNumber = ((Interface.BusinessLayer.BusinessObject.IProject)owner).ElectricalLocations.Count();
            }
            else
            {
                if (!(target is Interface.BusinessLayer.BusinessObject.IElectricalLocation electricalLocation))
                {
                    return null;
                }

                switch (dragInsertDirection)
                {
                    case DragInsertPosition.Before:
                        sequenceNumber = electricalLocation.SequenceNumber;
                        owner = electricalLocation.TopLocation;
                        break;

                    case DragInsertPosition.After:
                        sequenceNumber = electricalLocation.SequenceNumber + 1;
                        owner = electricalLocation.TopLocation;
                        break;

                    case DragInsertPosition.AsChild:
                        sequenceNumber = electricalLocation.SubLocations.Count();
                        owner = electricalLocation;
                        break;
                }

                // Also covers an insert position outside Before, After and AsChild, where owner
                // stays unset and the sequence number stays 0.
                if (owner == null)
                {
                    owner = Project;
                }
            }

            return Linker.Link(owner, source as ILinked, sequenceNumber) as Interface.BusinessLayer.BusinessObject.IElectricalLocation;
        }

        /// <summary>
        /// Relinks each existing location separately against the same target and position. The
        /// result holds one entry per source in order, including whatever LinkElectricalLocation
        /// returned for it, and everything is saved once at the end.
        /// </summary>
        private List<ILinked> LinkCollection(IReadOnlyCollection<ILinked> sources, IFentavexBase target, DragInsertPosition dragInsertPosition)
        {
            var result = new List<ILinked>(sources.Count);
            result.AddRange(sources.Select(item => LinkElectricalLocation(item, target, dragInsertPosition)));

            DoSaveAll();
            return result;
        }

        /// <summary>
        /// A template not yet placed in any location, such as one dragged from the library, is
        /// linked once and then multiplied through the dialog, with commit on OK and cancel
        /// otherwise. In every other case each IFentavexBase source is linked directly, sources
        /// that cannot be placed are skipped, and the changes are saved.
        /// </summary>
        private IList<ILinked> LinkTemplateElectrical(IReadOnlyList<ILinked> sources, IFentavexBase target, DragInsertPosition dragInsertPosition)
        {
            var templateElectrical = sources[0] as Interface.BusinessLayer.BusinessObject.ITemplateElectrical;

            if (templateElectrical != null && templateElectrical.ElectricalLocation == null)
            {
                var newTemplateElectrical = TemplateElectricalToLink(templateElectrical, target, dragInsertPosition, 0);
                if (newTemplateElectrical == null)
                {
                    return new List<ILinked>();
                }

                // These fields feed DoSetValuesTemplateElectricals, which links further copies of
                // the dragged template after the first one.
                fDraggedTemplateElectrical = templateElectrical;
                fTargetTemplateElectrical = target;
                object collection = null;
                if (MultiplyTemplateElectricals(newTemplateElectrical, ref collection, dragInsertPosition))
                {
                    Data.CommitAll();
                    return (collection as List<Interface.BusinessLayer.BusinessObject.ITemplateElectrical>).OfTypeRealizing<ILinked>();
                }

                Data.CancelAll();
            }
            else
            {
                var result = new List<Interface.BusinessLayer.BusinessObject.ITemplateElectrical>();
                foreach (var source in sources.OfType<IFentavexBase>())
                {
                    var newTemplateElectrical = TemplateElectricalToLink(source, target, dragInsertPosition, 0);
                    if (newTemplateElectrical != null)
                    {
                        result.Add(newTemplateElectrical);
                    }
                }

                DoSaveAll();

                return result.OfTypeRealizing<ILinked>();
            }

            return new List<ILinked>();
        }

        /// <summary>
        /// Places a template relative to the drop target. AsChild on a location links it into that
        /// location at the given sequence. A placed template or a typical's template puts it beside
        /// that template: Before takes the template's sequence, any other position takes the
        /// sequence plus 1. A location with a parent links it into the parent at 0. Any other
        /// target, including a null target, returns null.
        /// </summary>
        private Interface.BusinessLayer.BusinessObject.ITemplateElectrical TemplateElectricalToLink(IFentavexBase source, IFentavexBase target, DragInsertPosition dragInsertDirection, int sequenceNumber)
        {
            if (target == null)
            {
                return null;
            }

            if (dragInsertDirection == DragInsertPosition.AsChild && target is Interface.BusinessLayer.BusinessObject.IElectricalLocation elL)
            {
                return Linker.Link(elL, source as ILinked, sequenceNumber) as Interface.BusinessLayer.BusinessObject.ITemplateElectrical;
            }

            switch (target)
            {
                case Interface.BusinessLayer.BusinessObject.ITemplateElectrical templateElectrical when templateElectrical.ElectricalLocation != null:
                    return Linker.Link((templateElectrical).ElectricalLocation, source as ILinked, dragInsertDirection == DragInsertPosition.Before ? templateElectrical.SequenceNumber : templateElectrical.SequenceNumber + 1) as Interface.BusinessLayer.BusinessObject.ITemplateElectrical;
                case Interface.BusinessLayer.BusinessObject.IElectricalLocation electricalLocation when electricalLocation.TopLocation != null:
                    return Linker.Link(electricalLocation.TopLocation, source as ILinked, 0) as Interface.BusinessLayer.BusinessObject.ITemplateElectrical;
                case Interface.BusinessLayer.BusinessObject.ISelectionTypicalElectrical selectionTypicalElectrical:
                    var templateElectricalOfSelection = selectionTypicalElectrical.TemplateElectrical;
                    if (templateElectricalOfSelection != null)
                    {
                        return Linker.Link(templateElectricalOfSelection.ElectricalLocation, source as ILinked, dragInsertDirection == DragInsertPosition.Before ? templateElectricalOfSelection.SequenceNumber : templateElectricalOfSelection.SequenceNumber + 1) as Interface.BusinessLayer.BusinessObject.ITemplateElectrical;
                    }

                    break;
            }

            return null;
        }

        /// <summary>
        /// Multiply-dialog callback for templates. Lowering the amount removes items from the end
        /// of the list and unlinks them. Raising it chains new copies, each placed relative to the
        /// previous one, then renumbers every page from the start value and step. Errors are
        /// reported and layout is still resumed.
        /// </summary>
        private void DoSetValuesTemplateElectricals(object sender, MultiplyObjectSetValuesEventArgs e)
        {
            if (!(e.OriginalCollection is List<Interface.BusinessLayer.BusinessObject.ITemplateElectrical> originals))
            {
                return;
            }

            var count = originals.Count;
            // With an empty list, the chain starts from the original drop target instead of the
            // last template.
            var templateElectrical = count > 0 ? originals[count - 1] : fTargetTemplateElectrical as Interface.BusinessLayer.BusinessObject.ITemplateElectrical;

            try
            {
                fMultiplyObjectTypeForm.SuspendLayout();
                if (count > e.Count)
                {
                    var itemsToUnlink = new List<IFentavexBase>(count - e.Count);
                    // Walking backwards lets RemoveAt take the tail without shifting the indexes
                    // still to be visited. Going from 3 items to 1 removes indexes 2 and then 1.
                    for (int i = count - 1; i >= e.Count; i--)
                    {
                        itemsToUnlink.Add(originals[i]);
                        originals.RemoveAt(i);
                    }

                    DoUnLinkTemplateElectricals(itemsToUnlink);
                }
                else
                {
                    for (var i = count; i < e.Count; i++)
                    {
                        // Each new copy becomes the anchor for the next one. With an After drop,
                        // copies therefore land one after another at sequence+1 of their
                        // predecessor.
                        templateElectrical = TemplateElectricalToLink(fDraggedTemplateElectrical, templateElectrical, fDragInsertPosition, i);
                        originals.Add(templateElectrical);
                    }

                    // Renumbering runs only when the count grew or stayed the same. A shrink keeps
                    // the existing page numbers.
                    for (var i = 0; i < originals.Count; ++i)
                    {
                        originals[i].PageNumber = GetPageNumber(i, e.StartValue, e.StepCount);
                    }
                }

                fMultiplyObjectTypeForm.RefreshData(originals);

                fMultiplyObjectTypeForm.ResumeLayout();
            }
            catch (Exception err)
            {
                fMultiplyObjectTypeForm.ResumeLayout();
                TmExceptionHandler.ManageException(err);
            }
        }

        /// <summary>
        /// Returns the pageNumber for the current position.
        /// </summary>
        private string GetPageNumber(int position, string startValue, int stepCount)
        {
            // A step of 0 gives every item the start value unchanged. Otherwise the result is
            // start plus position times step: start "10", step 2 and position 3 give "16". A
            // non-numeric start with a nonzero step throws a FormatException from Convert.ToInt32,
            // and the callback's catch handles it.
            return stepCount == 0
                ? startValue
                : (Convert.ToInt32(startValue) + (position * stepCount)).ToString();
        }

        /// <summary>
        /// Opens the multiply dialog seeded with the one linked template, allowing 1 to 20 copies.
        /// The insert position is stored for the callback, and the form is kept in a field so that
        /// the callback can refresh it. The caller gets the form's collection and learns whether
        /// the user confirmed.
        /// </summary>
        private bool MultiplyTemplateElectricals(Interface.BusinessLayer.BusinessObject.ITemplateElectrical templateElectrical, ref object collection, DragInsertPosition dragInsertPosition)
        {
            fDragInsertPosition = dragInsertPosition;
            var templateElectricals = new List<Interface.BusinessLayer.BusinessObject.ITemplateElectrical>() { templateElectrical };
            var displayFields = GetDisplayFieldsTemplateElectricalsToLink();

            try
            {
                using var collectionIndexingForm = fMultiplyObjectTypeForm = new MultiplyObjectTypeForm(TmForms.MultiplyTemplateElectricalsForm,
                   templateElectricals, displayFields, GuiView.Add, 1, true);
                fMultiplyObjectTypeForm.MinimumAmount = 1;
                fMultiplyObjectTypeForm.MaximumAmount = 20;
                fMultiplyObjectTypeForm.OnSetValues += DoSetValuesTemplateElectricals;
                collection = fMultiplyObjectTypeForm.Collection;
                // The collection is captured before the dialog opens. The caller reads the final
                // items from this reference after the callback has edited the list.
                return fMultiplyObjectTypeForm.ShowDialog() == DialogResult.OK;
            }
            finally
            {
                // Clearing the field after the using block disposes the form, so later code cannot
                // reach a disposed form through it.
                fMultiplyObjectTypeForm = null;
            }
        }

        private List<GridField> GetDisplayFieldsTemplateElectricalsToLink()
        {
            return new List<GridField>
            {
                new GridField(typeof(string), "Name", Localization.GetString("Gridheader_PageModule"),true, DevExpress.Data.ColumnSortOrder.Ascending),
                new GridField(typeof(string), "PageNumber", Localization.GetString("Gridheader_PageNumber"), false)
            };
        }

        /// <summary>
        /// Links typicals onto a template at sequence 0, or beside a target typical using its
        /// DividedSequenceNumber: the same number for Before, plus 1 otherwise. The affected
        /// template is then updated and everything is saved. Linked items count as newly linked
        /// only when the first source is not a selection typical or has no template yet, which
        /// covers typicals that were not previously placed.
        /// </summary>
        private IList<ILinked> LinkTypicalElectrical(IList<ILinked> sources, IFentavexBase target, DragInsertPosition dragInsertPosition)
        {
            IList<ILinked> linkedItems = null;
            Interface.BusinessLayer.BusinessObject.ITemplateElectrical templateElectrial = null;
            var sourceTemplateElectricalOrNothing = (sources[0] as Interface.BusinessLayer.BusinessObject.ISelectionTypicalElectrical);
            var targetIsTemplateElectricalOrSelectionTypicalElectrical = sourceTemplateElectricalOrNothing == null
                                                                       || sourceTemplateElectricalOrNothing.TemplateElectrical == null;

            switch (target)
            {
                case Interface.BusinessLayer.BusinessObject.ITemplateElectrical targetTemplateElectrical:
                    linkedItems = Linker.Link(targetTemplateElectrical, sources, 0);
                    templateElectrial = targetTemplateElectrical;
                    break;
                case Interface.BusinessLayer.BusinessObject.ISelectionTypicalElectrical targetISelectionTypicalElectrical:
                    {
                        templateElectrial = targetISelectionTypicalElectrical.TemplateElectrical;
                        var sequenceNumber = dragInsertPosition == DragInsertPosition.Before
                            ? targetISelectionTypicalElectrical.DividedSequenceNumber
                            : targetISelectionTypicalElectrical.DividedSequenceNumber + 1;

                        if (sources.Count > 0)
                        {
                            linkedItems = Linker.Link(templateElectrial, sources, sequenceNumber);
                        }

                        break;
                    }
            }

            TemplateElectricalUpdater.Update(templateElectrial);

            DoSaveAll();

            if (!targetIsTemplateElectricalOrSelectionTypicalElectrical)
            {
                return linkedItems;
            }

            AddTypicalToTheAddedTypicalCollection(linkedItems?.OfType<IFentavexBase>());

            return linkedItems;
        }

        /// <summary>
        /// Same dialog flow as MultiplyTemplateElectricals, but for locations. It is seeded with
        /// the one new location, allows 1 to 20 copies, and uses DoSetValuesElectricalLocations as
        /// the callback.
        /// </summary>
        private bool MultiplyElectricalLocations(Interface.BusinessLayer.BusinessObject.IElectricalLocation electricalLocation, ref object collection, DragInsertPosition dragInsertPosition)
        {
            fDragInsertPosition = dragInsertPosition;
            var electricalLocations = new List<Interface.BusinessLayer.BusinessObject.IElectricalLocation>() { electricalLocation };
            var displayFields = GetDisplayFieldsElectricalLocationsForLinking();

            try
            {
                using var collectionIndexingForm = fMultiplyObjectTypeForm = new MultiplyObjectTypeForm(TmForms.MultiplyElectricalLocationsForm,
                   electricalLocations, displayFields, GuiView.Add, 1, false);
                fMultiplyObjectTypeForm.MinimumAmount = 1;
                fMultiplyObjectTypeForm.MaximumAmount = 20;
                fMultiplyObjectTypeForm.OnSetValues += DoSetValuesElectricalLocations;
                collection = fMultiplyObjectTypeForm.Collection;
                return fMultiplyObjectTypeForm.ShowDialog() == DialogResult.OK;
            }
            finally
            {
                fMultiplyObjectTypeForm = null;
            }
        }

        /// <summary>
        /// Column definitions for the location multiply dialog, which shows Name and Description.
        /// </summary>
        private List<GridField> GetDisplayFieldsElectricalLocationsForLinking()
        {
            return new List<GridField>
            {
                new GridField(typeof(string), "Name", Localization.GetString("Gridheader_Name"), false, DevExpress.Data.ColumnSortOrder.None,true,false ),
                new GridField(typeof(string), "Description", Localization.GetString("Gridheader_Description"), false),
            };
        }

        /// <summary>
        /// Multiply-dialog callback for locations. Shrinking unlinks the removed tail items from
        /// their owners. Growing links each new copy against the same stored level, target and
        /// position, rather than chaining them like templates do. Going from 1 to 3 adds copies
        /// named after the level with (1) and (2), while the first keeps the plain level name.
        /// </summary>
        private void DoSetValuesElectricalLocations(object sender, MultiplyObjectSetValuesEventArgs e)
        {
            if (!(e.OriginalCollection is List<Interface.BusinessLayer.BusinessObject.IElectricalLocation> originals))
            {
                return;
            }

            var count = originals.Count;
            try
            {
                fMultiplyObjectTypeForm.SuspendLayout();
                if (count > e.Count)
                {
                    var itemsToUnlink = new List<IFentavexBase>(count - e.Count);
                    for (int i = count - 1; i >= e.Count; i--)
                    {
                        itemsToUnlink.Add(originals[i]);
                        originals.RemoveAt(i);
                    }

                    DoUnLinkElectricalLocations(itemsToUnlink);
                }
                else
                {
                    for (var i = count; i < e.Count; i++)
                    {
                        var newElectricalLocation = LinkElectricalLocation(fDraggedElectricalLocationLevel, fTargetElectricalLocationLevel, fDragInsertPosition);
                        newElectricalLocation.Name = $"{fDraggedElectricalLocationLevel.Level} ({i})";
                        originals.Add(newElectricalLocation);
                    }
                }

                fMultiplyObjectTypeForm.RefreshData(originals);

                fMultiplyObjectTypeForm.ResumeLayout();
            }
            catch (Exception err)
            {
                fMultiplyObjectTypeForm.ResumeLayout();
                TmExceptionHandler.ManageException(err);
            }
        }

        /// <summary>
        /// Records the global ids of linked typicals so that DoDrawNodeCell paints them as new. An
        /// empty input returns without changes. A null input throws through ThrowIfArgumentNull.
        /// Ids are appended with no duplicate check.
        /// </summary>
        private void AddTypicalToTheAddedTypicalCollection(IEnumerable<IFentavexBase> coll)
        {
            coll.ThrowIfArgumentNull(nameof(IEnumerable<IFentavexBase>));

            var list = coll.ToList();
            if (list.IsEmpty())
            {
                return;
            }

            fNewlyLinkedTypicals.AddRange(list.Select(typical => typical.GetGlobalId()));
        }

        /// <summary>
        /// Checks every ILinked item about to be unlinked. A typical's owner is its template, and
        /// any other item's owner comes from GetOwner(). The first refusal cancels the whole unlink
        /// with Linker's fail message and stops checking.
        /// </summary>
        private void DoCheckUnlinkPermitted(object sender, CheckUnlinkPermittedEventArgs e)
        {
            foreach (var item in e.Items.OfType<ILinked>())
            {
                ILinkedOwner owner = (item as Interface.BusinessLayer.BusinessObject.ISelectionTypicalElectrical)?.TemplateElectrical
                                    ?? item.GetOwner();

                if (!Linker.CheckUnLinkPermitted(owner, item))
                {
                    e.Cancel = true;
                    e.Message = Linker.FailMessage;
                    return;
                }
            }
        }

        /// <summary>
        /// Unlinks each template from its location. The loop stops at the first item that is not a
        /// template, so anything after it stays linked.
        /// </summary>
        private void DoUnLinkTemplateElectricals(List<IFentavexBase> collectionToUnlink)
        {
            foreach (var item in collectionToUnlink)
            {
                if (!(item is Interface.BusinessLayer.BusinessObject.ITemplateElectrical templateElectrical))
                {
                    return;
                }

                Linker.UnLink(templateElectrical.ElectricalLocation, templateElectrical);
            }
        }

        /// <summary>
        /// Unlinks each location from its owner. The loop stops at the first item that is not a
        /// location.
        /// </summary>
        private void DoUnLinkElectricalLocations(IEnumerable<IFentavexBase> collectionToUnlink)
        {
            foreach (var item in collectionToUnlink)
            {
                if (!(item is Interface.BusinessLayer.BusinessObject.IElectricalLocation electricalLocation))
                {
                    return;
                }

                Linker.UnLink(electricalLocation.GetOwner(), electricalLocation);
            }
        }

        /// <summary>
        /// Works through the tree's selected items, including those the selection flag brings in.
        /// Typicals are unlinked from their template, and each affected template is recorded once.
        /// Templates and locations are unlinked only where Linker permits it. Templates touched by
        /// typical removal are updated once after the loop, and then everything is saved.
        /// </summary>
        private void DoUnlinkTreeObjects(List<IType> treeObjects)
        {
            BeforeUnlinkTreeObjects?.Invoke(this, EventArgs.Empty);
            var templ = new List<Interface.BusinessLayer.BusinessObject.ITemplateElectrical>();
            foreach (var item in TabUC.GetSelectedItems<IType>(true))
            {
                var message = string.Empty;
                switch (item)
                {
                    case Interface.BusinessLayer.BusinessObject.ISelectionTypicalElectrical selectionTypicalElectrical:
                        // AddIfNotExists keeps one entry per template, so removing several
                        // typicals from the same template updates it only once.
                        templ.AddIfNotExists(selectionTypicalElectrical.TemplateElectrical);
                        Linker.UnLink(selectionTypicalElectrical.TemplateElectrical, selectionTypicalElectrical);
                        break;
                    case Interface.BusinessLayer.BusinessObject.ITemplateElectrical templateElectrical:
                        if (Linker.CheckUnLinkPermitted(templateElectrical.ElectricalLocation, templateElectrical))
                        {
                            Linker.UnLink(templateElectrical.ElectricalLocation, templateElectrical);
                        }
                        break;
                    case Interface.BusinessLayer.BusinessObject.IElectricalLocation electricalLocation:
                        if (Linker.CheckUnLinkPermitted(electricalLocation.GetOwner(), electricalLocation))
                        {
                            Linker.UnLink(electricalLocation.GetOwner(), electricalLocation);
                        }
                        break;
                }

                if (message.NotNullOrEmpty())
                {
                    FormDialog.ShowInformationDialog(message);
                }
            }

            TemplateElectricalUpdater.Update(templ);
            DoSaveAll();
            AfterUnlinkTreeObjects?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Stamps position, function id and the controller's form tag onto a user control. A null
        /// control is ignored.
        /// </summary>
        protected void SetTags(IBaseUC baseUC, Position position, int functionId)
        {
            if (baseUC == null)
            {
                return;
            }

            baseUC.Position = position;
            baseUC.FunctionTag = functionId;
            baseUC.FormTag = FormTag;
        }

        /// <summary>
        /// Factory for the tab's tree control, which derived tabs can override to supply a
        /// different control.
        /// </summary>
        protected virtual IElectricalLocationUC BuildElectricalLocationUC()
        {
            return UserControlBuilder.BuildElectricalLocationUC(false);
        }
    }
}
