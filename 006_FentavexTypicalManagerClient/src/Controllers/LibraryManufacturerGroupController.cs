/*
 * Presents manufacturer groups as the master view, with one detail level per group listing its
 * ManufacturerGroupLinks by manufacturer name and sequence number, next to the manufacturer grid
 * taken from the injected ILibraryManufacturerController. BuildForm creates and configures the
 * group view, so it must run before anything that reads fManufacturerGroupUC; ReloadData simply
 * runs it again. A drop onto a group or a link row is checked with Linker.Accepts, then linked
 * into the target group and saved by OnDoSetLink. Deletes of groups and of links are checked
 * separately by the group service, which can block them with a warning dialog. Cell edits in the
 * manufacturer grid make every group reload its links.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using LightInject;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    class LibraryManufacturerGroupController : BaseController, IFormPresenter
    {
        private BaseTreeViewUC fManufacturerGroupUC;
        private readonly ILibraryManufacturerController fLibraryManufacturerController;

        public LibraryManufacturerGroupController(ILibraryManufacturerController controller)
            : base(GuiView.OneForm)
        {
            FormTag = 64;
            fLibraryManufacturerController = controller;
        }

        public void BuildForm()
        {
            fManufacturerGroupUC = new BaseTreeViewUC(GuiView.MasterDetail, DragDropMode.MoveFromTreeList);
            SetTags(fManufacturerGroupUC, Position.Master);
            // Gruppen-Grid bauen
            var manGrService = ServiceLocator.GetInstance<IManufacturerGroupService>();
            // Passing the detail types lets each group row expand into its ManufacturerGroupLinks
            // collection, using the columns from GetDisplayFieldsManufacturerGroupLink.
            fManufacturerGroupUC.GridController.Configure(fManufacturerGroupUC, manGrService.GetGroups(), GetDisplayFieldsManufacturerGroup(),
                GetDetailTypes());
            // eigene delegates ... (aber ohne Kopieren)
            fManufacturerGroupUC.AllowCopy = false;
            SetDelegates(fManufacturerGroupUC);
            // Hersteller-Grid holen und ausstatten
            var manufacturerGroupUC = fLibraryManufacturerController.BaseGridUC;
            manufacturerGroupUC.Caption = Language.GetString("CaptionManufacturers");
            fLibraryManufacturerController.OnCellValueChanged += UpdateManufacturerGroupLinkData;
            // The group view is passed first and the manufacturer grid second.
            DoViewChanged(fManufacturerGroupUC, manufacturerGroupUC);
        }

        /// <summary>
        /// Assumes the group view is still bound to an XPCollection&lt;ManufacturerGroup&gt;; any
        /// other data source makes the cast throw. Reload is called on each group's link collection
        /// so that the detail rows show edited manufacturer values.
        /// </summary>
        private void UpdateManufacturerGroupLinkData()
        {
            ((XPCollection<ManufacturerGroup>)fManufacturerGroupUC.GridView.DataSource)
                .ToList().ForEach(manufacturerGroup => manufacturerGroup.ManufacturerGroupLinks.Reload());
        }

        private List<DetailType> GetDetailTypes()
        {
            // The string "ManufacturerGroupLinks" is the member path for the detail level, so it
            // must match the collection member on ManufacturerGroup.
            var aDetailType = new DetailType(Language.GetString("CaptionManufacturers"),
                "ManufacturerGroupLinks", GetDisplayFieldsManufacturerGroupLink());
            return new List<DetailType>(1) { aDetailType };
        }

        private List<GridField> GetDisplayFieldsManufacturerGroup()
        {
            // Groups are sorted by Name ascending; Description is edited in a memo editor and is
            // not sorted.
            return new List<GridField> {
                new GridField(
                    typeof(string),
                    "Name",
                    Language.GetString("Gridheader_ManufacturerGroupName"),
                    false,
                    ColumnSortOrder.Ascending, true),
                new GridField(
                    typeof(string),
                    "Description",
                    Language.GetString("Gridheader_Description"),
                    false,
                    ColumnSortOrder.None,
                    GridFieldDisplayFieldType.MemoEdit)
            };
        }

        /// <summary>
        /// Member paths are built from lambdas, so the nested path to Manufacturer.Name and
        /// SequenceNumber follows the model's member names. Sorting SequenceNumber ascending lists
        /// links in their stored order.
        /// </summary>
        private List<GridField> GetDisplayFieldsManufacturerGroupLink()
        {
            var listIner = new List<GridField>();
            var signForManufacturerName = Language.GetString("Gridheader_ManufacturerName");
            listIner.Add(new GridField(typeof(string),
                Utils.Reflection.GetMemberName((ManufacturerGroupLink x) => x.Manufacturer.Name),
                signForManufacturerName, true, ColumnSortOrder.None));
            listIner.Add(new GridField(typeof(int),
                Utils.Reflection.GetMemberName((ManufacturerGroupLink x) => x.SequenceNumber),
                Language.GetString("Gridheader_SequenceNumber"), true, ColumnSortOrder.Ascending, false));
            return listIner;
        }

        // *********************************************************************************************
        // Behandlung der Methoden der BaseController Klasse
        // *********************************************************************************************

        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            // Groups go through the service's Setup, while manufacturers use Create.
            var mg = fentavexObject.IsNotNull<ManufacturerGroup>();
            ServiceLocator.GetInstance<IManufacturerGroupService>().Setup(mg);
        }

        /// <summary>
        /// A drop onto a link row is judged against the link's parent group. Any other kind of
        /// target is refused.
        /// </summary>
        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            switch (e.Target)
            {
                case ManufacturerGroup manufacturerGroup:
                    return Linker.Accepts(manufacturerGroup, e.XpoSources);
                case ManufacturerGroupLink manufacturerGroupLink:
                    {
                        var newChildrenLevel1 = manufacturerGroupLink.ManufacturerGroup;
                        return Linker.Accepts(newChildrenLevel1, e.XpoSources);
                    }
                default:
                    return false;
            }
        }

        public override bool DoAllowDelete(List<IFentavexBase> entities, out bool showDeleteQuestion)
        {
            showDeleteQuestion = true;
            // A null or empty selection is refused outright, with showDeleteQuestion left true.
            if (entities == null || entities.Count == 0)
            {
                return false;
            }

            // Only the first entity picks the branch, and OfType then drops entities of the other
            // kind. For example, with [link, group] only the link is checked.
            switch (entities[0])
            {
                case ManufacturerGroupLink _:
                    return AllowRemoveManufacturersFromGroup(entities.OfType<IManufacturerGroupLink>().ToList(), out showDeleteQuestion);
                case ManufacturerGroup _:
                    return AllowRemoveManufacturerGroup(entities.OfType<IManufacturerGroup>().ToList(), out showDeleteQuestion);
                default:
                    return true;
            }
        }

        /// <summary>
        /// A null message from AllowRemoveGroup allows the delete with the standard question.
        /// Otherwise the message dialog is shown instead of that question.
        /// </summary>
        private bool AllowRemoveManufacturerGroup(IList<IManufacturerGroup> manufacturerGroups, out bool showDeleteQuestion)
        {
            showDeleteQuestion = true;
            var msgDto = ServiceLocator.GetInstance<IManufacturerGroupService>()
                .AllowRemoveGroup(manufacturerGroups);
            if (msgDto == null)
            {
                return true;
            }

            showDeleteQuestion = false;
            return ShowMessageForm(msgDto.Message);
        }

        /// <summary>
        /// Works like AllowRemoveManufacturerGroup, but asks CanRemoveFromGroup about links.
        /// </summary>
        private bool AllowRemoveManufacturersFromGroup(IList<IManufacturerGroupLink> manufacturerGroupLinks, out bool showDeleteQuestion)
        {
            showDeleteQuestion = true;
            var msgDto = ServiceLocator.GetInstance<IManufacturerGroupService>()
                .CanRemoveFromGroup(manufacturerGroupLinks);
            if (msgDto == null)
            {
                return true;
            }

            showDeleteQuestion = false;
            return ShowMessageForm(msgDto.Message);
        }

        private bool ShowMessageForm(string message)
        {
            return FormDialog.ShowWarningCancelableDialog(message) == DialogResult.OK;
        }

        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            switch (e.Target)
            {
                case ManufacturerGroup manufacturerGroup:
                    {
                        // Items dropped on a group row are linked without a sequence argument.
                        var manList = Linker.Link(manufacturerGroup, e.XpoSources);
                        e.LinkedItems = manList;
                        break;
                    }
                case ManufacturerGroupLink manufacturerGroupLink:
                    // A drop on a link row links into the link's group and passes that link's
                    // SequenceNumber + 1, for example 4 for a link numbered 3.
                    e.LinkedItems = Linker.Link(manufacturerGroupLink.ManufacturerGroup, e.XpoSources,
                        manufacturerGroupLink.SequenceNumber + 1);
                    break;
            }
            // DoSaveAll runs after every drop, even when the target matched neither case and
            // nothing was linked.
            DoSaveAll();
        }

        // *********************************************************************************************
        // Ende Behandlung der Methoden der BaseController Klasse
        // *********************************************************************************************

        protected internal override void ReloadData()
        {
            // Rebuilds the whole group view, which also refetches the groups from the service.
            BuildForm();
        }
    }
}
