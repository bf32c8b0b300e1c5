/*
 * Builds a model-view grid that lists IO modules for the library detail, with its columns taken
 * from the injected display-field builder. Each call creates a new grid and nothing is kept
 * between calls.
 */
using System.Collections.Generic;
using DevExpress.Utils;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Client.Controllers.LibraryDetails;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
  public sealed class LibraryDetailIoModuleController
      : BaseController, ILibraryDetailIoModuleController
  {
    #region Private Fields
    private readonly IModuleIoDisplayFieldsBuilder fModuleIoDisplayFieldsBuilder;

    #endregion

    #region Constructor
    public LibraryDetailIoModuleController(IModuleIoDisplayFieldsBuilder moduleIoDisplayFieldsBuilder)
        : base(GuiView.Model)
    {
      // A null builder is rejected at construction, so GetIoLibraryDataView can use the field
      // without checking.
      Guard.ArgumentNotNull(moduleIoDisplayFieldsBuilder, nameof(IModuleIoDisplayFieldsBuilder));
      fModuleIoDisplayFieldsBuilder = moduleIoDisplayFieldsBuilder;
    }
    #endregion

    #region IL ibraryDetailIoModuleController
    /// <inheritdoc />
    /// <exception cref="LoggableException">
    ///   Displayfelder konnten nicht erstellt werden
    /// </exception>
    IBaseGridUC ILibraryDetailIoModuleController.GetIoLibraryDataView(IEnumerable<IModuleIo> moduleIoCollection)
    {
      IBaseGridUC libraryDataView = UserControlBuilder.BuildBaseGrid(GuiView.Model);
      List<GridField> moduleIoDisplayFields = fModuleIoDisplayFieldsBuilder.GetLibraryDisplayFieldsModules();

      libraryDataView.GridController.Configure(moduleIoCollection, moduleIoDisplayFields);
      // The grid is returned without an active row.
      libraryDataView.SetActiveRow(null);
      return libraryDataView;
    }
    #endregion
  }
}
