using System;

namespace Fentavex.TypicalManager.Common.UI.Interfaces.Forms
{
    /// <summary>
    /// Interface for ConfigurationMap as a MDI child
    /// </summary>
    public interface IProductConfigurationLibraryForm : IProductConfigurationBaseForm
    {
        #region Methods

        /// <summary>
        ///     Adds the show attribute relation button.
        /// </summary>
        /// <param name="eventHandler">
        ///     The event handler to invoke when the Attribute Relation Button is pressed.
        /// </param>
        void AddShowAttributeRelationButton(EventHandler eventHandler);


        /// <summary>
        /// Enabled the show attribute relation button
        /// </summary>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        void EnabledAttributeRelationButton(bool enable);

        #endregion 
    }
}
