/*
 * Tree-view visitor for ElectricalLocation nodes, the only visitor here that allows edits and
 * validation. GetCellValue shows the type, name, description and sequence number, and returns null
 * for every other column. SetCellValue writes only Name and Description back to the location.
 * GetCellError asks the location to validate Name. The children combine the location's template
 * electricals and its sub-locations in one list, which builds the location hierarchy.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Enums;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    class VisitorElectricalLocationElectricalLocation : IVisitorTreeView<ElectricalLocation>
    {
        public VisitorElectricalLocationElectricalLocation()
        {
            #region Constructor Logic

            #endregion Constructor Logic
        }

        public object GetCellValue(TreeViewTypes type, string dataFieldName, ElectricalLocation target)
        {
            switch (dataFieldName)
            {
                case "TypeDisp":
                    {
                        return target.TypeDisp;
                    }
                case "Name":
                    {
                        return target.Name;
                    }
                case "Description":
                    {
                        return target.Description;
                    }
                case "SequenceNumber":
                    {
                        return target.SequenceNumber;
                    }
                // These columns belong to other node types in the same tree. Listing them with an
                // explicit null has the same effect as the default null below.
                case "SubGroup":
                case "Lock":
                case "StructureId":
                case "HwPanelName":
                case "NewTemplate":
                case "Product.Id":
                case "X-Position":
                case "Y-Position":
                case "Product.Name":
                case "IoUnitCoding":
                case "Product.NameExtra":
                case "ModuleIoPanelName":
                case "Product.FullNameAsPath":
                case "Tag":
                case "TagCodeDescription":
                case "TagCodeDescriptionExtra":
                case "FullTagCodeDescriptionAsPath":
                case "Typical":
                case "IoText":
                case "ModuleElectricalFunction":
                case "ModuleElectricalName":
                case "IoStationCoding":
                case "IoAddress":
                case "Direction":
                case "Group":
                case "TypicalManufacturer":
                case "ExternalRefId":
                    {
                        return null;
                    }
            }
            return null;
        }

        /// <summary>
        /// Only Name and Description are writable, and other fields are ignored. The "as string"
        /// cast stores null when the value is not a string, which clears the property.
        /// </summary>
        public void SetCellValue(TreeViewTypes type, string dataFieldName, ElectricalLocation target, object value)
        {
            switch (dataFieldName)
            {
                case "Name":
                    {
                        target.Name = value as string;
                        break;
                    }
                case "Description":
                    {
                        target.Description = value as string;
                        break;
                    }
            }
        }

        public IList GetChildObjects(TreeViewTypes type, ElectricalLocation target)
        {
			// The list is typed to the shared base interface so that both kinds of children can
			// sit in it together.
			var retVal = new System.Collections.Generic.List<Interface.BusinessLayer.Basic.IFentavexBase>();
            // Template electricals are added first and sub-locations after them, so children
            // appear in that order. Both collections must be non-null, because neither is checked
            // before ToList.
            retVal.AddRange(target.TemplateElectricals.ToList());
			retVal.AddRange(target.SubLocations.ToList());
            return retVal;
        }

        public void GetCellError(string dataFieldName, ElectricalLocation target, ErrorInfo errorInfo)
        {
            // Only Name is validated, by letting the location fill errorInfo. For any other field,
            // errorInfo is left as the caller passed it.
            if (dataFieldName == "Name")
            {
                target.GetPropertyError("Name", errorInfo);
            }
        }
    }
}
