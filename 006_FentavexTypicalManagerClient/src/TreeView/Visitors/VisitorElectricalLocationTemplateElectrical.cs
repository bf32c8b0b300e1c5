/*
 * Supplies tree-view cells, edits, children and validation for an electrical template in the
 * location view. A template node shows its page number as its Name, along with its own group,
 * description, sequence number and lock state. It takes position, direction and typical name from
 * its TemplateTypical selection. Its children are the template's TypicalElectricals, and edits to
 * Name and Lock are written back to the template.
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
    internal class VisitorElectricalLocationTemplateElectrical : IVisitorTreeView<TemplateElectrical>
    {
        public VisitorElectricalLocationTemplateElectrical()
        {
        }

        public object GetCellValue(BasicTreeView.TreeViewTypes type, string dataFieldName,
            TemplateElectrical target)
        {
            // The template's typical selection may be null; the position and direction columns
            // then show null through the ?. operator.
            ISelectionTypicalElectrical linkedIo = target.TemplateTypical;
            switch (dataFieldName)
            {
                case "TypeDisp": return target.TypeDisp;
                // The Name column shows, and edits, the page number.
                case "Name": return target.PageNumber;
                case "Typical":
                    return target.TemplateTypical?.TypicalElectrical.Name;
                // Offsets are returned as strings here, whereas the selection visitor returns them
                // unconverted.
                case "X-Position": return linkedIo?.OffSetX.ToString();
                case "Y-Position": return linkedIo?.OffSetY.ToString();
                case "Direction": return linkedIo?.PlacementDirection.ToString();
                // Product, tag and IO columns have no value for a template and show blank.
                case "Product.Id": return null;
                case "IoAddress": return null;
                case "StructureId": return null;
                case "HwPanelName": return null;
                case "NewTemplate": return null;
                case "Product.Name": return null;
                case "IoUnitCoding": return null;
                case "Product.NameExtra": return null;
                case "ModuleIoPanelName": return null;
                case "Product.FullNameAsPath": return null;
                case "Tag": return null;
                case "TagCodeDescription": return null;
                case "TagCodeDescriptionExtra": return null;
                case "FullTagCodeDescriptionAsPath": return null;
                case "IoText": return null;
                case "ModuleElectricalName": return null;
                case "ModuleElectricalFunction": return null;
                case "Description": return target.Description;
                case "Group": return target.Group;
                case "SubGroup": return target.SubGroup;
                case "IoStationCoding": return null;
                case "TypicalManufacturer": return null;
                case "ExternalRefId": return null;
                case "SequenceNumber": return target.SequenceNumber;
                // Lock is the only column that shows the template's locked state, and SetCellValue
                // accepts edits to it.
                case "Lock": return target.IsLocked;
                default: return null;
            }
        }

        public void SetCellValue(BasicTreeView.TreeViewTypes type, string dataFieldName, TemplateElectrical target,
            object value)
        {
            switch (dataFieldName)
            {
                case "Name":
                    // A value that is not a string becomes null through the as cast, and that null
                    // is written to PageNumber.
                    target.PageNumber = value as string;
                    break;
                case "Lock":
                    target.IsLocked = Convert.ToBoolean(value);
                    break;
            }
        }

        public IList GetChildObjects(BasicTreeView.TreeViewTypes type, TemplateElectrical target)
        {
            // ToList copies the children into a new list, so changes to the returned list don't
            // alter TypicalElectricals.
            return target.TypicalElectricals.ToList();
        }

        public void GetCellError(string dataFieldName, TemplateElectrical target,
            ErrorInfo errorInfo)
        {
            // Errors for the Name column come from PageNumber, because that column edits the page
            // number. Other fields leave errorInfo unchanged.
            if (dataFieldName.EqualsAny("Name"))
                target.GetPropertyError(nameof(TemplateElectrical.PageNumber), errorInfo);
        }
    }
}
