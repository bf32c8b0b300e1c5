namespace Fentavex.TypicalManager.Client.Controllers
{
    using System.Collections.Generic;
    using DevExpress.Xpo;
    using DevExpress.XtraTreeList;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Client.Forms;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Common.UI.Enums;
    using Fentavex.TypicalManager.Common.UI.Events;
    using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Interface.Enum;

    /// <summary>
    /// What each manufacturer tab of a software location screen (logical, SCADA) supplies: its permissions, tree,
    /// fields, images and the drag and drop rules of its tree.
    /// </summary>
    public abstract partial class SoftwareLocationTabManufacturerController
    {
        // The state of a drop of a location level, kept while the multiply dialog adds or removes copies of the
        // new location.
        protected IFentavexBase fTargetLocationLevel;
        protected NestedUnitOfWork fIsolatedUnitOfWork;
        protected LocationLevelBase fDraggedLocationLevelBase;
        protected DragInsertPosition fDragInsertPosition;
        protected MultiplyObjectTypeForm fMultiplyObjectTypeForm;

        protected string Manufacturer { get; }

        /// <summary>
        /// The project whose tab was made last by GetTabPage.
        /// </summary>
        protected IProject Project { get; private set; }

        protected ITreeViewService TreeViewService { get; }

        protected ISoftwareLocationTabManufacturerDisplayFieldsBuilder SoftwareLocationTabManufacturerDisplayFieldsBuilder { get; }

        protected abstract ModulePermission ModulePermissions { get; }

        protected abstract UserPermission UserPermission { get; }

        protected abstract TreeViewTypes TreeViewType { get; }

        protected abstract int SoftwareLocationFormTag { get; }

        protected abstract List<GridField> GetDisplayFields();

        protected abstract ITreeViewCollection GetTreeViewCollection(IProject project);

        protected abstract void OnGetUnboundImage(object sender, UnboundImageEventArgs e);

        protected abstract bool OnAcceptSources(ILinked target, List<ILinked> sources, DragInsertPosition dragInsertPosition);

        protected abstract IList<ILinked> OnLinkSources(ILinked target, List<ILinked> sources, DragInsertPosition dragInsertPosition);
    }
}
