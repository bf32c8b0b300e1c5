/*
 * Exposes the seven product configuration detail controllers (attribute, electrical, logical, IO,
 * SCADA, document and product interface) together with the attribute relation controller, so a
 * consumer can take them as one dependency.
 */
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Controllers.ProductConfiguration;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;

/// <summary>
/// Helper Interface to group all Hardware- ProductConfiguration depnedencies
/// </summary>
public interface IProductConfigurationDependencies
{
    /// <summary>
    /// The attribute controller adds selection-list and reorder events on top of the base detail
    /// controller.
    /// </summary>
    IProductConfigurationDetailsAttributeController ProductConfigurationDetailsAttributeController { get; }
    IProductConfigurationDetailsElectricalController ProductConfigurationDetailsElectricalController { get; }
    IProductConfigurationDetailsLogicalController ProductConfigurationDetailsLogicalController { get; }
    IProductConfigurationDetailsIoController ProductConfigurationDetailsIoController { get; }
    IProductConfigurationDetailsScadaController ProductConfigurationDetailsScadaController { get; }
    IProductConfigurationDetailsDocumentController ProductConfigurationDetailsDocumentController { get; }
    IProductConfigurationDetailsProductInterfaceController ProductConfigurationDetailsProductInterfaceController { get; }
    /// <summary>
    /// The only member that is not a detail controller.
    /// </summary>
    IAttributeRelationController AttributeRelationsController { get; }
}
