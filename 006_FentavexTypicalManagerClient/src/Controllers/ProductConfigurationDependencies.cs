/*
 * Holds the eight product configuration detail controllers given to its constructor and hands each
 * one out through a get-only property. The constructor checks every argument for null before
 * assigning anything, so the object can only be created with all eight controllers present.
 * Because the fields are readonly, each controller stays the same instance for the object's whole
 * life, and every caller of a property gets that same instance.
 */
namespace Fentavex.TypicalManager.Client.Controllers
{
    using Fentavex.TypicalManager.Client.Business;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Client.Controllers.ProductConfiguration;
    using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;

    internal class ProductConfigurationDependencies : ClientControllerContext, IProductConfigurationDependencies
    {
        /// <summary>
        /// Readonly fields assigned once in the constructor. The constructor's checks guarantee
        /// none of them is null.
        /// </summary>
        private readonly IProductConfigurationDetailsAttributeController fConfigurationDetailsAttributeController;
        private readonly IProductConfigurationDetailsElectricalController fConfigurationDetailsElectricalController;
        private readonly IProductConfigurationDetailsLogicalController fConfigurationDetailsLogicalController;
        private readonly IProductConfigurationDetailsScadaController fConfigurationDetailsScadaController;
        private readonly IAttributeRelationController fAttributeRelationController;
        private readonly IProductConfigurationDetailsIoController fProductConfigurationDetailsIoController;
        private readonly IProductConfigurationDetailsProductInterfaceController fProductConfigurationDetailsProductInterfaceController;
        private readonly IProductConfigurationDetailsDocumentController fProductConfigurationDetailsDocumentController;

        /// <summary>
        /// Takes all eight controllers at once, with no optional or default values. A caller must
        /// therefore have every detail controller ready before building this object.
        /// </summary>
        public ProductConfigurationDependencies(
            IProductConfigurationDetailsAttributeController configurationDetailsAttributeController,
            IProductConfigurationDetailsElectricalController configurationDetailsElectricalController,
            IProductConfigurationDetailsLogicalController configurationDetailsLogicalController,
            IProductConfigurationDetailsScadaController configurationDetailsScadaController,
            IAttributeRelationController attributeRelationController,
            IProductConfigurationDetailsIoController productConfigurationDetailsIoController,
            IProductConfigurationDetailsProductInterfaceController productConfigurationDetailsProductInterfaceController,
            IProductConfigurationDetailsDocumentController productConfigurationDetailsDocumentController)
        {
            // Each check throws on null before any field is assigned. The name passed to each
            // check is the interface type name from nameof, not the parameter name, so that is the
            // name the failure carries.
            _ = configurationDetailsAttributeController.ThrowIfNull(nameof(IProductConfigurationDetailsAttributeController));
            _ = configurationDetailsElectricalController.ThrowIfNull(nameof(IProductConfigurationDetailsElectricalController));
            _ = configurationDetailsLogicalController.ThrowIfNull(nameof(IProductConfigurationDetailsLogicalController));
            _ = configurationDetailsScadaController.ThrowIfNull(nameof(IProductConfigurationDetailsScadaController));
            _ = attributeRelationController.ThrowIfNull(nameof(IAttributeRelationController));
            _ = productConfigurationDetailsIoController.ThrowIfNull(nameof(IProductConfigurationDetailsIoController));
            _ = productConfigurationDetailsProductInterfaceController.ThrowIfNull(nameof(IProductConfigurationDetailsProductInterfaceController));
            _ = productConfigurationDetailsDocumentController.ThrowIfNull(nameof(IProductConfigurationDetailsDocumentController));

            // Assignment runs only after all eight checks have passed.
            this.fConfigurationDetailsAttributeController = configurationDetailsAttributeController;
            this.fConfigurationDetailsElectricalController = configurationDetailsElectricalController;
            this.fConfigurationDetailsLogicalController = configurationDetailsLogicalController;
            this.fConfigurationDetailsScadaController = configurationDetailsScadaController;
            this.fAttributeRelationController = attributeRelationController;
            this.fProductConfigurationDetailsIoController = productConfigurationDetailsIoController;
            this.fProductConfigurationDetailsProductInterfaceController = productConfigurationDetailsProductInterfaceController;
            this.fProductConfigurationDetailsDocumentController = productConfigurationDetailsDocumentController;
        }

        /// <summary>
        /// Returns the stored instance unchanged. The property adds no wrapping and no lazy
        /// creation.
        /// </summary>
        public IProductConfigurationDetailsAttributeController ProductConfigurationDetailsAttributeController
        {
            get { return this.fConfigurationDetailsAttributeController; }
        }

        public IProductConfigurationDetailsElectricalController ProductConfigurationDetailsElectricalController
        {
            get { return this.fConfigurationDetailsElectricalController; }
        }

        public IProductConfigurationDetailsLogicalController ProductConfigurationDetailsLogicalController
        {
            get { return this.fConfigurationDetailsLogicalController; }
        }

        public IProductConfigurationDetailsScadaController ProductConfigurationDetailsScadaController
        {
            get { return this.fConfigurationDetailsScadaController; }
        }

        /// <summary>
        /// Returns the attribute relation controller given at construction.
        /// </summary>
        public IAttributeRelationController AttributeRelationsController
        {
            get { return this.fAttributeRelationController; }
        }

        public IProductConfigurationDetailsIoController ProductConfigurationDetailsIoController
        {
            get { return this.fProductConfigurationDetailsIoController; }
        }

        public IProductConfigurationDetailsProductInterfaceController ProductConfigurationDetailsProductInterfaceController
        {
            get { return this.fProductConfigurationDetailsProductInterfaceController; }
        }

        /// <summary>
        /// Returns the document detail controller. Like every property here it has no setter, so
        /// the instance cannot be swapped after construction.
        /// </summary>
        public IProductConfigurationDetailsDocumentController ProductConfigurationDetailsDocumentController
        {
            get { return this.fProductConfigurationDetailsDocumentController; }
        }
    }
}
