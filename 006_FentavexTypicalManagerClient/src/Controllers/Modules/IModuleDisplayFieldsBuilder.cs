/*
 * Returns the grid field definitions for library module views.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Controllers.Modules;

public interface IModuleDisplayFieldsBuilder
{
    List<GridField> GetLibraryDisplayFieldsModules();
}
