using Fentavex.TypicalManager.Client.Interfaces;
using System;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Builders.Controllers
{

    /// <summary>
    /// The builder to create a logical location tab manufacturer controller.
    /// </summary>
    public class LogicalLocationTabManufacturerBuilder : SoftwareLocationTabManufacturerBuilder, ILogicalLocationTabManufacturerBuilder
    {
        /// <summary>
        /// Constructor for the builder to create a logical location tab manufacturer controller.
        /// </summary>
        /// <param name="softwareLocationTabManufacturerDisplayFieldsBuilder"></param>
        /// <param name="softwareLocationService"></param>
        /// <param name="softwareService"></param>
        /// <param name="treeViewService"></param>
        public LogicalLocationTabManufacturerBuilder(ISoftwareLocationTabManufacturerDisplayFieldsBuilder softwareLocationTabManufacturerDisplayFieldsBuilder, Lazy<ILocationLevelProvider> softwareLocationService, ITemplateProvider softwareService, ITreeViewService treeViewService) : base(softwareLocationTabManufacturerDisplayFieldsBuilder, softwareLocationService, softwareService, treeViewService)
        {
        }

        /// <summary>
        /// Creates a logical location tab manufacturer controller.
        /// </summary>
        /// <param name="manufacturer"></param>
        public override ISoftwareLocationTabManufacturerController CreateController(string manufacturer)
        {
            // A new controller is built on every call, so each manufacturer tab owns its own
            // instance. The services and display-fields builder held by the base class are passed
            // on unchanged, so all controllers from this builder share them. The manufacturer
            // string is passed through without any check.
            return new LogicalLocationTabManufacturerController(manufacturer, SoftwareLocationTabManufacturerDisplayFieldsBuilder, SoftwareLocationService, SoftwareService, TreeViewService);
        }
    }
}
