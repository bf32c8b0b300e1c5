/*
 * Builds a grid user control for the library detail view from the given module IO items.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Controllers.LibraryDetails;

internal interface ILibraryDetailIoModuleController
{
    IBaseGridUC GetIoLibraryDataView(IEnumerable<IModuleIo> moduleIoCollection);
}
