namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Events;
    using static GuiSupport;
    using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;

    /// <summary>
    /// Base contract for every user control. ISynchronizeInvoke lets callers marshal calls onto the
    /// UI thread.
    /// </summary>
    public interface IBaseUC : IDisposable, ISynchronizeInvoke
    {
        #region Events

        /// <summary>
        /// Raised when the control's data must be reloaded.
        /// </summary>
        event OnReloadData ReloadData;

        /// <summary>
        /// Raised when the control's layout should be saved.
        /// </summary>
        event OnSaveLayout SaveLayout;

        /// <summary>
        /// Raised when the user control is loaded.
        /// </summary>
        event OnLoadUserControl LoadUserControl;
        #endregion Events

        #region Properties

        /// <summary>
        /// Docking of the control inside its parent.
        /// </summary>
        DockStyle Dock { get; set; }

        /// <summary>
        /// Gets the parent form.
        /// </summary>
        IFormBase ParentForm { get; }

        /// <summary>
        /// Gets the user setting form name.
        /// </summary>
        string UserSettingFormName { get; }

        /// <summary>
        /// Get/Set the Name of the Tab.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Get/Set the Caption.
        /// </summary>
        string Caption { get; set; }

        /// <summary>
        /// Get/Set the Position.
        /// </summary>
        Position Position { get; set; }

        /// <summary>
        /// Get/Set the Tag.
        /// </summary>
        object Tag { get; set; }
        /// <summary>
        /// Integer tag of the form the control belongs to.
        /// </summary>
        int FormTag { get; set; }
        /// <summary>
        /// Integer tag of the function the control serves.
        /// </summary>
        int FunctionTag { get; set; }

        /// <summary>
        /// Get/Set the Enable state.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// True once layout settings have been applied to this control.
        /// </summary>
        bool HasSetLayoutSettings { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Restoring the layout based on saved setting.
        /// </summary>
        /// <param name="setting">Data conting the  setting of the layout.</param>
        void RestoreLayoutSettingsSaved(List<LayoutSetting> setting);

        /// <summary>
        /// Save layout setting of the specific user control.
        /// </summary>
        void SaveLayoutSettings();

        /// <summary>
        /// Restore the layout setting of a specific user control.
        /// </summary>
        void RestoreLayoutSettings();

        #endregion Methods
    }
}
