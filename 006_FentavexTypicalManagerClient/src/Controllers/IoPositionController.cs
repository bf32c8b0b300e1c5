/*
 * Drives the IO position screen: a tree of IO stations, units and channels on the left, and three
 * grids on the right for project panels, the selected panel's module IOs and spare IOs. BuildForm
 * creates each view once, fills the grids, wires the tree's events, and restores the last selected
 * panel from user settings. Focusing a panel stores it in fSelectedPanel, reloads the tree and the
 * panel IO grid, and saves the panel's Oid. Tree events set the editors, read-only state, icons
 * and tooltips for each channel, and cache editor items per channel Oid. Link, unlink, divide,
 * addressing and spare-IO actions go through the IO services, commit, and then refresh the panel
 * IO grid and usually the tree.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using MoreLinq;
using Fentavex.TypicalManager.Client.ClientEntity;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Exceptions;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Helpers;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Client.TreeView;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Utils.Exceptions;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Controllers.ImportExportOld;
using Fentavex.TypicalManager.Client.Controllers.Modules.IO;

using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;
using Fentavex.TypicalManager.Services;

using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Panel = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Panel;
using Messages = Fentavex.TypicalManager.Client.Properties.Resources;
using Fentavex.TypicalManager.Utils.Extensions;
using Fentavex.TypicalManager.Client.Business;


namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Gets its services from the ServiceLocator in the constructor and is bound to
    /// GuiView.CurrentProject through the base constructor.
    /// </summary>
    internal class IoPositionController : BaseController, IIoPositionController
    {
        /// <summary>
        /// Field name of the unbound image column in the IO type selection dialog.
        /// ManageCustomUnboundColumnData supplies data only for this column.
        /// </summary>
        private const string UnboundIsPreference = "Unbound_IsPreference";

        /// <summary>
        /// These services are resolved once in the constructor and used for the whole lifetime of
        /// the controller.
        /// </summary>
        private readonly IModuleIoDisplayFieldsBuilder fModuleIoDisplayFieldsBuilder;
        private readonly IModuleIoPropertiesController fModuleIoPropertiesController;
        private readonly IPanelService fPanelService;

        /// <summary>
        /// The view controls are created only while their field is null, so a second BuildForm
        /// reuses the same instances and only reconfigures their data.
        /// </summary>
        private ProjectPanelIoViewUC fProjectPanelIoViewUC;
        /// <summary>
        /// Declared as BaseGridUC, but CreateProjectPanelView stores a ProjectPanelIoViewUC here.
        /// </summary>
        private BaseGridUC fProjectPanelViewUC;
        private IModuleIoProvider fIoService;
        private IProjectSpareIoService fIoSpareService;
        private SpareIoViewUC fSpareIoUCViewUC;
        private IoPositionUC fIoPositionUC;
        /// <summary>
        /// IoSymbolic lookup editor, built the first time a linked channel needs it and then shared
        /// by every linked channel. SetDelegates does not reset it.
        /// </summary>
        private RepositoryItem fCachedRepositoryItemIoSymbolic;
        /// <summary>
        /// Panel focused in the project panel grid. It is null after ReloadData until a row is
        /// focused. Linking, dividing, spare assignment and import all read it.
        /// </summary>
        private Panel fSelectedPanel;

        /// <summary>
        /// Holds the channel configuration rules used for lock and unlock, preference, all-allowed
        /// and the IO type check.
        /// </summary>
        private IoChannelConfigurationRules fModuleIoController = new IoChannelConfigurationRules();

        /// <summary>
        /// Keyed by channel Oid. The bool records the channel's IsPreference value when the editor
        /// was built, so the item is rebuilt once that value changes.
        /// </summary>
        private Dictionary<int, Tuple<RepositoryItem, bool>> fCachedIoTypeRepositoryItems;
        /// <summary>
        /// Keyed by channel Oid. Each entry remembers the read-only state and the selected IO type
        /// that its editor was built for.
        /// </summary>
        private Dictionary<int, IoSignalTypRepositoryItem> fCachedIoSignalTypeRepositoryItems;
        /// <summary>
        /// Plain text and boolean editors, created again on every build by SetDelegates and shared
        /// by all rows that need them.
        /// </summary>
        private RepositoryItem fTextRepositoryItem;
        private RepositoryItem fBoolRepositoryItem;
        /// <summary>
        /// Set on the first SetDelegates call and never cleared, so the tree's handlers are
        /// attached exactly once.
        /// </summary>
        private bool fIoPositionUCDelegatesSet;

        /// <summary>
        /// Cache entry for an IoSignalType editor, together with the state it was built for.
        /// </summary>
        private class IoSignalTypRepositoryItem
        {
            internal IoSignalTypRepositoryItem(Boolean readOnly, IIoType ioType, RepositoryItem repositoryItem)
            {
                this.ReadOnly = readOnly;
                this.IoType = ioType;
                this.RepositoryItem = repositoryItem;
            }

            /// <summary>
            /// Compares IoType by reference through the interface. Example: an entry built for
            /// read-only true and type A no longer matches after the user picks type B, so
            /// HandleNodeCellEdit builds a new editor.
            /// </summary>
            internal Boolean IsCorrectState(Boolean readOnly, IIoType ioType)
            {
                return readOnly == this.ReadOnly && ioType == this.IoType;
            }

            private IIoType IoType
            {
                get;
            }

            private Boolean ReadOnly
            {
                get;
            }

            internal RepositoryItem RepositoryItem
            {
                get;
            }
        }

        /// <summary>
        /// Subscribes to both services' progress events right away, so progress shows even for
        /// actions started before BuildForm.
        /// </summary>
        public IoPositionController()
            : base(GuiView.CurrentProject)
        {
            this.fModuleIoDisplayFieldsBuilder = ServiceLocator.Resolve<IModuleIoDisplayFieldsBuilder>();
            this.fModuleIoPropertiesController = ServiceLocator.Resolve<IModuleIoPropertiesController>();
            this.fIoService = ServiceLocator.Resolve<IModuleIoProvider>();
            this.fPanelService = ServiceLocator.Resolve<IPanelService>();
            this.fIoSpareService = ServiceLocator.Resolve<IProjectSpareIoService>();
            SetEvents();
        }

        /// <summary>
        /// The stored sort key for dividing IO to panels. It may be null or empty, and
        /// CreateProjectPanelView then uses the default sorting message.
        /// </summary>
        public string LastSelectedDivideSorting
        {
            get
            {
                return BusinessServices.UserSetting.GetValueByKey("DivideIoBySortingLastSelected");
            }
        }

        /// <summary>
        /// Both services report through the same OnProgressUpdate handler, inherited from the base
        /// class.
        /// </summary>
        private void SetEvents()
        {
            this.fIoService.ProgressController.OnUpdate += this.OnProgressUpdate;
            this.fIoSpareService.ProgressController.OnUpdate += this.OnProgressUpdate;
        }

        /// <summary>
        /// Clearing the selection matters because DoPanelRowChanged ignores a panel that equals
        /// fSelectedPanel. Without it, restoring the same panel would not reload the tree or the
        /// panel IO grid.
        /// </summary>
        protected internal override void ReloadData()
        {
            this.fSelectedPanel = null;
            this.BuildForm();
        }

        /// <summary>
        /// The order matters: the views must exist before RefreshData configures their grids, and
        /// the panel grid must hold its rows before the saved panel can be restored as the active
        /// row. The OperationLog brackets the whole build.
        /// </summary>
        public void BuildForm()
        {
            var loader = new OperationLog(TmForms.IoPositionForm.ToString(), "IO-POS-OPEN", null, false);

            loader.Start(this, null, false);
            // Each Create method returns at once when its view already exists, so only the first
            // build creates controls.
            CreateIoPositionUC();
            CreateProjectPanelView();
            CreateProjectPanelIoView();
            CreateSpareIoView();

            RefreshData();

            // Resets the editor caches on every build; event wiring happens only on the first
            // call.
            SetDelegates(this.fIoPositionUC);
            DoViewChanged(this.fIoPositionUC, this.fProjectPanelViewUC, this.fProjectPanelIoViewUC, this.fSpareIoUCViewUC);

            // Focusing the restored row fires FocusedRowChanged, which was wired in
            // CreateProjectPanelView. That loads the tree and the panel IO grid for the panel.
            SetActivePanelFromUserSettings();

            this.fIoPositionUC.RefreshData(true);
            this.fIoPositionUC.SetDefaultSorting();
            loader.Finish(this, null);
        }

        /// <summary>
        /// The panel IO grid is configured with no data and is filled later by RefreshProjectIo
        /// when a panel is focused. The spare grid gets the spares for a null panel. The panel grid
        /// gets panels only when the team-work service has a usable configuration, and null
        /// otherwise.
        /// </summary>
        public void RefreshData()
        {
            var gridFields = this.GetDisplayFieldsProjectPanelIo();
            this.fProjectPanelIoViewUC.GridController.Configure(null, gridFields);

            var gridFieldsSpare = this.GetDisplayFieldsSpareIo();
            this.fSpareIoUCViewUC.GridController.Configure(this.fIoSpareService.GetSpareIos((Panel)null), gridFieldsSpare);

            var teamWorkService = ServiceLocator.Resolve<IGuiTeamWorkService>();
            var gridFields2 = this.GetDisplayFieldsProjectPanels();
            this.fProjectPanelViewUC.GridController.Configure(
                teamWorkService.HasUsableConfiguration
                    ? this.fPanelService.GetProjectPanels()
                    : null, gridFields2);
        }

        /// <summary>
        /// The dictionaries and shared editors are replaced before the early return, so editors
        /// from an earlier build are never reused after a rebuild.
        /// </summary>
        private void SetDelegates(IoPositionUC ioPositionUC)
        {
            this.fCachedIoTypeRepositoryItems = new Dictionary<int, Tuple<RepositoryItem, bool>>();
            this.fCachedIoSignalTypeRepositoryItems = new Dictionary<int, IoSignalTypRepositoryItem>();
            this.fTextRepositoryItem = ioPositionUC.TreeController.CreateTextEditControl();
            this.fBoolRepositoryItem = ioPositionUC.TreeController.CreateBooleanControl();

            // The control is kept when the form is built again, so its handlers are subscribed
            // only on the first build.
            if (this.fIoPositionUCDelegatesSet)
                return;
            this.fIoPositionUCDelegatesSet = true;

            base.SetDelegates(ioPositionUC);

            ioPositionUC.IoAddressing += this.ShowAddressIoItems;
            ioPositionUC.CustomNodeCellEditor += this.HandleNodeCellEdit;
            ioPositionUC.BeforeShowingTreeEditor += this.DoBeforeShowingTreeEditor;
            ioPositionUC.CheckUnlinkPermitted += this.DoCheckUnlinkPermitted;
            ioPositionUC.UnlinkTreeObjects += this.DoUnlinkTreeObjects;
            ioPositionUC.OnAcceptSources += this.OnAcceptSources;
            ioPositionUC.OnLinkSources += this.OnLinkSources;
            ioPositionUC.OnLock += this.DoOnLock;
            ioPositionUC.OnUnLock += this.DoOnUnLock;
            ioPositionUC.OnImportOld += this.OnImport;
            ioPositionUC.DbTreeList.CustomDrawNodeCell += this.HandleCustomDrawCell;

            ioPositionUC.TreeController.OnCustomDisplayTextEvent += this.HandleCustomDisplayText;
            ioPositionUC.TreeController.OnShowToolTipPopUpValue += this.OnShowToolTipPopUp;

            ioPositionUC.OnDivideAllSpareIo += this.DivideAllSpareIo;
            ioPositionUC.OnDivideSelectionSpareIo += this.DivideSelectionSpareIo;

            ioPositionUC.OnToPreference += this.SetIoTypeAndIoSignalTypeToPreference;
            ioPositionUC.OnToAllAllowed += this.SetIoTypeAndIoSignalTypeToAllAllowed;
            ioPositionUC.OnSetIoType += (sender, args) => { this.SetIoTypeAndIoSignalType(); };

            ioPositionUC.OnGetUnboundImage += IoPositionUC_OnGetUnboundImage;
            ioPositionUC.OnBeforeTreeSetCellValue += IoPositionUC_OnBeforeTreeSetCellValue;
            ioPositionUC.OnAfterTreeSetCellValue += IoPositionUC_OnAfterTreeSetCellValue;            

            ioPositionUC.DbTreeList.ToolTipController.GetActiveObjectInfo += ToolTipControllerGetActiveObjectInfo;
        }

        /// <summary>
        /// A tooltip appears only over a node's select image. Its text comes from the same image
        /// key that chose the icon, so the icon and its tooltip always agree.
        /// </summary>
        private void ToolTipControllerGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            var tl = fIoPositionUC.DbTreeList;
            if (tl == null)
                return;

            var info = tl.CalcHitInfo(e.ControlMousePosition);
            if (info.HitInfoType == HitInfoType.SelectImage)
            {
                // The tooltip id joins the hit-test value with the node id, so the controller
                // treats each node's image as a separate object and refreshes the text when the
                // mouse moves to another node.
                string dock = info.HitTest + info.Node.Id.ToString();
                var row = tl.GetRow(info.Node.Id);
                string toolTip = GetImageToolTipText(GetImageKey(row), row);
                e.Info = new ToolTipControlInfo(dock, toolTip);
            }
            else
                e.Info = null;                          // Tooltip doesn't appear
        }

        /// <summary>
        /// Clearing a cell that had a value asks for confirmation first. A change from one value to
        /// another does not ask.
        /// </summary>
        private void IoPositionUC_OnBeforeTreeSetCellValue(object sender, BeforeTreeSetCellValueEventArgs e)
        {
            if (e.OldValue != null && e.NewValue == null)
                e.ShowDeleteQuestion = true;
        }

        /// <summary>
        /// Returns an empty list, so the tree is configured with no image list. Icons are resolved
        /// for each node through OnGetUnboundImage and image keys.
        /// </summary>
        private List<KeyValuePair<string, Image>> GetImages()
        {
            return new List<KeyValuePair<string, Image>>();
        }

        private void IoPositionUC_OnGetUnboundImage(object sender, UnboundImageEventArgs e)
        {
            if (e.NodeData == null)
                return;
            e.ImageKey = GetImageKey(e.NodeData);
        }

        /// <summary>
        /// Stations and units show the "IOWarningOK" key only when every channel is linked to a
        /// module IO. Any other row falls through to its TypeDisp, and the cast throws if the row
        /// is not an IFentavexBase.
        /// </summary>
        private string GetImageKey(object rowObject)
        {
            switch (rowObject)
            {
                case IIoChannel ioChannelBase:
                    return GetIOChannelImageKey(ioChannelBase);
                case IIoStation ioStation:
                    return AllChannelsHaveModuleIo(ioStation) ? "IOWarningOK" : "Io";
                case IIoUnit ioUnit:
                    return AllChannelsHaveModuleIo(ioUnit) ? "IOWarningOK" : "Io";
                default:
                    // Other rows must be IFentavexBase; their TypeDisp is used as the image key.
                    return ((IFentavexBase)rowObject).TypeDisp;
            }
        }

        /// <summary>
        /// A channel with no module IO gets the plain key. A linked channel gets orange when the
        /// module IO is a spare and green otherwise.
        /// </summary>
        private string GetIOChannelImageKey(IIoChannel ioChannel)
        {
            if (ioChannel.ModuleIo != null)
            {
                return ioChannel.ModuleIo.IsSpare ? "IO ChannelOrange" : "IO ChannelGreen";
            }
            else
            {
                return ("IO Channel");
            }
        }

        /// <summary>
        /// Maps an image key back to its tooltip message. An unknown key, or an "Io" or
        /// "IOWarningOK" key on a row that is neither a station nor a unit, yields an empty string.
        /// </summary>
        private string GetImageToolTipText(string image, object rowObject)
        {
            switch (image)
            {
                case "Io":
                    if (rowObject is IIoStation)
                        return Messages.IOStation_NotAllChannelsAreAssigned;                    
                    if (rowObject is IIoUnit)
                        return Messages.IOUnit_NotAllChannelsAreAssigned;
                    break;
                case "IOWarningOK":
                    if (rowObject is IIoStation)
                        return Messages.IOStation_AllChannelsAreAssigned;
                    else 
                        if (rowObject is IIoUnit)
                        return Messages.IOUnit_AllChannelsAreAssigned;
                    break;
                case "IO Channel":
                    return Messages.IOChannel_Unassigned;
                case "IO ChannelGreen":
                    return Messages.IOChannel_Assigned;
                case "IO ChannelOrange":
                    return Messages.IOChannel_AssignedButSpareIO;
            }
            return string.Empty;
        }

        /// <summary>
        /// Units without channels are ignored, but at least one unit must have channels. Example:
        /// U1 with three linked channels and an empty U2 gives true. If U2 holds one unlinked
        /// channel, the result is false. Only unit bases that are IIoUnit are counted.
        /// </summary>
        private bool AllChannelsHaveModuleIo(IIoStation ioStation)
        {
            if (ioStation == null)
                return false;

            List<IIoUnit> units = ioStation.IoUnitBases.OfType<IIoUnit>().ToList();
            if (units.All(x => !x.IoChannels.Any())) return false;

            foreach (var unit in units)
            {
                if (unit.IoChannels.Any() && !AllChannelsHaveModuleIo(unit))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// A null unit gives false. A unit with no channels gives true, because All over an empty
        /// set is true.
        /// </summary>
        private bool AllChannelsHaveModuleIo(IIoUnit ioUnit)
        {
            return ioUnit?.IoChannels.All(c => c.ModuleIo != null) ?? false;
        }

        /// <summary>
        /// Rebuilds the tree's data for the panel and reloads it with TreeListSaveStateType.Hard. A
        /// null panel is passed on unchanged.
        /// </summary>
        private void RefreshIoPositions(Panel panel)
        {
            var treeCollection = TreeViewFactory.GetTreeViewCollection(TreeViewTypes.Ios, panel);
            this.fIoPositionUC.Reload(treeCollection, TreeListSaveStateType.Hard);
        }

        /// <summary>
        /// After an edit is accepted, the dependent cell is redrawn: a new symbolic changes the
        /// text item column, and IO type and signal type refresh each other, since each one's
        /// display depends on the other.
        /// </summary>
        private void IoPositionUC_OnAfterTreeSetCellValue(object sender, AfterTreeSetCellValueEventArgs e)
        {
            if (e.Cancelled) 
                return;

            if (e.Column.FieldName.IsEqual("IoSymbolic"))
            {
                this.fIoPositionUC.RefreshCell(e.FentavexNode, "IoTextItem");
            }
            else if (e.Column.FieldName.IsEqual("IoSignalType"))
            {
                this.fIoPositionUC.RefreshCell(e.FentavexNode, "IoType");
            }
            else if (e.Column.FieldName.IsEqual("IoType"))
            {
                this.fIoPositionUC.RefreshCell(e.FentavexNode, "IoSignalType");
            }       
        }

        /// <summary>
        /// Resolves the IO unit from the focused row. The addressing dialog gets all formats, the
        /// unit's current format, its name, its start addresses and the grid columns. On OK, the
        /// addresses are applied and saved in a wait action.
        /// </summary>
        private void ShowAddressIoItems(object sender, EventArgs e)
        {
            object focusedTreeListObject = this.fIoPositionUC.GetFocusedTreeListObject();
            if (focusedTreeListObject == null)
                return;

            var ioUnit = GetSelectedIoUnit(focusedTreeListObject);
            if (ioUnit == null)
            {
                FormDialog.ShowWarningDialog(Messages.Warning_NoUnitOrCpuSelected);
                return;
            }

            // Only a format check runs before OK is accepted (see ValidateIoChannelingData).
            using (var ioAddressingForm = new IoAddressingForm(IoFormat.LoadAll(), ioUnit.IoFormat, ioUnit.Name, GetStartAddresses(ioUnit).ToList(), GetIoStartAddressDisplayFields()))
            {
                ioAddressingForm.ValidateIoAddressingData += ValidateIoChannelingData;
                if (ioAddressingForm.ShowDialog() != DialogResult.OK)
                    return;

                this.ExecuteWaitAction(() =>
                {
                    try
                    {
                        // The layout is suspended so the tree does not redraw during the
                        // reassignment. The finally block resumes it, even on the early return
                        // below.
                        this.fIoPositionUC.SuspendLayout();

                        var focusedNode = this.fIoPositionUC.GetFocusedTreeListNode();

                        this.SetAddresses(ioUnit, ioAddressingForm.IoFormat, ioAddressingForm.IoAddresses);
                        this.DoSaveAll();

                        // Collapsing and expanding a node again redraws its children with the new
                        // addresses. For a CPU unit the parent node is cycled instead of the
                        // focused node.
                        if (ioUnit is IoUnitCpu && focusedNode != null)
                        {
                            var parentNode = focusedNode.ParentNode;
                            if (parentNode == null)
                                return;

                            parentNode.Expanded = false;
                            parentNode.Expanded = true;
                        }
                        else if (focusedNode != null)
                        {
                            focusedNode.Expanded = false;
                            focusedNode.Expanded = true;
                        }
                    }
                    finally
                    {
                        this.fIoPositionUC.ResumeLayout();
                    }
                });
            }
        }

        /// <summary>
        /// Locks the channels through the rules, saves everything, then reloads the tree so the
        /// Lock column shows the new state. DoOnUnLock mirrors this.
        /// </summary>
        private void DoOnLock(object sender, IList<IFentavexBase> e)
        {
            this.fModuleIoController.SetFromIoChannelToLocked(e);
            this.DoSaveAll();
            this.fIoPositionUC.RefreshData();
        }

        private void DoOnUnLock(object sender, IList<IFentavexBase> e)
        {
            this.fModuleIoController.SetFromIoChannelToUnLocked(e);
            this.DoSaveAll();
            this.fIoPositionUC.RefreshData();
        }

        /// <summary>
        /// The import controller gets the current panel, which may be null. After a successful
        /// import the tree is reloaded.
        /// </summary>
        private void OnImport(object sender, EventArgs e)
        {
            ImportExportIoPositionController controller = new ImportExportIoPositionController(this.fSelectedPanel);
            controller.OnAfterImport += this.OnAfterSaveImport;
            controller.ShowImportExportForm();
        }

        private void OnAfterSaveImport()
        {
            this.fIoPositionUC.RefreshData(true);
        }

        /// <summary>
        /// Only IoChannel targets accept drops. The option allows links that would need a change to
        /// the channel's configuration, which OnLinkSources then asks the user to confirm.
        /// </summary>
        private bool OnAcceptSources(ILinked target, List<ILinked> sources, DragInsertPosition dragInsertPosition)
        {
            IoChannel ioChannel = target as IoChannel;
            if (ioChannel == null)
                return false;

            ILinkOption option = new LinkOption(isIoChannelRequiredConfigurationChangeForLinkAllowed: true);
            return AcceptIoSources(ioChannel, sources, option);
        }

        /// <summary>
        /// When the first source is a channel, the sources are treated as channels and replaced by
        /// their module IOs, with unlinked channels dropped. Moving channel to channel is therefore
        /// checked as moving the linked module IOs.
        /// </summary>
        private bool AcceptIoSources(ILinkedOwner target, List<ILinked> sources, ILinkOption linkOption)
        {
            if (sources[0] is IoChannel)
                return BusinessServices.Linker.Accepts(target, sources.OfType<IIoChannel>().Where(ioChannel => ioChannel.ModuleIo != null).Select(ioChannel => (ILinked)ioChannel.ModuleIo).ToList(), linkOption);

            return BusinessServices.Linker.Accepts(target, sources, linkOption);
        }

        /// <summary>
        /// Returns the module IOs that were linked, or an empty list when nothing was done.
        /// AcceptIoSources runs here only for its side effect on the option: it sets
        /// IoChannelRequiredConfigurationChangeForLink, which decides whether the user must
        /// confirm.
        /// </summary>
        private IList<ILinked> OnLinkSources(ILinked target, List<ILinked> sources, DragInsertPosition dragInsertPosition)
        {
            if (target == null || this.fSelectedPanel == null || sources.Count == 0)
                return new List<ILinked>();

            ILinkOption option = new LinkOption(isIoChannelRequiredConfigurationChangeForLinkAllowed: true);
            this.AcceptIoSources(target as ILinkedOwner, sources, option);

            if (option.IoChannelRequiredConfigurationChangeForLink && FormDialog.ShowWarningCancelableDialog(Messages.Warning_ConfirmIoChannelConfigurationCanBeChangeToLinkIo) != DialogResult.OK)
                return new List<ILinked>();

            // An exception goes to the shared handler and the method returns an empty list. The
            // finally block still refreshes the panel IO grid.
            try
            {
                List<IModuleIo> linkedSources;
                IoChannel ioChannel = target as IoChannel;

                if (ioChannel != null)
                {
                    // Channel to channel: the service receives the source channels, and the caller
                    // receives their module IOs.
                    if (sources[0] is IoChannel)
                    {
                        var ioChannels = sources.Cast<IIoChannel>().ToList();
                        linkedSources = ioChannels.Select(x => x.ModuleIo).Where(moduleIo => moduleIo != null).ToList();
                        this.fIoService.DividePanels(ioChannels, this.fSelectedPanel, ioChannel, true);
                    }
                    else
                    {
                        linkedSources = sources.Cast<IModuleIo>().ToList();
                        this.fIoService.DividePanels(linkedSources, this.fSelectedPanel, ioChannel, true);
                    }
                }
                else
                {
                    // A drop on a row that is not a channel passes a null channel to DividePanels.
                    linkedSources = sources.Cast<IModuleIo>().ToList();
                    this.fIoService.DividePanels(linkedSources, this.fSelectedPanel, null, true);
                }

                // Linking is committed only after DividePanels succeeds, so a failure leaves the
                // isolated changes uncommitted.
                BusinessServices.Data.CommitIsolatedChanges(true);
                if (linkedSources != null)
                {
                    return linkedSources.Cast<ILinked>().ToList();
                }
            }
            catch (Exception ex)
            {
                TmExceptionHandler.ManageException(ex);
            }
            finally
            {
                RefreshViewsAfterLinkAndUnlink();
            }

            return new List<ILinked>();
        }

        /// <summary>
        /// Passes the channels to LinkChannelsToPanels and commits and refreshes only when a
        /// non-empty list comes back. Cast throws if an object is not an IIoChannel, and the catch
        /// hands that to the exception handler.
        /// </summary>
        private void DoUnlinkTreeObjects(List<IType> treeObjects)
        {
            try
            {
                IList<ILinked> linksUnlinked = this.fIoService.LinkChannelsToPanels(treeObjects.Cast<IIoChannel>());
                if (linksUnlinked != null && linksUnlinked.Count > 0)
                {
                    BusinessServices.Data.CommitIsolatedChanges(true);
                    RefreshViewsAfterLinkAndUnlink();
                }
            }
            catch (Exception ex)
            {
                TmExceptionHandler.ManageException(ex);
            }
        }

        /// <summary>
        /// Maps the focused row to its IO unit: a channel's unit, a module IO's channel unit (null
        /// when it is not an IoUnit), or the unit itself. Null makes ShowAddressIoItems show a
        /// warning.
        /// </summary>
        private IoUnit GetSelectedIoUnit(object treeObject)
        {
            if (treeObject == null)
                return null;

            switch (treeObject)
            {
                case IoChannel ioChannelBase:
                    return ioChannelBase.IoUnit;
                case IModuleIo moduleIo:
                    return moduleIo.IoChannel.IoUnit as IoUnit;
                case IoUnit ioUnitBase:
                    return ioUnitBase;
                default:
                    return null;
            }
        }

        /// <summary>
        /// A CPU unit offers its stored start address per IO type. Any other unit lists every IO
        /// type from the service, starting at 0. A null unit gives an empty sequence.
        /// </summary>
        private IEnumerable<IoStartAddress> GetStartAddresses(IoUnit ioUnit)
        {
            switch (ioUnit)
            {
                case IoUnitCpu ioUnitCpu:
                    return ioUnitCpu.IoTypeStartAddresses.Select(
                        x => new IoStartAddress(x.IoType.Name, x.IoType.Description, x.StartAddress, x.IoType)
                    );
                case null:
                    return System.Linq.Enumerable.Empty<IoStartAddress>();
                default:
                    return BusinessServices.IoTypeService.GetIoTypes().Select(ioType => new IoStartAddress(ioType.Name, ioType.Description, 0, ioType));
            }
        }

        private List<GridField> GetIoStartAddressDisplayFields()
        {
            var fieldNameName = Messages.Gridheader_Type;
            var fieldDescription = Messages.Gridheader_Description;
            var fieldStartAddress = Messages.Gridheader_IoTypeStartAddress;
            return new List<GridField>
            {
                new GridField(typeof (string), "Name", fieldNameName),
                new GridField(typeof (string), "Description", fieldDescription),
                new GridField(typeof (long), "StartAddress", fieldStartAddress, false)
            };
        }

        /// <summary>
        /// A choice passes validation as long as a format is selected. Start address values are not
        /// checked here.
        /// </summary>
        private bool ValidateIoChannelingData(IoFormat ioFormat)
        {
            return ioFormat != null;
        }

        private void SetAddresses(IoUnit ioUnit, IoFormat ioFormat, List<IoStartAddress> ioStartAddressCollection)
        {
            try
            {
                // Changes go to the unit, and are then committed. Errors are handled here, so the
                // caller still saves afterwards.
                var ioUnitEdit = ioUnit;
                ioUnitEdit.IoFormat = ioFormat;

                var ioAddressMap = new IoAddressMap { IoFormat = ioFormat };
                foreach (var ioStartAddress in ioStartAddressCollection)
                {
                    ioUnitEdit.SetStartAddressByIoType(ioStartAddress.IoType, ioStartAddress.StartAddress);
                    // Each start address is recorded in the map as the last address for its type,
                    // with 0 as the third argument. AssignAddresses then uses the map to number
                    // the unit's channels. The cast to the concrete IoType throws for any other
                    // implementation.
                    ioAddressMap.SetLast((IoType)ioStartAddress.IoType, ioStartAddress.StartAddress, 0);
                }
                ioUnitEdit.AssignAddresses(ioAddressMap);

                BusinessServices.Data.CommitIsolatedChanges(true);
            }
            catch (Exception ex)
            {
                TmExceptionHandler.ManageException(ex);
            }
        }

        #region DoBeforeShowingTreeEditor

        /// <summary>
        /// Decides per column whether a tree cell can be edited. Address, terminal and the ten
        /// additional values are editable only on channels. Coding is editable only on
        /// IoModuleLibrary rows. Lock and IoSymbolic need a channel with a module IO. IoType and
        /// IoSignalType need a channel in the matching preference state. Columns not listed keep
        /// whatever ReadOnly value they arrive with.
        /// </summary>
        private void DoBeforeShowingTreeEditor(object sender, BeforeShowingTreeEditorEventArgs e)
        {
            if (sender == null)
                return;

            var isIoChannel = e.NodeData is IIoChannel;
            switch (e.Column.FieldName)
            {
                case "IoAddress":
                case "IoTerminal":
                case "IoAdditionalValue01":
                case "IoAdditionalValue02":
                case "IoAdditionalValue03":
                case "IoAdditionalValue04":
                case "IoAdditionalValue05":
                case "IoAdditionalValue06":
                case "IoAdditionalValue07":
                case "IoAdditionalValue08":
                case "IoAdditionalValue09":
                case "IoAdditionalValue10":
                    e.ReadOnly = !isIoChannel;
                    break;
                case "Coding":
                    e.ReadOnly = !(e.NodeData is IoModuleLibrary);
                    break;
                case "Lock":
                    var ioChannel = e.NodeData as IIoChannel;
                    e.ReadOnly = !isIoChannel || ioChannel?.ModuleIo == null;
                    break;
                case "IoType":
                    e.ReadOnly = !(isIoChannel && ((IIoChannel)e.NodeData).IsPreference());
                    break;
                case "IoSignalType":
                    e.ReadOnly = !(isIoChannel && ((IIoChannel)e.NodeData).IsSignalTypePreference());
                    break;
                case "IoSymbolic":
                    var ioSymbolicChannel = e.NodeData as IIoChannel;
                    e.ReadOnly = !isIoChannel || ioSymbolicChannel?.ModuleIo == null;
                    break;
                // A text item is editable only when the channel's module IO has a symbolic. The
                // open lookup's data source is then replaced with that symbolic's text items, so
                // the choices follow the current symbolic and not the shared editor's list.
                case "IoTextItem":
                    var ioChannelIoText = e.NodeData as IIoChannel;
                    var ioSymbolic = ioChannelIoText?.ModuleIo?.IoSymbolic;
                    if (ioSymbolic != null)
                    {
                        e.ReadOnly = false;

                        var treeList = sender as TreeList;
                        if (treeList?.ActiveEditor is LookUpEdit repositoryItemLookUpEdit)
                        {
                            repositoryItemLookUpEdit.Properties.DataSource = ioSymbolic.IoTextItems;                            
                        }
                    }
                    else
                    {
                        e.ReadOnly = true;
                    }                     
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Chooses the editor for each cell. Channels get typed or cached editors. Other rows get
        /// the plain text editor in the IO columns, so they show plain text.
        /// StartsWith("IoAdditionalValue0") covers 01 to 09, and 10 is matched separately.
        /// </summary>
        private void HandleNodeCellEdit(object entity, GetCustomNodeCellEditEventArgs e)
        {
            if (entity == null)
                return;

            if (entity is IIoChannel ioChannel)
            {
                // Lock is handled before the switch, so every channel uses the shared boolean
                // editor whatever its state.
                if (e.Column.FieldName == "Lock")
                {
                    e.RepositoryItem = this.fBoolRepositoryItem;
                    return;
                }

                switch (e.Column.FieldName)
                {
                    case "IoType":
                        // Example: channel Oid 42 is cached with preference true. Once it is no
                        // longer a preference channel, the flags differ, and a new editor built
                        // for the new state replaces the entry.
                        if (this.fCachedIoTypeRepositoryItems.ContainsKey(ioChannel.Oid))
                        {
                            var ioTypeRepositoryItem = this.fCachedIoTypeRepositoryItems[ioChannel.Oid];
                            if (ioTypeRepositoryItem.Item2 == ioChannel.IsPreference())
                            {
                                e.RepositoryItem = ioTypeRepositoryItem.Item1;
                            }
                            else
                            {
                                e.RepositoryItem = this.GetRepositoryItemForIoType(ioChannel);
                                this.fCachedIoTypeRepositoryItems[ioChannel.Oid] = new Tuple<RepositoryItem, bool>(e.RepositoryItem, ioChannel.IsPreference());
                            }
                        }
                        else
                        {
                            e.RepositoryItem = this.GetRepositoryItemForIoType(ioChannel);
                            this.fCachedIoTypeRepositoryItems.Add(ioChannel.Oid, new Tuple<RepositoryItem, bool>(e.RepositoryItem, ioChannel.IsPreference()));
                        }

                        break;
                    case "IoSignalType":
                        // Read-only depends on IsSignalTypePreference, and the choices depend on
                        // the selected IO type. A change in either rebuilds the cached editor.
                        bool readOnly = !ioChannel.IsSignalTypePreference();
                        IIoType ioType = ioChannel.SelectedIoType;

                        if (this.fCachedIoSignalTypeRepositoryItems.ContainsKey(ioChannel.Oid))
                        {
                            var ioSignalTypeRepositoryItem = this.fCachedIoSignalTypeRepositoryItems[ioChannel.Oid];
                            if (ioSignalTypeRepositoryItem.IsCorrectState(readOnly, ioType))
                            {
                                e.RepositoryItem = ioSignalTypeRepositoryItem.RepositoryItem;
                            }
                            else
                            {
                                e.RepositoryItem = this.GetRepositoryItemForIoSignalType(ioChannel);
                                ioSignalTypeRepositoryItem = new IoSignalTypRepositoryItem(readOnly, ioType, e.RepositoryItem);
                                this.fCachedIoSignalTypeRepositoryItems[ioChannel.Oid] = ioSignalTypeRepositoryItem;
                            }
                        }
                        else
                        {
                            e.RepositoryItem = this.GetRepositoryItemForIoSignalType(ioChannel);
                            this.fCachedIoSignalTypeRepositoryItems.Add(ioChannel.Oid, new IoSignalTypRepositoryItem(readOnly, ioType, e.RepositoryItem));
                        }

                        break;
                    case "IoSymbolic":
                        if (ioChannel.ModuleIo == null)
                        {
                            e.RepositoryItem = this.fTextRepositoryItem;                            
                        }
                        else
                        {
                            if (this.fCachedRepositoryItemIoSymbolic == null)
                            {
                                // The lookup list is the service's symbolic IOs plus the current
                                // channel's symbolic. It is built once, for whichever linked
                                // channel first needs it.
                                var ioSymbolicCollection = this.fIoService.GetSymbolicIos().ToList();
                                ioSymbolicCollection.Add(ioChannel.ModuleIo.IoSymbolic);
                                var displayFields = this.fModuleIoDisplayFieldsBuilder.GetIoSymbolicGridField(ioSymbolicCollection);
                                this.fCachedRepositoryItemIoSymbolic = this.fIoPositionUC.TreeController.GetRepositoryItemFromGridFieldDisplayFieldType(displayFields);
                            }

                            e.RepositoryItem = this.fCachedRepositoryItemIoSymbolic;
                            // Runs on every request and removes disabled symbolics from the shared
                            // list in place, keeping only this channel's current one.
                            this.RemoveDisabledIOSymbolic(e.RepositoryItem as RepositoryItemGridLookUpEdit, ioChannel.ModuleIo.IoSymbolic);
                        }
                        break;
                    case "IoTextItem":
                        if(ioChannel.ModuleIo == null)
                        {
                            e.RepositoryItem = this.fTextRepositoryItem;
                            break;
                        }

                        // The text editor is rebuilt on every request, because its items depend on
                        // the channel's current symbolic.
                        bool isSymbolicNull = ioChannel.ModuleIo.IoSymbolic == null;

                        IEnumerable<IIoTextItem> ioTextItemCollection = null;
                        if (!isSymbolicNull)
                            ioTextItemCollection = ioChannel.ModuleIo.IoSymbolic.IoTextItems;

                        var displayFieldsIoText = this.fModuleIoDisplayFieldsBuilder.GetIoTextGridField(isSymbolicNull, ioTextItemCollection);
                        e.RepositoryItem = this.fIoPositionUC.TreeController.GetRepositoryItemFromGridFieldDisplayFieldType(displayFieldsIoText);
                        break;
                }
            }
            else
            {
                if (e.Column.FieldName == "Lock")
                    e.RepositoryItem = this.fTextRepositoryItem;
                else if (e.Column.FieldName == "IoType"
                        || e.Column.FieldName == "IoSignalType"
                        || e.Column.FieldName == "IoAddress"
                        || e.Column.FieldName == "IoTerminal"
                        || e.Column.FieldName == "IoSymbolic"
                        || e.Column.FieldName == "IoTextItem"
                        || e.Column.FieldName.StartsWith("IoAdditionalValue0")
                        || e.Column.FieldName == "IoAdditionalValue10")
                    e.RepositoryItem = this.fTextRepositoryItem;
            }
        }

        /// <summary>
        /// Acts only when the data source is a List&lt;IIoSymbolic&gt;. Keeping the current
        /// symbolic even when disabled lets the cell still show its value.
        /// </summary>
        private void RemoveDisabledIOSymbolic(RepositoryItemGridLookUpEdit gridLookUpEdit, IIoSymbolic currentIOSymbolic)
        {
            if (!(gridLookUpEdit?.DataSource is List<IIoSymbolic> dataSource))
                return;

            dataSource.RemoveAll(ioSymbolic => !ioSymbolic.Enabled && ioSymbolic != currentIOSymbolic);
        }

        /// <summary>
        /// Type and signal type cells are drawn in italics while the channel has no selected value.
        /// The text then comes from the Required fallbacks in HandleCustomDisplayText. A new Font
        /// is created on each draw.
        /// </summary>
        private void HandleCustomDrawCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            var ioChannel = e.Node.TreeList.GetDataRecordByNode(e.Node) as IIoChannel;
            if (ioChannel == null)
                return;

            switch (e.Column.FieldName)
            {
                case "IoType":
                    e.Appearance.Font = ioChannel.SelectedIoType == null
                        ? new Font(e.Appearance.Font, FontStyle.Italic)
                        : new Font(e.Appearance.Font, FontStyle.Regular);
                    break;
                case "IoSignalType":
                    e.Appearance.Font = ioChannel.SelectedIoSignalType == null
                        ? new Font(e.Appearance.Font, FontStyle.Italic)
                        : new Font(e.Appearance.Font, FontStyle.Regular);
                    break;
            }
        }

        /// <summary>
        /// The item is named after its column, because HandleCustomDisplayText switches on the
        /// repository item's Name. The cast throws if the tree controller returns an item that is
        /// not a ButtonEdit.
        /// </summary>
        private RepositoryItem GetRepositoryItemForIoType(IIoChannel ioChannel)
        {
            var gridField = new GridField(typeof(string), "IoType", Messages.Gridheader_IoType, true, ColumnSortOrder.None, GridFieldDisplayFieldType.ComboBox);
            var repositoryItem = (RepositoryItemButtonEdit)this.fIoPositionUC.TreeController.GetRepositoryItemFromGridFieldDisplayFieldType(gridField);
            repositoryItem.Name = "IoType";
            return this.SetIoRepositoryItem(repositoryItem, ioChannel);
        }

        private RepositoryItem GetRepositoryItemForIoSignalType(IIoChannel ioChannel)
        {
            var gridField = new GridField(typeof(string), "IoSignalType", Messages.Gridheader_IoSignalType, true, ColumnSortOrder.None, GridFieldDisplayFieldType.ComboBox);
            var repositoryItem = (RepositoryItemButtonEdit)this.fIoPositionUC.TreeController.GetRepositoryItemFromGridFieldDisplayFieldType(gridField);
            repositoryItem.Name = "IoSignalType";
            return this.SetIoRepositoryItem(repositoryItem, ioChannel);
        }

        /// <summary>
        /// The Tag holds the channel, which the display text falls back to when the value is null.
        /// Hiding the text editor means the value can be changed only through the buttons or the
        /// list.
        /// </summary>
        private RepositoryItem SetIoRepositoryItem(RepositoryItemButtonEdit repositoryItem, IIoChannel ioChannel)
        {
            repositoryItem.Tag = ioChannel;
            repositoryItem.CustomDisplayText += this.HandleCustomDisplayText;
            repositoryItem.ButtonClick += this.RepositoryItemButtonClick;
            repositoryItem.TextEditStyle = TextEditStyles.HideTextEditor;
            return repositoryItem;
        }

        /// <summary>
        /// The Close button opens the IO type selection dialog for the selected channels. The Right
        /// button clears the editor's value, and clearing triggers the delete confirmation in
        /// IoPositionUC_OnBeforeTreeSetCellValue.
        /// </summary>
        private void RepositoryItemButtonClick(object sender, ButtonPressedEventArgs e)
        {
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Close:
                    this.SetIoTypeAndIoSignalType();
                    break;
                case ButtonPredefines.Right:
                    if (sender is ButtonEdit buttonEdit)
                        buttonEdit.EditValue = null;
                    break;
            }
        }

        #region OnShowToolTipPopUp

        /// <summary>
        /// Tooltips for the type and signal type editors are built by the properties controller.
        /// </summary>
        private void OnShowToolTipPopUp(object sender, ComponentEditorToolTipEventArgs e)
        {
            this.fModuleIoPropertiesController.ShowToolTipIoTypeAndSignalType(e);
        }

        #endregion

        /// <summary>
        /// The sender is either a repository item or an open ButtonEdit, whose Properties carry the
        /// Name and Tag; any other sender throws on the cast. Columns with other names keep their
        /// display text.
        /// </summary>
        private void HandleCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            var repositoryItem = sender as RepositoryItem ?? ((ButtonEdit)sender).Properties;
            switch (repositoryItem.Name)
            {
                case "IoType":
                    switch (e.Value)
                    {
                        case IIoType ioType:
                            e.DisplayText = ioType.Name;
                            return;
                        // A channel value, or a null value on an item tagged with a channel, shows
                        // the channel's Required text instead of a type name.
                        case IoChannel ioChannel:
                            e.DisplayText = ioChannel.Required();
                            return;
                        case null:
                            {
                                if (repositoryItem.Tag is IoChannel tagChannel)
                                {
                                    e.DisplayText = tagChannel.Required();
                                }
                                break;
                            }
                    }
                    break;
                case "IoSignalType":
                    switch (e.Value)
                    {
                        case IIoSignalType ioSignalType:
                            e.DisplayText = ioSignalType.Name;
                            break;
                        // A configuration shows the name of its signal type. Any other value,
                        // including null, falls back to the tagged channel's RequiredSignalType.
                        case IoChannelConfiguration configuration:
                            e.DisplayText = configuration.IoSignalType.Name;
                            break;
                        default:
                            if (repositoryItem.Tag is IoChannel ioChannel)
                                e.DisplayText = ioChannel.RequiredSignalType();
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Selected channels, or the channels of selected module IOs, are checked only if they are
        /// linked. The Linker's FailMessage is recorded for each refusal. If none are linked, the
        /// unlink is cancelled silently. If all are refused, the first message is shown and the
        /// unlink is cancelled. Otherwise only the permitted channels go on. Example: three linked
        /// channels with one refused leaves two.
        /// </summary>
        private void DoCheckUnlinkPermitted(object sender, CheckUnlinkPermittedEventArgs e)
        {
            List<Tuple<IIoChannel, string>> unlinker = new List<Tuple<IIoChannel, string>>();
            foreach (var item in e.Items)
            {
                IIoChannel ioChannel = null;
                switch (item)
                {
                    case IIoChannel ioChannelItem:
                        ioChannel = ioChannelItem;
                        break;
                    case IModuleIo moduleIo:
                        ioChannel = moduleIo.IoChannel;
                        break;
                }

                if (ioChannel?.ModuleIo != null)
                {
                    unlinker.Add(!BusinessServices.Linker.CheckUnLinkPermitted(ioChannel, ioChannel.ModuleIo) ? new Tuple<IIoChannel, string>(ioChannel, BusinessServices.Linker.FailMessage) : new Tuple<IIoChannel, string>(ioChannel, null));
                }
            }

            if (!unlinker.Any())
            {
                e.Cancel = true;
            }
            else if (unlinker.All(x => x.Item2.IsNotEmpty()))
            {
                e.Message = unlinker[0].Item2;
                e.Cancel = true;
            }
            else
            {
                e.SetItemList(unlinker.Where(x => x.Item2.IsNullOrEmpty()).Select(x => x.Item1).Cast<IType>().ToList());
            }
        }

        /// <summary>
        /// The panel grid is a ProjectPanelIoViewUC built with the last used divide sort key. Its
        /// focus change loads the panel, and its menu events divide, remove or assign spare IO
        /// across panels.
        /// </summary>
        private void CreateProjectPanelView()
        {
            if (this.fProjectPanelViewUC != null)
                return;

            var divideKey = this.LastSelectedDivideSorting.IsNullOrEmpty() ? Messages.DivideIoByDefaultSorting : this.LastSelectedDivideSorting;
            var viewUserControl = new ProjectPanelIoViewUC(GuiView.IoPosition, DragDropMode.FromSourceAndFilter, divideKey, false);
            this.SetTags(viewUserControl, Position.Right);
            this.SetDelegates(viewUserControl);
            viewUserControl.Caption = Messages.Caption_ProjectPanels;
            viewUserControl.MultiSelectMode = true;
            viewUserControl.FocusedRowChanged += DoPanelRowChanged;
            viewUserControl.OnDivideUnassignedIo += DivideUnassignedProjectIoToPanels;
            viewUserControl.OnRemoveAssignedIo += RemoveAssignedIoFromPanels;
            viewUserControl.OnDivideSpareIoToPanels += this.DoOnDivideSpareIoToPanels;

            this.fProjectPanelViewUC = viewUserControl;
        }

        /// <summary>
        /// Panels are sorted by name ascending.
        /// </summary>
        private List<GridField> GetDisplayFieldsProjectPanels()
        {
            var fieldName = Messages.Gridheader_PanelName;
            var fieldDescription = Messages.Gridheader_PanelDescription;
            return new List<GridField>
                   {
                       new GridField(typeof(string), "Name", fieldName, true, ColumnSortOrder.Ascending),
                       new GridField(typeof(string), "Description", fieldDescription)
                   };
        }

        /// <summary>
        /// A null row or the current panel is ignored, so refocusing the same row causes no reload.
        /// The cast throws for any row that is not a Panel.
        /// </summary>
        private void DoPanelRowChanged(GridView sender, IFentavexBase fentavexObject)
        {
            if (fentavexObject == null || this.fSelectedPanel == fentavexObject)
                return;

            this.fSelectedPanel = (Panel)fentavexObject;
            this.RefreshIoPositions(this.fSelectedPanel);
            this.RefreshProjectIo(this.fSelectedPanel);

            this.SaveActivePanelFromUserSettings(this.fSelectedPanel);
        }

        /// <summary>
        /// The panel IO grid allows drags only from its filter mode. Its divide event works on the
        /// selected panel, and it asks the controller for its default sorting.
        /// </summary>
        private void CreateProjectPanelIoView()
        {
            if (this.fProjectPanelIoViewUC != null)
                return;

            var viewUserControl = new ProjectPanelIoViewUC(GuiView.IoPosition, DragDropMode.FromFilter, Messages.DivideIoByCurrentSorting, true);
            this.SetTags(viewUserControl, Position.Right);
            this.SetDelegates(viewUserControl);
            viewUserControl.MultiSelectMode = true;
            viewUserControl.Caption = Messages.Caption_ProjectPanelIo;
            viewUserControl.OnDivideUnassignedIo += this.DivideUnassignedProjectIo;
            viewUserControl.OnGetDefaultSorting += DoGetDefaultSorting;

            this.fProjectPanelIoViewUC = viewUserControl;
        }

        /// <summary>
        /// Column field names are property paths taken from expressions, for example the product's
        /// structure id. The two full-path columns start hidden.
        /// </summary>
        private List<GridField> GetDisplayFieldsProjectPanelIo()
        {
            string stuctureId = Messages.Gridheader_StructureId;
            string tagId = Messages.Gridheader_TagId;
            string productId = Messages.Gridheader_ProductId;
            string symbolic = Messages.GridheaderSymbolic;
            string iotext = Messages.GridheaderText;
            string iotype = Messages.Gridheader_IoType;
            string iosignaltype = Messages.Gridheader_IoSignalType;
            string priority = Messages.Gridheader_IoSymbolicPriority;
            string tagCodeDescr = Messages.Gridheader_TagCodeDescription;
            string tagCodeDescrExt = Messages.Gridheader_TagCodeDescriptionExtra;
            string tagFullCodeDescr = Messages.Gridheader_FullTagCodeDescriptionAsPath;
            string productName = Messages.Gridheader_ProductName;
            string productNameExt = Messages.Gridheader_ProductNameExtra;
            string productFullName = Messages.Gridheader_ProductFullNameAsPath;
            string moduleName = Messages.Gridheader_IoModuleName;
            string ioFunction = Messages.Gridheader_IoModuleFunction;

            var returnList = new List<GridField>();

            returnList.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.Product.ProductStructureBase.StructureId), stuctureId));
            returnList.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.Product.ProductStructureBase.Tag.Id), tagId));
            returnList.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.Product.Id), productId));
            returnList.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.IoSymbolic.Name), symbolic));
            returnList.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.IoTextItem.LanguageValue), iotext));
            returnList.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.IoType.Name), iotype));
            returnList.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.IoSignalType.Name), iosignaltype));
            returnList.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.Name), moduleName));
            returnList.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.Function), ioFunction));
            returnList.Add(new GridField(typeof(int), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.IoSymbolic.Priority), priority));
            returnList.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.Product.Name), productName));
            returnList.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.Product.ProductStructureBase.ProductNameExtra), productNameExt));
            returnList.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.Product.ProductStructureBase.ProductFullNameAsPath), productFullName) { Visible = false });
            returnList.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.Product.ProductStructureBase.Tag.CodeDescription), tagCodeDescr));
            returnList.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.Product.ProductStructureBase.Tag.CodeDescriptionExtra), tagCodeDescrExt));
            returnList.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.Product.ProductStructureBase.Tag.FullCodeDescriptionAsPath), tagFullCodeDescr) { Visible = false });

            return returnList;
        }

        /// <summary>
        /// Loads the panel's module IOs in configuration channel order, with the filter applied,
        /// and does not restore a row selection. fSelectedPanel may be null here.
        /// </summary>
        private void RefreshProjectIo(IPanel panel)
        {
            var linkedElements = this.fIoService.GetPanelModuleIos(panel).OrderByConfigurationChannelNumberWithFilter();
            this.fProjectPanelIoViewUC.GridController.Reload(linkedElements, new GridLayoutOptions { SelectedRows = false });
        }

        /// <summary>
        /// An empty selection throws a FunctionalException with the message shown to the user. The
        /// question is picked from four texts. Example: onlySelected true and removeOnlySpareIo
        /// false gives Question_RemoveIoFromSelectedPanels.
        /// </summary>
        private bool RemoveAssignedIoFromPanels(bool onlySelected, IList<IFentavexBase> selectedObjects, bool removeOnlySpareIo)
        {
            if (!selectedObjects.Any())
            {
                throw new FunctionalException(Messages.Error_NoPanelsToRemoveFrom);
            }

            string message = removeOnlySpareIo ? 
                Messages.Question_RemoveSpareIoFromAllPanels : Messages.Question_RemoveIoFromAllPanels;

            if (onlySelected)
            {
                message = removeOnlySpareIo ? Messages.Question_RemoveSpareIoFromSelectedPanels : 
                    Messages.Question_RemoveIoFromSelectedPanels;
            }

            return this.RemoveAssignedIoFromPanels(selectedObjects.Cast<Panel>().ToList(), message,
                removeOnlySpareIo);
        }

        /// <summary>
        /// Returns false only when the user cancels. The finally block ends the tree update and
        /// closes the progress form, even when the service throws. The refresh then runs only after
        /// a successful removal.
        /// </summary>
        private bool RemoveAssignedIoFromPanels(IList<Panel> selectedPanels, string message, bool removeOnlySpareIo)
        {
            if (FormDialog.ShowWarningCancelableDialog(message) == DialogResult.Cancel)
                return false;

            try
            {
                DialogProgress.ShowFormWithCancel(WaitAction.AssignSpareIoToProject, CancelButtonClickedDivideSpareIo);
                this.fIoPositionUC.BeginUpdate();
                this.fIoService.LinkChannelsToPanels(selectedPanels, removeOnlySpareIo);
            }
            finally
            {
                this.fIoPositionUC.EndUpdate();
                DialogProgress.CloseForm();
            }

            this.RefreshViewsAfterLinkAndUnlink();
            this.fIoPositionUC.RefreshData(true);
            return true;
        }

        /// <summary>
        /// With default sorting, null is passed on and the service's own order is used. Otherwise,
        /// the current sort columns of the panel IO grid decide the order in which IO is divided.
        /// </summary>
        private bool DivideUnassignedProjectIoToPanels(bool onlySelected, IList<IFentavexBase> selectedObjects, bool isDefaultSorting)
        {
            if (!selectedObjects.Any())
            {
                throw new FunctionalException(Messages.Error_NoPanelsToDivideTo);
            }

            var message = onlySelected ? Messages.Question_DivideIoToSelectedPanels : Messages.Question_DivideIoToAllPanels;
            GridColumnSortInfoCollection sortingCollection = isDefaultSorting ? null : this.fProjectPanelIoViewUC.GridView.SortInfo;
            return this.ArrangeIo(selectedObjects, message, sortingCollection);
        }

        /// <summary>
        /// Divides the selected module IOs of the panel IO grid into the selected panel. No sorting
        /// is passed.
        /// </summary>
        private bool DivideUnassignedProjectIo(bool onlySelected, IList<IFentavexBase> selectedObjects, bool isDefaultSorting)
        {
            if (!selectedObjects.Any())
            {
                throw new FunctionalException(Messages.Error_NoModuleIos);
            }

            var message = onlySelected ? Messages.Question_DivideSelectionUnAssignedIO : Messages.Question_DivideAllUnAssignedIO;
            return this.ArrangeIo(selectedObjects, message, null);
        }

        /// <summary>
        /// The first item's type picks the path: panels go through DividePanels with sorting and
        /// return a DivideResult, module IOs go into fSelectedPanel, and anything else throws a
        /// TechnicalException. The result dialog opens in finally, after the progress form has
        /// closed.
        /// </summary>
        private bool ArrangeIo(IList<IFentavexBase> selectedObjects, string message, GridColumnSortInfoCollection sorting)
        {
            if (FormDialog.ShowWarningCancelableDialog(message) == DialogResult.Cancel)
                return false;

            DivideResult divideResult = null;
            
            try
            {
                DialogProgress.ShowFormWithCancel(WaitAction.DividingIo, this.CancelButtonClickedDivideIo);
                this.fIoPositionUC.BeginUpdate();

                if (selectedObjects.First() is Panel)
                {
                    divideResult = this.fIoService.DividePanels(selectedObjects.Cast<Panel>().ToList(), GetSortingFromSortingCollection(sorting));
                }
                else if (selectedObjects.First() is InstanceModuleIo)
                {
                    // Returning here still runs the finally block, so the progress form closes,
                    // but no refresh follows.
                    if (this.fSelectedPanel == null)
                        return false;

                    this.fIoService.DividePanels(selectedObjects.Cast<IModuleIo>(), this.fSelectedPanel, null);
                }
                else
                {
                    throw new TechnicalException("Unknown type");
                }
            }
            finally
            {
                this.fIoPositionUC.EndUpdate();
                DialogProgress.CloseForm();
                if (divideResult != null)
                {
                    DivideResultsForm divideResultsForm = new DivideResultsForm(divideResult);
                    divideResultsForm.ShowDialog();
                }
            }

            this.RefreshViewsAfterLinkAndUnlink();
            this.fIoPositionUC.RefreshData(true);
            return true;
        }

        /// <summary>
        /// Turns the grid's sort info into field and direction pairs. Example: Name ascending, then
        /// Function descending, gives [("Name", Ascending), ("Function", Descending)]. Null gives
        /// an empty list.
        /// </summary>
        private List<ValueTuple<string, OrderByDirection>> GetSortingFromSortingCollection(GridColumnSortInfoCollection sortInfoCollection)
        {
            if (sortInfoCollection != null)
            {
                return sortInfoCollection.Select(x => (x.Column.FieldName, this.GetOrderByDirection(x.SortOrder))).ToList();
            }

            return new List<(string, OrderByDirection)>();
        }

        /// <summary>
        /// Only Ascending maps to Ascending, and every other sort order maps to Descending.
        /// </summary>
        private OrderByDirection GetOrderByDirection(ColumnSortOrder columnSortOrder)
        {
            return columnSortOrder == ColumnSortOrder.Ascending ? OrderByDirection.Ascending : OrderByDirection.Descending;
        }

        /// <summary>
        /// The tree's display fields have sorting disabled and start with no data. Rows arrive
        /// through RefreshIoPositions when a panel is focused.
        /// </summary>
        private void CreateIoPositionUC()
        {
            if (this.fIoPositionUC != null)
                return;

            IoPositionUC viewUserControl = new IoPositionUC();
            this.SetTags(viewUserControl, Position.Left);
            var displayFields = this.fModuleIoDisplayFieldsBuilder.GetDisplayFieldsIoPositions();
            displayFields.DisableSorting();

            viewUserControl.Configure(null, displayFields, this.GetImages());

            this.fIoPositionUC = viewUserControl;
        }

        /// <summary>
        /// The spare grid's assign events share their handlers with the tree's divide spare
        /// commands, so both entry points run the same flow.
        /// </summary>
        private void CreateSpareIoView()
        {
            if (this.fSpareIoUCViewUC != null)
                return;

            var viewUserControl = new SpareIoViewUC(GuiView.IoPosition, DragDropMode.FromFilter, Position.Right);
            this.SetTags(viewUserControl, Position.Right);
            this.SetDelegates(viewUserControl);
            viewUserControl.MultiSelectMode = true;
            viewUserControl.Caption = Messages.Caption_SpareIo_Overview;
            viewUserControl.OnAssignSpareIoToAll += this.DivideAllSpareIo;
            viewUserControl.OnAssignSpareIoToSelection += this.DivideSelectionSpareIo;

            this.fSpareIoUCViewUC = viewUserControl;
        }

        private List<GridField> GetDisplayFieldsSpareIo()
        {
            List<GridField> returnList = new List<GridField>();
            returnList.Add(new GridField(typeof(string), "Name", Messages.Gridheader_IoModule, true));
            returnList.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.IoSymbolic.Name), Messages.GridheaderSymbolic, true));
            returnList.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.IoTextItem.LanguageValue), Messages.GridheaderText, true));
            returnList.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.IoType.Name), Messages.Gridheader_Type, true));
            returnList.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.IoSignalType.Name), Messages.Gridheader_SignalType, true));
            returnList.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.Product.Id), Messages.Gridheader_ProductId, true));
            return returnList;
        }

        private void DivideSelectionSpareIo(object sender, EventArgs e)
        {
            this.DivideSpareIo(true);
        }

        private void DivideAllSpareIo(object sender, EventArgs e)
        {
            this.DivideSpareIo(false);
        }

        /// <summary>
        /// Applies the preference configuration to the selected channels and commits all data. The
        /// tree is not reloaded here.
        /// </summary>
        private void SetIoTypeAndIoSignalTypeToPreference(object sender, EventArgs e)
        {
            var selectedChannels = this.fIoPositionUC.GetSelectedItems<IoChannel>();
            this.fModuleIoController.SetFromPreferenceToConfiguration(selectedChannels);
            BusinessServices.Data.CommitAll();
        }

        private void SetIoTypeAndIoSignalTypeToAllAllowed(object sender, EventArgs e)
        {
            var selectedChannels = this.fIoPositionUC.GetSelectedItems<IoChannel>();
            this.fModuleIoController.SetIoChannelToAllAllowed(selectedChannels);
            BusinessServices.Data.CommitAll();
        }

        /// <summary>
        /// CheckIoChannel returns an error message when the selection cannot be configured.
        /// Otherwise the dialog lists the configurations of the first selected channel, with a
        /// check mark on preference rows, and OK applies the chosen one to all selected channels.
        /// </summary>
        private void SetIoTypeAndIoSignalType()
        {
            var selectedChannels = this.fIoPositionUC.GetSelectedItems<IIoChannel>();
            var message = this.fModuleIoController.CheckIoChannel(selectedChannels);
            if (message.IsNullOrEmpty())
            {
                using (var form = new BaseOKCancelForm(TmForms.SelectIoTypeAndSignalTypeForm))
                {
                    form.Caption = Messages.Caption_AddAndConfigureIoChannels;
                    form.OkButtonPressed += this.SetIoTypeAndIoSignalType_OkButtonPressed;
                    var ioTypeConfigurationGridUC = new BaseGridUC(GuiView.CurrentProject);
                    var gridFields = new List<GridField>
                                     {
                                         new GridField(typeof (string), PropertyNameHelper<IIoChannelConfiguration>.GetPropertyName(x => x.IoType.Name), Messages.Gridheader_IoType, true, ColumnSortOrder.Ascending),
                                         new GridField(typeof (string), PropertyNameHelper<IIoChannelConfiguration>.GetPropertyName(x => x.IoSignalType.Name), Messages.Gridheader_IoSignalType, true, ColumnSortOrder.Ascending),                         
                                         new GridField(typeof(UnboundColumnType), UnboundIsPreference, Messages.Gridheader_IOPreferenceChannel, true, ColumnSortOrder.None, GridFieldDisplayFieldType.Image, true)
                                     };
                    ioTypeConfigurationGridUC.MultiSelectMode = false;
                    ioTypeConfigurationGridUC.GridController.DoCustomUnboundColumnData += ManageCustomUnboundColumnData;
                    ioTypeConfigurationGridUC.GridController.Configure(this.fModuleIoController.GetConfiguration(selectedChannels[0]), gridFields);
                    form.AddUserControl(ioTypeConfigurationGridUC);

                    form.ShowDialog();
                }
            }
            else
            {
                FormDialog.ShowErrorDialog(message);
            }
        }

        /// <summary>
        /// Only get requests for the preference column are answered. A preference row gets the
        /// check mark bitmap, and other rows keep no value, so their cell stays empty.
        /// </summary>
        private void ManageCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column.FieldName != UnboundIsPreference)
                return;

            if (!e.IsGetData)
                return;

            var configuration = e.Row as IoChannelConfiguration;
            if (configuration.IsPreference)
                e.Value = GuiSupport.GetSelectSignBitmap();
        }

        /// <summary>
        /// The grid is the first control in the form's content panel, and the first selected record
        /// is the chosen configuration. It is applied to the selected tree items that are concrete
        /// IoChannel objects.
        /// </summary>
        private void SetIoTypeAndIoSignalType_OkButtonPressed(object sender, EventArgs e)
        {
            var form = sender as BaseOKCancelForm;
            var gridUc = (form.ContentPanel.Controls[0] as BaseGridUC);
            var selectedConfiguration = gridUc.GetSelectedRecords()[0] as IoChannelConfiguration;

            this.fModuleIoController.SetToPreference(new List<IoChannel>(this.fIoPositionUC.GetSelectedItems<IoChannel>()), selectedConfiguration);
        }

        /// <summary>
        /// Gathers the spare IOs of every given panel, then removes duplicates and spares with no
        /// candidate module IO. If nothing is left, a FunctionalException is thrown. Cancelling
        /// progress here stops the spare service.
        /// </summary>
        private void DoOnDivideSpareIoToPanels(List<Panel> panels)
        {
            var collection = new List<IProjectSpareIo>();

            panels.ForEach(panel => collection.AddRange(this.fIoSpareService.GetSpareIos(panel).ToList()));

            var spareIoCollection = this.RemoveDuplicatesOrWithoutModuleIo(collection);

            if (!spareIoCollection.Any())
                throw new FunctionalException(Messages.Error_NoSpareIo);

            this.CreateSelectSpareIoForm(spareIoCollection, false, panels, CancelButtonClickedDivideSpareIo);
        }

        /// <summary>
        /// Works on the tree selection or on the whole selected panel. The panel list holds
        /// fSelectedPanel even when it is null, and no cancel handler is passed.
        /// </summary>
        private void DivideSpareIo(bool selection)
        {
            var projectSpareIo = this.GetProjectSpareIoCollection(selection).ToList();
            var spareIoCollection = this.RemoveDuplicatesOrWithoutModuleIo(projectSpareIo);

            if (!spareIoCollection.Any())
                throw new FunctionalException(Messages.Error_NoSpareIo);

            this.CreateSelectSpareIoForm(spareIoCollection, selection, new List<Panel> { fSelectedPanel }, null);
        }

        private IEnumerable<IProjectSpareIo> GetProjectSpareIoCollection(bool useSelection)
        {
            if (useSelection)
            {
                var ioPositions = this.fIoPositionUC.GetSelectedItems<IFentavexBase>();
                return this.fIoSpareService.GetSpareIos(ioPositions, this.fSelectedPanel);
            }

            return this.fIoSpareService.GetSpareIos(this.fSelectedPanel);
        }

        /// <summary>
        /// OK runs the division and keeps the form open when it returns false, which happens only
        /// when the user cancels the confirmation. After the form closes, isolated changes are
        /// committed in every case.
        /// </summary>
        private void CreateSelectSpareIoForm(List<IProjectSpareIo> spareIoCollection, bool selection, List<Panel> panels, EventHandler cancelEventHandler)
        {
            using (var loForm = new SelectSpareIoForm(spareIoCollection))
            {
                loForm.OnSelectItem += this.SelectSpareIO_Product;
                loForm.OnDeleteItem += DeleteSpareIO_UtilityModule;
                loForm.OnOkClick += (sender, e) =>
                {
                    e.Cancel = !this.DivideSelectedSpareIo(spareIoCollection, selection, panels, cancelEventHandler);
                };

                loForm.ShowDialog();

                BusinessServices.Data.CommitIsolatedChanges(false);
            }
        }

        /// <summary>
        /// Distinct uses the spare objects' default equality. Example: five spares with two
        /// duplicates, one of which has no candidate module IO, leaves two.
        /// </summary>
        private List<IProjectSpareIo> RemoveDuplicatesOrWithoutModuleIo(IEnumerable<IProjectSpareIo> collection)
        {
            var distinct = collection.Distinct().ToList();
            var spareIoCollection = new List<IProjectSpareIo>();

            distinct.ForEach(projectSpareIo =>
            {
                if (this.fIoSpareService.GetModuleIosForSpare(projectSpareIo).Any())
                    spareIoCollection.Add(projectSpareIo);
            });

            return spareIoCollection;
        }

        /// <summary>
        /// With a selection, spares are assigned to the selected tree items. Otherwise they go to
        /// the given panels. Tree updates are suspended and a progress form shows while the service
        /// runs.
        /// </summary>
        private bool DivideSelectedSpareIo(IEnumerable<IProjectSpareIo> ioSpareCollection, bool selection, List<Panel> panels, EventHandler cancelEventHandler)
        {
            if (FormDialog.ShowWarningCancelableDialog(Messages.Question_DivideAllSelectedSpareIO) == DialogResult.Cancel)
                return false;

            // A list holding a null panel ends here with true, so the form closes without any
            // assignment.
            if (panels.Any(panel => panel == null))
                return true;

            try
            {
                DialogProgress.ShowFormWithCancel(WaitAction.SpareIO, cancelEventHandler);
                this.fIoPositionUC.BeginUpdate();
                if (selection)
                {
                    this.fIoSpareService.AssignSparesToItems(ioSpareCollection, this.fIoPositionUC.GetSelectedItems<IFentavexBase>());
                }
                else
                {
                    this.fIoSpareService.AssignSparesToPanels(ioSpareCollection, panels);
                }
            }
            finally
            {
                DialogProgress.CloseForm();
                DialogProgress.CloseForm();
                this.fIoPositionUC.EndUpdate();
            }

            this.RefreshViewsAfterLinkAndUnlink();
            this.fIoPositionUC.RefreshData(true);
            return true;
        }

        /// <summary>
        /// Columns for the picker that chooses which module IO a spare entry should use.
        /// </summary>
        private List<GridField> GetDisplayFieldsSelectSpareIoProduct()
        {
            var fieldSymbolic = Messages.GridheaderSymbolic;
            var fieldText = Messages.GridheaderText;
            var fieldProductId = Messages.Gridheader_ProductId;
            var fieldIoType = Messages.Gridheader_IoType;
            var fieldIoSignalType = Messages.Gridheader_IoSignalType;
            var gridFields = new List<GridField>();

            gridFields.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.IoType.Name), fieldIoType, true, ColumnSortOrder.None));
            gridFields.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.IoSignalType.Name), fieldIoSignalType, true, ColumnSortOrder.None));
            gridFields.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.IoSymbolic.Name), fieldSymbolic, true, ColumnSortOrder.None));
            gridFields.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.IoTextItem.LanguageValue), fieldText, true, ColumnSortOrder.None));
            gridFields.Add(new GridField(typeof(string), PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.Product.Id), fieldProductId, true));

            return gridFields;
        }

        /// <summary>
        /// The form's Tag carries the spare entry set in SelectSpareIO_Product. The chosen module
        /// IO is stored on it, and a selection that is not a ModuleIo stores null.
        /// </summary>
        private void Manage_OnSelectProduct(object sender, object selectedItem)
        {
            if (selectedItem == null)
                return;

            var newModuleIo = selectedItem as ModuleIo;
            var selectSpareIoForm = sender as SelectObjectForm;

            var projectSpareIo = selectSpareIoForm?.Tag as IProjectSpareIo;
            if (projectSpareIo == null)
                return;

            projectSpareIo.ModuleIo = newModuleIo;
        }

        /// <summary>
        /// Lists the candidate module IOs for the clicked spare entry and remembers the entry in
        /// the form's Tag for the OK handler.
        /// </summary>
        private void SelectSpareIO_Product(object sender, ItemEventArgs<IProjectSpareIo> e)
        {
            var gridFields = this.GetDisplayFieldsSelectSpareIoProduct();
            using (var loForm = new SelectObjectForm(
                this.fIoSpareService.GetModuleIosForSpare(e.Item),
                null,
                gridFields))
            {
                loForm.Tag = e.Item;
                loForm.OnOKClick += this.Manage_OnSelectProduct;
                loForm.ShowDialog();
            }
        }

        /// <summary>
        /// Clearing the module IO removes the entry's choice. The change is committed with the
        /// other isolated changes when the spare form closes.
        /// </summary>
        private static void DeleteSpareIO_UtilityModule(object sender, ItemEventArgs<IProjectSpareIo> e)
        {
            e.Item.ModuleIo = null;
        }

        /// <summary>
        /// Reloads only the panel IO grid for the current panel. Callers that also change the tree
        /// reload it separately with RefreshData.
        /// </summary>
        private void RefreshViewsAfterLinkAndUnlink()
        {
            this.RefreshProjectIo(this.fSelectedPanel);
        }

        /// <summary>
        /// Replaces the grid's collection with the configuration channel order used by
        /// RefreshProjectIo, so the default sort matches the initial load.
        /// </summary>
        private void DoGetDefaultSorting(object sender, SortingEventArgs e)
        {
            var collection = e.Collection as IReadOnlyCollection<IModuleIo>;
            e.Collection = collection.OrderByConfigurationChannelNumberWithFilter();
        }


        #region ActivePanel from /to UserSettings

        /// <summary>
        /// A stored Oid that parses as an int selects the matching project panel, or null when that
        /// panel no longer exists. A missing or unparsable value clears the active row.
        /// </summary>
        private void SetActivePanelFromUserSettings()
        {
            var oidStr = BusinessServices.UserSetting.GetValueByKey("SelectedPanelRow");
            if (oidStr != null && int.TryParse(oidStr, out var panelOid))
            {
                var result = this.fPanelService.GetProjectPanels().FirstOrDefault(x => x.Oid == panelOid);
                fProjectPanelViewUC.SetActiveRow(result);
            }
            else
            {
                fProjectPanelViewUC.SetActiveRow(null);
            }
        }

        /// <summary>
        /// Stores the panel's Oid as a string under the same key that
        /// SetActivePanelFromUserSettings reads. Example: Oid 17 is stored as "17", and a null
        /// panel stores null.
        /// </summary>
        private void SaveActivePanelFromUserSettings(Panel panel)
        {
            BusinessServices.UserSetting.SetValueForKey("SelectedPanelRow", panel?.Oid.ToString());
        }

        #endregion
        
        /// <summary>
        /// The cancel buttons of the progress forms forward to the progress controller of the
        /// matching service.
        /// </summary>
        protected void CancelButtonClickedDivideIo(object sender, System.EventArgs e)
        {
            this.fIoService.ProgressController.CancelAction();
        }

        protected void CancelButtonClickedDivideSpareIo(object sender, System.EventArgs e)
        {
            this.fIoSpareService.ProgressController.CancelAction();
        }

        protected override void Dispose(bool disposing)
        {
            // The base is disposed first; the owned views are released only when
            // disposing.
            base.Dispose(disposing);
            if (!disposing)
                return;

            this.fModuleIoController = null;

            // Each view is disposed and its field cleared, so a later Create method would build a
            // new control.
            this.fProjectPanelIoViewUC?.Dispose();
            this.fProjectPanelIoViewUC = null;

            this.fProjectPanelViewUC?.Dispose();
            this.fProjectPanelViewUC = null;


            this.fIoPositionUC?.Dispose();
            this.fIoPositionUC = null;
        }
    }
}
