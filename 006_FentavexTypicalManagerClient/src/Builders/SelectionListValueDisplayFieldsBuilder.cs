using System;
using System.Collections.Generic;
using DevExpress.Data;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Builders
{
    /// <summary>
    /// Display fields builder for Input-and Choice Collection page, choice logic page
    /// </summary>
    public class SelectionListValueDisplayFieldsBuilder : SelectionListDisplayFieldsBuilder, ISelectionListValueDisplayFieldsBuilder
    {
        #region Constructor
        public SelectionListValueDisplayFieldsBuilder(Lazy<ILanguageService> languageService)
            : base(languageService)
        {
        }

        #endregion Constructor

        #region Methods
        /// <summary>
        /// Creates Grid Fields for AttributeValue Selection Lists that are not Numeric
        /// </summary>
        /// <param name="canSelect">Controls if Fields can be selected</param>
        /// <returns>List of Grid Fields</returns>
        public List<GridField> GetTextDisplayFields(bool canSelect)
        {
            // Column order is: language columns, sequence number, description, the optional
            // selection column, then IsAllowed. With two languages this gives six columns when
            // canSelect is true and five when it is false.
            List<GridField> output = GetTextDisplayFields();

            if (canSelect)
            {
                output.Add(new GridField(typeof(bool), "IsSelected", Methods.GetLanguageText("Gridheader_Selected"), false, ColumnSortOrder.None, true)
                { HandleEditControlManually = true });
            }

            // IsAllowed is added whether or not canSelect is set, and is always the last column.
            output.Add(new GridField(typeof(bool), "IsAllowed", Methods.GetLanguageText("GridHeader_Allowed"), false, ColumnSortOrder.None, true));

            return output;
        }

        /// <summary>
        /// Creates Grid Fields for Attribute Value Selection Lists that are Numeric
        /// </summary>
        /// <param name="canSelect">Controls if Fields can be selected</param>
        /// <returns>List of Grid Fields</returns>
        public List<GridField> GetNumericDisplayFields(bool canSelect)
        {
            // The result is Value, Description, the optional IsSelected column and then IsAllowed,
            // so three or four columns.
            List<GridField> output = GetNumericDisplayFields();


            if (canSelect)
            {
                output.Add(new GridField(typeof(bool), "IsSelected", Methods.GetLanguageText("Gridheader_Selected"), false, ColumnSortOrder.None, true)
                { HandleEditControlManually = true });
            }

            output.Add(new GridField(typeof(bool), "IsAllowed", Methods.GetLanguageText("GridHeader_Allowed"), false, ColumnSortOrder.None, true));

            return output;
        }
        #endregion Methods
    }
}
