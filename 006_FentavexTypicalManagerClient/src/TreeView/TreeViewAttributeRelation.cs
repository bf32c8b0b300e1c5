/*
 * Builds the attribute-relation tree for a product. It first creates the top-level entity folders,
 * then hands each node's cell values, children and edits to one of four visitors, chosen by the
 * node's runtime type. The Interfaces, Attributes and I/O folders are always created. The
 * Document, Logical, Scada and Electrical folders are added only when the current user holds the
 * matching module permission. The folder visitor wraps the module and interface visitors, and a
 * filter list set here is shared by those three but not by the relatable visitor.
 */
using System.Collections;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.TreeView
{
    public class TreeViewAttributeRelation : TreeViewCollection
    {
        private readonly VisitorAttributeRelationModuleBase fModuleBaseVisitor;
        private readonly VisitorAttributeRelationFolder fFolderVisitor;
        private readonly VisitorAttributeRelationIAttributeRelatable fIAttributeRelatableVisitor;
        private readonly VisitorAttributeRelationSelectionProductInterface fSelectionProductInterfaceVisitor;

        public const string FIELD_NAME = "Name";
        public const string FIELD_FUNCTION = "Function";
        public const string FIELD_READ_ONLY = "ReadOnly";
        public const string FIELD_ATTRIBUTE_TYPE = "Type";

        internal TreeViewAttributeRelation(TreeViewTypes treeViewType, IFentavexBase rootObject) : base(treeViewType, rootObject)
        {
            // The module and interface visitors must exist before the folder visitor, because its
            // constructor receives both; moving those two lines below it would pass null
            // references.
            fModuleBaseVisitor = new VisitorAttributeRelationModuleBase();
            fSelectionProductInterfaceVisitor = new VisitorAttributeRelationSelectionProductInterface();
            fFolderVisitor = new VisitorAttributeRelationFolder(fModuleBaseVisitor, fSelectionProductInterfaceVisitor);
            fIAttributeRelatableVisitor = new VisitorAttributeRelationIAttributeRelatable();
		}

        /// <summary>
        /// The same list reference goes to all three visitors, so later changes to it are seen by
        /// each of them. The relatable visitor is never filtered.
        /// </summary>
        internal void SetFilterItemsInAttributeRelationTreeViewCollection(IList collection)
        {
            fFolderVisitor.FilteredCollection = collection;
            fModuleBaseVisitor.FilteredCollection = collection;
            fSelectionProductInterfaceVisitor.FilteredCollection = collection;
        }

        /// <summary>
        /// Sets the filter back to null on the same three visitors that SetFilterItems… assigned.
        /// </summary>
        internal void ClearFilterItemsInAttributeRelationTreeViewCollection()
        {
            fFolderVisitor.FilteredCollection = null;
            fModuleBaseVisitor.FilteredCollection = null;
            fSelectionProductInterfaceVisitor.FilteredCollection = null;
        }

        /// <summary>
        /// Case order decides the visitor when an object matches several patterns: the first
        /// matching case wins. For example, a ModuleBase that also implemented IAttributeRelatable
        /// would be read by the module visitor. Unrecognised node types yield a null cell.
        /// </summary>
        protected override object GetCellValue(string dataFieldName, object target)
        {
            switch (target)
            {
                case VisitorFolder folder:
                    return fFolderVisitor.GetCellValue(TreeViewType, dataFieldName, folder);
                case ModuleBase moduleBase:
                    return fModuleBaseVisitor.GetCellValue(TreeViewType, dataFieldName, moduleBase);
                case IAttributeRelatable attributeRelatable:
                    return fIAttributeRelatableVisitor.GetCellValue(TreeViewType, dataFieldName, attributeRelatable);
                case SelectionProductInterface selectionProductInterface:
                    return fSelectionProductInterfaceVisitor.GetCellValue(TreeViewType, dataFieldName, selectionProductInterface);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Same type order as GetCellValue. A null result for unrecognised types is passed back
        /// through the base class, which then leaves any folder's collection untouched.
        /// </summary>
        protected override IList GetChildObjects(object target)
        {
            switch (target)
            {
                case VisitorFolder folder:
                    return fFolderVisitor.GetChildObjects(TreeViewType, folder);
                case ModuleBase moduleBase:
                    return fModuleBaseVisitor.GetChildObjects(TreeViewType, moduleBase);
                case IAttributeRelatable attributeRelatable:
                    return fIAttributeRelatableVisitor.GetChildObjects(TreeViewType, attributeRelatable);
                case SelectionProductInterface selectionProductInterface:
                    return fSelectionProductInterfaceVisitor.GetChildObjects(TreeViewType, selectionProductInterface);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Writes to unrecognised node types are ignored without error.
        /// </summary>
        protected override void SetCellValue(string dataFieldName, object target, object value)
        {
            switch (target)
            {
                case VisitorFolder folder:
                    fFolderVisitor.SetCellValue(TreeViewType, dataFieldName, folder, value);
                    break;
                case ModuleBase moduleBase:
                    fModuleBaseVisitor.SetCellValue(TreeViewType, dataFieldName, moduleBase, value);
                    break;
                case IAttributeRelatable attributeRelatable:
                    fIAttributeRelatableVisitor.SetCellValue(TreeViewType, dataFieldName, attributeRelatable, value);
                    break;
                case SelectionProductInterface selectionProductInterface:
                    fSelectionProductInterfaceVisitor.SetCellValue(TreeViewType, dataFieldName, selectionProductInterface, value);
                    break;
            }
        }

        /// <summary>
        /// The root is cast with as, so a non-Product root reaches every folder and ShowFolder as
        /// null. Folders are returned in the order added, and each folder's visible flag is
        /// computed now, not when it is expanded.
        /// </summary>
        protected override IList GetRootObjects(IFentavexBase rootObject)
        {
            Product product = rootObject as Product;
            IList nodes = new List<VisitorFolder>();

            bool interfacesShow = ShowFolder(EntityType.SELECTION_PRODUCT_INTERFACE, product);
            nodes.Add(new VisitorFolder("Interfaces", EntityType.SELECTION_PRODUCT_INTERFACE, product, interfacesShow));

            bool attributesShow = ShowFolder(EntityType.ATTRIBUTE, product);
            nodes.Add(new VisitorFolder("Attributes", EntityType.ATTRIBUTE, product, attributesShow));

            bool ioShow = ShowFolder(EntityType.IO_MODULE, product);
            nodes.Add(new VisitorFolder("I/O", EntityType.IO_MODULE, product, ioShow));

            // Each permission is checked on its own. A user holding only Basic gets four folders:
            // Interfaces, Attributes, I/O and Electrical. Note the mapping: the Document folder is
            // gated by the Electrical permission, and the Electrical folder by Basic.
            var licenseManager = ServiceLocator.Resolve<TypicalManager.Services.ICurrentUserContext>();

            if (licenseManager.HasModulePermission(Interface.Enum.ModulePermission.Electrical))
            {
                bool documentShow = ShowFolder(EntityType.DOCUMENT_MODULE, product);
                nodes.Add(new VisitorFolder("Document", EntityType.DOCUMENT_MODULE, product, documentShow));
            }

            if (licenseManager.HasModulePermission(Interface.Enum.ModulePermission.Logical_plc_dcs))
            {
                bool logicalShow = ShowFolder(EntityType.LOGICAL_MODULE, product);
                nodes.Add(new VisitorFolder("Logical", EntityType.LOGICAL_MODULE, product, logicalShow));
            }

            if (licenseManager.HasModulePermission(Interface.Enum.ModulePermission.SCADA))
            {
                bool scadaShow = ShowFolder(EntityType.SCADA_MODULE, product);
                nodes.Add(new VisitorFolder("Scada", EntityType.SCADA_MODULE, product, scadaShow));
            }

            if (licenseManager.HasModulePermission(Interface.Enum.ModulePermission.Basic))
            {
                bool electricalShow = ShowFolder(EntityType.ELECTRICAL_MODULE, product);
                nodes.Add(new VisitorFolder("Electrical", EntityType.ELECTRICAL_MODULE, product, electricalShow));
            }

            return nodes;
        }

        /// <summary>
        /// A folder is marked visible exactly when the folder visitor reports child objects of that
        /// entity type under the product.
        /// </summary>
        private bool ShowFolder(EntityType type, BusinessLayer.DataLayer.DataEntities.FentavexBase target)
        {
            return fFolderVisitor.HasChildObjects(type, target);
        }
    }
}
