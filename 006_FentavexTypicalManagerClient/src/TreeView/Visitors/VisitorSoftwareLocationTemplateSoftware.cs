/*
 * Maps a template software node onto tree view columns. It reads the node's own fields, and for
 * Typical and TypicalManufacturer it reads the template typical the node is linked to. The Lock
 * column is both read and written through IsLocked, and no other column accepts edits. The node's
 * children are its typicals, and cell error lookup is not supported.
 */
using System;
using System.Collections;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    internal class VisitorSoftwareLocationTemplateSoftware : IVisitorTreeView<TemplateSoftware>
    {
        #region Constructors

        public VisitorSoftwareLocationTemplateSoftware()
        {
        }

        #endregion

        #region Implementation of IVisitorTreeView<in TemplateSoftware>

        public object GetCellValue(TreeViewTypes type, string dataFieldName, TemplateSoftware target)
        {
            switch (dataFieldName)
            {
                case "TypeDisp":
                    return target.TypeDisp;
                case "Name":
                    return target.Name;
                case "Description":
                    // A null description is shown as an empty string.
                    return target.Description ?? string.Empty;
                case "Group":
                    return target.Group;
                case "SubGroup":
                    return target.SubGroup;
                case "Typical":
                    // Without a linked template typical, both Typical and TypicalManufacturer show
                    // an empty string. With one, the manufacturer comes from its typical
                    // software's plugin module setting, which must then be set.
                    return target.TemplateTypical == null ? string.Empty : (object)target.TemplateTypical.Name;
                case "TypicalManufacturer":
                    return target.TemplateTypical == null ? string.Empty
                        : (object)target.TemplateTypical.TypicalSoftware.PluginModuleSetting.Name;
                case "StructureId":
                case "HwPanelName":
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
                case "ModuleFunction":
                case "IoStationCoding":
                case "External ref. id":
                case "IoChannel":
                    // Product, tag and IO columns do not apply to a template, so they return null.
                    return null;
                case "Lock":
                    return target.IsLocked;
                case "SequenceNumber":
                    return target.SequenceNumber;
                case "TemplateTypeSoftware":
                    return target.TemplateTypeSoftware?.Name ?? string.Empty;
                default:
                    return null;
            }
        }

        public void SetCellValue(TreeViewTypes type, string dataFieldName, TemplateSoftware target, object value)
        {
            switch (dataFieldName)
            {
                case "Lock" :
                    // A null value leaves the lock unchanged. Any other value must be a boxed
                    // bool, or the unboxing cast throws InvalidCastException.
                    if (value != null)
                    {
                        target.IsLocked = (bool) value;
                    }
                    break;
            }
        }

        public IList GetChildObjects(TreeViewTypes type, TemplateSoftware target)
        {
            // The typicals collection is handed to the tree exactly as the property returns it.
            return target.Typicals;
        }

        public void GetCellError(string dataFieldName, TemplateSoftware target, ErrorInfo errorInfo)
        {
            // Callers must not ask this node type for cell errors.
            throw new NotSupportedException();
        }

        #endregion
    }
}
