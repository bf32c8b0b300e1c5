using System;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.Client.Builders.Controllers
{
    public abstract partial class SoftwareLocationTabManufacturerBuilder :
        ISoftwareLocationTabManufacturerBuilder
    {
        /// <summary>
        /// Abstract base for building the manufacturer tab controller. The constructor rejects a
        /// null for each of its four dependencies.
        /// </summary>
        protected ISoftwareLocationTabManufacturerDisplayFieldsBuilder
            SoftwareLocationTabManufacturerDisplayFieldsBuilder { get; }

        protected ITreeViewService TreeViewService { get; }

        /// <summary>
        /// A new instance is created per builder when the builder is constructed.
        /// </summary>
        public readonly BusinessLayerServices BusinessServices = new BusinessLayerServices();

        protected SoftwareLocationTabManufacturerBuilder(
            ISoftwareLocationTabManufacturerDisplayFieldsBuilder softwareLocationTabManufacturerDisplayFieldsBuilder,
            Lazy<ISoftwareLocationService> softwareLocationService,
            ISoftwareService softwareService,
            ITreeViewService treeViewService)
        {
            SoftwareLocationTabManufacturerDisplayFieldsBuilder =
                softwareLocationTabManufacturerDisplayFieldsBuilder
                ?? throw new ArgumentNullException(nameof(softwareLocationTabManufacturerDisplayFieldsBuilder));
            // Only the Lazy wrapper is checked here. Its Value is resolved on first access, not at
            // construction.
            SoftwareLocationService = softwareLocationService
                                      ?? throw new ArgumentNullException(nameof(softwareLocationService));
            SoftwareService = softwareService
                              ?? throw new ArgumentNullException(nameof(softwareService));
            TreeViewService = treeViewService ?? throw new ArgumentNullException(nameof(treeViewService));
        }

        /// <summary>
        /// Subclasses decide how the controller is created for the given manufacturer string.
        /// </summary>
        public abstract ISoftwareLocationTabManufacturerController CreateController(string manufacturer);
    }
}
