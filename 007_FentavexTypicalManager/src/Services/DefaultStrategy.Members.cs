/*
 * Creates the data entities that record a project instance's attributes, modules and selections,
 * and maps stored entities back to their instance interfaces. Every new entity is created in the
 * owning instance's session under the id the caller gives. It is linked to its definition and its
 * owning instance, either by property setters or through constructor arguments. A stored entity
 * already implements its instance interface, so mapping it back returns it unchanged.
 */
namespace Fentavex.TypicalManager.Services
{
  using System;
  using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
  using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
  using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

  internal partial class DefaultStrategy
  {
    /// <summary>
    /// New instances are stored beside the project instance (an InstanceProductDE) they belong to.
    /// </summary>
    private static InstanceProductDE Owner(IProjectInstance projectInstance) => (InstanceProductDE)(object)projectInstance;

    /// <summary>
    /// Using the owner's session makes the new attribute part of the same unit of work as its
    /// project instance.
    /// </summary>
    public IInstanceAttribute MapBusinessObject(AttributeBase attributeBase, IProjectInstance projectInstance, Guid id)
    {
      var owner = Owner(projectInstance);
      return new InstanceAttributeDE(owner.Session, id) { AttributeBase = attributeBase, InstanceProduct = owner };
    }

    /// <summary>
    /// This constructor takes the definition and the project instance itself rather than setting
    /// properties.
    /// </summary>
    public IInstanceIoModule MapBusinessObject(ModuleIo moduleIo, IProjectInstance projectInstance, Guid id)
      => new InstanceModuleIoDE(Owner(projectInstance).Session, moduleIo, projectInstance, id);

    /// <summary>
    /// The owner is looked up once, and its session and the owner itself go into the new entity.
    /// </summary>
    public IInstanceElectricalModule MapBusinessObject(ModuleElectrical moduleElectrical, IProjectInstance projectInstance, Guid id)
    {
      var owner = Owner(projectInstance);
      return new InstanceModuleElectricalDE(owner.Session, id) { ModuleElectrical = moduleElectrical, InstanceProduct = owner };
    }

    public IInstanceElectricalTypical MapBusinessObject(SelectionTypicalElectrical selectionTypicalElectrical, IProjectInstance projectInstance, Guid id)
    {
      var owner = Owner(projectInstance);
      return new InstanceSelectionTypicalElectricalDE(owner.Session, id) { SelectionTypicalElectrical = selectionTypicalElectrical, InstanceProduct = owner };
    }

    public IInstanceSoftwareTypical MapBusinessObject(SelectionTypicalSoftware selectionTypicalSoftware, IProjectInstance projectInstance, Guid id)
    {
      var owner = Owner(projectInstance);
      return new InstanceSelectionTypicalSoftwareDE(owner.Session, id) { SelectionTypicalSoftware = selectionTypicalSoftware, InstanceProduct = owner };
    }

    /// <summary>
    /// As with the IO module, the definition and instance are passed to the constructor.
    /// </summary>
    public IInstanceDocumentTypical MapBusinessObject(SelectionTypicalDocument selectionTypicalDocument, IProjectInstance projectInstance, Guid id)
      => new InstanceSelectionTypicalDocumentDE(Owner(projectInstance).Session, selectionTypicalDocument, projectInstance, id);

    /// <summary>
    /// The product interface entity is built the same way, through its constructor, in the owner's
    /// session.
    /// </summary>
    public IInstanceProductInterface MapBusinessObject(SelectionProductInterface selectionProductInterface, IProjectInstance projectInstance, Guid id)
      => new InstanceSelectionProductInterfaceDE(Owner(projectInstance).Session, selectionProductInterface, projectInstance, id);

    // A stored entity already is the instance it describes.
    public IInstanceAttribute MapDataEntity(InstanceAttributeDE dataEntity, ITransferInfo transferInfo) => dataEntity;
    public IInstanceElectricalModule MapDataEntity(InstanceModuleElectricalDE dataEntity, ITransferInfo transferInfo) => dataEntity;
    public IInstanceIoModule MapDataEntity(InstanceModuleIoDE dataEntity, ITransferInfo transferInfo) => dataEntity;
    public IInstanceElectricalTypical MapDataEntity(InstanceSelectionTypicalElectricalDE dataEntity, ITransferInfo transferInfo) => dataEntity;
    public IInstanceSoftwareTypical MapDataEntity(InstanceSelectionTypicalSoftwareDE dataEntity, ITransferInfo transferInfo) => dataEntity;
    public IInstanceDocumentTypical MapDataEntity(InstanceSelectionTypicalDocumentDE dataEntity, ITransferInfo transferInfo) => dataEntity;
    public IInstanceProductInterface MapDataEntity(InstanceSelectionProductInterfaceDE dataEntity, ITransferInfo transferInfo) => dataEntity;
  }
}
