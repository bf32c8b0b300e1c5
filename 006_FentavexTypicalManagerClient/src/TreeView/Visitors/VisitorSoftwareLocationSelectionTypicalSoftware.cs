/*
 * Supplies tree view cell values for a selected software typical, choosing the value by the
 * column's field name. GetCellValue first resolves three things: the module software, the product
 * above it (when its top attribute container is a product), and the IO channel of its module IO. A
 * switch then reads the column from the selection, its typical software, the product's structure
 * and tag, or the IO hierarchy. Missing links give null or an empty string, depending on the
 * column. Rows are read-only leaves: edits are ignored, there are no children, and cell error
 * lookup is not supported.
 */
using System;
using System.Collections;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    internal class VisitorSoftwareLocationSelectionTypicalSoftware : IVisitorTreeView<ISelectionTypicalSoftware>
    {
        #region Constructors

        public VisitorSoftwareLocationSelectionTypicalSoftware()
        {
        }

        #endregion

        #region Implementation of IVisitorTreeView<in ISelectionTypicalSoftware>

        public object GetCellValue(TreeViewTypes type, string dataFieldName, ISelectionTypicalSoftware target)
        {
            ISelectionTypicalSoftware AsSelectionTypicalSoftware = target;

            IModuleSoftware tModuleSoftware = AsSelectionTypicalSoftware.ModuleSoftware;
            // tProduct is null when there is no module software or when its top container is not
            // an IProduct, and each product-based column below checks for this.
            IProduct tProduct = AsSelectionTypicalSoftware.ModuleSoftware?.TopAttributeContainer as IProduct;
            // The null-conditional chain leaves tIoChannel null, rather than throwing, when the
            // module software, its module IO or the channel is missing.
            IIoChannel tIoChannel = tModuleSoftware?.ModuleIo?.IoChannel;

            switch (dataFieldName)
            {
                case "TypeDisp":
                    return target.TypeDisp;
                case "Name":
                // "Name" and "Typical" both show the selection's own name.
                case "Typical":
                    return AsSelectionTypicalSoftware.Name;
                case "Group":
                    // Group, SubGroup, Description and TypicalManufacturer read TypicalSoftware
                    // without a null check, so it must be set for these columns.
                    return AsSelectionTypicalSoftware.TypicalSoftware.Group;
                case "SubGroup":
                    return AsSelectionTypicalSoftware.TypicalSoftware.SubGroup;
                case "Description":
                    return AsSelectionTypicalSoftware.TypicalSoftware.Description;
                case "TypicalManufacturer":
                    return AsSelectionTypicalSoftware.TypicalSoftware.PluginModuleSetting.Name;
                case "StructureId":
                    // Unlike the other product columns, StructureId falls back to an empty string
                    // rather than null.
                    if (tProduct == null)
                    {
                        return string.Empty;
                    }
                    return tProduct.ProductStructureBase.StructureId;
                case "Product.Id":
                    // The (object) cast gives null and the property value a common result type for
                    // the conditional.
                    return tProduct == null ? null : (object)tProduct.Id;
                case "Product.Name":
                    return tProduct == null ? null : (object)tProduct.Name;
                case "Product.NameExtra":
                    return tProduct == null ? null : (object)tProduct.ProductStructureBase.ProductNameExtra;
                case "Product.FullNameAsPath":
                    return tProduct == null ? null : (object)tProduct.ProductStructureBase.ProductFullNameAsPath;
                case "Tag":
                    // Once a product exists, the tag columns dereference ProductStructureBase.Tag
                    // directly, so that tag must be set.
                    return tProduct == null ? null : (object)tProduct.ProductStructureBase.Tag.Id;
                case "TagCodeDescription":
                    return tProduct == null ? null : (object)tProduct.ProductStructureBase.Tag.CodeDescription;
                case "TagCodeDescriptionExtra":
                    return tProduct == null ? null : (object)tProduct.ProductStructureBase.Tag.CodeDescriptionExtra;
                case "FullTagCodeDescriptionAsPath":
                    return tProduct == null ? null : (object)tProduct.ProductStructureBase.Tag.FullCodeDescriptionAsPath;
                case "IoText":
                    // IO text and panel columns return an empty string when any link in their
                    // chain is null, so the cell shows blank text rather than null.
                    return (tModuleSoftware?.ModuleIo?.IoTextItem?.LanguageValue ?? string.Empty);
                case "ModuleFunction":
                    return tModuleSoftware == null ? null : (object)tModuleSoftware.Function;
                case "ModuleIoPanelName":
                    return tModuleSoftware?.ModuleIo?.Panel?.Name ?? string.Empty;
                case "HwPanelName":
                    return tProduct?.Panel?.Name ?? string.Empty;
                case "IoStationCoding":
                    return tIoChannel?.IoUnit?.IoStation?.Coding ?? string.Empty;
                case "IoUnitCoding":
                    return tIoChannel?.IoUnit?.Coding ?? string.Empty;
                case "IoChannel":
                    return tIoChannel == null ? null : (object)tIoChannel.Address;
                case "Lock":
                    return null;
                case "SequenceNumber":
                {
                    // Only logical or SCADA selections have a divided sequence number; a selection
                    // that is neither falls through the break to the final return null.
                    if (target is ISelectionTypicalLogical asSelectionTypicalLogical)
                    {
                        return asSelectionTypicalLogical.DividedSequenceNumber;
                    }
                    if (target is ISelectionTypicalScada asSelectionTypicalScada)
                    {
                        return asSelectionTypicalScada.DividedSequenceNumber;
                    }
                }
                    break;
                case "TemplateTypeSoftware":
                    return AsSelectionTypicalSoftware.TemplateTypeSoftware?.Name ?? string.Empty;
                case "External ref. id":
                    // This uses the module software's own Product, not the top container, and
                    // yields null unless its structure base is an IProjectProduct.
                    return (tModuleSoftware?.Product?.ProductStructureBase as IProjectProduct)?.ExternalRefId;
            }
            return null;
        }

        /// <summary>
        /// Edits are discarded, so these cells cannot be changed from the tree.
        /// </summary>
        public void SetCellValue(TreeViewTypes type, string dataFieldName, ISelectionTypicalSoftware target, object value)
        {
            
        }

        public IList GetChildObjects(TreeViewTypes type, ISelectionTypicalSoftware target)
        {
            // A fresh empty list makes every selection a leaf.
            return new ArrayList();
        }

        public void GetCellError(string dataFieldName, ISelectionTypicalSoftware target, ErrorInfo errorInfo)
        {
            // Callers must not ask this node type for cell errors.
            throw new NotSupportedException();
        }

        #endregion
    }
}
