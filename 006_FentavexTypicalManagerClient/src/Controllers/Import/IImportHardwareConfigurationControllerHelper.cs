/*
 * Turns panels and grid field definitions into DataTables, and checks an imported table for its
 * mandatory key values, returning a ValidationResultDto.
 */
using System.Collections.Generic;
using System.Data;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Client.Controllers.Import;

internal interface IImportHardwareConfigurationControllerHelper
{
    /// <summary>
    /// Receives an existing table together with the panels and returns a DataTable.
    /// </summary>
    DataTable GetDataTableFromPanels(IList<IPanel> panelCollection, DataTable table);
    DataTable CreateTableFromDisplayFields(IList<GridField> displayFields, string caption);
    ValidationResultDto ValidateMandatoryKeys(DataTable importedValuesTable);
}
