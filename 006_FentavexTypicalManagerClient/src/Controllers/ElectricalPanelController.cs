/*
 * Builds the deployment view for assigning electrical modules and electrical selection typicals to
 * panels. It shows a tree of those items, a single-select grid of project panels and a typical
 * file viewer, handing all three to DoViewChanged together. Tree events grey out and lock cells
 * that may not be edited, show the focused selection typical's file in the viewer, and unlink the
 * focused item from its panel through a cell button. Dropping tree items on a panel row is first
 * checked by AcceptRecords, then SetRecordLink links them through BusinessServices.Linker. Both
 * linking and unlinking save everything and refresh the tree; each BuildForm call creates fresh
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraTreeList;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Exceptions;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.TreeView;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using DialogResult = System.Windows.Forms.DialogResult;

namespace Fentavex.TypicalManager.Client.Controllers
{
    #region ELECTRICAL PANEL
    public class ElectricalPanelController : BaseController, IElectricalPanelController
    {
        private BaseDBTreeListUC fElectricalPanelUC;
        private IFileViewerUC fTypicalViewerUC;

        private readonly IProjectConfigurationHelper fProjectConfigurationHelper;
        private readonly IPanelService fPanelService;
        private readonly IElectricalPanelDisplayFieldsBuilder fDisplayFieldsBuilder;
        /// <summary>
        /// Resolves its three services once through ServiceLocator. BuildForm and the event
        /// handlers use them for every rebuild.
        /// </summary>
        public ElectricalPanelController()
            : base(GuiView.Deployment)
        {
            fProjectConfigurationHelper = ServiceLocator.Resolve<IProjectConfigurationHelper>();
            fPanelService = ServiceLocator.Resolve<IPanelService>();
            fDisplayFieldsBuilder = ServiceLocator.Resolve<IElectricalPanelDisplayFieldsBuilder>();
        }

        /// <summary>
        /// Called by RefreshData and ReloadData as well, so every refresh creates new controls and
        /// subscribes the handlers on them. The tree control is stored in a field because the link,
        /// unlink and accept handlers read its selection. The viewer is stored because
        /// DoTreeListNodeChanged writes to it.
        /// </summary>
        public void BuildForm()
        {
            var treeViewCollection = TreeViewFactory
                .GetTreeViewCollection(TreeViewTypes.ElectricalPanel, BusinessServices.ProjectService.ActiveProject);
            var displayFields = fDisplayFieldsBuilder.GetDisplayFieldsMainView();

            fElectricalPanelUC = new BaseDBTreeListUC { AllowDeleting = false };
            SetTags(fElectricalPanelUC);
            // Sorting is disabled on the field list before Configure receives it, so the tree is
            // set up with the unsorted columns.
            displayFields.DisableSorting();
            fElectricalPanelUC.Configure(treeViewCollection, displayFields, GetImages());
            SetDelegates(fElectricalPanelUC);

            BaseGridUC projectPanelUC = GetProjectPanelUC();
            SetTags(projectPanelUC, Position.Right);
            fTypicalViewerUC = GetElectricalTypicalViewer();
            SetTags(fTypicalViewerUC, Position.Right);

            DoViewChanged(fElectricalPanelUC, projectPanelUC, fTypicalViewerUC);
        }

        private List<KeyValuePair<string, Image>> GetImages()
        {
            return ImageService.GetImageList("VisitorFolder", "Electrical module", "Selection Typical Electrical");
        }

        private void SetDelegates(BaseDBTreeListUC uc)
        {
            // The cast selects the base class overload for the common wiring. Without it, overload
            // resolution would pick this same method and recurse until the stack overflows.
            SetDelegates((IBaseDBTreeListUC)uc);
            uc.CustomNodeCellEditor += HandleNodeCellEdit;
            uc.BeforeShowingTreeEditor += DoBeforeShowingTreeEditor;
            uc.TreeListFocusedNodeChanged += DoTreeListNodeChanged;
            uc.TreeController.DoButtonEditOnClickEvent += DoUnlinkItemFromPanel;
            uc.DrawNodeCell += DoDrawNodeCell;
            uc.OnGetUnboundImage += ElectricalPanel_OnGetUnboundImage;
            // Two handlers share this event and run in subscription order. When both set an image
            // key for a node, the key from OnGetUnboundImage is the one left on the event args.
            uc.OnGetUnboundImage += OnGetUnboundImage;
            uc.DbTreeList.ToolTipController.GetActiveObjectInfo += fProjectConfigurationHelper.ToolTipControllerGetActiveObjectInfo;
        }

        /// <summary>
        /// Gives product structures that have no product the "Project product base" image; every
        /// other node keeps whatever key it already has.
        /// </summary>
        private void ElectricalPanel_OnGetUnboundImage(object sender, UnboundImageEventArgs e)
        {
            var productStructureBase = e.NodeData as ProductStructureBase;
            if (productStructureBase == null)
            {
                return;
            }

            if (productStructureBase.Product == null)
            {
                e.ImageKey = "Project product base";
            }
        }

        /// <summary>
        /// Cases are tested in order, and a failing when clause falls through to the next case. A
        /// ProductStructureBase is greyed only in the Panel column, while a module or selection
        /// typical linked to IO is greyed in every column it is drawn in.
        /// </summary>
        private void DoDrawNodeCell(object entity, CustomDrawNodeCellEventArgs e)
        {
            switch (entity)
            {
                case ProductStructureBase _ when e.Column.FieldName == nameof(IModuleElectrical.Panel):
                    {
                        e.Appearance.BackColor = Appearance.ItemDisabledColor;
                        break;
                    }

                case IModuleElectrical module when module.IsLinkedToIo:
                    {
                        e.Appearance.BackColor = Appearance.ItemDisabledColor;
                        break;
                    }
                case ISelectionTypicalElectrical selectionTypicalElectrical when selectionTypicalElectrical.IsLinkedToIo:
                    {
                        e.Appearance.BackColor = Appearance.ItemDisabledColor;
                        break;
                    }
            }
        }

        /// <summary>
        /// The Panel column is never editable in place; panel assignment changes only through drag
        /// and drop or the unlink button. Other columns are read-only only for ProductStructureBase
        /// nodes.
        /// </summary>
        private void DoBeforeShowingTreeEditor(object sender, BeforeShowingTreeEditorEventArgs e)
        {
            if (e.Column.FieldName == nameof(IModuleElectrical.Panel))
            {
                e.ReadOnly = true;
                return;
            }

            e.ReadOnly = e.NodeData is ProductStructureBase;
        }

        private void HandleNodeCellEdit(object entity, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column.FieldName == nameof(IModuleElectrical.Panel))
            {
                // Product structures and IO-linked items get a plain text editor in the Panel
                // column. Other rows keep the column's default editor.
                if (entity is ProductStructureBase || IsIoLinkedObject(entity))
                {
                    e.RepositoryItem = ComponentCreator.CreateTextEditControl();
                }
            }
        }

        /// <summary>
        /// An item counts as IO-linked if it is an ILinkedIO or an ISelectionTypicalElectrical
        /// whose IsLinkedToIo is true; anything else, including null, returns false.
        /// </summary>
        private bool IsIoLinkedObject(object item)
        {
            if (item is ILinkedIO linkedIo && linkedIo.IsLinkedToIo)
            {
                return true;
            }
            else if (item is ISelectionTypicalElectrical selectionTypical && selectionTypical.IsLinkedToIo)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only a selection typical with a TypicalElectrical fills the viewer. Any other node, or a
        /// null node, clears it.
        /// </summary>
        private void DoTreeListNodeChanged(object sender, IType nodeItem)
        {
            var selectionTypical = nodeItem as ISelectionTypicalElectrical;
            if (selectionTypical != null)
            {
                var typical = selectionTypical.TypicalElectrical;
                if (typical != null)
                {
                    fTypicalViewerUC.SetData(typical.FileName, typical.Name, DataType.Typical, typical.TypicalImagePath);
                    return;
                }
            }
            fTypicalViewerUC.ClearData();
        }

        private void DoUnlinkItemFromPanel(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Nothing happens unless the focused tree object is ILinked.
            if (!(fElectricalPanelUC.GetFocusedTreeListObject() is ILinked source))
            {
                return;
            }

            // Each item is unlinked from the panel it currently points to. An ILinked of another
            // type matches no case but is still saved and refreshed below.
            switch (source)
            {
                case IModuleElectrical module:
                    BusinessServices.Linker.UnLink(module.Panel, source);
                    break;
                case ISelectionTypicalElectrical selectionTypical:
                    BusinessServices.Linker.UnLink(selectionTypical.Panel, source);
                    break;
            }


            DoSaveAll();
            fElectricalPanelUC.RefreshSelection(true);
        }

        private void OnGetUnboundImage(object sender, UnboundImageEventArgs e)
        {
            // Only images requested by the tree control are replaced. The key comes from the
            // project configuration helper's validation check of the node and its product
            // structure.
            if (sender is BaseDBTreeListUC)
            {
                var productStructureBase = e.NodeData as IProductStructureBase;
                if (productStructureBase != null)
                {
                    e.ImageKey = fProjectConfigurationHelper
                        .GetProductConfigurationValidationImageKey(new FentavexTreeListNode(e.Node), productStructureBase);
                }
            }
        }

        private static IFileViewerUC GetElectricalTypicalViewer()
        {
            return ServiceLocator.Resolve<IFileViewerService>().GetFileViewerUC();
        }

        private BaseGridUC GetProjectPanelUC()
        {
            // The grid acts as a drag-drop target, and MultiSelectMode is turned off below, so a
            // drop always lands on a single panel row.
            var panelsUC = new BaseGridUC(BaseGridUC.GridMode.GridView, GuiView.Deployment, DragDropMode.Target, Position.Right);
            SetTags(panelsUC, Position.Right);

            SetDelegatesGetPanelsView(panelsUC);

            var panels = fPanelService.GetProjectPanels();
            var displayFields = fDisplayFieldsBuilder.GetDisplayFieldsProjectPanels();

            panelsUC.MultiSelectMode = false;
            panelsUC.GridController.Configure(panels, displayFields);
            panelsUC.Caption = Client.Properties.Resources.GetString("Caption_ProjectPanels");

            return panelsUC;
        }

        private void SetDelegatesGetPanelsView(BaseGridUC panelsUC)
        {
            SetDelegates(panelsUC);
            panelsUC.AcceptRecords += PanelsUC_AcceptRecords;
            panelsUC.SetRecordLink += PanelsUC_SetRecordLink;
        }

        /// <summary>
        /// The drop is judged against the tree's current selection, not against the dropped
        /// sources, which are only checked for null. For example, with three selected modules where
        /// the Linker rejects the second, the whole drop is refused. An empty selection is
        /// accepted.
        /// </summary>
        private bool PanelsUC_AcceptRecords(object sender, AcceptObjectsEventArgs e)
        {
            if (e.XpoSources == null || !(e.Target is Panel targetPanel))
            {
                return false;
            }

            foreach (var treeListObject in fElectricalPanelUC.GetSelectedItems(true))
            {
                if (!(treeListObject is ILinked moduleBase) || !BusinessServices.Linker.Accepts(targetPanel, moduleBase))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sources are grouped by TypeDisp and linked group by group. For example, two modules and
        /// a project product with children of another type form two groups, and only the group with
        /// the product asks whether to chain the panel to child products.
        /// </summary>
        private void PanelsUC_SetRecordLink(object sender, SetLinkEventArgs e)
        {
            if (e == null || e.XpoSources == null || !(e.Target is Panel targetPanel))
            {
                return;
            }
            try
            {
                var grouped = e.XpoSources.GroupBy(x => x.TypeDisp);
                foreach (var group in grouped)
                {
                    if (group.Any(x => x is ProjectProduct project && project.HasChildren))
                    {
                        var result = FormDialog.ShowQuestionYesNoCancelDialog(Client.Properties.Resources.GetString("IOPanel_AssignPanelToChildProducts"));
                        var chained = false;
                        switch (result)
                        {
                            // Cancel leaves the method at once. Groups linked earlier in the loop
                            // keep their links, but DoSaveAll and the refresh below are skipped.
                            case DialogResult.Cancel:
                                return;
                            case DialogResult.Yes:
                                // Yes chains the panel to the children, while No falls through
                                // with chained still false and links without chaining.
                                chained = true;
                                break;
                        }
                        // Cast<ILinked> throws InvalidCastException if any source in the group is
                        // not ILinked. The catch below handles that exception.
                        BusinessServices.Linker.Link(targetPanel, group.Cast<ILinked>().ToList(), new ChainChildrenLinkOption(chained));
                    }
                    else
                    {
                        BusinessServices.Linker.Link(targetPanel, group.Cast<ILinked>().ToList());
                    }
                }
                DoSaveAll();
                fElectricalPanelUC.RefreshSelection(true);
            }
            catch (Exception ex)
            {
                // Any failure while linking or saving is passed to the exception handler. The
                // tree's data is then reloaded instead of only refreshing the selection.
                TmExceptionHandler.ManageException(ex);
                fElectricalPanelUC.RefreshData();
            }
        }

        /// <summary>
        /// Both refresh entry points rebuild the complete form rather than reloading data into the
        /// existing controls.
        /// </summary>
        public void RefreshData()
        {
            BuildForm();
        }

        protected internal override void ReloadData()
        {
            BuildForm();
        }
    }
    #endregion
}
