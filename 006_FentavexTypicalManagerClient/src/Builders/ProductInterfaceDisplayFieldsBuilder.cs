/*
 * Builds the column layouts for the product interface grids: the library list, the properties list
 * and the attribute properties list. Each method returns a new list. The read-only flag and the
 * product type decide which columns are added and which ones can be edited. SequenceNumber always
 * carries the ascending sort. It is hidden in every case except the editable library view, where
 * the Name column sorts instead.
 */
using Fentavex.TypicalManager.Common.UI;
using System.Collections.Generic;
using DevExpress.Data;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Lang = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Builders
{
    internal class ProductInterfaceDisplayFieldsBuilder : Interfaces.IProductInterfaceDisplayFieldsBuilder
    {
        public ProductInterfaceDisplayFieldsBuilder()
        {
        }

        /// <summary>
        /// Always returns five columns. The first and last columns depend on isReadOnlyView.
        /// Description, Group and SubGroup simply take isReadOnlyView as their read-only flag.
        /// </summary>
        List<GridField> Interfaces.IProductInterfaceDisplayFieldsBuilder.GetDisplayFieldsProductInterfaceLibrary(bool isReadOnlyView)
        {
            var gridFields = new List<GridField>
            {
                !isReadOnlyView
                    ? new GridField(typeof(string), nameof(Interface.BusinessLayer.BusinessObject.IProductInterface.Name), Lang.GetString("Gridheader_Name"), false, DevExpress.Data.ColumnSortOrder.Ascending)
                    : new GridField(typeof(string), nameof(Interface.BusinessLayer.BusinessObject.IProductInterface.Name), Lang.GetString("Gridheader_Name")),
                new GridField(typeof(string), nameof(Interface.BusinessLayer.BusinessObject.IProductInterface.Description), Lang.GetString("Gridheader_Description"), isReadOnlyView, DevExpress.Data.ColumnSortOrder.None, GridFieldDisplayFieldType.MultiLine),
                new GridField(typeof(string), nameof(Interface.BusinessLayer.BusinessObject.IProductInterface.Group), Lang.GetString("Gridheader_Group"), isReadOnlyView),
                new GridField(typeof(string), nameof(Interface.BusinessLayer.BusinessObject.IProductInterface.SubGroup), Lang.GetString("Gridheader_SubGroup"), isReadOnlyView)
            };

            // The editable view ends with an editable Enabled column. The read-only view ends
            // instead with a hidden SequenceNumber column that carries the ascending sort.
            gridFields.Add(!isReadOnlyView
                ? new GridField(typeof(bool), nameof(Interface.BusinessLayer.BusinessObject.IProductInterface.Enabled), Lang.GetString("Gridheader_Enable"), false)
                : new GridField(typeof(string), nameof(Interface.BusinessLayer.BusinessObject.IProductInterface.SequenceNumber), Lang.GetString("Gridheader_SequenceNumber"), true, DevExpress.Data.ColumnSortOrder.Ascending) { Visible = false }
            );

            return gridFields;
        }

        /// <summary>
        /// Name, Group and SubGroup use the short constructor, and Description is always read-only.
        /// Only Function follows isReadOnlyView. FunctionMatch and the unbound source hyperlink are
        /// always passed false.
        /// </summary>
        List<GridField> Interfaces.IProductInterfaceDisplayFieldsBuilder.GetDisplayFieldsProductInterfaceProperties(bool isReadOnlyView, ProjectProductType type)
        {
            List<GridField> gridFields = new List<GridField>
            {
                new GridField(typeof(string), nameof(Interface.BusinessLayer.BusinessObject.IProductInterface.Name), Lang.GetString("Gridheader_Name")),
                new GridField(typeof(string), nameof(Interface.BusinessLayer.BusinessObject.IProductInterface.Description), Lang.GetString("Gridheader_Description"), true, DevExpress.Data.ColumnSortOrder.None, GridFieldDisplayFieldType.MultiLine),
                new GridField(typeof(string), nameof(Interface.BusinessLayer.BusinessObject.IProductInterface.Group), Lang.GetString("Gridheader_Group")),
                new GridField(typeof(string), nameof(Interface.BusinessLayer.BusinessObject.IProductInterface.SubGroup), Lang.GetString("Gridheader_SubGroup")),
                new GridField(typeof(string), "Function", Lang.GetString("Gridheader_Function"), isReadOnlyView),
                new GridField(typeof(string), "FunctionMatch", Lang.GetString("Gridheader_FunctionMatch"), false, DevExpress.Data.ColumnSortOrder.None),
                new GridField(typeof(UnboundColumnType), "Unbound_SOURCE", Lang.GetString("Gridheader_Source"), false, DevExpress.Data.ColumnSortOrder.None, GridFieldDisplayFieldType.Hyperlink, true),
                new GridField(typeof(string), nameof(Interface.BusinessLayer.BusinessObject.IProductInterface.SequenceNumber), Lang.GetString("Gridheader_SequenceNumber"), true, DevExpress.Data.ColumnSortOrder.Ascending) { Visible = false }
            };

            // Every product type except Sub gets an extra hidden TagId column. A Sub product
            // therefore gets eight columns, and any other type gets nine.
            if (type != ProjectProductType.Sub)
            {
                 gridFields.Add(new GridField(typeof(string), "TagId", Lang.GetString("Gridheader_TagId"), false, DevExpress.Data.ColumnSortOrder.None) { Visible = false });
            }

            return gridFields;
        }

        /// <summary>
        /// Name and Description are read-only, and isDescriptionDefaultShown sets whether
        /// Description starts visible. Inherit is an editable checkbox column sized by best fit.
        /// </summary>
        List<GridField> Interfaces.IProductInterfaceDisplayFieldsBuilder.GetDisplayFieldsAttributeProductInterfaceProperties(bool isReadOnlyView, bool isDescriptionDefaultShown)
        {
            List<GridField> gridFields = new List<GridField>
            {
                new GridField(typeof(string), nameof(Interface.BusinessLayer.BusinessObject.IProductInterface.Name), Lang.GetString("Gridheader_Name"), true),
                new GridField(typeof(string), nameof(Interface.BusinessLayer.BusinessObject.IProductInterface.Description), Lang.GetString("Gridheader_Description"), true) { Visible = isDescriptionDefaultShown },
                new GridField(typeof(bool), "Inherit", Lang.GetString("Gridheader_Inherit"), false) { BestFit = true }
            };

            // The value column and the source column are added only in the read-only view.
            // ValueAsText uses HandleEditControlManually for its editor.
            if (isReadOnlyView)
            {
                gridFields.Add(new GridField(typeof(string), "ValueAsText", Lang.GetString("Gridheader_Value")) { HandleEditControlManually = true });
                gridFields.Add(new GridField(typeof(UnboundColumnType), "Unbound_SOURCE", Lang.GetString("Gridheader_Source"), true));
            }

            // SequenceNumber is always last, hidden and sorted ascending. The editable view
            // therefore gets four columns and the read-only view gets six.
            gridFields.Add(new GridField(typeof(string), nameof(Interface.BusinessLayer.BusinessObject.IProductInterface.SequenceNumber), Lang.GetString("Gridheader_SequenceNumber"), true, DevExpress.Data.ColumnSortOrder.Ascending) { Visible = false });

            return gridFields;
        }
    }
}
