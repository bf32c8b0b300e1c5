using DevExpress.XtraBars.Docking;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    /// <summary>
    /// Defines the interface for a ApplicationContentUC
    /// </summary>
    public interface IApplicationContentUC : IBaseUC
    {

        /// <summary>
        /// Gets the dock manager.
        /// </summary>
        /// <value>The dock manager.</value>
        DockManager DockManager { get; }


        /// <summary>
        /// Shows the content in to content panel.
        /// </summary>
        /// <param name="userSettingFormName">Name of the User Settings</param>
        /// <param name="userControl">The Content User Control</param>
        void ShowContentInToContentPart(string userSettingFormName, IBaseUC userControl);

        /// <summary>
        /// Shows the details in to dock.
        /// </summary>
        /// <param name="viewInfo">The ViewInfoDto</param>
        /// <param name="restoreLayoutInDockManager">if set to <c>true</c> [restore layout in dock manager].</param>
        void ShowDetailsInToDock(ViewInfoDto viewInfo, bool restoreLayoutInDockManager);

        /// <summary>
        /// Replaces the details in the dock with the list of user controls
        /// </summary>
        /// <param name="details">The list of detail user controls</param>
        void ReplaceDetailsInToDock(IList<IBaseUC> details);

        /// <summary>
        /// Arranges the details to the default dock style.
        /// </summary>
        void ArrangeDetailsToDefaultDockStyle();

        /// <summary>
        /// Resets the user settings for all UC's and restore the original layout.
        /// </summary>
        /// <param name="restoreLayoutInDockManager">if set to <c>true</c> [restore layout in dock manager].</param>
        /// <param name="viewInfo">The ViewInfoDto</param>
        void ResetUserSettingsAndRestoreOriginalLayout(bool restoreLayoutInDockManager, ViewInfoDto viewInfo);
    }
}
