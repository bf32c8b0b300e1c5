/*
 * Supplies the tree-view cell values, child rows and edits for a selection typical in the
 * electrical location view. GetCellValue maps a column's data field name to a property of the
 * selection, of its typical, or of the linked electrical module and that module's product, tag and
 * IO chain. SetCellValue writes back only the NewTemplate flag. GetChildObjects returns an empty
 * list, so these nodes are leaves, and GetCellError throws for any field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using BasicTreeView = Fentavex.TypicalManager.Common.UI.Enums;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    internal class VisitorElectricalLocationSelectionTypicalElectrical : IVisitorTreeView<ISelectionTypicalElectrical>
    {
        public VisitorElectricalLocationSelectionTypicalElectrical()
        {
        }

        public object GetCellValue(BasicTreeView.TreeViewTypes type, string dataFieldName,
            ISelectionTypicalElectrical target)
        {
            // The linked module is read once up front. When the selection has no linked module,
            // the product, tag and IO columns fall back to null, or to string.Empty for some
            // columns.
            IModuleElectrical linkedIo = target.ModuleElectrical;
            switch (dataFieldName)
            {
                case "TypeDisp": return target.TypeDisp;
                // The Name and Typical columns both show the selection's own name.
                case "Name":
                case "Typical": return target.Name;
                case "X-Position": return target.OffSetX;
                case "Y-Position": return target.OffSetY;
                case "Direction": return target.PlacementDirection.ToString();
                case "Group": return target.TypicalElectrical.Group;
                case "SubGroup": return target.TypicalElectrical.SubGroup;
                case "Description": return target.TypicalElectrical.Description;
                case "TypicalManufacturer": return target.TypicalElectrical.PluginModuleSetting.Name;
                // Returns string.Empty rather than null when no module is linked, unlike the
                // Product and Tag columns below.
                case "StructureId": return linkedIo?.Product.ProductStructureBase.StructureId ?? string.Empty;
                case "Product.Id": return linkedIo == null ? (string) null : linkedIo.Product.Id;
                case "Product.Name": return linkedIo == null ? (string) null : ((IModuleBase) linkedIo.Product).Name;
                case "Product.NameExtra": return linkedIo == null ? (string) null : linkedIo.Product.ProductStructureBase.ProductNameExtra;
                case "Product.FullNameAsPath": return linkedIo == null ? (string) null : linkedIo.Product.ProductStructureBase.ProductFullNameAsPath;
                case "Tag": return linkedIo == null ? (string) null : linkedIo.Product.ProductStructureBase.Tag.Id;
                case "TagCodeDescription": return linkedIo == null ? (string) null : linkedIo.Product.ProductStructureBase.Tag.CodeDescription;
                case "TagCodeDescriptionExtra": return linkedIo == null ? (string) null : linkedIo.Product.ProductStructureBase.Tag.CodeDescriptionExtra;
                case "FullTagCodeDescriptionAsPath": return linkedIo == null ? (string) null : linkedIo.Product.ProductStructureBase.Tag.CodeDescriptionAsPath;
                // These IO columns apply only when the linked module is also an ILinkedIO;
                // otherwise the chain yields null. The IO text has its HTML tags stripped before
                // it is shown.
                case "IoText": return (linkedIo as ILinkedIO)?.ModuleIo?.IoTextItem?.LanguageValue.StripHtmlTags();
                case "ModuleElectricalName": return linkedIo  == null ? (string) null : linkedIo.Name;
                case "ModuleElectricalFunction": return linkedIo == null ? (string) null : linkedIo.Function;
                // Any missing link in the chain collapses to string.Empty. For example, a linked
                // IO with no IoChannel gives an empty IoStationCoding and IoUnitCoding.
                case "ModuleIoPanelName": return (linkedIo as ILinkedIO)?.ModuleIo?.Panel?.Name ?? string.Empty;
                case "HwPanelName": return linkedIo?.Product?.Panel?.Name ?? string.Empty;
                case "IoStationCoding": return (linkedIo as ILinkedIO)?.ModuleIo?.IoChannel?.IoUnit?.IoStation?.Coding ?? string.Empty;
                case "IoUnitCoding": return (linkedIo as ILinkedIO)?.ModuleIo?.IoChannel?.IoUnit?.Coding ?? string.Empty;
                case "IoAddress": return linkedIo  == null ? (string) null : linkedIo.ModuleIo?.IoChannel?.Address;
                // Lock has no value for a selection and always shows empty.
                case "Lock": return null;
                case "NewTemplate": return target.NewTemplate;
                // The divided sequence number is shown when it is set; otherwise the plain
                // SequenceNumber is shown.
                case "SequenceNumber": return target?.DividedSequenceNumber ?? target.SequenceNumber;
                // Only a project product carries ExternalRefId; any other product structure yields
                // null.
                case "ExternalRefId": return (linkedIo?.Product.ProductStructureBase as IProjectProduct)?.ExternalRefId;
                // Field names not listed here show as blank cells.
                default: return null;
            }
        }

        /// <summary>
        /// Only the NewTemplate column changes the selection. Position edits fall through without
        /// effect, as do unlisted fields.
        /// </summary>
        public void SetCellValue(BasicTreeView.TreeViewTypes type, string dataFieldName,
            ISelectionTypicalElectrical target, object value)
        {
            switch (dataFieldName)
            {
                case "NewTemplate":
                    // Convert.ToBoolean accepts bools, numbers and "True"/"False" strings, and
                    // turns a null value into false.
                    target.NewTemplate = Convert.ToBoolean(value);
                    break;
                case "X-Position":
                    break;
                case "Y-Position":
                    break;
            }
        }

        /// <summary>
        /// A fresh empty list tells the tree that this node has no children.
        /// </summary>
        public IList GetChildObjects(BasicTreeView.TreeViewTypes type, ISelectionTypicalElectrical target)
        {
            return new ArrayList();
        }

        /// <summary>
        /// Cell errors are not supported for this node type; every call throws
        /// NotSupportedException.
        /// </summary>
        public void GetCellError(string dataFieldName, ISelectionTypicalElectrical target, ErrorInfo errorInfo)
        {
            throw new NotSupportedException();
        }
    }
}
