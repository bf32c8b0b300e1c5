namespace Fentavex.TypicalManager.Client.Controllers
{
    using System.Collections.Generic;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Services;

    public abstract partial class SoftwareLocationTabController
    {
        /// <summary>
        /// The controller of each manufacturer's tab, by manufacturer.
        /// </summary>
        private readonly Dictionary<string, ISoftwareLocationTabManufacturerController> fManufacturerControllers;
        private IProject fProject;

        protected ISoftwareLocationTabManufacturerBuilder SoftwareLocationTabManufacturerBuilder { get; }

        protected ITemplateProvider SoftwareService { get; }

        /// <summary>
        /// The controller of the manufacturer tab that is shown.
        /// </summary>
        protected ISoftwareLocationTabManufacturerController ActiveManufacturerController { get; private set; }
    }
}
