/*
 * Supplies cell values and child rows for folder nodes in the product detail tree view.
 * GetCellValue answers only the type and name columns, gives null for the other known columns, and
 * throws NotSupportedException for any unknown column name. GetChildObjects reads the folder's
 * EntityType, checks that the folder's Parent has the matching runtime type, and returns that
 * parent's collection of the entries the folder groups. A parent of another type, or an unlisted
 * folder type, yields an empty list. Editing does nothing and error lookup is not supported.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    /// <summary>
    /// Holds no state, so one instance can serve any number of folder nodes; every answer is
    /// computed from the target passed in.
    /// </summary>
    internal class VisitorProductDetailLibraryFolder : IVisitorTreeView<IVisitorFolder>
    {
        /// <since>1.1.0.12</since>
        /// <seealso cref="Fentavex.TypicalManager.Client.TreeView.TreeView.IVisitorTreeView{T}.GetCellValue" />
        public object GetCellValue(TreeViewTypes type, string dataFieldName, IVisitorFolder target)
        {
            // Column field names are compared exactly and case-sensitively, so a column named
            // "name" instead of "Name" falls to the default branch and throws.
            switch (dataFieldName)
            {
                case nameof(target.TypeDisp):
                    return target.TypeDisp;

                // Returning null here keeps these column names from reaching the default branch,
                // which throws.
                case "Function":
                case "Description":
                case "IoLink":
                case "IoText":
                case "IoSymbolic":
                case "IoFunction":
                case "SequenceNumber":
                case "ProjectSelected":
                    // Return null insted of a wirong value.
                    return null;

                case nameof(target.Name):
                    return target.Name;

                // Any column not listed throws, with the name formatted into the resource message,
                // so a column added to the tree must also be added to this switch.
                default:
                    throw new NotSupportedException(string.Format(Resources.MessageGeneral_EntryNotHandled,
                                                                                                     dataFieldName));
            }
        }

        /// <since>1.1.0.12</since>
        /// <seealso cref="Fentavex.TypicalManager.Client.TreeView.TreeView.IVisitorTreeView{T}.SetCellValue" />
        public void SetCellValue(TreeViewTypes type, string dataFieldName, IVisitorFolder target, object value) { }

        /// <since>1.1.0.12</since>
        /// <seealso cref="Fentavex.TypicalManager.Client.TreeView.TreeView.IVisitorTreeView{T}.GetChildObjects" />
        public IList GetChildObjects(TreeViewTypes type, IVisitorFolder target)
        {
            // Each folder type expects one parent type. A parent of any other type passes through
            // break to the empty list at the end instead of failing.
            switch (target.Type)
            {
                // Interface folder
                case EntityType.FolderProductInterface:                    
                    // Get the product if the parent is a product.
                    if (target.Parent is IProduct product)
                    {
                        // ToList copies the sequence into a new List, so the tree gets a snapshot
                        // that does not follow later changes to the product's collection.
                        return product.SelectionProductInterfaces.ToList();
                    }

                    break;

                case EntityType.FolderProductInterfaceAttribute:
                    if (target.Parent is ISelectionProductInterface selProductInterface)
                    {
                        return selProductInterface.SelectionProductInterfaceAttributes.ToList();
                    }

                    break;

                case EntityType.FolderProductAttribute:
                    // Unlike most sibling cases, the attribute folder accepts any IModuleBase
                    // parent, not only a product.
                    if (target.Parent is IModuleBase module)
                    {
                        return module.Attributes.ToList();
                    }

                    break;

                case EntityType.FolderProductModuleIoList:
                    if (target.Parent is IProduct prod)
                    {
                        return prod.ModuleIos.ToList();
                    }

                    break;

                case EntityType.FolderProductValueSetList:
                    // Get the product if the parent is a product.
                    if (target.Parent is IProduct valSetProduct)
                    {
                        // With no value set, the folder is shown with no children instead of
                        // holding a null child.
                        if (valSetProduct.ValueSet == null)
                        {
                            return new ArrayList();
                        }

                        // Just one valueSet allowed, so create a list with the valueSet
                        return new ArrayList { valSetProduct.ValueSet };
                    }

                    break;

                // Document folder
                case EntityType.FolderProductModuleDocumentList:
                    // Get the product if the parent is a product.
                    if (target.Parent is IProduct docProduct)
                    {
                        return docProduct.ModuleDocuments.ToList();
                    }

                    break;

                // Logic folder
                case EntityType.FolderProductModuleLogicalList:
                    // Get the product if the parent is a product.
                    if (target.Parent is IProduct correctLogicalProduct)
                    {
                        return correctLogicalProduct.ModuleLogicals.ToList();
                    }

                    break;

                //Scada folder
                case EntityType.FolderProductModuleScadaList:
                    // Get the product if the parent is a product.
                    if (target.Parent is IProduct scadaProduct)
                    {
                        return scadaProduct.ModuleScadas.ToList();
                    }

                    break;

                // Electric folder
                case EntityType.FolderProductModuleElectricalList:
                    // Get the product if the parent is a product.
                    if (target.Parent is IProduct electricalProduct)
                    {
                        return electricalProduct.ModuleElectricals.ToList();
                    }

                    break;

                // Document folder
                case EntityType.FolderDocument:
                    // The next four cases list the typical selections of a single module entry,
                    // one level below the product-level module lists above.
                    if (target.Parent is IModuleDocument document)
                    {
                        return document.SelectionTypicalDocuments.ToList();
                    }

                    break;

                // Electrical folder
                case EntityType.FolderProductElectrical:
                    if (target.Parent is IModuleElectrical electrical)
                    {
                        return electrical.SelectionTypicalElectricals.ToList();
                    }

                    break;

                // Logical folder
                case EntityType.FolderProductLogical:
                    if (target.Parent is IModuleLogical logical)
                    {
                        return logical.SelectionTypicalLogicals.ToList();
                    }

                    break;

                // Scada folder
                case EntityType.FolderProductScada:
                    if (target.Parent is IModuleScada scada)
                    {
                        return scada.SelectionTypicalScadas.ToList();
                    }

                    break;

                // Variable folder
                case EntityType.FolderVariables:
                    // The parent is matched against the concrete SelectionTypicalBase class rather
                    // than an interface, so only parents derived from it expose variables.
                    if (target.Parent is SelectionTypicalBase selectionTypicalBase)
                    {
                        return selectionTypicalBase.TypicalVariables.ToList();
                    }

                    break;
            }

            // Reached for unmatched parents and for any EntityType without a case, so callers get
            // an empty list rather than null.
            return new ArrayList();
        }

        /// <summary>
        /// Not supported
        /// </summary>
        /// <exception cref="NotSupportedException"></exception>
        public void GetCellError(string dataFieldName, IVisitorFolder target, ErrorInfo errorInfo)
            => throw new NotSupportedException();
    }
}
