/*
 * Builds a grid user control for the library detail view from the given collection of product
 * interfaces.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Controllers.LibraryDetails;

public interface ILibraryDetailProductInterfaceController
{
    IBaseGridUC GetProductInterfaceLibraryDataView(IEnumerable<IProductInterface> productInterfaceCollection);
}
