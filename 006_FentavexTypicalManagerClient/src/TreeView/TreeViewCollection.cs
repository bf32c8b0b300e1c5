/*
 * Abstract base that serves a business-object tree to a DevExpress TreeList in virtual mode, and
 * offers the same reads, child lookups and writes through ITreeViewCollection. Subclasses supply
 * root objects, children, cell reads and cell writes. Reads first raise an event that can supply
 * the value instead of the subclass. Child requests for the collection itself return root objects,
 * and a flag blocks nested child requests. Edits skip unchanged values, raise a before event,
 * write unless cancelled, and raise an after event from a finally block.
 */
using System.Collections;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTreeList;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Client.TreeView
{
    public abstract class TreeViewCollection : ITreeViewCollection, TreeList.IVirtualTreeListData
    {
        public const string Field_SequenceNumber = "SequenceNumber";

        internal const string Field_TypeDisplay = "TypeDisp";
		
        private IProjectService fProjectService;
        private IFentavexBase fRootObject;
        /// <summary>
        /// Set while a child request runs. A nested request made during that time gets an empty
        /// list instead of recursing.
        /// </summary>
        private bool fGetChildNodesInProgress;

        public event BeforeTreeSetCellValueEventHandler OnBeforeTreeSetCellValue;

        public event AfterTreeSetCellValueEventHandler OnAfterTreeSetCellValue;

        public event CustomTreeGetCellValueEventHandler OnCustomTreeGetCellValueEventHandler;

        public TreeViewTypes TreeViewType
        {
            get;
        }

        protected IProjectService ProjectService
        {
            get
            {
                // Resolved on first use and cached, so later calls reuse the same service
                // instance.
                return fProjectService ?? (fProjectService = ServiceLocator.Get<IProjectService>());
            }
        }

        protected TreeViewCollection(TreeViewTypes treeViewType, IFentavexBase rootObject)
        {
            TreeViewType = treeViewType;
            fRootObject = rootObject;
        }

        protected abstract object GetCellValue(string dataFieldName, object target);

        protected abstract IList GetChildObjects(object target);

        protected abstract void SetCellValue(string dataFieldName, object target, object value);

        protected abstract IList GetRootObjects(IFentavexBase rootObject);

        /// <summary>
        /// Only replaces the object used by later top-level requests; nodes already shown are not
        /// rebuilt here.
        /// </summary>
        protected void SetRootObject(IFentavexBase rootObject)
        {
            fRootObject = rootObject;
        }

        /// <summary>
        /// Forwards to the virtual GetCellError, which by default leaves info unchanged.
        /// </summary>
        internal void VirtualTreeGetCellError(string dataFieldName, object target, ErrorInfo info)
        {
            GetCellError(dataFieldName, target, info);
        }

        public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            info.CellData = VirtualTreeGetCellValue(info.Column.FieldName, info.Node);
        }

        object ITreeViewCollection.VirtualTreeGetCellValue(string dataFieldName, object target)
        {
            return VirtualTreeGetCellValue(dataFieldName, target);
        }

        /// <summary>
        /// All handlers share one args object. If any handler sets IsHandled, CellValue is returned
        /// and the subclass is never asked. A later handler can overwrite an earlier handler's
        /// value.
        /// </summary>
        private object VirtualTreeGetCellValue(string dataFieldName, object target)
        {
            CustomTreeGetCellValueEventArgs e = new CustomTreeGetCellValueEventArgs(dataFieldName, target);
            OnCustomTreeGetCellValueEventHandler?.Invoke(this, e);
            return !e.IsHandled ? GetCellValue(dataFieldName, target) : e.CellValue;
        }

        public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            info.Children = VirtualTreeGetChildNodes(info.Node);
        }

        IList ITreeViewCollection.VirtualTreeGetChildNodes(object target)
        {
            return VirtualTreeGetChildNodes(target);
        }

        /// <summary>
        /// A target equal to this collection marks the top-level request, which returns root
        /// objects built from the stored root. The finally block clears the flag even when the
        /// subclass throws.
        /// </summary>
        private IList VirtualTreeGetChildNodes(object target)
        {
            if (fGetChildNodesInProgress)
            {
                return new ArrayList();
            }

            fGetChildNodesInProgress = true;
            try
            {
                return target == this ? GetRootObjects(fRootObject) : GetChildNodes(target);
            }
            finally
            {
                fGetChildNodesInProgress = false;
            }
        }

        /// <summary>
        /// A folder node keeps its last fetched child list in TreeCollection. A null result leaves
        /// the folder's previous list in place.
        /// </summary>
        private IList GetChildNodes(object target)
        {
            IList childObjects = GetChildObjects(target);
            if (childObjects != null && target is IVisitorFolder folder)
            {
                folder.TreeCollection = childObjects;
            }

            return childObjects;
        }

        private void VirtualTreeSetCellValue(string dataFieldName, object target, object value)
        {
            SetCellValue(dataFieldName, target, value);
        }

        void ITreeViewCollection.VirtualTreeSetCellValue(string dataFieldName, object target, object value)
        {
            VirtualTreeSetCellValue(dataFieldName, target, value);
        }

        /// <summary>
        /// An unchanged value returns before any event is raised.
        /// </summary>
        public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            if (info.NewCellData == info.OldCellData)
            {
                return;
            }

            AfterTreeSetCellValueEventArgs afterSetCellValueArgs = null;
            BeforeTreeSetCellValueEventArgs beforeSetCellValueArgs = null;

            try
            {
                // Before args are created only when a before handler is subscribed. After args
                // wrap them when they exist, otherwise they are built straight from info.
                if (OnBeforeTreeSetCellValue != null)
                {
                    beforeSetCellValueArgs = new BeforeTreeSetCellValueEventArgs(info);
                    OnBeforeTreeSetCellValue(this, beforeSetCellValueArgs);
                }

                if (OnAfterTreeSetCellValue != null)
                {
                    afterSetCellValueArgs = beforeSetCellValueArgs != null ? new AfterTreeSetCellValueEventArgs(beforeSetCellValueArgs) : new AfterTreeSetCellValueEventArgs(info);
                }

                // Cancel is read after the before handlers run. When it is set, nothing is
                // written, but the after event still fires.
                if (!info.Cancel)
                {
                    VirtualTreeSetCellValue(info.Column.FieldName, info.Node, info.NewCellData);
                }
            }
            finally
            {
                // Runs even if the write throws. It fires only when after args were built, so it
                // is skipped if a before handler throws first or no after handler was subscribed
                // at that point.
                if (afterSetCellValueArgs != null)
                {
                    OnAfterTreeSetCellValue?.Invoke(this, afterSetCellValueArgs);
                }
            }
        }

        /// <summary>
        /// Default does nothing; subclasses override it to fill info with a cell's error.
        /// </summary>
        protected virtual void GetCellError(string dataFieldName, object target, ErrorInfo info)
        {
        }
    }
}
