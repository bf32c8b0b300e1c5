/*
 * Supplies tree-view cells for a selection typical in the electrical panel view, where it is a
 * leaf under its module. The name, group, description and manufacturer come from the selection and
 * its typical, while product, tag and IO-link columns stay blank. Edits are ignored, children are
 * an empty list and cell errors throw.
 */
using System;
using System.Collections;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using BasicTreeView = Fentavex.TypicalManager.Common.UI.Enums;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    internal class VisitorElectricalPanelSelectionTypicalElectrical : IVisitorTreeView<ISelectionTypicalElectrical>
    {
        public VisitorElectricalPanelSelectionTypicalElectrical()
        {
        }

        public object GetCellValue(BasicTreeView.TreeViewTypes type, string dataFieldName,
            ISelectionTypicalElectrical target)
        {
            switch (dataFieldName)
            {
                case "TypeDisp": return target.TypeDisp;
                case "Name": return target.Name;
                case "Description":
                    // An empty description is returned as null, matching how the module rows show
                    // blanks.
                    return string.IsNullOrEmpty(target.TypicalElectrical.Description)
                        ? null
                        : target.TypicalElectrical.Description;
                // Group and SubGroup are read from Typical, while the description and manufacturer
                // come from TypicalElectrical.
                case "Group": return target.Typical.Group;
                case "SubGroup": return target.Typical.SubGroup;
                case "TypicalManufacturer": return target.TypicalElectrical.PluginModuleSetting.Name;
                case "Tag.CodeDescription":
                case "ModuleFunction":
                case "IoLinkSymbolic":
                case "IoLinkFunction":
                case "IoLinkModule":
                case "Product.Name":
                case "Tag.Id":
                case "Tag.CodeDescriptionExtra":
                case "Product.NameExtra":
                // These columns have no value on a selection typical row.
                case "Product.Id": return null;
                case "ExternalRefId": return null;
                
                // Panel shows null when the selection has no panel.
                case "Panel":
                    return target.Panel?.Name;

                case "SequenceNumber": return target.SequenceNumber; 
                default: return null;
            }
        }

        /// <summary>
        /// Edits are ignored for every column.
        /// </summary>
        public void SetCellValue(BasicTreeView.TreeViewTypes type, string dataFieldName,
            ISelectionTypicalElectrical target, object value)
        {
        }

        /// <summary>
        /// A selection typical has no children in this view.
        /// </summary>
        public IList GetChildObjects(BasicTreeView.TreeViewTypes type, ISelectionTypicalElectrical target)
        {
            return new ArrayList();
        }

        public void GetCellError(string dataFieldName, ISelectionTypicalElectrical target,
            ErrorInfo errorInfo)
        {
            // Cell errors are not supported here; any call throws.
            throw new NotSupportedException();
        }
    }
}
