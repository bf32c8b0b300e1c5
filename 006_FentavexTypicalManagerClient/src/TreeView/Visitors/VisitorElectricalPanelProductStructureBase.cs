/*
 * Supplies tree-view cells and children for a product structure node in the electrical panel view.
 * Cells come from the structure itself, its tag and its product, while module-only columns are
 * left blank. Children combine the product's selected electrical modules with the selected project
 * electrical elements when the structure is a ProjectProduct.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using BasicTreeView = Fentavex.TypicalManager.Common.UI.Enums;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    internal class VisitorElectricalPanelProductStructureBase : IVisitorTreeView<ProductStructureBase>
    {
        public VisitorElectricalPanelProductStructureBase()
        {
        }

        public object GetCellValue(BasicTreeView.TreeViewTypes type, string dataFieldName,
            ProductStructureBase target)
        {
            switch (dataFieldName)
            {
                case "TypeDisp": return target.TypeDisp;
                // The Name column shows the structure ID.
                case "Name": return target.StructureId;
                // The tag columns assume the structure has a Tag, since they read it without a
                // null check.
                case "Tag.Id": return target.Tag.Id;
                case "Tag.CodeDescription": return target.Tag.CodeDescription; 
                case "Tag.CodeDescriptionExtra": return target.Tag.CodeDescriptionExtra; 
                case "Product.Id": return target.Product?.Id;
                // The product name is the language-specific value of ProductName, or null when
                // ProductName is null.
                case "Product.Name": return target.ProductName?.LanguageValue;
                case "Product.NameExtra": return target.ProductNameExtra;
                case "Panel": return target.Product?.Panel?.Name;
                case "SequenceNumber": return target.SequenceNumber;
                // Only a project product has an external reference ID; other structures show null.
                case "ExternalRefId": return (target as IProjectProduct)?.ExternalRefId;
                case "SubGroup":
                case "TypicalManufacturer":
                case "IoLinkModule":
                case "Group":
                case "ModuleFunction":
                case "IoLinkSymbolic":
                case "IoLinkFunction":
                // These module and typical columns have no value on a product structure row.
                case "Description": return null;

                default: return null;
            }
        }

        /// <summary>
        /// Edits are ignored for every column.
        /// </summary>
        public void SetCellValue(BasicTreeView.TreeViewTypes type, string dataFieldName, ProductStructureBase target,
            object value)
        {
        }

        public IList GetChildObjects(BasicTreeView.TreeViewTypes type, ProductStructureBase target)
        {
            // The list uses the shared base type so that modules and project elements can sit in
            // one child list.
            var yxBases = new List<IFentavexBase>();
            // A structure with no product contributes no modules.
            if (target.Product != null)
                yxBases.AddRange(target.Product.ModuleElectricals.Where(x => x.Selected));
            // Project elements are added after the modules, so modules come first. For example,
            // two selected modules and one selected element give three children in that order.
            if (target is ProjectProduct pp)
                yxBases.AddRange(pp.ProjectElectricalElements.Where(x => x.Selected));


            return yxBases;
        }

        public void GetCellError(string dataFieldName, ProductStructureBase target,
            ErrorInfo errorInfo)
        {
            // Cell errors are not supported here; any call throws.
            throw new NotSupportedException();
        }
    }
}
