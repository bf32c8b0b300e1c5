/*
 * Contract for a controller that gives a caption and a configuration user control, and takes a
 * selected electrical typical to refresh its data.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces.Controllers.Properties.TypicalConfiguration
{
  public interface ITypicalElectricalConfigurationController
  {
    string Caption{ get; }
    void          RefreshData(ISelectionTypicalElectrical selectionTypical);
    IBaseUC      GetConfigurationUC();
  }
}
