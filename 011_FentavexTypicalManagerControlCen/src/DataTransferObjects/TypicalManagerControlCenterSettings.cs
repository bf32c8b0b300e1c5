/*
 * Groups a log file directory, the last connected server name and a list of login entries.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Models;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects
{
  public class TypicalManagerControlCenterSettings
  {

    #region Properties

    public string LogFileDirectory { get; set; }
    public string LastConnectedServer { get; set; }
    /// <summary>
    /// Starts as an empty list, so a freshly constructed instance has no null list.
    /// </summary>
    public List<DatabaseConnectionLogin> LoginSettings { get; set; } = new List<DatabaseConnectionLogin>();

    #endregion
  }
}
