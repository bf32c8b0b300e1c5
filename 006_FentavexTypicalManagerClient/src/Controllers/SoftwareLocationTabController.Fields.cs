namespace Fentavex.TypicalManager.Client.Controllers
{
    using System.Collections.Generic;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    public abstract partial class SoftwareLocationTabController
    {
        /// <summary>
        /// The controller of each manufacturer's tab, by manufacturer.
        /// </summary>
        private readonly Dictionary<string, ISoftwareLocationTabManufacturerController> fManufacturerControllers;
        private IProject fProject;
    }
}
