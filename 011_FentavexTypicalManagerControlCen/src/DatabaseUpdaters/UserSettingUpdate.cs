/*
 * Holds one user setting entry identified by form, control and name, together with a Version.
 */
using System;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters;

public class UserSettingUpdate
{
    public UserSettingUpdate()
    {
    }

    public string Form { get; set; }
    public string Control { get; set; }
    public string Name { get; set; }
    public Version Version { get; set; }
}
