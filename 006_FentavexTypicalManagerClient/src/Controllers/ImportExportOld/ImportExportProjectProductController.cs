/*
 * Imports and exports project products through a grid, keyed on one column that each subclass
 * chooses. The constructor copies the products into a list and loads the localized column
 * captions. Grid fields are built once, on first use, from the configuration columns. Columns
 * whose name starts with "Configuration::" are filled on export and shown on screen through the
 * configuration helper. On import, the required column depends on ImportType, and the user answers
 * a panel-creation question and then a status overview before rows are applied. Both import and
 * export stop when the process controller does not allow continuing with the project product
 * overview.
 */
using DevExpress.XtraTreeList.Columns;
using Ninject;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Interface.PresentationLayer.Controllers;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Utils.Events;
using Fentavex.TypicalManager.Utils.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Controllers.Modules;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld
{
   /// <summary>
   /// Subclasses supply the key column and the import type, and may replace the display fields with
   /// their own fixed fields plus the configuration fields.
   /// </summary>
   internal abstract class ImportExportProjectProductController : ImportExportController
   {
      /// <summary>
      /// Localized captions, resolved once in the constructor. Import checks compare file column
      /// names against these captions, so the key and mandatory columns must carry the translated
      /// header text.
      /// </summary>
      protected readonly string ColumnNameRefId;
      protected readonly string ColumnNameStructureId;
      protected readonly string ColumnNameStructureCode;
      protected readonly string ColumnNameTagId;
      protected readonly string ColumnNameTagCode;
      protected readonly string ColumnNameTagCodeDescription;
      protected readonly string ColumnNameTagCodeDescriptionExtra;
      protected readonly string ColumnNameTagStructureFormat;
      protected readonly string ColumnNameProductId;
      protected readonly string ColumnNameProductName;
      protected readonly string ColumnNameProductNameExtra;
      protected readonly string ColumnNamePanel;
      protected readonly string ColumnNameImportDate;
      protected readonly string ColumnNameExternalRefId;

      private readonly IProjectConfigurationHelper fProjectConfigurationHelper;
      private readonly IEnumerable<TreeListColumn> fConfigurationColumns;
      /// <summary>
      /// Stays null until GridFields is first read, so GetDisplayFields runs at most once per
      /// controller.
      /// </summary>
      private List<GridField> fGridFields;

      protected abstract string ColumnExportKey { get; }

      protected abstract ImportProjectStructureType ImportType { get; }
      /// <summary>
      /// Materialized in the constructor, so later changes to the caller's sequence do not reach
      /// it. The grid display handler looks up rows here by list index.
      /// </summary>
      protected IReadOnlyList<ProjectProduct> ProjectProducts { get; }

      protected ImportExportProjectProductController(IEnumerable<ProjectProduct> projectProducts,
                                                     IEnumerable<TreeListColumn> configurationColumns)
         : base(TmForms.ImportProjectStructureForm, true)
      {
         ColumnNameRefId = Language.GetString("Gridheader_RefId");
         ColumnNameStructureId = Language.GetString("Gridheader_StructureId");
         ColumnNameStructureCode = Language.GetString("Gridheader_StructureCode");
         ColumnNameTagId = Language.GetString("Gridheader_TagId");
         ColumnNameTagCode = Language.GetString("Gridheader_TagCode");
         ColumnNameTagCodeDescription = Language.GetString("Gridheader_TagCodeDescription");
         ColumnNameTagCodeDescriptionExtra = Language.GetString("Gridheader_TagCodeDescriptionExtra");
         ColumnNameTagStructureFormat = Language.GetString("GridheaderTagStructureFormat");
         ColumnNameProductId = Language.GetString("Gridheader_ProductId");
         ColumnNameProductName = Language.GetString("Gridheader_ProductName");
         ColumnNameProductNameExtra = Language.GetString("Gridheader_ProductNameExtra");
         ColumnNamePanel = Language.GetString("Gridheader_PanelName");
         ColumnNameImportDate = Language.GetString("Gridheader_ImportDateTime");
         ColumnNameExternalRefId = Language.GetString("GridHeader_ExternalRefId");

         ProjectProducts = projectProducts.ToList();
         IncludeObsoleteValues = true;

         fProjectConfigurationHelper = ServiceLocator.Get<IProjectConfigurationHelper>();
         fConfigurationColumns = configurationColumns;
      }

      public void SetTitle(string title)
      {
         // The same title sets the user-settings suffix and the caption; for example, "Tags" gives
         // the caption "Import/Export Tags".
         UserSettingsSuffixName = title;
         FormTitle = "Import/Export " + title;
      }

      /// <summary>
      /// Builds the list on first access and caches it in fGridFields.
      /// </summary>
      protected override List<GridField> GridFields => fGridFields ?? (fGridFields = GetDisplayFields());

      protected override bool AllowImportEmptyValues => true;

      /// <summary>
      /// The base version returns only the configuration columns; subclasses that override it put
      /// their fixed fields in front.
      /// </summary>
      protected virtual List<GridField> GetDisplayFields()
      {
         return fProjectConfigurationHelper.GetConfigurationGridFieldsForExport(fConfigurationColumns).ToList();
      }

      /// <summary>
      /// Returns null when the key column is present, meaning no error. IndexOf gives -1 when the
      /// column is absent, which produces the error result.
      /// </summary>
      protected override ValidationResultDto ValidateMandatoryKeys(DataTable data)
      {
         if (data.Columns.IndexOf(ColumnExportKey) <= -1)
         {
            return new ValidationResultDto(Language.GetString("Error_ImportFile_DoesntHaveColumn", ColumnExportKey));
         }

         return null;
      }

      /// <summary>
      /// Produces "&lt;localized menu caption&gt; - &lt;key column caption&gt;".
      /// </summary>
      protected internal override string GetExportFileName()
      {
         return $"{Language.GetString("Menu_ProjectProductStructure")} - {ColumnExportKey}";
      }

      /// <summary>
      /// Used as a callback during import. It maps the Yes/No/Cancel answer onto e.DecisionType;
      /// any other dialog result leaves the decision as it was.
      /// </summary>
      protected void CreateNotExistingPanelsEventHandler(object sender, CreateNotExistingPanelsEventArgs e)
      {
         var message = GetMessageCreatePanels(e.PanelNames.ToList());

         switch (FormDialog.ShowQuestionYesNoCancelDialog(message))
         {
            case DialogResult.Yes:
               e.DecisionType = DecisionType.Yes;
               break;
            case DialogResult.No:
               e.DecisionType = DecisionType.No;
               break;
            case DialogResult.Cancel:
               e.DecisionType = DecisionType.Cancel;
               break;
         }
      }

      /// <summary>
      /// Lists no more than ten panel names. With 14 names, for example, the first 10 appear as
      /// bullets, then a blank line and the "more items" caption with 4.
      /// </summary>
      internal static string GetMessageCreatePanels(IReadOnlyCollection<string> panelNames)
      {
         var stringBuilder = new StringBuilder();

         stringBuilder.AppendLine(Language.GetString("Question_CreateNotExistingPanelsWhenImportingProjectProductData"));

         if (panelNames.Count <= 10)
         {
            stringBuilder.AppendLine(panelNames.ToBulletList("- "));
         }
         else
         {
            stringBuilder.AppendLine(panelNames.Take(10).ToBulletList("- "));
            stringBuilder.AppendLine();
            stringBuilder.AppendLine(Language.GetString("CaptionAndXItemsMore", panelNames.Count - 10));
         }

         return stringBuilder.ToString();
      }

      /// <summary>
      /// Walks the configuration columns in their tree-list visible order and matches grid columns
      /// by caption. Each grid column is shown only if its GridField is visible. Visible columns
      /// get consecutive indexes starting at the first one's current position; if that index is 5,
      /// the next visible matches get 6, 7 and so on.
      /// </summary>
      protected override void SetColumnOrder()
      {
         // -1 means the start index is not yet known.
         int? nextIndex = -1;

         foreach (var configurationColumn in fConfigurationColumns.OrderBy(column => column.VisibleIndex).Select(column => column.Caption))
         {
            var column = ImportForm.ImportGrid.GridView.Columns.FirstOrDefault(gridColumn => gridColumn.Caption == configurationColumn);
            if (column == null)
            {
               continue;
            }

            var gridField = GridFields.Find(field => field.Name == column.FieldName);
            // A grid column with no matching GridField is hidden.
            column.Visible = gridField?.Visible ?? false;

            if (column.Visible)
            {
               if (nextIndex == -1)
               {
                  nextIndex = column.VisibleIndex;
               }

               column.VisibleIndex = nextIndex++.Value;
            }
         }
      }

      /// <summary>
      /// Passed to the import service as a callback; returning false stops the import and sets
      /// IsCanceled. The progress dialog is closed so the overview dialog can show, and it is
      /// reopened only when the user confirms.
      /// </summary>
      protected bool ShowStatusOverviewBeforeImport(List<ImportRowProjectStructure> importRows)
      {
         DialogProgress.CloseForm();

         if (ShowImportRowProjectStructureToApplicationDialog(importRows) == DialogResult.OK)
         {
            DialogProgress.ShowForm(WaitAction.ImportProjectStructure);
            // Rows without an ImportElementObsolete are left out of the three per-action counts
            // but are included in "All rows".
            AnalyticsFactory.ClientAnalytics.SendTrackingEvent("Project Structure", "Import action", "Keep obsolete", importRows.FindAll(row => row.ImportElementObsolete is {Action: ActionToObsolete.KeepObsolete}).Count);
            AnalyticsFactory.ClientAnalytics.SendTrackingEvent("Project Structure", "Import action", "Delete obsolete", importRows.FindAll(row => row.ImportElementObsolete is {Action: ActionToObsolete.DeleteObsolete}).Count);
            AnalyticsFactory.ClientAnalytics.SendTrackingEvent("Project Structure", "Import action", "Replace obsolete", importRows.FindAll(row => row.ImportElementObsolete is {Action: ActionToObsolete.ReplaceObsolete}).Count);
            AnalyticsFactory.ClientAnalytics.SendTrackingEvent("Project Structure", "Import action", "All rows", importRows.Count);
            IsCanceled = false;
            return true;
         }

         IsCanceled = true;
         return false;
      }

      /// <summary>
      /// The using block disposes the overview controller as soon as the dialog returns.
      /// </summary>
      private DialogResult ShowImportRowProjectStructureToApplicationDialog(List<ImportRowProjectStructure> importRows)
      {
         using (var importController = new ImportProjectStructureToApplicationFormController(ImportService))
         {
            importController.SetProgressUpdate(OnProgressUpdate);
            return importController.ShowFileToApplicationDialog(importRows, DataTable, EnableOkButton, TmForm, ImportType);
         }
      }

      /// <summary>
      /// Builds one mandatory column set holding the single column that identifies rows for this
      /// ImportType. Any other type throws.
      /// </summary>
      protected override ImportMandatoryRulesDto GetMandatoryRules()
      {
         var setOne = new MandatoryColumnSetDto();
         switch (ImportType)
         {
            case ImportProjectStructureType.Structure:
            case ImportProjectStructureType.StructureAndTagImport:
               setOne.ColumnsNames.Add(ColumnNameStructureId);
               break;
            case ImportProjectStructureType.Tag:
               setOne.ColumnsNames.Add(ColumnNameTagId);
               break;
            case ImportProjectStructureType.One:
               setOne.ColumnsNames.Add(ColumnNameRefId);
               break;
            case ImportProjectStructureType.ExternalRefId:
               setOne.ColumnsNames.Add(ColumnNameExternalRefId);
               break;
            default:
               throw new ArgumentOutOfRangeException(nameof(ImportType));
         }

         return new ImportMandatoryRulesDto() { Sets = { setOne } };
      }

      protected override void SetEvents(ImportExportOldForm importForm)
      {
         base.SetEvents(importForm);

         // The base events are wired first, then configuration-column formatting is added.
         importForm.ImportGrid.CustomColumnDisplayText += ImportGrid_CustomColumnDisplayText;
      }

      /// <summary>
      /// Reformats only "Configuration::" columns, and only when the view is bound to a list and
      /// the row index is valid. The list row index is used directly on ProjectProducts, so it
      /// relies on the grid rows being in the same order as that list.
      /// </summary>
      private void ImportGrid_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
      {
         if (!e.Column.FieldName.StartsWith("Configuration::") || !(sender is DevExpress.XtraGrid.Views.Grid.GridView gridView) || !(gridView.DataSource is IList) || e.ListSourceRowIndex < 0)
         {
            return;
         }

         var projectProduct = ProjectProducts[e.ListSourceRowIndex];
         e.DisplayText = fProjectConfigurationHelper.GetCustomDisplayStringForConfigurationColumn(projectProduct, e.Column.FieldName, e.Value, false);
      }

      /// <summary>
      /// Writes only the configuration columns whose attribute is selected. Other configuration
      /// cells keep whatever value the row had when it was added.
      /// </summary>
      protected void AddConfigurationValuesToDataTable(DataTable table, DataRow dataRow, ProjectProduct projectProduct)
      {
         foreach (var column in table.Columns.OfType<DataColumn>().Where(x => x.ColumnName.StartsWith("Configuration::")))
         {
            var attribute = fProjectConfigurationHelper.GetAttributeByConfigurationColumn(projectProduct, column.ColumnName);

            if (attribute is { Selected: true })
            {
               dataRow[column] = attribute.ValueAsText;
            }
         }
      }

      /// <summary>
      /// Export and import use the same process-status check, so both are blocked under the same
      /// conditions.
      /// </summary>
      protected override bool CancelBeforeExport()
      {
         return !IsAllowedToContinueWithProjectViewStatus();
      }

      protected override bool CancelBeforeImport()
      {
         return !IsAllowedToContinueWithProjectViewStatus();
      }

      private bool IsAllowedToContinueWithProjectViewStatus()
      {
         return ServiceLocator.Get<IProcessController>().IsAllowedToContinue(Processes.ProjectProductOverview);
      }
   }
}
