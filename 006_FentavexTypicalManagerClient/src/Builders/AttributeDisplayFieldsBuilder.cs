/*
 * Builds the column definitions (GridField lists) that the attribute grids bind to. For each view
 * it decides which attribute properties appear, in what order, and which are editable, hidden,
 * sorted or shown as rich text. Captions are looked up once in the constructor and shared by every
 * list the builder returns. The public methods are explicit interface implementations, so callers
 * reach them through IAttributeDisplayFieldsBuilder, and both value-grid overloads funnel into one
 * private method. Each call builds a new list.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using DevExpress.Data;
using DevExpress.XtraGrid;
using LanguageManager = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Builders
{
    class AttributeDisplayFieldsBuilder : IAttributeDisplayFieldsBuilder
    {
        /// <summary>
        /// Captions are set only in the constructor and reused by every list built later, so they
        /// reflect the resource lookup made when the builder was created.
        /// </summary>
        private readonly string fAttributeGridHeader;
        private readonly string fDescriptionGridHeader;
        private readonly string fAttributeGroupGridHeader;
        private readonly string fAttributeValueGridHeader;
        private readonly string fAttributeTypeGridHeader;
        private readonly string fAttributeReadOnlyGridHeader;
        private readonly string fAttributeExpressionGridHeader;
        private readonly string fCadVariableGridHeader;
        private readonly string fSequenceNumberGridHeader;
        private readonly string fPresentInTypicalsGridHeader;

        /// <summary>
        /// Resolves all ten captions up front so the list methods do no resource lookups.
        /// fPresentInTypicalsGridHeader is used only by the optional derived column of the value
        /// grid.
        /// </summary>
        public AttributeDisplayFieldsBuilder()
        {
            fAttributeGridHeader = LanguageManager.GetString("Gridheader_Attribute");
            fDescriptionGridHeader = LanguageManager.GetString("Gridheader_Description");
            fAttributeGroupGridHeader = LanguageManager.GetString("Gridheader_AttributeGroup");
            fAttributeValueGridHeader = LanguageManager.GetString("Gridheader_AttributeValue");
            fAttributeTypeGridHeader = LanguageManager.GetString("Gridheader_AttributeType");
            fAttributeReadOnlyGridHeader = LanguageManager.GetString("Gridheader_ReadOnly");
            fAttributeExpressionGridHeader = LanguageManager.GetString("Gridheader_Expression");
            fCadVariableGridHeader = LanguageManager.GetString("Gridheader_CADFieldName");
            fSequenceNumberGridHeader = LanguageManager.GetString("Gridheader_SequenceNumber");
            fPresentInTypicalsGridHeader = LanguageManager.GetString("GridHeaderPresentInTypicals");
        }

        /// <summary>
        /// Column layout for the attribute detail view. showValueAsObject chooses between a value
        /// layout and a definition-only layout, and allowEdit matters only in the value layout.
        /// Example: (true, true) gives nine columns: Name, CadFieldName, ValueAsObject,
        /// Description, TypeAsString, Group, ReadOnly, Expression, SequenceNumber. (true, false)
        /// drops ReadOnly and Expression and hides Description, leaving seven. (false, either)
        /// gives five: Name, CadFieldName, hidden Description, TypeAsString, Group.
        /// </summary>
        List<GridField> IAttributeDisplayFieldsBuilder.GetDetailFieldsAttributesViewDetail(bool showValueAsObject,
            bool allowEdit)
        {
            // Name sorts ascending only in the definition layout; in the value layout the
            // SequenceNumber column added last does the sorting, so rows follow sequence order
            // instead.
            var fieldsAttributeDefinition = new List<GridField>
                                           {
                                               showValueAsObject
                                                   ? new GridField(typeof(string), "Name", fAttributeGridHeader, true)
                                                   : new GridField(typeof(string), "Name", fAttributeGridHeader, true, ColumnSortOrder.Ascending),
                                               new GridField(typeof(string), "CadFieldName", fCadVariableGridHeader, true)
                                           };
            if (showValueAsObject)
            {
                // The value column is editable, sorts by displayed text rather than the raw
                // object, and carries HandleEditControlManually like the same column in the value
                // grid below.
                fieldsAttributeDefinition.Add(new GridField(typeof(string), "ValueAsObject", fAttributeValueGridHeader, false)
                                             {
                                                 SortMode = ColumnSortMode.DisplayText,
                                                 HandleEditControlManually = true
                                             });
                // The read-only flag is !allowEdit, so Description is either visible and editable
                // or hidden and read-only, never a mix.
                fieldsAttributeDefinition.Add(new GridField(typeof(string), "Description", fDescriptionGridHeader, !allowEdit, ColumnSortOrder.None,
                                                           GridFieldDisplayFieldType.RichText, true) { Visible = allowEdit });
            }
            else
            {
                // In the definition layout Description is always read-only and hidden but stays in
                // the list.
                fieldsAttributeDefinition.Add(new GridField(typeof(string), "Description", fDescriptionGridHeader, true, ColumnSortOrder.None,
                                                          GridFieldDisplayFieldType.RichText, true) { Visible = false });
            }
            fieldsAttributeDefinition.Add(new GridField(typeof(string), "TypeAsString", fAttributeTypeGridHeader, true));
            fieldsAttributeDefinition.Add(new GridField(typeof(string), "Group", fAttributeGroupGridHeader, true));
            // ReadOnly and Expression are editable, so they appear only when the value layout also
            // allows editing; SequenceNumber is added in the value layout regardless of allowEdit.
            if (showValueAsObject)
            {
                if (allowEdit)
                {
                    fieldsAttributeDefinition.Add(new GridField(typeof(bool), "ReadOnly", fAttributeReadOnlyGridHeader, false));
                    fieldsAttributeDefinition.Add(new GridField(typeof(string), "Expression", fAttributeExpressionGridHeader, false, ColumnSortOrder.None,
                                                              GridFieldDisplayFieldType.MemoExRichText, true));
                }
                fieldsAttributeDefinition.Add(new GridField(typeof(int), "SequenceNumber", fSequenceNumberGridHeader, true, ColumnSortOrder.Ascending, false));
            }
            return fieldsAttributeDefinition;
        }

      
        /// <summary>
        /// Column set for the attribute library tabs. Only Name is marked read-only and sorted
        /// ascending; the rest rely on GridField defaults, with CadFieldName, Expression,
        /// SequenceNumber and ReadOnly present but hidden.
        /// </summary>
        List<GridField> IAttributeDisplayFieldsBuilder.GetDisplayFieldsAttributeLibraryTabs()
        {
            return new List<GridField>
            {
                new GridField(typeof(string), "Name", fAttributeGridHeader) { ReadOnly = true,SortOrder = ColumnSortOrder.Ascending},
                new GridField(typeof(string), "Group", fAttributeGroupGridHeader),
                new GridField(typeof(string), "Description", fDescriptionGridHeader),
                new GridField(typeof(string), "TypeAsString", fAttributeTypeGridHeader),
                new GridField(typeof(string), "CadFieldName", fCadVariableGridHeader) { Visible = false },
                new GridField(typeof(string), "Expression", fAttributeExpressionGridHeader) { Visible = false },
                new GridField(typeof(int), "SequenceNumber", fSequenceNumberGridHeader) { Visible = false },
                new GridField(typeof(bool), "ReadOnly", fAttributeReadOnlyGridHeader) { Visible = false }
            };
        }

        /// <summary>
        /// Passes false for withDerivedFromVariable, so it matches the four-argument overload
        /// without the present-in-typicals column.
        /// </summary>
        List<GridField> IAttributeDisplayFieldsBuilder.GetDisplayFieldsAttributeWithValues(bool descriptionReadOnly,
                                                                                           bool expressionReadonly, bool readOnlyReadonly)
        {
            return GetDisplayFieldsAttributeWithValues(descriptionReadOnly, expressionReadonly, readOnlyReadonly, false);
        }

        List<GridField> IAttributeDisplayFieldsBuilder.GetDisplayFieldsAttributeWithValues(bool descriptionReadOnly,
                                                                                           bool expressionReadonly, bool readOnlyReadonly,
                                                                                           bool withDerivedFromVariable)
        {
            return GetDisplayFieldsAttributeWithValues(descriptionReadOnly, expressionReadonly, readOnlyReadonly, withDerivedFromVariable);
        }

        /// <summary>
        /// Builds value-grid columns in a fixed order: Name, ValueAsObject, the optional derived
        /// column, Group, TypeAsString, Description, ReadOnly, Expression, then hidden
        /// SequenceNumber and CadFieldName. The three flags map straight onto Description, ReadOnly
        /// and Expression, while Name, Group and TypeAsString are always read-only. Example:
        /// (false, true, false, true) gives ten columns with Description and ReadOnly editable and
        /// Expression locked.
        /// </summary>
        private List<GridField> GetDisplayFieldsAttributeWithValues(bool descriptionReadOnly, bool expressionReadonly, bool readOnlyReadonly, bool withDerivedFromVariable)
        {
            var fieldsAttributeDefinition = new List<GridField>
                                           {
                                               new GridField(typeof(string), "Name", fAttributeGridHeader, true),
                                               new GridField(typeof(string), "ValueAsObject", fAttributeValueGridHeader, false)
                                               {
                                                   SortMode = ColumnSortMode.DisplayText,
                                                   HandleEditControlManually = true
                                               }
                                           };
            if (withDerivedFromVariable)
            {
                // Named arguments here; the type argument is the DevExpress UnboundColumnType enum
                // rather than a data type as in the other columns, and the column is read-only
                // with fixed width.
                fieldsAttributeDefinition.Add(new GridField(
                    type: typeof(UnboundColumnType),
                    caption: fPresentInTypicalsGridHeader,
                    propName: "UnboundDerived",
                    readOnly: true,
                    sortOrder: ColumnSortOrder.None,
                    displayFieldType: GridFieldDisplayFieldType.Default,
                    fixedWidth: true));
            }
            fieldsAttributeDefinition.Add(new GridField(typeof(string), "Group", fAttributeGroupGridHeader, true));
            fieldsAttributeDefinition.Add(new GridField(typeof(string), "TypeAsString", fAttributeTypeGridHeader, true));
            fieldsAttributeDefinition.Add(new GridField(typeof(string), "Description", fDescriptionGridHeader, descriptionReadOnly, ColumnSortOrder.None,
                                                      GridFieldDisplayFieldType.RichText, true));
            fieldsAttributeDefinition.Add(new GridField(typeof(bool), "ReadOnly", fAttributeReadOnlyGridHeader, readOnlyReadonly));

            // A locked Expression uses the default display; an editable one switches to
            // MemoExRichText with the extra true flag, matching the editable Expression column in
            // the detail view.
            GridField expressionReadonlyField = expressionReadonly
                                                ? new GridField(typeof(string), "Expression", fAttributeExpressionGridHeader,
                                                               true, ColumnSortOrder.None)
                                                : new GridField(typeof(string), "Expression", fAttributeExpressionGridHeader,
                                                               false, ColumnSortOrder.None,
                                                               GridFieldDisplayFieldType.MemoExRichText, true);
            fieldsAttributeDefinition.Add(expressionReadonlyField);
            // Both stay in the list but hidden, as in the library tab layout.
            fieldsAttributeDefinition.Add(new GridField(typeof(int), "SequenceNumber", fSequenceNumberGridHeader) { Visible = false });
            fieldsAttributeDefinition.Add(new GridField(typeof(string), "CadFieldName", fCadVariableGridHeader) { Visible = false });
            return fieldsAttributeDefinition;
        }

    }
}
