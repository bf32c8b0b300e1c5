/*
 * Builds a form with two panes: a tree grid of IO types (top left), where each type expands into
 * its linked signal types, and a grid of all signal types (bottom left) whose rows can be dragged.
 * BuildForm creates and configures both user controls with data from IoTypeService and wires their
 * events, and ReloadData simply reruns it. A drop from the signal type grid passes through
 * DoAcceptsObjects and then OnDoSetLink, which link through BusinessServices.Linker. Deleting
 * signal types inside the tree goes through DoValidateDelete and DoDelete, which unlink them from
 * their IO type instead of deleting them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using Fentavex.TypicalManager.Client.Components.GridControl;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Exceptions;
using LocalizationService = Fentavex.TypicalManager.Client.Properties.Resources;


namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// The Controller for the IoTypeForm
    /// </summary>
    internal class IoTypeController : BaseController, IFormPresenter
    {
        /// <summary>
        /// The IO type tree. DoDelete compares the event sender with this field to tell deletes in
        /// the tree from deletes elsewhere, and every BuildForm call replaces it with a new
        /// instance.
        /// </summary>
        private BaseTreeViewUC fIoTypeUC;
        /// <summary>
        /// The grid of all signal types, which acts as the drag source for linking signal types to
        /// IO types.
        /// </summary>
        private BaseGridUC fIoSignalTypeUC;

        /// <summary>
        /// Initializes a new instance of the <see cref="IoTypeController"/> class.
        /// </summary>
        public IoTypeController() : base(GuiView.General) {  }

        /// <summary>
        /// Builds the form.
        /// </summary>

        public void BuildForm()
        {
            fIoTypeUC = new BaseTreeViewUC(GuiView.General, DragDropMode.CopyFromDetail);
            SetTags(fIoTypeUC, Position.TopLeft);
            List<DetailType> details = GetIoTypeDetails();
            // Passing the details list lets each IO type row expand into its "IoSignalTypes"
            // collection, shown with the read-only signal type columns.
            fIoTypeUC.GridController.Configure(fIoTypeUC, BusinessServices.IoTypeService.GetIoTypesForStandard(BusinessServices.Data.CurrentSession, BusinessServices.Configuration, false), GetTypeDisplayFields(), details);
            // Values for the unbound "Used" column come from ManageCustomUnboundColumnData, row by
            // row.
            fIoTypeUC.GridController.DoCustomUnboundColumnData += ManageCustomUnboundColumnData;
            fIoTypeUC.OnBeforeShowingPopupMenu += DoBeforeShowingPopupMenu;
            // Deletes in the tree are checked first by DoValidateDelete, which may throw to stop
            // an unlink.
            fIoTypeUC.ValidateRecord += DoValidateDelete;
            fIoTypeUC.OnFindReferences += ReferenceController.Instance.DoOnFindReferences;
            SetDelegates(fIoTypeUC);

            // Drag mode lets rows be dropped onto the IO type tree, where DoAcceptsObjects decides
            // and OnDoSetLink links.
            fIoSignalTypeUC = new BaseGridUC(GuiView.General, DragDropMode.Drag);
            SetDelegates(fIoSignalTypeUC);
            fIoSignalTypeUC.Caption = LocalizationService.GetString("Caption_IoSignalTypes");
            SetTags(fIoSignalTypeUC, Position.BottomLeft);
            // Passing false makes the Name and Description columns editable here, unlike the same
            // columns in the tree's detail level.
            fIoSignalTypeUC.GridController.Configure(BusinessServices.IoTypeService.GetSignalTypes(BusinessServices.Data.CurrentSession, BusinessServices.Configuration), GetSignalTypeDisplayFields(false));
            fIoSignalTypeUC.OnFindReferences += ReferenceController.Instance.DoOnFindReferences;
            // Called only after both controls are configured, because it receives both of them.
            DoViewChanged(fIoTypeUC, fIoSignalTypeUC);
        }

       

        /// <summary>
        /// The field name "IoSignalTypes" names the collection shown as the detail level.
        /// DoAcceptsObjects reads the same IoType.IoSignalTypes collection to reject duplicates.
        /// </summary>
        private List<DetailType> GetIoTypeDetails()
        {
            DetailType details = new DetailType(LocalizationService.GetString("Caption_IoSignalTypes"), "IoSignalTypes", GetSignalTypeDisplayFields(true));
            return new List<DetailType> { details };
        }


        private List<GridField> GetTypeDisplayFields()
        {
            string nameHeader = LocalizationService.GetString("Gridheader_Type");
            string ioTypeDescriptionHeader = LocalizationService.GetString("Gridheader_IOTypeDescription");
            string enableHeader = LocalizationService.GetString("Gridheader_Enable");
            string inUseHeader = LocalizationService.GetString("Gridheader_InUse");
            // "Used" has no backing property and is filled by ManageCustomUnboundColumnData. Name
            // and Used are passed true where Description and Enabled are not.
            return new List<GridField> { new GridField(typeof(string), "Name", nameHeader,true),
                                         new GridField(typeof(string), "Description", ioTypeDescriptionHeader),
                                         new GridField(typeof (bool), "Enabled", enableHeader),
                                         new GridField(typeof(UnboundColumnType), "Used", inUseHeader,true,ColumnSortOrder.None,GridFieldDisplayFieldType.ImageColumn,true)};
        }

        /// <summary>
        /// Gets the signal type grid fields.
        /// </summary>
        private List<GridField> GetSignalTypeDisplayFields(bool readOnly)
        {
            string signalTypeHeader = LocalizationService.GetString("Gridheader_SignalType");
            string descriptionHeader = LocalizationService.GetString("Gridheader_Description");

            // readOnly applies to both columns, and Name is sorted ascending.
            return new List<GridField> { new GridField(typeof(string), "Name", signalTypeHeader, readOnly,ColumnSortOrder.Ascending,true),
                                         new GridField(typeof(string), "Description", descriptionHeader, readOnly) };
        }


        private void ManageCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // The event fires for every unbound column, and only "Used" is handled here.
            if (e.Column.FieldName != "Used")
            {
                return;
            }
            // The row is cast to IIoType, so this handler relies on the grid holding IO types
            // only.
            bool inUse = ((IIoType)e.Row).IsInUse;
            GridHelper.SetInUseSign(e, "Used", inUse);
        }

        private void DoBeforeShowingPopupMenu(object sender, BeforeShowingPopupMenuEventArgs e)
        {
            // Outside the detail level, New and Copy stay visible.
            var itemVisibility = BarItemVisibility.Always;
            // In the detail level the menu is cancelled when the focused row is not a signal type.
            // Otherwise New and Copy are hidden, because signal types are only linked there.
            if (e.GridView.IsDetailView)
            {
                if (e.GridView.GetFocusedRow() is not IoSignalType)
                {
                    e.Cancel = true;
                }
                else
                {
                    itemVisibility = BarItemVisibility.Never;
                }
            }

            foreach (BarButtonItemLink item in e.PopupMenu.ItemLinks)
            {
                // Items are picked by caption suffix, and menu items with other captions keep
                // their visibility.
                if (item.Caption.EndsWith("New") || item.Caption.EndsWith("Copy"))
                {
                    item.Item.Visibility = itemVisibility;
                }
            }
        }

        #region Overrides base class

        /// <summary>
        /// Does the copy.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>

        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            switch (source)
            {
                // Each source type copies itself. The destination is cast with "as", so a
                // destination that is not ICopyable is passed as null.
                case IoType ioType: ioType.Copy(destination as ICopyable); break;
                case IoSignalType ioSignalType: ioSignalType.Copy(destination as ICopyable); break;
            }
        }


        /// <summary>
        /// Does the accepts objects.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="AcceptObjectsEventArgs"/> instance containing the event data.</param>
        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            // Only the first dropped object is type-checked, but the whole list is handed to
            // Linker.Accepts.
            if (e.XpoSources.FirstOrDefault() is not IoSignalType source) return false;

            // A drop on a signal type row in the detail level resolves to that view's parent IO
            // type. For example, dropping onto signal type "X" listed under IO type "A" targets
            // "A".
            if (e.Target is not IoType target)
                target = ((sender as FentavexGridControl).FocusedView as FentavexGridView).ParentRow as IoType;
            if (target == null) return false;

            // Rejects a drop that would link the same signal type to this IO type twice, checked
            // only for the first source.
            if (target.IoSignalTypes.Contains(source)) return false;
            return BusinessServices.Linker.Accepts(target, e.XpoSources);
        }

        /// <summary>
        /// Links the dropped signal types to the target IO type.
        /// </summary>
        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            if (e.XpoSources.FirstOrDefault() is not IoSignalType) return;

            switch (e.Target)
            {
                case IoType ioType: e.LinkedItems = BusinessServices.Linker.Link(ioType, e.XpoSources); break;
                // The same parent-row lookup as in DoAcceptsObjects, so a drop on a detail row
                // links to the owning IO type.
                case IoSignalType: e.LinkedItems = BusinessServices.Linker.Link(((sender as FentavexGridControl).FocusedView as FentavexGridView).ParentRow as IoType, e.XpoSources); break;
                default: return;
            }
        }

        /// <summary>
        /// Does the add.
        /// </summary>
        /// <param name="fentavexObject">The fentavex object.</param>

        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            switch (fentavexObject)
            {
                case IoType ioType: BusinessServices.IoTypeService.AddIoType(ioType); break;
                case IoSignalType ioSignalType: BusinessServices.IoTypeService.AddIoSignalType(ioSignalType); break;
            }
        }

        /// <summary>
        /// For IO type target rows, standard validation is switched off and only the first selected
        /// object is checked for whether it may be unlinked. A refusal throws a FunctionalException
        /// carrying Linker.FailMessage.
        /// </summary>
        public void DoValidateDelete(object sender, DoValidateEventArgs e)
        {
            if (e.TargetRow is IoType ioType)
            {
                e.StandardValidateAction = false;
                if (!BusinessServices.Linker.CheckUnLinkPermitted(ioType, e.FentavexObjects[0] as ILinked))
                {
                    throw new FunctionalException(BusinessServices.Linker.FailMessage);
                }
            }
        }


        public override void DoDelete(object sender, DoDeleteEventArgs e)
        {
            // Signal types deleted in the tree are detail rows, so they are unlinked from the
            // parent IO type instead of deleted. Every selected object is cast to ILinked.
            if (e.FentavexObjects[0] is IoSignalType && sender == fIoTypeUC)
            {
                e.StandardDeleteAction = false;
                BusinessServices.Linker.UnLink(e.TargetRow as IoType, e.FentavexObjects.Cast<ILinked>().ToList());
            }
            else
            {
                // All other deletes, such as IO types or signal types in the bottom grid, use the
                // base delete.
                e.StandardDeleteAction = true;
                base.DoDelete(sender, e);
            }
        }

        #endregion


        /// <summary>
        /// Called when [reload data].
        /// </summary>
        protected internal override void ReloadData()
        {
            // Rebuild the form 
            BuildForm();
        }
    }
}
