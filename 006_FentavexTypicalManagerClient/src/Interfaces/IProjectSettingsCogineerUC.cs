using System.Windows.Forms;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Contract for a system options user control
    /// </summary>
    public interface IProjectSettingsCogineerUC
    {
        /// <summary>
        /// Raised when a string setting changes
        /// </summary>
        event StringSettingChangedEventHandler OnStringSettingChanged;

        /// <summary>
        /// Raised when a bool setting changes
        /// </summary>
        event BoolSettingChangedEventHandler OnBoolSettingChanged;

        /// <summary>
        /// Get the UI control
        /// </summary>
        Control GetControl();
    }  
}
