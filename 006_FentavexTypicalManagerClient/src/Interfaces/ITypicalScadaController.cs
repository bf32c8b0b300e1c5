/*
 * Scada typical controller contract for TypicalScada and form presenter; the library grid comes as
 * IBaseGridUC, the system data grid as concrete BaseGridUC.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces
{
  internal interface ITypicalScadaController : ITypicalSoftwareBaseController<TypicalScada>, IFormPresenter
  {
    IBaseGridUC GetLibraryDataTypicalScada();
    BaseGridUC  GetTypicalSystemData();
  }
}
