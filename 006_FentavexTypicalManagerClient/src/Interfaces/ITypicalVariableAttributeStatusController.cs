/*
 * Controller contract for the typical variable attribute status view: it creates the view by
 * template flag, and sets, clears and refreshes status for selected typicals.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces
{
  public interface ITypicalVariableAttributeStatusController
  {
    ITypicalVariableAttributeStatusUC GetTypicalVariableAttributeStatusView(bool isTemplate);

    void SetVariableStatus(List<ISelectionTypicalBase> typicals);
    void ClearVariableStatus();
    void RefreshVariableAttributeStatus();
  }
}
