/*
 * Opens an export form for an untyped data source, described by the given grid fields.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Controllers.Io;

public interface IIoPanelExportController
{
    void ShowExportForm(object dataSource, List<GridField> gridFields);
}
