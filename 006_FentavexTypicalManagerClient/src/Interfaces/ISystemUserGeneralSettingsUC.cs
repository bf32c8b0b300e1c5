/*
 * Editable general settings view contract: it requests the skins, active font size and active skin
 * through events, exposes the selected font size and skin, and passes itself to OnSaveAll.
 */
#region

using System;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Common.UI.Appearance;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

#endregion

namespace Fentavex.TypicalManager.Client.Interfaces
{
  public interface ISystemUserGeneralSettingsUC : IEditableBaseUC
  {
    event GetSkins             OnGetSkins;
    event GetIntItem           OnGetActiveFontSize;
    event GetStringItem        OnGetActiveSkin;
    event Action<ISystemUserGeneralSettingsUC> OnSaveAll;
    FontSize                   SelectedFontSize { get; }
    string                     SelectedSkin { get; }
  }
}
