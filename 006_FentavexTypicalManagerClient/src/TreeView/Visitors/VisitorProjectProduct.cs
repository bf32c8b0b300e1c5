/*
 * Adapts ProjectProduct objects to a tree view. GetCellValue and SetCellValue map column field
 * names to properties of the product and its Tag, GetChildObjects picks the nodes shown under a
 * node, and GetCellError passes validation messages up from the underlying objects. Every method
 * takes a TreeViewTypes value. For SelectionTree, cells show plain ids and names, edits are
 * ignored, and children are filtered to those that carry a selected interface equal to
 * TreeViewSelectSourceInterfaceBase.ProductInterface. Product, panel and tag-format edits go
 * through ILinkerService or IDataService, which are resolved from ServiceLocator, and objects are
 * loaded into the target's session before they are assigned.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Common.UI.Controller;
using View = Fentavex.TypicalManager.Client.TreeView;
using Panel = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Panel;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    public class VisitorProjectProduct : IVisitorTreeView<ProjectProduct>
    {
        public VisitorProjectProduct()
        {
        }

        #region IVisitorTreeView<ProjectProduct> Members

        /// <summary>
        /// In SelectionTree mode four fields return display values (an id, a localized name string,
        /// a panel name, a format name) instead of objects. Any other field falls through to the
        /// shared switch below, and unknown field names return null.
        /// </summary>
        public object GetCellValue(TreeViewTypes type, string dataFieldName,
                                   ProjectProduct target)
        {
            if (type == TreeViewTypes.SelectionTree)
            {
                switch (dataFieldName)
                {  
                    case "Product":
                        // Null-conditionals make a row without a product or panel show an empty
                        // cell instead of throwing. Tag itself is dereferenced directly here and
                        // in every Tag case below, so it must be non-null.
                        return target.Product?.Id;
                    case "ProductName":
                        return target.ProductName?.LanguageValue;
                    case "Panel":
                        return target.Product?.Panel?.Name;
                    case "TagStructureFormat":
                        return target.Tag.TagStructureFormat?.Name;
                }
            }

            switch (dataFieldName)
            {
                case "TypeDisp":
                    return target.TypeDisp;
                case "RefId":
                    // An Oid of -1 is shown as an empty cell. Any other Oid, such as 42, is
                    // returned as int? 42.
                    return target.Oid== -1 ? null:  (int?)target.Oid;
                case "SequenceNumber":
                    return target.SequenceNumber;
                case "StructureCode":
                    return target.StructureCode;  
                case "StructureId":
                    return target.StructureId;
                case "Product":
                    return target.BusinessInstanceProduct;
                case "ProductName":
                    return target.ProductName;
                case "ProductNameExtra":
                    return target.ProductNameExtra;
                case "TagCode":
                    return target.Tag.Code;
                case "TagCodeDescription":
                    return target.Tag.CodeDescription;
                case "TagCodeDescriptionExtra":
                    return target.Tag.CodeDescriptionExtra;
                case "TagId":
                    return target.Tag.Id;
                case "TagStructureFormat":
                    return target.Tag.TagStructureFormat;
                case "Panel":
                    return target.BusinessInstanceProduct?.Panel;
                case "ImportDate":
                    return target.ImportDate;
                case "ExternalRefId":
                    return target.ExternalRefId;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only the non-selection trees accept edits. StructureId, RefId, SequenceNumber,
        /// ImportDate and unknown names are ignored, so those columns cannot be written through
        /// here. String fields use "as string", so a non-string value stores null.
        /// </summary>
        public void SetCellValue(TreeViewTypes type, string dataFieldName, ProjectProduct target, object value)
        {
            if (type == TreeViewTypes.SelectionTree)
                return;

            switch (dataFieldName)
            {
                    case "StructureId":
                            break;
                    case "Product":
                            SetProductIdValue(value, target);
                            break;
                    case "ProductName":
                            // The chosen name is loaded again into the target's session by
                            // EntityKey. Any value that is not IFentavexBase clears the name.
                            var productNameValue = value as IFentavexBase;
                            target.ProductName = productNameValue != null
                                ? ServiceLocator.Resolve<Interface.BusinessLayer.Service.IDataService>().GetObjectInSessionByKey<ProductName>(productNameValue.EntityKey, target.Session)
                                : null;
                            break;
                    case "ProductNameExtra":
                            target.ProductNameExtra = value as string;
                            break;
                    case "RefId":
                            break;
                    case "StructureCode":
                            target.StructureCode = value as string;
                            break;
                    case "TagCode":
                            target.Tag.Code = value as string;
                            break;
                    case "TagId":
                            target.Tag.Id = value as string;
                            break;
                    case "TagCodeDescription":
                            target.Tag.CodeDescription = value as string;
                            break;
                    case "TagCodeDescriptionExtra":
                            target.Tag.CodeDescriptionExtra = value as string;
                            break;
                    case "TagStructureFormat":
                            SetTagStructureFormatValue(value, target);
                            break;
                    case "Panel":
                            SetPanelValue(value, target);
                            break;
                   case "SequenceNumber":
                            break;
                   case "ImportDate":
                            break;
                   case "ExternalRefId":
                            // Surrounding whitespace is removed, so "  A1 " is stored as "A1". A
                            // null or non-string value stores null.
                            target.ExternalRefId = (value as string)?.Trim();
                            break;
                    default:
                            break;
            }
        }

        /// <summary>
        /// A null value unlinks the current product instance's DataEntity. A Product value is
        /// linked only when no instance exists or its DefinitionId differs from the current one, so
        /// choosing a product with the same definition leaves the link as it is. Other non-null
        /// values do nothing.
        /// </summary>
        private void SetProductIdValue(object value, ProjectProduct target)
        {
            if (value == null && target.BusinessInstanceProduct != null)
            {
                ServiceLocator.Resolve<Interface.BusinessLayer.ILinkerService>().UnLink(target, target.BusinessInstanceProduct.DataEntity);
            }

            if (value is Product)
            {               
                if ((target.BusinessInstanceProduct == null) ||
                    (((Product)value).DefinitionId != target.BusinessInstanceProduct.Product.DefinitionId))
                {
                    ServiceLocator.Resolve<Interface.BusinessLayer.ILinkerService>().Link(target, (ILinked) value);
                }
            }
        }

        private void SetTagStructureFormatValue(object value, ProjectProduct target)
        {
            // Anything other than a TagStructureFormat, including null, clears the Tag's format in
            // the else branch.
            if (value is TagStructureFormat)
            {
                var tagStructureFormat = (TagStructureFormat) value;

                // A format taken from a different session is loaded again by Oid into the Tag's
                // session, so the Tag never points at an object owned by another session.
                if (target.Tag.Session != tagStructureFormat.Session)
                {
                    tagStructureFormat = ServiceLocator.Resolve<Interface.BusinessLayer.Service.IDataService>().GetObjectInSessionByKey<TagStructureFormat>(tagStructureFormat.Oid, target.Tag.Session);
                }

                target.Tag.TagStructureFormat = tagStructureFormat;                
            }
            else
            {
                target.Tag.TagStructureFormat = null;
            }
        }

        /// <summary>
        /// When the node has children, the user is asked whether the panel should also apply to
        /// them. Cancel aborts with no change, and the answer travels to the linker as LinkOption.
        /// Any dialog result besides Yes, No or Cancel leaves updateChildren false.
        /// </summary>
        private void SetPanelValue(object value, ProjectProduct target)
        {
            var updateChildren = false;

            if (target.HasChildren)
            {
                switch (FormDialogController.Instance.ShowQuestionYesNoCancelDialog(Language.GetString("IOPanel_AssignPanelToChildProducts")))
                {
                    case DialogResult.Cancel:
                        return;
                    case DialogResult.Yes:
                        updateChildren = true;
                        break;
                    case DialogResult.No:
                        updateChildren = false;
                        break;
                }
            }

            var product = target.Product;

            // This check runs after the question dialog, so a row without a product may still
            // prompt the user but then changes nothing and shows no progress form.
            if (product == null)
            {
               return;
            }

            // The finally block closes the progress form even if Link or UnLink throws.
            try
            {
                DialogProgressController.Instance.ShowForm(Interface.Enum.WaitAction.PercentageLoading);

                if (value is Panel)
                {
                    // The panel is linked to the whole list returned by target.GetAllNodesDown().
                    // The LinkOption decides whether child products take the panel too.
                    ServiceLocator.Resolve<Interface.BusinessLayer.ILinkerService>().Link(((Panel)value), target.GetAllNodesDown().ToList<ILinked>(), new LinkOption(updateChildren));
                }
                else
                {
                    // Any non-Panel value, null included, removes the existing panel. If the
                    // product has no panel, nothing happens.
                    if (product.Panel != null)
                    {
                        ServiceLocator.Resolve<Interface.BusinessLayer.ILinkerService>().UnLink(product.Panel, target, new LinkOption(updateChildren));
                    }
                }
            }
            finally
            {
                DialogProgressController.Instance.CloseForm();
            }
        }
 
        /// <summary>
        /// In SelectionTree mode the result mixes two kinds of entries in one object list. It first
        /// holds the product's own selection interfaces that are selected and match
        /// ProductInterface, then the children whose subtree holds a product with such an
        /// interface. Other tree types get every child unfiltered.
        /// </summary>
        public IList GetChildObjects(TreeViewTypes type, ProjectProduct target)
        {
            if (type == TreeViewTypes.SelectionTree)
            {
                var result = new List<object>();
                    
                if ((target.BusinessInstanceProduct != null) &&
                    (target.BusinessInstanceProduct.SelectionProductInterfaces.Any(HasInterface)))
                {                   
                    result.AddRange(target.Product.SelectionProductInterfaces
                        .Where(y => y.Selected && y.ProductInterface == TreeViewSelectSourceInterfaceBase.ProductInterface));
                }                

                // Excluding the target itself keeps a node from listing itself as its own child.
                // Nodes with a null Product are dropped before HasInterface(ProjectProduct)
                // because that overload dereferences Product.
                result.AddRange(target.Children.Where(child => !(child == target)).
                    Where(child => child.GetAllNodesDown().Where(x => x.Product != null).Any(HasInterface)));

                return result;
            }

            else
            {
                return target.Children.ToList();
            }
        }

        /// <summary>
        /// Errors come from the object that owns the value. StructureCode asks the target,
        /// ProductName and ProductNameExtra ask the product instance's DataEntity for "Name" and
        /// "NameExtra", and the Tag fields ask the Tag. If the instance or its DataEntity is null,
        /// or the field is not listed, errorInfo is left untouched.
        /// </summary>
        public void GetCellError(string dataFieldName, ProjectProduct target, ErrorInfo errorInfo)
        {
            switch (dataFieldName)
            {
                case "StructureCode":
                        target.GetPropertyError(dataFieldName, errorInfo);
                        break;
                case "ProductName":
                        var instanceProduct = target.BusinessInstanceProduct;
                        if(instanceProduct == null)
                        {
                            break;
                        }
                        var instqance = instanceProduct.DataEntity;

                        if (instqance == null)
                        {
                            break;
                        }

                        instqance.GetPropertyError("Name", errorInfo);
                        break;
                case "ProductNameExtra":

                    var instanceProductNameExtra = target.BusinessInstanceProduct;
                    if (instanceProductNameExtra == null)
                    {
                        break;
                    }
                    var instqanceProductNameExtra = instanceProductNameExtra.DataEntity;

                    if (instqanceProductNameExtra == null)
                    {
                        break;
                    }

                    instqanceProductNameExtra.GetPropertyError("NameExtra", errorInfo);
                    break;

                case "TagId":
                        target.Tag.GetPropertyError(nameof(target.Tag.Id), errorInfo);
                        break;
                case "TagCode":
                        target.Tag.GetPropertyError(nameof(target.Tag.Code), errorInfo);
                        break;
                case "TagCodeDescription":
                        target.Tag.GetPropertyError(nameof(target.Tag.CodeDescription), errorInfo);
                        break;

            }
        }

        #endregion

        #region Filter Child

        /// <summary>
        /// This overload and the one below are used as method groups in the Any calls of
        /// GetChildObjects. This one needs a non-null Product.
        /// </summary>
        public bool HasInterface(ProjectProduct projectProduct)
        {
            return projectProduct.Product.SelectionProductInterfaces.Any(HasInterface);
        }

        /// <summary>
        /// True only when the interface is selected and equals the static
        /// TreeViewSelectSourceInterfaceBase.ProductInterface. An unselected match or a selected
        /// different interface both give false.
        /// </summary>
        public bool HasInterface(ISelectionProductInterface selectionProductInterface)
        {
            return selectionProductInterface.Selected &&
                        selectionProductInterface.ProductInterface == TreeViewSelectSourceInterfaceBase.ProductInterface;
        }

        #endregion
    }
}
