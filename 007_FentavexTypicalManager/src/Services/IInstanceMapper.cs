/*
 * Contract for turning library objects and stored data entities into instance objects. One set of
 * overloads builds a new instance from a business object (attribute base, IO or electrical module,
 * electrical, software or document selection typical, product interface) for a project instance,
 * under a Guid the caller supplies. The other set rebuilds an instance from its data entity, with
 * an ITransferInfo passed along. The overload is chosen by the static type of the first argument,
 * so a caller that holds only a base type must cast before calling.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;

namespace Fentavex.TypicalManager.Services
{
    internal interface IInstanceMapper
    {
        /// <summary>
        /// The id comes from the caller; this contract has no way to generate one.
        /// </summary>
        IInstanceAttribute MapBusinessObject(AttributeBase attributeBase, IProjectInstance projectInstance, Guid id);
        IInstanceIoModule MapBusinessObject(ModuleIo moduleIo, IProjectInstance projectInstance, Guid id);
        IInstanceElectricalModule MapBusinessObject(ModuleElectrical moduleElectrical, IProjectInstance projectInstance, Guid id);
        IInstanceElectricalTypical MapBusinessObject(SelectionTypicalElectrical selectionTypicalElectrical, IProjectInstance projectInstance, Guid id);
        IInstanceSoftwareTypical MapBusinessObject(SelectionTypicalSoftware selectionTypicalSoftware, IProjectInstance projectInstance, Guid id);
        IInstanceDocumentTypical MapBusinessObject(SelectionTypicalDocument selectionTypicalDocument, IProjectInstance projectInstance, Guid id);
        IInstanceProductInterface MapBusinessObject(SelectionProductInterface selectionProductInterface, IProjectInstance projectInstance, Guid id);
        /// <summary>
        /// Each data-entity overload returns the same instance interface as the business-object
        /// overload for the same kind, so both paths end in one type per kind, for all seven kinds.
        /// </summary>
        IInstanceAttribute MapDataEntity(InstanceAttributeDE dataEntity, ITransferInfo transferInfo);
        IInstanceElectricalModule MapDataEntity(InstanceModuleElectricalDE dataEntity, ITransferInfo transferInfo);
        IInstanceIoModule MapDataEntity(InstanceModuleIoDE dataEntity, ITransferInfo transferInfo);
        IInstanceElectricalTypical MapDataEntity(InstanceSelectionTypicalElectricalDE dataEntity, ITransferInfo transferInfo);
        IInstanceSoftwareTypical MapDataEntity(InstanceSelectionTypicalSoftwareDE dataEntity, ITransferInfo transferInfo);
        IInstanceDocumentTypical MapDataEntity(InstanceSelectionTypicalDocumentDE dataEntity, ITransferInfo transferInfo);
        IInstanceProductInterface MapDataEntity(InstanceSelectionProductInterfaceDE dataEntity, ITransferInfo transferInfo);
    }
}
