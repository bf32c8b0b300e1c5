/*
 * Two callbacks with the same signature, each given the general settings control.
 */
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Events
{
    public delegate void SaveAll(ISystemUserGeneralSettingsUC uc);

    public delegate void SaveFont(ISystemUserGeneralSettingsUC uc);
}
