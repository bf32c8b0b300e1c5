/*
 * Editable settings view contract that receives a path and reports a path to save through a string
 * event.
 */
#region

using System;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

#endregion

namespace Fentavex.TypicalManager.Client.Interfaces
{
  public interface ISystemUserElectricalSettingsUC : IEditableBaseUC
  {
    void SetPath(string path);

    event EventHandler<StringEventArgs> OnSavePath;
  }
}
