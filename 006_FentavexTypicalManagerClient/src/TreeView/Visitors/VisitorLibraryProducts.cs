/*
 * Connects LibraryProduct objects to the library trees, with behaviour that changes by
 * TreeViewTypes. Most columns read from the product's ProductDefinition, while structure and tag
 * columns read from the LibraryProduct and its Tag. In the Library_TagTree view, rows are
 * read-only, Name shows ProductDefinition.Name, and children are filtered to those offering the
 * interface held in TreeViewSelectSourceInterfaceBase.ProductInterface, with the two HasInterface
 * overloads as predicates. In other views, rows are editable, Name maps to ProductName, and all
 * children are listed. Validation errors go either to the LibraryProduct or to its
 * ProductDefinition, depending on the column.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;



namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
	internal class VisitorLibraryProducts : IVisitorTreeView<LibraryProduct>
	{
        public VisitorLibraryProducts()
        {
        }


        #region IVisitorTreeView<LibraryProducts> Members

        /// <summary>
        /// A deleted product returns null for every column before any field name is checked, so its
        /// row shows empty cells. Unknown field names also return null.
        /// </summary>
        public object GetCellValue(TreeViewTypes type, string dataFieldName, LibraryProduct target)
        {
            if (target.IsDeleted)
            {
                return null;
            }

            switch (dataFieldName)
            {
                case "TypeDisp":

                    return target.ProductDefinition.TypeDisp;

                case "Id":

                    return target.ProductDefinition.Id;

                case "Name":

                    // For Library_TagTree, Name is read from ProductDefinition.Name. For every
                    // other tree type it is ProductDefinition.ProductName, the same property that
                    // SetCellValue writes for Name.
                    return type == TreeViewTypes.Library_TagTree ? target.ProductDefinition.Name : target.ProductDefinition.ProductName;

                case "NameExtra":

                    return target.ProductDefinition.NameExtra;

                case "Description":

                    return target.ProductDefinition.Description;

                case "StructureCode":

                    return target.StructureCode;

                case "StructureId":

                    return target.StructureId;

                case "TagCodeDescription":

                    return target.Tag.CodeDescription;

                case "TagCodeDescriptionExtra":

                    return target.Tag.CodeDescriptionExtra;

                case "TagCode":

                    return target.Tag.Code;

                case "Group":

                    return target.ProductDefinition.Group;

                case "SubGroup":

                    return target.ProductDefinition.SubGroup;

                case "Enabled":

                    return target.ProductDefinition.Enabled;

                case "SequenceNumber":
                    return target.SequenceNumber;

                default:

                    return null;
            }

        }


        /// <summary>
        /// In the Library_TagTree view, edits are dropped before the field name is examined, so
        /// that view is read-only through this visitor. Unknown field names are ignored as well.
        /// </summary>
        public void SetCellValue(TreeViewTypes type, string dataFieldName, LibraryProduct target, object value)
        {
            if (type == TreeViewTypes.Library_TagTree)
            {
                return;
            }

            switch (dataFieldName)
            {
                case "Id":

                    target.ProductDefinition.Id = value.ToStr();

                    break;

                case "Name":

                    // The as-cast stores null when value is not a ProductName, for example when it
                    // is a plain string.
                    target.ProductDefinition.ProductName = value as ProductName;

                    break;

                case "NameExtra":

                    target.ProductDefinition.NameExtra = value.ToStr();

                    break;

                case "Description":

                    target.ProductDefinition.Description = value.ToStr();

                    break;

                case "Group":

                    target.ProductDefinition.Group = value.ToStr();

                    break;

                case "SubGroup":

                    target.ProductDefinition.SubGroup = value.ToStr();

                    break;

                case "Enabled":

                    // Unboxing requires value to be a boxed bool. Any other type throws
                    // InvalidCastException, and a null value throws NullReferenceException.
                    target.ProductDefinition.Enabled = (bool)value;

                    break;

                case "StructureCode":

                    target.StructureCode = value.ToStr();

                    break;

                case "TagCode":

                    target.Tag.Code = value.ToStr();

                    break;

                case "TagCodeDescription":

                    target.Tag.CodeDescription = value.ToStr();

                    break;

                case "TagCodeDescriptionExtra":

                    target.Tag.CodeDescriptionExtra = value.ToStr();

                    break;
            }
        }


        /// <summary>
        /// In Library_TagTree the result is a new list built in two steps: first the product's
        /// matching SelectionProductInterface entries, then the filtered Children. For example,
        /// take a product whose definition offers the selected interface and which has three
        /// children, only one of which leads down to a product with that interface. It returns its
        /// matching interface entries followed by that one child.
        /// </summary>
        public IList GetChildObjects(TreeViewTypes type, LibraryProduct target)
        {
            if (type == TreeViewTypes.Library_TagTree)
            {
                var childObjects = new List<object>();

                // The entries added are read through the ProductStructureBase cast and filtered
                // again on the same interface, so only matching entries enter the list.
                if (target.ProductDefinition.SelectionProductInterfaces.Any(HasInterface))
                {
                    childObjects.AddRange(((ProductStructureBase)target).Product.SelectionProductInterfaces.Where(x => x.ProductInterface == TreeViewSelectSourceInterfaceBase.ProductInterface));
                }

                // A child is kept only if a product from its GetAllNodesDown() offers the
                // selected interface. The product itself is excluded from its own children.
                childObjects.AddRange(target.Children.Where(child => target != child && child.GetAllNodesDown().Any(HasInterface)));

                return childObjects;
            }

            // ToList returns a new list, so changes to the returned list do not alter Children.
            return target.Children.ToList();
        }


        /// <summary>
        /// StructureCode is validated on the LibraryProduct itself. Every other field, including
        /// the tag columns, is validated on ProductDefinition.
        /// </summary>
        public void GetCellError(string dataFieldName, LibraryProduct target, ErrorInfo errorInfo)
        {
            if (dataFieldName == "StructureCode")
            {
                target.GetPropertyError(dataFieldName, errorInfo);
            }
            else
            {
                target.ProductDefinition.GetPropertyError(dataFieldName, errorInfo);
            }
        }


        /// <summary>
        /// True when any SelectionProductInterface of the product's definition matches the selected
        /// interface. GetChildObjects applies it to each node from GetAllNodesDown.
        /// </summary>
        public bool HasInterface(LibraryProduct libraryProduct)
        {
            return libraryProduct.ProductDefinition.SelectionProductInterfaces.Any(HasInterface);
        }


        /// <summary>
        /// Compares against the value held in TreeViewSelectSourceInterfaceBase.ProductInterface
        /// when called, so the result follows whatever that value is at the time.
        /// </summary>
        public bool HasInterface(SelectionProductInterface selectionProductInterface)
        {
            return selectionProductInterface.ProductInterface == TreeViewSelectSourceInterfaceBase.ProductInterface;
        }

        #endregion
    }
}
