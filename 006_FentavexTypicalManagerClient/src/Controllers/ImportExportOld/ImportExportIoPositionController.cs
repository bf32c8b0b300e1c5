/*
 * Exports the I/O channels of one panel as a flat table, and imports such a table back into that
 * same panel, by filling in the hooks of ImportExportController. Export walks the panel's I/O
 * stations, then their I/O units, then each unit's channels, and writes one row per channel, so
 * the station and unit columns repeat for every channel beneath them. GetDisplayFields defines the
 * columns and GridFields caches them. Three of the same captions serve as the mandatory keys that
 * ValidateMandatoryKeys checks and GetMandatoryRules reports. Import passes the table and the
 * stored panel to ImportService, and both directions ask to cancel when the process controller
 * does not allow the import/export process.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Interface.PresentationLayer.Controllers;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Labels = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld
{
  internal class ImportExportIoPositionController : ImportExportController
  {
    #region Fields

    /// <summary>
    /// Stays null until GridFields is first read, then holds the list built by GetDisplayFields for
    /// the life of the controller.
    /// </summary>
    private List<GridField> fGridFields;

    /// <summary>
    /// Captions come from resources, so they follow the UI language. Each caption is used as the
    /// column name, as the displayed caption, and as the key that imported column captions are
    /// matched against.
    /// </summary>
    private static readonly string fColumnNameIoStationPosition = Labels.Gridheader_IoStationPosition;
    private static readonly string fColumnNameIoStationCoding = Labels.Gridheader_IoStationCoding;
    private static readonly string fColumnNameIoUnitPosition = Labels.Gridheader_IoUnitPosition;
    private static readonly string fColumnNameIoUnitCoding = Labels.Gridheader_IoUnitCoding;
    private static readonly string fColumnNameIoPosition = Labels.Gridheader_Position;
    private static readonly string fColumnNameIoChannel = Labels.Gridheader_IoChannel;
    private static readonly string fColumnNameIoType = Labels.Gridheader_IoType;
    private static readonly string fColumnNameIoSignalType = Labels.Gridheader_IoSignalType;
    private static readonly string fColumnNameIoAddress = Labels.Gridheader_IoAddress;
    private static readonly string fColumnNameIoTerminal = Labels.Gridheader_IoTerminal;
    private static readonly string fColumnNameIoSymbolic = Labels.GridheaderIoSymbolic;
    private static readonly string fColumnNameIoText = Labels.GridheaderIoText;
    private static readonly string fColumnNameIoAdditionalValue = Labels.Gridheader_IoAdditionalValue;
    /// <summary>
    /// The ten additional-value captions share one resource text with a suffix of " 1" through "
    /// 10". They line up in order with IoAdditionalValue01 to IoAdditionalValue10 in the export
    /// row.
    /// </summary>
    private static readonly string fColumnNameIoAdditionalValue1 = fColumnNameIoAdditionalValue + @" 1";
    private static readonly string fColumnNameIoAdditionalValue2 = fColumnNameIoAdditionalValue + @" 2";
    private static readonly string fColumnNameIoAdditionalValue3 = fColumnNameIoAdditionalValue + @" 3";
    private static readonly string fColumnNameIoAdditionalValue4 = fColumnNameIoAdditionalValue + @" 4";
    private static readonly string fColumnNameIoAdditionalValue5 = fColumnNameIoAdditionalValue + @" 5";
    private static readonly string fColumnNameIoAdditionalValue6 = fColumnNameIoAdditionalValue + @" 6";
    private static readonly string fColumnNameIoAdditionalValue7 = fColumnNameIoAdditionalValue + @" 7";
    private static readonly string fColumnNameIoAdditionalValue8 = fColumnNameIoAdditionalValue + @" 8";
    private static readonly string fColumnNameIoAdditionalValue9 = fColumnNameIoAdditionalValue + @" 9";
    private static readonly string fColumnNameIoAdditionalValue10 = fColumnNameIoAdditionalValue + @" 10";

      /// <summary>
      /// The panel that export reads from and import writes into. When it is null, export yields a
      /// table with columns but no rows.
      /// </summary>
      private readonly Panel fCurrentPanel;
    #endregion

    #region Constructors

    internal ImportExportIoPositionController(Panel currentPanel) : 
      base(TmForms.ImportIoPositionForm, true) 
    {
      fCurrentPanel = currentPanel;
      // The title is fixed here, unlike the symbolic controller, which takes its title from the
      // caller.
      FormTitle = Labels.Caption_ImportIoPosition;
    }
    #endregion

    #region ImportExportController implementation

    /// <summary>
    /// Allows empty cells in an imported file, and the flag reaches ImportService through DoImport.
    /// </summary>
    protected override bool AllowImportEmptyValues
    {
      get { return true; }
    }

    protected override List<GridField> GridFields
    {
      get { return fGridFields ?? (fGridFields = GetDisplayFields()); }
    }
    #endregion

    #region Constants

    /// <summary>
    /// Builds a new list on each read, so a caller that changes the result does not affect later
    /// reads. Only the station, unit and channel position columns are mandatory.
    /// </summary>
    private List<string> MandatoryColumnFields
    {
      get
      {
        return new List<string>
                 {
                   fColumnNameIoStationPosition,
                   fColumnNameIoUnitPosition,
                   fColumnNameIoPosition
                 };
      }
    }
    #endregion

    #region Protected methods

    /// <summary>
    /// The order of this list fixes the column order of the table. GetDataTableFromPanel adds its
    /// values by position, so any insert, removal or reorder here must be matched there. Position
    /// and channel columns are typed int; every other column is a string.
    /// </summary>
    protected List<GridField> GetDisplayFields()
    {
      return new List<GridField>
               {
                 new GridField(typeof(int), fColumnNameIoStationPosition, fColumnNameIoStationPosition, true),
                 new GridField(typeof(string), fColumnNameIoStationCoding, fColumnNameIoStationCoding, false),
                 new GridField(typeof(int), fColumnNameIoUnitPosition, fColumnNameIoUnitPosition, true),
                 new GridField(typeof(string), fColumnNameIoUnitCoding, fColumnNameIoUnitCoding, false),
                 new GridField(typeof(int), fColumnNameIoPosition, fColumnNameIoPosition, true),
                 new GridField(typeof(int), fColumnNameIoChannel, fColumnNameIoChannel, true),
                 new GridField(typeof(string), fColumnNameIoType, fColumnNameIoType, false),
                 new GridField(typeof(string), fColumnNameIoSignalType, fColumnNameIoSignalType, false),
                 new GridField(typeof(string), fColumnNameIoAddress, fColumnNameIoAddress, false),
                 new GridField(typeof(string), fColumnNameIoTerminal, fColumnNameIoTerminal, false),
                 new GridField(typeof(string), fColumnNameIoSymbolic, fColumnNameIoSymbolic, false),
                 new GridField(typeof(string), fColumnNameIoText, fColumnNameIoText, false),
                 new GridField(typeof(string), fColumnNameIoAdditionalValue1, fColumnNameIoAdditionalValue1, false),
                 new GridField(typeof(string), fColumnNameIoAdditionalValue2, fColumnNameIoAdditionalValue2, false),
                 new GridField(typeof(string), fColumnNameIoAdditionalValue3, fColumnNameIoAdditionalValue3, false),
                 new GridField(typeof(string), fColumnNameIoAdditionalValue4, fColumnNameIoAdditionalValue4, false),
                 new GridField(typeof(string), fColumnNameIoAdditionalValue5, fColumnNameIoAdditionalValue5, false),
                 new GridField(typeof(string), fColumnNameIoAdditionalValue6, fColumnNameIoAdditionalValue6, false),
                 new GridField(typeof(string), fColumnNameIoAdditionalValue7, fColumnNameIoAdditionalValue7, false),
                 new GridField(typeof(string), fColumnNameIoAdditionalValue8, fColumnNameIoAdditionalValue8, false),
                 new GridField(typeof(string), fColumnNameIoAdditionalValue9, fColumnNameIoAdditionalValue9, false),
                 new GridField(typeof(string), fColumnNameIoAdditionalValue10, fColumnNameIoAdditionalValue10, false)
               };
    }

    protected override object GetDataObjectForExport()
    {
      return GetDataTableFromPanel(fCurrentPanel);
    }

    /// <summary>
    /// Starts from CreateTableFromGridFields, so the columns always match GridFields even when
    /// there is nothing to export.
    /// </summary>
    private DataTable GetDataTableFromPanel(Panel panel)
    {
      var dataTable = CreateTableFromGridFields();

      if (panel == null)
        return dataTable;

      // Each ToList call iterates a new list rather than the live collection.
      foreach (var ioStation in panel.IoStations.ToList())
      {
        foreach (var ioUnitBase in ioStation.IoUnitBases.ToList())
        {
          // Only IoUnit instances carry channels; any other IoUnitBase kind adds no rows.
          if (!(ioUnitBase is IoUnit))
            continue;

          foreach (var ioChannel in (ioUnitBase as IoUnit).IoChannels.ToList())
          {
            // A type selected on the channel itself wins. Otherwise the value comes from the
            // channel's module I/O through UseIoTypeValueFromModuleIo. The signal type below
            // follows the same rule.
            string ioType = ioChannel.SelectedIoType != null
                              ? ioChannel.SelectedIoType.Name
                              : ioChannel.UseIoTypeValueFromModuleIo();

            string ioSignalType = ioChannel.SelectedIoSignalType != null
                                    ? ioChannel.SelectedIoSignalType.Name
                                    : ioChannel.UseIoSignalTypeValueFromModuleIo();

            // Values are positional and must follow the GridFields order. Symbolic and text are
            // read through null-conditional access, so a channel without a module I/O, symbolic or
            // text item gets null in those cells.
            dataTable.Rows.Add(ioStation.Position,
                               ioStation.Coding,
                               ioUnitBase.Position,
                               ioUnitBase.Coding,
                               ioChannel.Position,
                               ioChannel.Channel,
                               ioType,
                               ioSignalType,
                               ioChannel.Address,
                               ioChannel.IoTerminal,
                               ioChannel.ModuleIo?.IoSymbolic?.Name,
                               ioChannel.ModuleIo?.IoTextItem?.LanguageValue,
                               ioChannel.IoAdditionalValue01,
                               ioChannel.IoAdditionalValue02,
                               ioChannel.IoAdditionalValue03,
                               ioChannel.IoAdditionalValue04,
                               ioChannel.IoAdditionalValue05,
                               ioChannel.IoAdditionalValue06,
                               ioChannel.IoAdditionalValue07,
                               ioChannel.IoAdditionalValue08,
                               ioChannel.IoAdditionalValue09,
                               ioChannel.IoAdditionalValue10);
          }
        }
      }

      return dataTable;
    }

    /// <summary>
    /// Column captions are stripped of access-key markers before comparison, so a caption that
    /// carries an access key still matches its mandatory name. If, for example, the unit and
    /// channel position columns are missing, the error message lists both captions joined by a
    /// comma. It returns null when all three are present.
    /// </summary>
    protected override ValidationResultDto ValidateMandatoryKeys(DataTable data)
    {
      var columnsNames = new List<string>();
      foreach (DataColumn column in data.Columns)
      {
        columnsNames.Add(column.Caption.ClearAccessKey());
      }

      List<string> fieldsWithError = MandatoryColumnFields.Where(x => !columnsNames.Any(y => y.ClearAccessKey() == x)).ToList();

      if (fieldsWithError.Any())
        return new ValidationResultDto(string.Format(Labels.Error_ImportFile_DoesntHaveColumn, string.Join(",", fieldsWithError)));

      return null;
    }

    /// <summary>
    /// Reports the same three captions as one column set, which keeps it in step with
    /// ValidateMandatoryKeys.
    /// </summary>
    protected override ImportMandatoryRulesDto GetMandatoryRules()
    {
      var columnSet = new MandatoryColumnSetDto();
      columnSet.ColumnsNames.AddRange(MandatoryColumnFields);
      return new ImportMandatoryRulesDto
      {
        Sets = { columnSet }
      };
    }

    /// <summary>
    /// Imports into the panel given at construction, passing on both the empty-values flag and the
    /// status-overview setting.
    /// </summary>
    protected override void DoImport(DataTable table, bool importEmptyValues)
    {
      ImportService.Import(table, fCurrentPanel, importEmptyValues, ShowStatusOverviewBeforeImport);
    }
    #endregion

    #region Protected internal methods

    protected internal override string GetExportFileName()
    {
      return Labels.Export_IoPosition;
    }

    protected override string EventName()
    {
      // A fixed literal that, unlike the captions, is not taken from resources.
      return "I/O Position";
    }

    /// <summary>
    /// Returns true, meaning cancel, when the process controller refuses to let the import/export
    /// process continue. Import below uses the same check.
    /// </summary>
    protected override bool CancelBeforeExport()
    {
      return !IsAllowedToContinueWithProjectViewStatus();
    }

    protected override bool CancelBeforeImport()
    {
      return !IsAllowedToContinueWithProjectViewStatus();
    }
    #endregion

    #region Private methods

    private bool IsAllowedToContinueWithProjectViewStatus()
    {
      return ServiceLocator.Get<IProcessController>().IsAllowedToContinue(Processes.ImportExportProcess);
    }
    #endregion
  }
}
