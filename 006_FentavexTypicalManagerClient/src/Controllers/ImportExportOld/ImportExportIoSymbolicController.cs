/*
 * Exports a list of I/O symbolics with their text items and translations as a table, and imports
 * such a table through ImportService. The first four columns are fixed: name, priority, enabled
 * and default flag. One column per language from the language service follows, in the order the
 * service returns them. A symbolic with no text items yields one row with the default flag false;
 * otherwise there is one row per text item, repeating the symbolic's name, priority and enabled
 * values. Only the name column is mandatory, and this controller never asks to cancel either
 * direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Interface.PresentationLayer.Controllers;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Services;
using Labels = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld
{
  internal class ImportExportIoSymbolicController : ImportExportController	
  {
    #region Fields

    /// <summary>
    /// Enumerated afresh on every export; the controller only holds the reference it was given.
    /// </summary>
    private readonly IEnumerable<IoSymbolic> fIoSymbolics;
    private readonly ILanguageService fLanguageService;
    private List<GridField> fGridFields;

    /// <summary>
    /// The four fixed captions are set once, from resources, in the static constructor.
    /// </summary>
    private static readonly string fImportColumnName;
    private static readonly string fImportColumnEnable;
    private static readonly string fImportColumnPriority;
    private static readonly string fImportColumnDefault;
    #endregion

    #region Constructors

    public ImportExportIoSymbolicController(IEnumerable<IoSymbolic> ioSymbolics, string caption) : 
      base(TmForms.ImportIoSymbolicForm, true)
    {
      fIoSymbolics = ioSymbolics;
      FormTitle = caption;
      fLanguageService = ServiceLocator.Get<ILanguageService>();
    }

    static ImportExportIoSymbolicController()
    {
      fImportColumnName = Labels.GridheaderSymbolic;
      fImportColumnEnable = Labels.Gridheader_Enable;
      fImportColumnPriority = Labels.Gridheader_IoPriority;
      fImportColumnDefault = Labels.Gridheader_Default;
    }
    #endregion

    #region ImportExportController implementation

    protected override List<GridField> GridFields
    {
      get { return fGridFields ?? (fGridFields = GetDisplayFields()); }
    }

    #endregion

    #region Protected methods

    /// <summary>
    /// Unlike the position import, empty values are not allowed here.
    /// </summary>
    protected override bool AllowImportEmptyValues
    {
      get { return false; }
    }

    protected override ValidationResultDto ValidateMandatoryKeys(DataTable data)
    {
      // Compares captions stripped of access-key markers with Equals against the name caption
      // only; no other column is required.
      if (!data.Columns.Cast<DataColumn>().Select(x => x.Caption.ClearAccessKey()).Any(x => x.Equals(fImportColumnName)))
      {
        return new ValidationResultDto(string.Format(Labels.Error_ImportFile_DoesntHaveColumn, fImportColumnName));
      }

      return null;
    }

    protected override ImportMandatoryRulesDto GetMandatoryRules()
    {
      return new ImportMandatoryRulesDto
        {
          Sets = { new MandatoryColumnSetDto {ColumnsNames = {fImportColumnName}}}
        };
    }

    protected override object GetDataObjectForExport()
    {
      var dataTable = CreateTableFromGridFields();

      foreach (IoSymbolic ioSymbolic in fIoSymbolics)
      {
        // A symbolic without text items still gets one row so that it appears in the export; its
        // language cells stay null.
        if (ioSymbolic.IoTextItems.Count == 0)
        {
          DataRow dataRow = dataTable.NewRow();
          // The array is sized to the full column count, so any language cell left unset remains
          // null.
          object[] itemsArray = new object[dataRow.ItemArray.Length];
          itemsArray[0] = ioSymbolic.Name;
          itemsArray[1] = ioSymbolic.Priority;
          itemsArray[2] = ioSymbolic.Enabled;
          itemsArray[3] = false;
          dataRow.ItemArray = itemsArray;
          dataTable.Rows.Add(dataRow);
        }
        else
        {
          AddIoTextItemData(ioSymbolic, dataTable);
        }
      }
      
      return dataTable;
    }

    /// <summary>
    /// Writes one row per text item in the symbolic's own order, with the four fixed values first
    /// and the translations after them.
    /// </summary>
    private void AddIoTextItemData(IoSymbolic ioSymbolic, DataTable table)
    {
      foreach (IoTextItem ioTextItem in ioSymbolic.IoTextItems)
      {
        DataRow dataRow = table.NewRow();
        
        object[] itemsArray = new object[dataRow.ItemArray.Length];
        itemsArray[0] = ioSymbolic.Name;
        itemsArray[1] = ioSymbolic.Priority;
        itemsArray[2] = ioSymbolic.Enabled;
        itemsArray[3] = ioTextItem.IsDefault;
        SetTextTranslatedValues(itemsArray, ioTextItem);
        dataRow.ItemArray = itemsArray;

        table.Rows.Add(dataRow);
      }
    }

    /// <summary>
    /// Language columns start at index 4, right after the four fixed columns. i advances once per
    /// language even when no translation matches, which keeps the cells aligned with the columns.
    /// For example, with languages A, B and C and only a C translation, index 6 is written and 4
    /// and 5 stay null. If two translations share a language name, the later one wins.
    /// </summary>
    private void SetTextTranslatedValues(object[] rowArray, IoTextItem ioTextItem)
    {
      int i = 4;
      foreach (ILanguage language in fLanguageService.GetLanguages())
      {
        foreach (var textTranslatedValue in ioTextItem.TextTranslatedValues)
        {
          if (textTranslatedValue.Language.Name == language.Name)
          {
            rowArray[i] = textTranslatedValue.TranslatedValue;
          }
        }

        i++;
      }
    }

    protected override void DoImport(DataTable table, bool importEmptyValues)
    {
      // Only the table and the status-overview setting are passed on; importEmptyValues is not
      // used here.
      ImportService.Import(table, ShowStatusOverviewBeforeImport);
    }
    #endregion

    #region Private methods

    /// <summary>
    /// The name column sorts ascending. Each language column uses lang.Name as both its name and
    /// its caption, and its position depends on GetLanguages returning languages in the same order
    /// SetTextTranslatedValues walks them.
    /// </summary>
    private List<GridField> GetDisplayFields()
    {
      List<GridField> displayFields = new List<GridField>
              {
                new GridField(typeof (string), "Name", fImportColumnName, true,
                              DevExpress.Data.ColumnSortOrder.Ascending),
                new GridField(typeof (int), "Priority", fImportColumnPriority, false),
                new GridField(typeof (bool), "Enabled", fImportColumnEnable, false),
                new GridField(typeof(bool), "IsDefault", fImportColumnDefault, false)
              };
      displayFields.AddRange(fLanguageService.GetLanguages().Select(lang => new GridField(typeof(string), lang.Name, lang.Name, false)));
      return displayFields;
    }
    #endregion

    #region Protected internal methods

    protected internal override string GetExportFileName()
    {
      return Labels.Menu_Library_IO_SymbolicAndText;
    }

    protected override string EventName()
    {
      return "I/O Symbolic";
    }

    protected override bool CancelBeforeExport()
    {
      // This controller never cancels export; import below behaves the same way.
      return false;
    }

    protected override bool CancelBeforeImport()
    {
      return false;
    }
    #endregion
  }
}
