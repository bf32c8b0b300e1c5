using Fentavex.TypicalManager.Client.Interfaces;
using System;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Builders.Controllers
{
    /// <summary>
    /// The builder to create a scada location tab manufacturer controller.
    /// </summary>
    public class ScadaLocationTabManufacturerBuilder : SoftwareLocationTabManufacturerBuilder, IScadaLocationTabManufacturerBuilder
    {
        /// <summary>
        /// Constructor for the builder to create a scada location tab manufacturer controller.
        /// </summary>
        /// <param name="softwareLocationTabManufacturerDisplayFieldsBuilder"></param>
        /// <param name="softwareLocationService"></param>
        /// <param name="softwareService"></param>
        /// <param name="treeViewService"></param>
        public ScadaLocationTabManufacturerBuilder(ISoftwareLocationTabManufacturerDisplayFieldsBuilder softwareLocationTabManufacturerDisplayFieldsBuilder, Lazy<ILocationLevelProvider> softwareLocationService, ITemplateProvider softwareService, ITreeViewService treeViewService) : base(softwareLocationTabManufacturerDisplayFieldsBuilder, softwareLocationService, softwareService, treeViewService)
        {
        }

        /// <summary>
        /// Creates a scada location tab manufacturer controller.
        /// </summary>
        /// <param name="manufacturer"></param>
        public override ISoftwareLocationTabManufacturerController CreateController(string manufacturer)
        {
            // A new controller is built on every call, so each manufacturer tab owns its own
            // instance. The display-fields builder and services held by the base class are passed
            // on unchanged and are shared by all controllers from this builder. The manufacturer
            // string is not checked here.
            return new ScadaLocationTabManufacturerController(manufacturer, SoftwareLocationTabManufacturerDisplayFieldsBuilder, SoftwareLocationService, SoftwareService, TreeViewService);
        }
    }
}
