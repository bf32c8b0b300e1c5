namespace Fentavex.TypicalManager.Client.Controllers
{
    using System.Collections.Generic;
    using System.Drawing;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Common.UI.Enums;
    using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

    /// <summary>
    /// What each software location screen (logical, SCADA) supplies: its tree kind, its manufacturers and their
    /// tab controllers, its images, and where the last opened tab is kept.
    /// </summary>
    public abstract partial class SoftwareLocationTabController
    {
        /// <summary>
        /// The view of the manufacturer tabs, made by CreateMainTabView.
        /// </summary>
        private ITabViewUC MainTabViewUC { get; set; }

        protected abstract TreeViewTypes TreeViewType { get; }

        protected abstract ISoftwareLocationTabManufacturerController CreateSoftwareLocationTabManufacturerController(string manufacturer);

        protected abstract IEnumerable<string> GetManufacturers();

        protected abstract List<KeyValuePair<string, Image>> GetImages();

        protected abstract string GetLastOpenedTabFromUserSettings();

        protected abstract bool HasAnyTypicalsOfManufacturer(string manufacturer);

        protected abstract void StoreOpenTabToUserSettings(string tab);
    }
}
