/*
 * Imports and exports the text values of one selection-list item list as a table with one column
 * per language, followed by description, identifier and sequence-number columns. Initialize must
 * run before export, because it stores the verified list and the copy of its values that
 * GetDataObjectForExport turns into rows. GridFields rebuilds the column set from the language
 * service on every read, and export rows fill values by column position against that layout.
 * Import passes the table to ImportService together with the stored list. Mandatory-key validation
 * returns null, mandatory rules are empty, and neither cancel hook stops an import or export.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraPrinting;
using MoreLinq;

using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;

using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Client.Properties;
using SelectionListAttributeDefault = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.AttributeLookUpItemValueText;

namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld
{
    partial class ImportExportSelectionListTextValueController : ImportExportController
                                                       , IImportExportSelectionListTextValueController
    {
        /// <summary>
        /// The language service is lazy and is resolved only when GetDisplayFields reads the
        /// language list.
        /// </summary>
        public ImportExportSelectionListTextValueController(Lazy<ILanguageService> languageService) : base(TmForms.ImportLanguageValuesForm, true)
        {
            fLanguageService = languageService.VerifyInput("ILanguageService");
            FormTitle = "Caption_ImportLanguageValues".TranslateGuiString();
        }

        void IImportExportSelectionListTextValueController.Initialize(IAttributeLookUpItemListText attributeLookUpItemListText)
        {
            // VerifyInput yields the concrete AttributeLookUpItemListText that DoImport passes on
            // to the import service.
            attributeLookUpItemListText.VerifyInput(out AttributeLookUpItemListText verifiedAttributeLookUpItemListText);
            fAttributeLookUpItemListText = verifiedAttributeLookUpItemListText;
            // ToList takes a new list, so items added to or removed from the source collection
            // later don't change which rows an export produces.
            fTextAttributeLookUpItemValueList = attributeLookUpItemListText?.TextAttributeLookUpItemValues.ToList();
        }

        override internal void ImportGrid_OnGetDefaultSorting(object sender, SortingEventArgs e)
        {
            // Rows sort by sequence number ascending by default, matching the ascending sort of
            // that column in GetDisplayFields.
            e.ColumnSortings = new Dictionary<string, ColumnSortOrder>
                               {
                                   {
                                       nameof(AttributeLookUpItemValueText.SequenceNumber)
                                     , ColumnSortOrder.Ascending
                                   }
                               };
        }

        override protected object GetDataObjectForExport()
        {
            var dataTable = CreateTableFromGridFields();

            foreach (var att in fTextAttributeLookUpItemValueList)
            {
                var row = dataTable.NewRow();
                // The last three columns are description, identifier and sequence number, in the
                // order GetDisplayFields appends them, and every column before them is a language.
                // With 4 languages there are 7 columns: languageCount is 4, description goes to
                // index 4, the global id to 5 and the sequence number to 6.
                var languageCount = dataTable.Columns.Count - 3;
                var rowArray = new object[languageCount + 3];

                // Each translation goes to the column named after its language. A translation
                // whose language has no column is left out.
                att.AttributeLookUpTextItem.TextTranslatedValues.ForEach(translation =>
                {
                    var column = dataTable.Columns.IndexOf(translation.Language?.Name);
                    // The upper bound keeps a translation from writing into the three trailing
                    // non-language columns.
                    if (column >= 0 && column < languageCount) rowArray[column] = translation.TranslatedValue;
                });
                rowArray[languageCount]     = att.Description;
                rowArray[languageCount + 1] = att.GlobalId;
                rowArray[languageCount + 2] = att.SequenceNumber;
                // Language slots with no matching translation are still null in the array when it
                // is assigned to the row.
                row.ItemArray = rowArray;
                dataTable.Rows.Add(row);
            }

            return dataTable;
        }

        override protected ValidationResultDto ValidateMandatoryKeys(DataTable data)
        {
            // Returning null means no mandatory-key validation result is produced for this import.
            return null;
        }

        override protected ImportMandatoryRulesDto GetMandatoryRules()
        {
            return new ImportMandatoryRulesDto();
        }

        override protected string EventName()
        {
            return "Language Values";
        }

        override protected void DoImport(DataTable table, bool importEmptyValues)
        {
            // The importEmptyValues argument is not passed on. The stored list from Initialize
            // tells the service which item list the new value texts belong to.
            ImportService.CreateAttributeLookUpItemValueTextsFromDataTable(
                table, ShowStatusOverviewBeforeImport, fAttributeLookUpItemListText);
        }

        /// <summary>
        /// Empty cell values are never offered for import on this screen.
        /// </summary>
        override protected bool AllowImportEmptyValues => false;

        /// <summary>
        /// Reading this property queries the language service and builds a new field list every
        /// time.
        /// </summary>
        override protected List<GridField> GridFields => GetDisplayFields();

        private List<GridField> GetDisplayFields()
        {
            // Each language column uses the language name as both field name and caption, and that
            // name is how export matches translations to columns.
            var result = fLanguageService.Value.GetAll().Select(language =>
                                                                new GridField(typeof(string),
                                                                              language.Name, language.Name,
                                                                              false, ColumnSortOrder.None,
                                                                              GridFieldDisplayFieldType.Bound)).ToList();
            result.Add(new GridField(typeof(string), nameof(SelectionListAttributeDefault.Description),
                                     "Gridheader_Description".TranslateGuiString(),
                                     false, ColumnSortOrder.None, GridFieldDisplayFieldType.Bound));
            result.Add(new GridField(typeof(string), nameof(SelectionListAttributeDefault.GlobalId),
                                     "Gridheader_Identifier".TranslateGuiString(),
                                     false, ColumnSortOrder.None, GridFieldDisplayFieldType.Bound));
            // The sequence-number column is the only int-typed field and the only one built with
            // an ascending sort and a true flag.
            result.Add(new GridField(typeof(int),
                                     nameof(SelectionListAttributeDefault.SequenceNumber),
                                     "Gridheader_SequenceNumber".TranslateGuiString(), true,
                                     ColumnSortOrder.Ascending, false));
            return result;
        }

        override protected internal string GetExportFileName()
        {
            // The export file is named from the translated selection-list caption.
            return "CaptionManageSelectionLists".TranslateGuiString();
        }

        override protected bool CancelBeforeExport()
        {
            // Returning false here and in CancelBeforeImport lets both operations proceed without
            // a confirmation step from this controller.
            return false;
        }

        override protected bool CancelBeforeImport()
        {
            return false;
        }
    }
}
