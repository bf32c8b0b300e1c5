/*
 * Contracts for the objects that record what a project instance holds. IProjectInstance ties a
 * project, product and panel together and collects child instances of seven kinds: attributes,
 * electrical and IO modules, electrical, software and document typicals, and product interfaces.
 * Each kind is added through its own AddInstance overload. Each child kind points to its stored
 * instance product through InstanceProduct, and the three typical kinds share that property
 * through IInstanceTypical. All of them carry the shared identity, linking, sequence and
 * INotifyPropertyChanged contracts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// An attribute instance has one property per value kind. NumericValue is nullable, so an unset
    /// number can be told apart from 0.
    /// </summary>
    public interface IInstanceAttribute : IFentavexGuid, IFentavexBase, IEntityBase, INotifyPropertyChanged, IType, ILinked, ISequenceNumber
    {
        bool BoolValue { get; set; }
        string TextValue { get; set; }
        double? NumericValue { get; set; }
        int ArticleCount { get; set; }
        string IdentityValue { get; set; }
        Guid SelectedLookUpItemValue { get; set; }
        Article ArticleValue { get; set; }
        AttributeBase AttributeBase { get; set; }
        InstanceProductDE InstanceProduct { get; set; }
    }
    public interface IInstanceElectricalModule : ILinked, ISequenceNumber, IFentavexGuid, IFentavexBase, IEntityBase, INotifyPropertyChanged, IType
    {
        InstanceProductDE InstanceProduct { get; set; }
        Panel Panel { get; set; }
        ModuleElectrical ModuleElectrical { get; set; }
    }
    /// <summary>
    /// Besides the module and panel, an IO instance stores the channel and the chosen signal type,
    /// symbolic and text item, plus an IsLocked flag.
    /// </summary>
    public interface IInstanceIoModule : ILinked, ISequenceNumber, IFentavexGuid, IFentavexBase, IEntityBase, INotifyPropertyChanged, IType
    {
        bool IsLocked { get; set; }
        InstanceProductDE InstanceProduct { get; set; }
        Panel Panel { get; set; }
        ModuleIo ModuleIo { get; set; }
        IoChannel IoChannel { get; set; }
        IoSignalType IoSignalType { get; set; }
        IoSymbolic IoSymbolic { get; set; }
        IoTextItem IoTextItem { get; set; }
    }

    /// <summary>
    /// A project instance is also an ILinkedOwner, as is a product interface instance.
    /// </summary>
    public interface IProjectInstance : IFentavexGuid, IFentavexBase, IEntityBase, INotifyPropertyChanged, IType, ILinked, ISequenceNumber, ILinkedOwner
    {
        string InactiveValueSets { get; }
        Project Project { get; set; }
        ProjectProduct ProjectProduct { get; set; }
        HardwareProduct HardwareProduct { get; set; }
        Product Product { get; set; }
        Panel Panel { get; set; }
        /// <summary>
        /// IsFunctionDisabled asks about one module, and SetModule takes a module with a disable
        /// flag.
        /// </summary>
        bool IsFunctionDisabled(IModuleBase moduleBase);
        void SetModule(IModuleBase moduleBase, bool disable);
        /// <summary>
        /// DefaultValues exposes the IInstanceValues lookups for this instance: attributes,
        /// articles, IO, modules, electrical offsets and product interfaces.
        /// </summary>
        IInstanceValues DefaultValues { get; }
        /// <summary>
        /// The child collections are read-only sequences; on this interface the only ways to change
        /// them are the AddInstance overloads and ClearInstances.
        /// </summary>
        IEnumerable<IInstanceAttribute> InstanceAttributes { get; }
        IEnumerable<IInstanceElectricalModule> ElectricalModules { get; }
        IEnumerable<IInstanceIoModule> IoModules { get; }
        IEnumerable<IInstanceElectricalTypical> ElectricalTypicals { get; }
        IEnumerable<IInstanceSoftwareTypical> SoftwareTypicals { get; }
        IEnumerable<IInstanceDocumentTypical> DocumentTypicals { get; }
        IEnumerable<IInstanceProductInterface> ProductInterfaces { get; }
        /// <summary>
        /// The overload is picked by the static type of the argument, so a child known only as
        /// IInstanceTypical matches none of these and must be cast to its concrete interface first.
        /// </summary>
        void AddInstance(IInstanceAttribute instanceAttribute);
        void AddInstance(IInstanceElectricalModule instance);
        void AddInstance(IInstanceElectricalTypical instance);
        void AddInstance(IInstanceSoftwareTypical instance);
        void AddInstance(IInstanceIoModule channelInstance);
        void AddInstance(IInstanceDocumentTypical instance);
        void AddInstance(IInstanceProductInterface productInterface);
        /// <summary>
        /// This contract has no way to remove a single child instance, only this call.
        /// </summary>
        void ClearInstances();
    }
    /// <summary>
    /// A product interface instance can link to others: it names one source through
    /// SourceInstanceSelectionProductInterface and lists targets, which are added through
    /// AddTarget. FunctionMatch, TagId and AttributeInherit are string properties.
    /// </summary>
    public interface IInstanceProductInterface : IFentavexGuid, IFentavexBase, IEntityBase, INotifyPropertyChanged, IType, ILinked, ISequenceNumber, ILinkedOwner
    {
        string FunctionMatch{ get; set; }
        string TagId { get; set; }
        string AttributeInherit { get; set; }
        InstanceProductDE InstanceProduct { get; set; }
        SelectionProductInterface SelectionProductInterface { get; set; }
        IInstanceProductInterface SourceInstanceSelectionProductInterface { get; set; }
        IEnumerable<IInstanceProductInterface> TargetSelectionProductInterfaces { get; }
        void AddTarget(IInstanceProductInterface instanceSelectionProductInterface);
        /// <summary>
        /// HasAttribute and SetAttributeInherit each work on one attribute of a product interface
        /// selection, with an inherit flag passed to the setter.
        /// </summary>
        bool HasAttribute(Fentavex.TypicalManager.Interface.BusinessLayer.Instances.IInstanceSelectionProductInterfaceAttribute instanceSelectionProductInterfaceAttribute);
        void SetAttributeInherit(Fentavex.TypicalManager.Interface.BusinessLayer.Instances.IInstanceSelectionProductInterfaceAttribute instanceSelectionProductInterfaceAttribute, bool inherit);
    }
    /// <summary>
    /// Shared base of the three typical kinds, so code can reach InstanceProduct without knowing
    /// which kind it holds.
    /// </summary>
    public interface IInstanceTypical : IFentavexGuid, IFentavexBase, IEntityBase, INotifyPropertyChanged, IType, ILinked, ISequenceNumber
    {
        InstanceProductDE InstanceProduct { get; set; }
    }
    public interface IInstanceDocumentTypical : IInstanceTypical, IFentavexGuid, IFentavexBase, IEntityBase, INotifyPropertyChanged, IType, ILinked, ISequenceNumber
    {
        bool NewPage { get; set; }
        SelectionTypicalDocument SelectionTypicalDocument { get; set; }
        /// <summary>
        /// The property has no setter, but as an IList its contents can still be added to or
        /// removed by callers.
        /// </summary>
        IList<DocumentTypical> DocumentTypicals { get; }
    }
    /// <summary>
    /// Electrical typicals carry a panel, an X/Y offset and a DividedSequenceNumber next to the
    /// sequence number from ISequenceNumber.
    /// </summary>
    public interface IInstanceElectricalTypical : IInstanceTypical, IFentavexGuid, IFentavexBase, IEntityBase, INotifyPropertyChanged, IType, ILinked, ISequenceNumber
    {
        int DividedSequenceNumber { get; set; }
        double OffSetX { get; set; }
        double OffSetY { get; set; }
        bool NewTemplate { get; set; }
        Panel Panel { get; set; }
        TemplateElectrical TemplateElectrical { get; set; }
        SelectionTypicalElectrical SelectionTypicalElectrical { get; set; }
    }
    /// <summary>
    /// Software typicals share DividedSequenceNumber with electrical typicals but have no panel or
    /// offset.
    /// </summary>
    public interface IInstanceSoftwareTypical : IInstanceTypical, IFentavexGuid, IFentavexBase, IEntityBase, INotifyPropertyChanged, IType, ILinked, ISequenceNumber
    {
        int DividedSequenceNumber { get; set; }
        TemplateSoftware TemplateSoftware { get; set; }
        SelectionTypicalSoftware SelectionTypicalSoftware { get; set; }
    }
}
