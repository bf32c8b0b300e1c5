/*
 * Builds and drives a view in which project products and their I/O, shown as a tree, are linked to
 * or unlinked from panels. BuildForm creates and configures the tree, adds a configuration-status
 * column button, wires the event handlers and then calls RefreshData. When the ShowIoPanelDetails
 * setting is on, RefreshData also builds a grid of project panels and an I/O overview grid.
 * Dropping tree rows on a panel first asks AcceptLinkProduct whether the drop is allowed, then
 * runs LinkPanelToModule; a button in the tree unlinks. Each link change, and each change of the
 * focused panel, empties the overview grid until it asks to be reloaded.
 */
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.PresentationLayer;
using Fentavex.TypicalManager.Interface.PresentationLayer.Controllers;
using Fentavex.TypicalManager.Interface.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Builders;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.Exceptions;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.ColumnHeaderButton;
using Fentavex.TypicalManager.Client.TreeView;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.UserControls.ContextMenu;
using Fentavex.TypicalManager.Client.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.TypicalManager.Client.Controllers.Io;
using Strings = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers.IoPanel
{
    /// <summary>
    /// Sits between the view's user controls and the panel and configuration-status services;
    /// disposing it also disposes the user controls it created.
    /// </summary>
    internal class IoPanelController : BaseController, IIoPanelController, IProjectViewControlConsumer, IFormPresenter
    {
        #region Fields

        /// <summary>
        /// Main tree of products and I/O. BuildForm creates it, and every handler below expects
        /// BuildForm to have run first.
        /// </summary>
        private ProjectIoPanelUC fProjectIoPanelUc;
        /// <summary>
        /// Grid of project panels. It exists only when ShowIoPanelDetails is on and stays null
        /// otherwise.
        /// </summary>
        private BaseGridUC fPanelCollectionUC;
        /// <summary>
        /// Grid showing the I/O records of one panel. It is created under the same condition as the
        /// panel grid.
        /// </summary>
        private PanelIoOverviewUC fIoOverviewUC;
        /// <summary>
        /// Plain text editor shared by every PanelName cell that HandleNodeCellEdit overrides. It
        /// is created the first time one is needed.
        /// </summary>
        private RepositoryItemTextEdit fRepositoryItemTextEdit;

        private readonly IPanelService fPanelService;
        private readonly IIoPanelConfigStatusService fIoPanelConfigStatusService;
        private readonly IConfigurationSettingSystem fSetting;
        /// <summary>
        /// Data source of the tree, built once for the project that is active when the controller
        /// is constructed. RefreshData rebinds this same instance each time.
        /// </summary>
        private readonly TreeViewIoPanelDtoOverview fTreeViewIoPanelDtoOverview;
        private IIoPanelContextMenuExtender fIoPanelContextMenuExtender;
        private ITreeListColumnConfigStatusExtender fColumnConfigStatusExtender;
        private IIoPanelConfigStatusImageController fStatusImageController;

        /// <summary>
        /// Created on first access. Both CreatePanelUc and SetEvents reach it through this
        /// property.
        /// </summary>
        private IIoPanelContextMenuExtender IoPanelContextMenuExtender => fIoPanelContextMenuExtender ?? (fIoPanelContextMenuExtender = new IoPanelContextMenuExtender());
        /// <summary>
        /// The first access resolves the extender and subscribes the status-button handler, so that
        /// handler is attached only once.
        /// </summary>
        private ITreeListColumnConfigStatusExtender ColumnConfigStatusExtender => fColumnConfigStatusExtender ?? (fColumnConfigStatusExtender = CreateConfigStatusExtender());
        /// <summary>
        /// Resolved from the service locator the first time a status image, tooltip or status
        /// calculation needs it.
        /// </summary>
        private IIoPanelConfigStatusImageController StatusImageController => fStatusImageController ?? (fStatusImageController = ServiceLocator.Resolve<IIoPanelConfigStatusImageController>());

        #endregion

        #region Constructors

        public IoPanelController()
            : this(GuiView.All)
        {
        }

        public IoPanelController(GuiView view)
            : base(view)
        {
            // Services are resolved once here and kept for the controller's lifetime.
            fPanelService = ServiceLocator.Resolve<IPanelService>();
            fIoPanelConfigStatusService = ServiceLocator.Resolve<IIoPanelConfigStatusService>();
            fSetting = ServiceLocator.Resolve<IConfigurationSettingSystem>();
            fTreeViewIoPanelDtoOverview = new TreeViewIoPanelDtoOverview(TreeViewTypes.IoPanelOverview, BusinessServices.ProjectService.ActiveProject);
        }

        #endregion

        #region Methods

        public void BuildForm()
        {
            // The tree must exist before it is configured, gets its status column button and has
            // its events wired. RefreshData runs last, so the view is shown with its handlers
            // already attached.
            this.BusyWaiting("IO-PAN-OPEN");

            CreatePanelUc();
            SetupProgress();

            fProjectIoPanelUc.Configure(fTreeViewIoPanelDtoOverview, GetDisplayFields(), GetImages());
            ColumnConfigStatusExtender.AddButton(fProjectIoPanelUc.DbTreeList, fTreeViewIoPanelDtoOverview, "Configuration status");

            SetEvents();
            RefreshData();

            this.StopBusyWaiting();
        }

        /// <summary>
        /// The builder supplies the columns, and sorting is turned off so the tree keeps the order
        /// of its data source.
        /// </summary>
        private static List<GridField> GetDisplayFields()
        {
            var ioPanelDisplayFieldBuilder = new IoPanelDisplayFieldBuilder();
            var fields = ioPanelDisplayFieldBuilder.Create();
            fields.DisableSorting();
            return fields;
        }

        private void CreatePanelUc()
        {
            fProjectIoPanelUc = new ProjectIoPanelUC
            {
                AllowDrop = false,
                AllowDeleting = false,
                ShowImportExportButton = false,
                ShowExportExcelButton = false
            };
            SetTags(fProjectIoPanelUc, Position.Top);
            // Attaches the I/O panel context menu, whose import and export events SetEvents
            // subscribes later.
            IoPanelContextMenuExtender.ExtendUC(fProjectIoPanelUc);
        }

        private ITreeListColumnConfigStatusExtender CreateConfigStatusExtender()
        {
            var configStatusExtender = ServiceLocator.Resolve<ITreeListColumnConfigStatusExtender>();
            configStatusExtender.OnButtonClick += OnColumnConfigStatusButtonClick;
            return configStatusExtender;
        }
        private void OnColumnConfigStatusButtonClick(object sender, EventArgs e)
        {
            // Passes only the children of the root nodes, not the roots or deeper levels. For
            // example, two roots with 3 and 2 children give a list of 5 nodes.
            StatusImageController.CalculateStatuses(fProjectIoPanelUc.DbTreeList.Nodes.SelectMany(x => x.Nodes).ToList());
        }

        public void RefreshData()
        {
            // Rebinds the tree to its data source on every refresh.
            fProjectIoPanelUc.ChangeDataSource(fTreeViewIoPanelDtoOverview);

            // With details on, a fresh panel grid and overview are created on each refresh and
            // passed together with the tree to DoViewChanged. Otherwise the tree is passed alone.
            if (fSetting.ShowIoPanelDetails)
            {
                fPanelCollectionUC = CreatePanelsView();
                fIoOverviewUC = CreateIoPanelOverview();
                DoViewChanged(fProjectIoPanelUc, fPanelCollectionUC, fIoOverviewUC);
                // Leaves no panel focused, so the overview starts empty.
                fPanelCollectionUC.SetActiveRow(null);
                return;
            }
            DoViewChanged(fProjectIoPanelUc);
        }

        private List<KeyValuePair<string, Image>> GetImages()
        {
            return ImageService.GetImageList("VisitorFolder", "Module I/O");
        }

        private void SetEvents()
        {
            ProjectIoPanelUC proIoPanelUc = fProjectIoPanelUc;
            SetDelegates(proIoPanelUc);
            // The tree's button editor is the unlink command.
            proIoPanelUc.TreeController.DoButtonEditOnClickEvent += UnlinkFunctionModuleIo;
            proIoPanelUc.CustomNodeCellEditor += HandleNodeCellEdit;
            proIoPanelUc.BeforeShowingTreeEditor += DoBeforeShowingTreeEditor;
            proIoPanelUc.OnGetUnboundImage += OnGetUnboundImage;
            proIoPanelUc.DrawNodeCell += DoDrawNodeCell;
            proIoPanelUc.DbTreeList.ToolTipController.GetActiveObjectInfo += SetToolTip;
            proIoPanelUc.IoPanelImport += DoImport;
            proIoPanelUc.IoPanelExport += DoExport;
            // The toolbar and the context menu use the same import and export handlers.
            IoPanelContextMenuExtender.OnExport += DoExport;
            IoPanelContextMenuExtender.OnImport += DoImport;
        }

        private void DoDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // Only "Configuration status" cells of product wrapper rows are painted here; all
            // other cells keep the default painting.
            if (e.Column.FieldName != "Configuration status" || !(fProjectIoPanelUc.DbTreeList.GetDataRecordByNode(e.Node) is IoPanelProductWrapper wrapper)) return;
            // The image depends on whether the node is expanded.
            var image = StatusImageController.GetImage(wrapper, e.Node.Expanded);
            if (image != null)
            {
                // Drawn at the image's natural size, 5 px right of and 1 px below the cell's
                // top-left corner.
                e.Cache.Paint.DrawImage(e.Graphics, image, new Rectangle(e.Bounds.X + 5, e.Bounds.Y + 1, image.Width, image.Height));
            }
            // Marked handled even when there is no image, so default content is never drawn in a
            // status cell.
            e.Handled = true;
        }
        private void SetToolTip(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            var hitInfo = fProjectIoPanelUc.DbTreeList.CalcHitInfo(e.ControlMousePosition);
            // Tooltips appear only over the status column on wrapper rows that are not
            // IoPanelDetected. The StructureGlobalId, as a string, is used to look them up.
            if (hitInfo.Column?.FieldName != "Configuration status" ||
                !(fProjectIoPanelUc.DbTreeList.GetDataRecordByNode(hitInfo.Node) is IoPanelProductWrapper wrapper) ||
                wrapper.GuiPresentationType == GuiPresentationType.IoPanelDetected) return;
            e.Info = StatusImageController.GetToolTip(wrapper.StructureGlobalId.ToString(), hitInfo.Node.Expanded);
        }

        private void UnlinkFunctionModuleIo(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Does nothing unless the focused object is an I/O panel product wrapper that
            // currently has a PanelId.
            var container = fProjectIoPanelUc.GetFocusedTreeListObject() as ILinked;
            if (!(container is IIoPanelProductWrapper iIoPanelProduct)) return;
            if (!iIoPanelProduct.PanelId.HasValue) return;
            var unlinkChildren = false;

            // Children are unlinked too when the product is a ProjectProductBase and one of two
            // cases holds. Either every child is IoPanelDetected, which asks nothing and also
            // holds when there are no children. Or some child is itself a ProjectProductBase and
            // the user answers Yes. No and Cancel both still unlink the product alone.
            if (iIoPanelProduct.GuiPresentationType == GuiPresentationType.ProjectProductBase &&
                (iIoPanelProduct.IChildren.All(c => c.GuiPresentationType == GuiPresentationType.IoPanelDetected) ||
                 iIoPanelProduct.IChildren.Exists(c => c.GuiPresentationType == GuiPresentationType.ProjectProductBase) &&
                 FormDialog.ShowQuestionYesNoCancelDialog(Strings.IOPanel_AssignPanelToChildProducts) == DialogResult.Yes))
            {
                unlinkChildren = true;
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                fIoPanelConfigStatusService.UnLinkFromPanel(iIoPanelProduct, unlinkChildren);
                // The overview is emptied because it may still show the old link.
                fProjectIoPanelUc.RefreshSelection(true);
                ClearDataIoOverviewDetail();
            }
            catch (Exception exception)
            {
                TmExceptionHandler.ManageException(exception);
            }
            finally
            {
                // Runs even after a failure, so the cursor is restored and the tree is reloaded
                // from the data.
                Cursor.Current = Cursors.Default;
                fProjectIoPanelUc.RefreshData();
            }
        }

        private void OnGetUnboundImage(object sender, UnboundImageEventArgs e)
        {
            // Picks icons only for tree controls: "Project product base" for product bases, "Io"
            // for every other wrapper row.
            if (!(sender is BaseDBTreeListUC)) return;
            if (!(e.NodeData is IoPanelProductWrapper wrapper)) return;
            e.ImageKey = wrapper.GuiPresentationType == GuiPresentationType.ProjectProductBase ? "Project product base" : "Io";
        }

        private void DoBeforeShowingTreeEditor(object sender, BeforeShowingTreeEditorEventArgs e)
        {
            // Edit rules cover only the PanelName column. The auto filter row is always editable
            // and detected panel or I/O rows are read-only; other rows keep the ReadOnly value the
            // event came with.
            if (e.Column.FieldName != nameof(IIoPanelProductWrapper.PanelName)) return;
            if (e.Node is TreeListAutoFilterNode)
            {
                e.ReadOnly = false;
                return;
            }
            if (e.NodeData is IoPanelProductWrapper wrapper)
            {
                if (wrapper.GuiPresentationType == GuiPresentationType.IoPanelDetected || wrapper.GuiPresentationType == GuiPresentationType.IoDetected)
                {
                    e.ReadOnly = true;
                }
            }
        }
        private void HandleNodeCellEdit(object entity, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column.FieldName != nameof(IIoPanelProductWrapper.PanelName)) return;
            // The same rows, the filter row and detected rows, get a plain text editor. Because &&
            // binds tighter than ||, the filter row matches whatever entity is passed.
            if (e.Node is TreeListAutoFilterNode || entity is IoPanelProductWrapper wrapper &&
                (wrapper.GuiPresentationType == GuiPresentationType.IoPanelDetected || wrapper.GuiPresentationType == GuiPresentationType.IoDetected))
            {
                e.RepositoryItem = fRepositoryItemTextEdit ?? (fRepositoryItemTextEdit = ComponentCreator.CreateTextEditControl());
            }
        }

        private void SetupProgress()
        {
            // Subscribes to the service's progress reports. This runs once for each BuildForm
            // call.
            IGuiProgressController progressController = fIoPanelConfigStatusService.ProcessingProgress;
            progressController.OnUpdate += OnProgressUpdate;
        }

        private BaseGridUC CreatePanelsView()
        {
            // The grid accepts drops and is placed on the left.
            var panels = new BaseGridUC(BaseGridUC.GridMode.GridView, GuiView.All, DragDropMode.Drop, Position.Left);
            var input = fPanelService.GetProjectPanels();
            var displayFields = GetDisplayFieldsProjectIoPanelView();

            // Only one panel can be selected, and no row is active at first.
            panels.MultiSelectMode = false;
            panels.Caption = Strings.Caption_ProjectPanels;
            panels.SetActiveRow(null);

            panels.GridController.Configure(input, displayFields);

            SetTags(panels, Position.Left);
            SetDelegatesGetPanelsView(panels);
            return panels;
        }
        
        private List<GridField> GetDisplayFieldsProjectIoPanelView()
        {
            return new List<GridField>
            {
                new GridField(typeof(string), nameof(IPanel.Name), Strings.Gridheader_PanelName, true, DevExpress.Data.ColumnSortOrder.Ascending),
                new GridField(typeof(string), nameof(IPanel.Description), Strings.Gridheader_PanelDescription)
            };
        }

        private void SetDelegatesGetPanelsView(BaseGridUC panels)
        {
            SetDelegates(panels);
            panels.AcceptRecords += AcceptLinkProduct;
            panels.SetRecordLink += LinkPanelToModule;
            panels.FocusedRowChanged += PanelsDtoChanged;
        }

        private bool AcceptLinkProduct(object sender, AcceptObjectsEventArgs e)
        {
            // Refuses a drop that has no sources or whose target is not an IPanel. Otherwise the
            // service decides.
            if (e.DtoSources == null || e.Target as IPanel == null) return false;
            var items = ((IEnumerable)e.DtoSources).ToList<IIoPanelProductWrapper>();
            return fIoPanelConfigStatusService.AcceptLinkToPanel(items, e.Target);
        }

        private void LinkPanelToModule(object sender, SetLinkEventArgs e)
        {
            var panel = e.Target as IPanel;
            if (panel == null) return;
            var draggedProducts = ((IEnumerable)e.DtoSources).ToList<IIoPanelProductWrapper>();
            if (!draggedProducts.IsAny()) return;
            // A null answer means the user cancelled, so nothing is linked.
            var include = MustLinkChildren(draggedProducts);
            if (include == null) return;
            var linkedItems = new List<ILinked>();
            try
            {
                // Shows a progress dialog with a cancel button that calls CancelRefreshOperation.
                DialogProgress.ShowFormWithCancel(WaitAction.UpdateView, CancelRefreshOperation);
                // linkedItems is replaced only when the service returns. After an exception the
                // empty list is reported back to the grid.
                ExecuteWaitAction(() => linkedItems = fIoPanelConfigStatusService.LinkToPanel(draggedProducts, panel, include.Value));
            }
            catch (Exception ex)
            {
                TmExceptionHandler.ManageException(ex);
            }
            finally
            {
                // Every node selected in the tree is refreshed, whether or not the link succeeded.
                foreach (TreeListNode node in fProjectIoPanelUc.DbTreeList.Selection)
                {
                    fProjectIoPanelUc.RefreshNode(node, true);
                }
                ClearDataIoOverviewDetail();
                DialogProgress.CloseForm();
            }

            e.LinkedItems = linkedItems;
        }

        private void CancelRefreshOperation(object sender, EventArgs e)
        {
            // Stops the service's running action and marks the dialog's cancel request as
            // permitted.
            fIoPanelConfigStatusService.ProcessingProgress.CancelAction();
            var ev = (CancelStatusEventArgs)e;
            ev.Status = CancelStatus.PermitedByStatistic;
        }

        private bool? MustLinkChildren(List<IIoPanelProductWrapper> products)
        {
            // Asks the user only when a dragged ProjectProductBase has a ProjectProductBase child:
            // Yes gives true, No false, Cancel null. Unlike unlinking, children that are all
            // detected I/O do not count as a reason to include them.
            if (products.Exists(x => x.GuiPresentationType == GuiPresentationType.ProjectProductBase && x.IChildren.Exists(c => c.GuiPresentationType == GuiPresentationType.ProjectProductBase)))
            {
                DialogResult result = FormDialog.ShowQuestionYesNoCancelDialog(Strings.IOPanel_AssignPanelToChildProducts);
                if (result == DialogResult.Cancel)
                {
                    return null;
                }
                return result == DialogResult.Yes;
            }

            return false;
        }

        private PanelIoOverviewUC CreateIoPanelOverview()
        {
            // The overview control comes from HardwareConfigurationController. It is placed at the
            // bottom and reloads itself when its refresh event is raised.
            var iopDetailsUc = HardwareConfigurationController.GetIoPanelOverview();
            SetTags(iopDetailsUc, Position.Bottom);
            SetDelegates(iopDetailsUc);
            iopDetailsUc.OnRefreshIoOverviewDetail += RefreshIoOverviewDetail;
            return iopDetailsUc;
        }

        private void RefreshIoOverviewDetail(object sender, EventArgs e)
        {
            ReloadIoOverviewDetail();
        }

        /// <summary>
        /// SR.2012.0098.0006
        /// Dragged IO display improvements.
        /// </summary>
        private void ReloadIoOverviewDetail()
        {
            // Reloads only when the focused grid record is a business-layer Panel, and shows that
            // panel's I/O records.
            var project = fPanelCollectionUC.GetFocusedRecord() as Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Panel;
            if (project == null) return;
            DialogProgress.ShowForm(WaitAction.LoadData);
            var recordCollection = project.GetPanelIoRecords();
            fIoOverviewUC.GridController.Reload(recordCollection);
            DialogProgress.CloseForm();
        }

        private void ClearDataIoOverviewDetail()
        {
            // The null checks let this run when the details grids were never created.
            fIoOverviewUC?.GridController?.Reload(null);
        }

        private void PanelsDtoChanged(GridView sender, IFentavexBase fentavexObject)
        {
            ClearDataIoOverviewDetail();
        }

        protected internal override void ReloadData()
        {
            // Reload requests from the base controller go through the same refresh path.
            RefreshData();
        }

        private void DoImport(object sender, EventArgs e)
        {
            // Import runs only when the process controller allows InOutConfiguration. The tree is
            // reloaded only if the dialog ends with OK.
            if (!ServiceLocator.Resolve<IProcessController>().IsAllowedToContinue(Processes.InOutConfiguration)) return;
            var ioPanelImportController = ServiceLocator.Resolve<IIoPanelImportController>();
            if (ioPanelImportController.ShowDialogIsOk(default(UserImportOption)))
            {
                fProjectIoPanelUc.RefreshData();
            }
        }
        private void DoExport(object sender, EventArgs e)
        {
            // Exports only the objects that the tree reports as visible.
            var ioPanelProducts = GetIoPanelProductsToExport();
            var exportController = ServiceLocator.Resolve<IIoPanelExportController>();
            exportController.ShowExportForm(ioPanelProducts, GetExportGridFields());
        }

        private IList<IIoPanelProductWrapper> GetIoPanelProductsToExport()
        {
            return fProjectIoPanelUc.GetVisibleObjects<IIoPanelProductWrapper>();
        }

        private List<GridField> GetExportGridFields()
        {
            var result = new List<GridField>();

            // Columns are taken in on-screen order. Hidden columns are kept but marked not
            // visible, and every field is exported as text with filtering and sorting off.
            var treeListColumns = fProjectIoPanelUc.DbTreeList.Columns.AsEnumerable().OrderBy(x => x.VisibleIndex);
            foreach (var item in treeListColumns)
            {
                //It makes no sense to export ConfigurationStatus column. It's a logical column.
                if (item.FieldName == "Configuration status") continue;

                var field = new GridField(typeof(string), item.FieldName, item.Caption, item.ReadOnly)
                {
                    Visible = item.Visible,
                    AllowFilter = false,
                    AllowSort = false
                };
                result.Add(field);
            }

            return result;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The user controls are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                fProjectIoPanelUc?.Dispose();
                fPanelCollectionUC?.Dispose();
                fIoOverviewUC?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
