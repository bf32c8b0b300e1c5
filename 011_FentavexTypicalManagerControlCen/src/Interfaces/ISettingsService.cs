/*
 * Exposes the control center's user settings and a settable log file directory, and saves a
 * database server login.
 */
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Models;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Interfaces
{
    public interface ISettingsService
    {
        TypicalManagerControlCenterSettings UserSetting { get; }

        string LogFileDirectory { get; set; }

        void SaveServerLogin(DatabaseConnectionLogin login);
    }
}
