using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects
{
  /// <summary>
  /// The export of the user and its setting
  /// </summary>
  public class UserExportDto
  {

    /// <summary>
    /// The version of the exported user settings
    /// </summary>
    public Version Version { get; set; }

    /// <summary>
    /// The user name
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// The name of the user
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// The user password
    /// </summary>
    public string Password { get; set; }

    /// <summary>
    /// The profile of the user
    /// </summary>
    public string Profile { get; set; }

    /// <summary>
    /// The user data setting
    /// </summary>
    public List<DatabaseUserSetting> UserSettings { get; set; }
  }
}
