/*
 * Holds the product configuration library controller's state. Readonly services and collections
 * are set at construction. The session, active detail controller, view info, content control, last
 * selected tab, label-linking control and selected elements stay reassignable.
 */
namespace Fentavex.TypicalManager.Client.Controllers
{
    using System.Collections.Generic;
    using Fentavex.TypicalManager.Client.Controllers.ProductConfiguration;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Client.Interfaces.Utils;
    using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

    internal partial class ProductConfigurationLibraryController
    {
        private readonly IProductConfigurationDependencies fDependencies;
        private readonly IProductConfigurationMapLibraryController fProductConfigurationMapController;
        private readonly IProductConfigurationCompositionService fCompositionService;
        private readonly IUserControlHelper fUserControlHelper;

        /// <summary>
        /// The detail controllers by the caption of their tab.
        /// </summary>
        private readonly Dictionary<string, IProductConfigurationDetailsBaseController> fControllerDictionary;
        /// <summary>
        /// Readonly fixes only the list object; loaded detail controls can still be added and
        /// removed.
        /// </summary>
        private readonly List<IBaseUC> fLoadedDetails;

        private IContextSession fContextSession;
        private IProductConfigurationDetailsBaseController fActiveProductDetailsController;
        private ViewInfoDto fActiveViewInfo;
        private IApplicationContentUC fApplicationContentUC;
        private string fLastSelectedTabView;
        private IProductConfigurationLinkProductItemToLabelsUC fLinkProductItemToLabelsUC;
        private IEnumerable<IProductConfigurationElement> fSelectedProductConfigurationElements;
    }
}
