/*
 * Backs a tree view for navigating a document's design. The roots are the divided document
 * typicals that the document service returns for the root document and its project. Each value
 * read, value write, child lookup or error query is sent, by the node's runtime type, to one of
 * two visitor instances: one for DocumentLocation nodes and one for DocumentTypical nodes. Nodes
 * of any other type get null values and null child lists, and writes to them are ignored.
 */
using System.Collections;
using System.Linq;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Common.UI.Enums;

namespace Fentavex.TypicalManager.Client.TreeView
{
    internal class TreeViewDocumentDesignNavigation : TreeViewCollection
    {
        /// <summary>
        /// One visitor per node type is created with the tree and reused for every call on it.
        /// </summary>
        private readonly VisitorDocumentNavigationDocumentLocation fDocumentLocationVisitor = new VisitorDocumentNavigationDocumentLocation();
        private readonly VisitorDocumentNavigationDocumentTypical fDocumentTypicalVisitor = new VisitorDocumentNavigationDocumentTypical();
        
        internal TreeViewDocumentDesignNavigation(TreeViewTypes treeViewType, Interface.BusinessLayer.Basic.IFentavexBase rootObject) : base(treeViewType, rootObject)
        {
        }

        protected override object GetCellValue(string dataFieldName, object target)
        {
            // The first type match returns, so a node that is a DocumentLocation never reaches the
            // DocumentTypical visitor here.
            if (target is DocumentLocation)
                return fDocumentLocationVisitor.GetCellValue<DocumentLocation>(TreeViewType, dataFieldName, target);

            if (target is DocumentTypical)
                return fDocumentTypicalVisitor.GetCellValue<DocumentTypical>(TreeViewType, dataFieldName, target);

            return null;
        }

        protected override IList GetChildObjects(object target)
        {
            if (target is DocumentLocation)
                return fDocumentLocationVisitor.GetChildObjects<DocumentLocation>(TreeViewType, target);

            if (target is DocumentTypical)
                return fDocumentTypicalVisitor.GetChildObjects<DocumentTypical>(TreeViewType, target);


            // A null result is returned for node types that neither visitor handles.
            return null;
        }

        protected override void SetCellValue(string dataFieldName, object target, object value)
        {
            // These are two separate ifs, not an else chain, so a node matching both types would
            // be written by both visitors in this order.
            if (target is DocumentLocation)
                fDocumentLocationVisitor.SetCellValue<DocumentLocation>(TreeViewType, dataFieldName, target, value);

            if (target is DocumentTypical)
                fDocumentTypicalVisitor.SetCellValue<DocumentTypical>(TreeViewType, dataFieldName, target, value);

        }

        /// <summary>
        /// Only DocumentLocation cells are validated; for DocumentTypical cells, info is left
        /// exactly as the caller passed it.
        /// </summary>
        protected override void GetCellError(string dataFieldName, object target, ErrorInfo info)
        {
            if (target is DocumentLocation)
                fDocumentLocationVisitor.GetCellError<DocumentLocation>(dataFieldName, target, info);
        }

        protected override IList GetRootObjects(Interface.BusinessLayer.Basic.IFentavexBase rootObject)
        {
            // The root is expected to be a Document; its Project and the document itself together
            // select which typicals become roots.
            var document = rootObject.Cast<Document>(false);
            // The service is resolved through ServiceLocator on every call, not cached.
            return ServiceLocator.Get<IDocumentService>().GetAllProjectDividedDocumentTypicals(document.Project, document);
        }
    }
}
