/*
 * Returns one grid field list for each of the electrical, logical, SCADA and document areas, each
 * built read-only or editable.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Client.Utils;

namespace Fentavex.TypicalManager.Client.Controllers.ModulesIO;

public interface IModulePropertiesDisplayFieldsBuilder
{
    List<GridField> GetDisplayFieldsElectrical(bool readOnly);
    List<GridField> GetDisplayFieldsLogical(bool readOnly);
    List<GridField> GetDisplayFieldsScada(bool readOnly);
    List<GridField> GetDisplayFieldsDocument(bool readOnly);
}
