/*
 * Builds the column definitions (lists of GridField) for DevExpress grids that show selection
 * lists: a general list with name, type, unit and in-use columns, a text list with one column per
 * language, and a numeric list of values. Each interface method forwards to a protected method of
 * the same name, so derived builders can take the base list and append their own columns. Every
 * call builds a new list, so a caller may add to it without affecting other callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Builders
{
    /// <summary>
    /// Display Fields Builder for Inputs and Choices in logic diagram
    /// </summary>
    public partial class SelectionListDisplayFieldsBuilder : ISelectionListDisplayFieldsBuilder
    {
        #region Constructor
        public SelectionListDisplayFieldsBuilder(Lazy<ILanguageService> languageService)
        {
            // The language service stays lazy here and is only resolved when text fields are
            // built, so constructing the builder does not create it.
            Guard.ArgumentNotNull(languageService, "ILanguageService");
            fLanguageService = languageService;
        }

        #endregion Constructor

        #region Methods
        /// <summary>
        /// Creates Grid Fields
        /// </summary>
        /// <param name="typeName">Type name</param>
        /// <param name="unitName">Unit name</param>
        /// <returns>List of Grid Fields</returns>
        List<GridField> ISelectionListDisplayFieldsBuilder.GetDisplayFields(string typeName, string unitName)
        {
            return GetDisplayFields(typeName, unitName);
        }

        /// <summary>
        /// Returns four columns in a fixed order: name, type, unit, in-use. The type and unit
        /// columns take their field names from the arguments, so the caller decides which
        /// properties they show.
        /// </summary>
        protected List<GridField> GetDisplayFields(string typeName, string unitName)
        {
            List<GridField> output = new List<GridField>();

            string attributeName = Methods.GetLanguageText("Gridheader_SelectionListName");
            string attributeType = Methods.GetLanguageText("Gridheader_SelectionListType");
            string attributeUnit = Methods.GetLanguageText("Gridheader_SelectionListUnit");

            // Only the name column carries ColumnSortOrder.Ascending, so rows come out ordered by
            // name.
            output.Add(new GridField(typeof(string), "Name", attributeName, false, ColumnSortOrder.Ascending, true, false));
            output.Add(new GridField(typeof(UnboundColumnType), typeName, attributeType, true, ColumnSortOrder.None, GridFieldDisplayFieldType.Combobox, true));
            output.Add(new GridField(typeof(UnboundColumnType), unitName, attributeUnit, false, ColumnSortOrder.None, GridFieldDisplayFieldType.Combobox, true));
            output.Add(new GridField(typeof(UnboundColumnType), "UnboundInUse", Methods.GetLanguageText("Gridheader_InUse"), true, ColumnSortOrder.None, GridFieldDisplayFieldType.CheckEdit, true));

            return output;
        }

        /// <summary>
        /// Creates Grid Fields for Attribute Selection Lists that are Alpha Numeric
        /// </summary>
        /// <returns>List of Grid Fields</returns>
        List<GridField> ISelectionListDisplayFieldsBuilder.GetTextDisplayFields()
        {
            return GetTextDisplayFields();
        }

        /// <summary>
        /// Starts with one combobox column per language and then appends the sequence-number and
        /// description columns. With three languages the list has five columns, and with an empty
        /// language list it has only the last two.
        /// </summary>
        protected List<GridField> GetTextDisplayFields()
        {
            // The language name is used as both the field name and the caption, so these headers
            // are not looked up through Methods.GetLanguageText.
            List<GridField> output = fLanguageService.Value.GetLanguageList()
                .Select(language => new GridField(typeof(UnboundColumnType), language.Name, language.Name, false, ColumnSortOrder.None, GridFieldDisplayFieldType.Combobox, true))
                .ToList();

            // SequenceNumber is typed as double and sorted ascending, which sets the row order for
            // text lists.
            output.Add(new GridField(typeof(double), "SequenceNumber", Methods.GetLanguageText("Gridheader_SequenceNumber"), true, ColumnSortOrder.Ascending, false));
            output.Add(new GridField(typeof(string), "Description", Methods.GetLanguageText("Gridheader_Description"), false, ColumnSortOrder.None, GridFieldDisplayFieldType.CheckedComboBoxEdit, true));
            return output;
        }

        /// <summary>
        /// Creates Grid Fields for Attribute Slection Lists that are Numeric
        /// </summary>
        /// <returns>List of Grid Fields</returns>
        List<GridField> ISelectionListDisplayFieldsBuilder.GetNumericDisplayFields()
        {
            return GetNumericDisplayFields();
        }

        /// <summary>
        /// Numeric lists have no per-language columns. They have only a value column, sorted
        /// ascending, and the same description column that text lists use.
        /// </summary>
        protected List<GridField> GetNumericDisplayFields()
        {
            return new List<GridField>()
            {
                new GridField(typeof(double), "Value", Methods.GetLanguageText("Gridheader_AttributeValue"), false, ColumnSortOrder.Ascending),
                new GridField(typeof(string), "Description", Methods.GetLanguageText("Gridheader_Description"), false, ColumnSortOrder.None, GridFieldDisplayFieldType.CheckedComboBoxEdit, true)
            };
        }
        #endregion Methods
    }
}
