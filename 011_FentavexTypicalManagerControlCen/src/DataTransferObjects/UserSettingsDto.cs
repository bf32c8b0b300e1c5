/*
 * Bundles a version with a list of user settings; ImportUserSettings rejects a bundle whose
 * version is higher than the target database's.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects
{
  public class UserSettingsDto
  {
    public Version Version { get; set; }
    public List<DatabaseUserSetting> UserSettings { get; set; }
  }
}
