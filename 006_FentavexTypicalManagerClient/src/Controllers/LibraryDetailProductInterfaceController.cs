/*
 * Builds a model-view grid that lists product interfaces for the library detail, with its columns
 * supplied by the injected display-field builder. Each call creates and configures a new grid.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils.Extensions;
using Fentavex.TypicalManager.Client.Controllers.LibraryDetails;

namespace Fentavex.TypicalManager.Client.Controllers
{
  public sealed class LibraryDetailProductInterfaceController
      : BaseController, ILibraryDetailProductInterfaceController
  {
    #region Constructor
    public LibraryDetailProductInterfaceController(IProductInterfaceDisplayFieldsBuilder productInterfaceDisplayFieldsBuilder)
        : base(GuiView.Model)
    {
      // A null builder is rejected here, so the property can be used later without a null check.
      productInterfaceDisplayFieldsBuilder.ArgumentNotNull(nameof(IProductInterfaceDisplayFieldsBuilder));
      ProductInterfaceDisplayFieldsBuilder = productInterfaceDisplayFieldsBuilder;
    }
    #endregion

    #region Private Properties
    private IProductInterfaceDisplayFieldsBuilder ProductInterfaceDisplayFieldsBuilder { get; }
    #endregion

    #region ILibraryDetailProductInterfaceController
    /// <inheritdoc />
    /// <exception cref="LoggableException">
    ///   Anzeigeelemente können nicht erzeugt werden, da kein Datenkontext
    ///   vorhanden ist
    /// </exception>
    /// <exception cref="LoggableException">
    ///   Displayfelder konnten nicht erstellt werden
    /// </exception>
    IBaseGridUC ILibraryDetailProductInterfaceController.GetProductInterfaceLibraryDataView(IEnumerable<IProductInterface> productInterfaceCollection)
    {
      IBaseGridUC libraryDataView = UserControlBuilder.BuildBaseGrid(GuiView.Model);
      // Column definitions are fetched on every call, and the collection is bound with them.
      List<GridField> productInterfaceDisplayFields = ProductInterfaceDisplayFieldsBuilder.GetDisplayFieldsProductInterfaceLibrary(true);

      libraryDataView.GridController.Configure(productInterfaceCollection, productInterfaceDisplayFields);
      // The grid is returned with no active row set.
      libraryDataView.SetActiveRow(null);
      return libraryDataView;
    }
    #endregion
  }
}
