/*
 * Backs a tree view listing the levels of one location format document. The root nodes are the
 * LocationFormatLevelDocuments collection of the root object. Every value read, write, child
 * lookup and error query on a LocationFormatLevelDocument node goes to a single visitor instance.
 * Other node types get null values and null children, and writes and error queries on them do
 * nothing.
 */
using System.Collections;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Common.UI.Enums;

namespace Fentavex.TypicalManager.Client.TreeView
{
    internal class TreeViewDocumentLocationFormat : TreeViewCollection
    {
        /// <summary>
        /// This single visitor instance is shared by every node in the tree.
        /// </summary>
        private readonly VisitorDocumentLocationFormatLevelDocument fLocationFormatLevelDocumentVisitor = new VisitorDocumentLocationFormatLevelDocument();
        
        internal TreeViewDocumentLocationFormat(TreeViewTypes treeViewType, Interface.BusinessLayer.Basic.IFentavexBase rootObject) : base(treeViewType, rootObject)
        {
        }

        protected override object GetCellValue(string dataFieldName, object target)
        {
            if (target is LocationFormatLevelDocument)
                return fLocationFormatLevelDocumentVisitor.GetCellValue<LocationFormatLevelDocument>(TreeViewType, dataFieldName, target);
            
            // A null is returned for node types that the visitor does not handle.
            return null;
        }

        protected override IList GetChildObjects(object target)
        {
            if (target is LocationFormatLevelDocument)
                return fLocationFormatLevelDocumentVisitor.GetChildObjects<LocationFormatLevelDocument>(TreeViewType, target);

            return null;
        }

        protected override void SetCellValue(string dataFieldName, object target, object value)
        {
            if (target is LocationFormatLevelDocument)
                fLocationFormatLevelDocumentVisitor.SetCellValue<LocationFormatLevelDocument>(TreeViewType, dataFieldName, target, value);

        }

        protected override void GetCellError(string dataFieldName, object target, ErrorInfo info)
        {
            if (target is LocationFormatLevelDocument)
                fLocationFormatLevelDocumentVisitor.GetCellError<LocationFormatLevelDocument>(dataFieldName, target, info);
        }

        protected override IList GetRootObjects(Interface.BusinessLayer.Basic.IFentavexBase rootObject)
        {
            // Precondition: the root must be a LocationFormatDocument, because the as-cast
            // otherwise yields null and reading the property throws a NullReferenceException. The
            // collection is returned directly rather than copied.
            return (rootObject as LocationFormatDocument).LocationFormatLevelDocuments;
        }
    }
}
