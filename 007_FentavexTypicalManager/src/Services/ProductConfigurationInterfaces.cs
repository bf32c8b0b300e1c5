/*
 * Contracts for a product configuration instance and its parts. IInstanceProductConfiguration2
 * refers to a library product and gathers elements, value holders, compositions and settings, each
 * added through its own method. Compositions and settings can also be removed, but elements and
 * values cannot through this contract. Elements form a tree through Parent and Children, and each
 * element refers to one value holder and to its configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Records ids in AddedIds and RemovedIds through Add and Remove, and takes an ITransferInfo in
    /// Transfer.
    /// </summary>
    internal interface IProductConfigurationCompositions
    {
        IEnumerable<Guid> AddedIds { get; }
        IEnumerable<Guid> RemovedIds { get; }
        void Add(Guid id);
        void Remove(Guid id);
        void Transfer(ITransferInfo transferInfo);
    }
    internal interface IInstanceProductConfiguration2 : IFentavexGuid, IFentavexBase, IEntityBase, INotifyPropertyChanged, IType, ILinked, ISequenceNumber, ILinkedOwner
    {
        ILibraryProduct LibraryProduct { get; }
        IEnumerable<IProductConfigurationElement2> ProductConfigurationElements { get; }
        IEnumerable<IProductConfigurationCompositions> ProductConfigurationCompositions { get; }
        IEnumerable<IProductConfigurationHolder> ProductConfigurationValues { get; }
        IEnumerable<IProductConfigurationSetting2> ProductConfigurationSettings { get; }
        void AddElement(IProductConfigurationElement2 element);
        void AddValue(IProductConfigurationHolder value);
        void AddComposition(IProductConfigurationCompositions composition);
        void AddSetting(IProductConfigurationSetting2 setting);
        void RemoveComposition(IProductConfigurationCompositions composition);
        void RemoveSetting(IProductConfigurationSetting2 setting);
        void SetConfigurationCompositionsAsChanged();
    }
    internal interface IProductConfigurationElement2 : IFentavexGuid, IFentavexBase, IEntityBase, INotifyPropertyChanged, IType, ILinked, ISequenceNumber, ILinkedOwner
    {
        IInstanceProductConfiguration2 ProductConfiguration { get; }
        /// <summary>
        /// Parent is settable, while Children is read-only on this contract.
        /// </summary>
        IProductConfigurationElement2 Parent { get; set; }
        IProductConfigurationHolder ProductConfigurationValue { get; }
        IEnumerable<IProductConfigurationElement2> Children { get; }
    }
}
