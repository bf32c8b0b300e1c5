/*
 * Supplies tree-view cells and children for an electrical module in the electrical panel view.
 * GetCellValue reads the module's own properties and follows the ModuleIo link for the IO columns,
 * leaving product and tag columns empty. Children are the module's selection typicals whose
 * Selected flag is set. Edits are ignored and cell errors throw.
 */
using System;
using System.Collections;
using System.Linq;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using BasicTreeView = Fentavex.TypicalManager.Common.UI.Enums;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    internal class VisitorElectricalPanelModuleElectrical : IVisitorTreeView<IModuleElectrical>
    {
        public VisitorElectricalPanelModuleElectrical()
        {
        }

        public object GetCellValue(BasicTreeView.TreeViewTypes type, string dataFieldName,
            IModuleElectrical target)
        {
            switch (dataFieldName)
            {
                case "TypeDisp": return target.TypeDisp;
                case "Name": return target.Name;
                case "ModuleFunction": return target?.Function;
                // The IO link columns show null when the module has no ModuleIo.
                case "IoLinkModule": return target.ModuleIo?.Name;
                case "IoLinkSymbolic": return target.ModuleIo?.IoSymbolic?.Name;
                case "IoLinkFunction": return target.ModuleIo?.Function;
                case "Description":
                    // An empty description is returned as null, so blank and missing descriptions
                    // display the same way.
                    return string.IsNullOrEmpty(target.Description) ? null : target.Description;
                case "Group": return target.Group;
                case "SubGroup": return target.SubGroup;

                case "Panel":
                    return target.Panel?.Name;

                case "SequenceNumber": return target.SequenceNumber;
                // Product and tag columns are blank for module rows.
                case "Product.Name": return null;
                case "ExternalRefId": return null;
                case "TypicalManufacturer": return null;
                case "Tag.CodeDescription": return null;
                case "Product.Id": return null;
                case "Tag.Id": return null;
                case "Tag.CodeDescriptionExtra": return null;
                case "Product.NameExtra": return null;
                default: return null;
            }
        }

        /// <summary>
        /// Edits are ignored for every column.
        /// </summary>
        public void SetCellValue(BasicTreeView.TreeViewTypes type, string dataFieldName,
            IModuleElectrical target, object value)
        {
        }

        public IList GetChildObjects(BasicTreeView.TreeViewTypes type, IModuleElectrical target)
        {
            var modElec = target;
            // A null module, or one with no selection typicals, gets a fresh empty list. Otherwise
            // only the selected typicals are returned; for example, three selections of which one
            // is Selected give a single child.
            if (modElec == null  || !modElec.SelectionTypicalElectricals.Any())
                return new ArrayList();
            return modElec.SelectionTypicalElectricals.Where(x => x.Selected).ToList();
        }

        public void GetCellError(string dataFieldName, IModuleElectrical target, ErrorInfo errorInfo)
        {
            // Cell errors are not supported here; any call throws.
            throw new NotSupportedException();
        }
    }
}
