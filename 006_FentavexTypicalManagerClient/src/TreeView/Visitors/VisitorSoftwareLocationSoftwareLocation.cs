/*
 * Drives tree view cells for a software location node. Only type, name, description and sequence
 * number have values. Only name and description can be edited, and only the name is validated,
 * through the location's own property error check. The children are the location's template
 * softwares followed by its sub-locations, gathered into one list.
 */
using System.Collections;
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    internal class VisitorSoftwareLocationSoftwareLocation : IVisitorTreeView<SoftwareLocation>
    {
        #region Constructors

        public VisitorSoftwareLocationSoftwareLocation()
        {
        }

        #endregion

        #region Implementation of IVisitorTreeView<in SoftwareLocation>

        public object GetCellValue(TreeViewTypes type, string dataFieldName, SoftwareLocation target)
        {
            switch (dataFieldName)
            {
                case "TypeDisp":
                    return target.TypeDisp;
                case "Name":
                    return target.Name;
                case "Description":
                    return target.Description; 
                case "SequenceNumber":
                    return target.SequenceNumber;
                // The columns listed here return null exactly as the default does, so adding or
                // removing one changes nothing.
                case "SubGroup":
                case "Lock":
                case "StructureId":
                case "HwPanelName":
                case "ModuleFunction":
                case "Typical":
                case "Group":
                case "TypicalManufacturer":
                case "Product.Id":
                case "Product.Name":
                case "IoUnitCoding":
                case "Product.NameExtra":
                case "ModuleIoPanelName":
                case "Product.FullNameAsPath":
                case "Tag":
                case "TagCodeDescription":
                case "TagCodeDescriptionExtra":
                case "FullTagCodeDescriptionAsPath":
                case "IoText":
                case "IoStationCoding":
                case "IoChannel":
                case "TemplateTypeSoftware":
                case "External ref. id":
                    return null;
                default:
                    return null;
            }
        }

        public void SetCellValue(TreeViewTypes type, string dataFieldName, SoftwareLocation target, object value)
        {
            switch (dataFieldName)
            {
                case "Name":
                    // The `as string` cast turns a non-string value into null, which then clears
                    // the name; Description behaves the same way.
                    target.Name = value as string;
                    break;
                case "Description":
                    target.Description = value as string;
                    break;
            }
        }

        public IList GetChildObjects(TreeViewTypes type, SoftwareLocation target)
        {
            // A new list is built on each call with template softwares before sub-locations; for
            // example, two templates and one sub-location come back as template, template,
            // sub-location.
            var AllElements = new List<Interface.BusinessLayer.Basic.IFentavexBase>();
            AllElements.AddRange(target.TemplateSoftwares);
            AllElements.AddRange(target.SubLocations);
            return AllElements;
        }

        public void GetCellError(string dataFieldName, SoftwareLocation target, ErrorInfo errorInfo)
        {
            switch (dataFieldName)
            {
                case "Name":
                    // For other columns errorInfo is left untouched, so no error is reported.
                    target.GetPropertyError("Name", errorInfo);
                    break;
            }
        }

        #endregion
    }
}
