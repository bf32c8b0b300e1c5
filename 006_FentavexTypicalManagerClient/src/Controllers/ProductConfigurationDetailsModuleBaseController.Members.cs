/*
 * Declares the controllers that the product configuration detail base holds, and the mapping each
 * subclass supplies between a product, its modules and their typicals.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Controllers.LibraryDetails;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal abstract partial class ProductConfigurationDetailsModuleBaseController<TProductDetailController, TModule, TTypical>
    {
        private readonly IAttributePropertiesController fAttributePropertiesController;
        private readonly ITypicalPropertiesController<TTypical> fTypicalPropertiesController;
        private readonly ILibraryDetailModuleController fLibraryDetailController;

        /// <summary>
        /// The modules of the product that this screen lists.
        /// </summary>
        protected abstract IEnumerable<TModule> GetModules(IProduct product);

        /// <summary>
        /// Subclasses map in both directions: from a module to its typicals here, and from a
        /// typical back to its module below.
        /// </summary>
        protected abstract IEnumerable<TTypical> GetTypicals(TModule module);

        protected abstract TModule GetModule(TTypical typical);
    }
}
