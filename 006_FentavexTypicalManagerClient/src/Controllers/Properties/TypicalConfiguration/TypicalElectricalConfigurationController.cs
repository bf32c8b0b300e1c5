/*
 * Supplies the caption and configuration panel for electrical typicals, and hands the actual panel
 * building and data loading to a library controller taken from the service locator. The panel is
 * built on the first GetConfigurationUC call and reused after that. RefreshData wraps the given
 * selection in a new DTO and passes it to the library controller, not to the cached panel. Both
 * paths fetch the library controller through the same lazily resolved property.
 */
using Fentavex.TypicalManager.Client.Interfaces.Controllers.Properties.TypicalConfiguration;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces.TypicalConfiguration;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.TypicalConfigurationUC;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Client.Interfaces;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers.Properties.TypicalConfiguration
{
    internal class TypicalElectricalConfigurationController : BaseController, ITypicalElectricalConfigurationController
    {
        #region [ Private fields ]

        /// <summary>
        /// Cached panel; stays null until GetConfigurationUC first builds it.
        /// </summary>
        private ITypicalElectricalConfigurationUC fConfigurationUC;
        private ITypicalElectricalConfigurationLibraryController fTypicalConfigurationController;

        #endregion

        #region [ Constructor ]

        public TypicalElectricalConfigurationController()
            : base(GuiView.Data)
        {
        }
        #endregion

        #region [ Private Properties ]

        /// <summary>
        /// Resolved from the service locator on first access and kept for every later call on this
        /// instance.
        /// </summary>
        private ITypicalElectricalConfigurationLibraryController TypicalConfigurationController => fTypicalConfigurationController ?? (fTypicalConfigurationController = ServiceLocator.Resolve<ITypicalElectricalConfigurationLibraryController>());

        #endregion

        #region [ Public Properties / Methods ]

        string ITypicalElectricalConfigurationController.Caption => Resources.Caption_ElectricalTypicalConfiguration;

        IBaseUC ITypicalElectricalConfigurationController.GetConfigurationUC()
        {
            // Later calls return the same panel; only a null result from CreateUC would cause a
            // fresh build on the next call.
            return fConfigurationUC ?? (fConfigurationUC = CreateConfigurationUC());
        }

        #endregion

        #region [ Main Module ]
        private ITypicalElectricalConfigurationUC CreateConfigurationUC()
        {
            return TypicalConfigurationController.CreateUC();
        }

        #endregion

        #region [ TypicalConfiguratorUC methods ]

        void ITypicalElectricalConfigurationController.RefreshData(ISelectionTypicalElectrical selectionTypical)
        {
            // A new DTO is built for each refresh, and the data goes through the library
            // controller rather than to fConfigurationUC.
            TypicalConfigurationController.SetData(new TypicalElectricalConfigurationDto(selectionTypical));
        }

        #endregion
    }
}
