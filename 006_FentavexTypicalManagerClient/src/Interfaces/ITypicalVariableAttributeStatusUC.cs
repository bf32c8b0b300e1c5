/*
 * Editable view contract exposing the typical variables grid; SetData takes variable DTOs with a
 * grid caption, and RefreshData refreshes the view.
 */
#region

using System.Collections.Generic;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

#endregion

namespace Fentavex.TypicalManager.Client.Interfaces
{
  public interface ITypicalVariableAttributeStatusUC : IEditableBaseUC
  {
    BaseGridUC TypicalVariablesView { get; }
    void SetData(  List<TypicalVariableDto> variableCollection, string gridCaption);
    void RefreshData();
  }
}
