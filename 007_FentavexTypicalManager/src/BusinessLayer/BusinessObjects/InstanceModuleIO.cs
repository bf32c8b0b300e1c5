/*
 * Wraps an IO module definition for one product instance and stores the instance's own values in
 * an optional DataEntity. While no DataEntity exists, the signal type, symbolic and text item
 * getters fall back to defaults worked out from the definition and the project instance, and every
 * setter quietly drops its value. Selecting the module creates the DataEntity through the strategy
 * mapper and then resets the assignment. A changed symbolic then assigns a matching default text
 * item. Electrical, software and document modules are looked up through the product's cache.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.DataLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public sealed class InstanceModuleIo : InstanceModuleBase<ModuleIo, IInstanceIoModule>, IInstanceModuleIo
    {
        /// <summary>
        /// Holds the result of HasSharedModuleIos once it has been read; null means it has not been
        /// worked out yet.
        /// </summary>
        bool? fHasAssignedModuleIoInDerived = null;

        /// <summary>
        /// Looks up the instance product's business object from the store, so the caller only needs
        /// the IInstanceIoModule.
        /// </summary>
        internal InstanceModuleIo (IInstanceIoModule e) : base (e.ModuleIo, e, InstanceProductStore.GetBusinessObject (e.InstanceProduct)) {}
        /// <summary>
        /// Takes the definition and the owning instance product directly.
        /// </summary>
        internal InstanceModuleIo (ModuleIo e, InstanceProduct x) : base (e, x) {}
        public bool IsLocked
        {
            get => DataEntity?.IsLocked ?? false;
            set
            {
                // Without a DataEntity there is nothing to lock, so the value is dropped and no
                // change is raised.
                if (DataEntity == null) return;
                DataEntity.IsLocked = value;
                OnChanged (nameof (IsLocked));
            }
        }

        public bool IsSpare
        {
            get => Definition.IsSpare;
        }

        public override bool Selected
        {
            get
            {
                if (IsSpare  && IoChannel != null)  // bei Spare wird defaultmäßig alles selektiert (damit es auch bei nachträglichem Anlegen von TSIO Spares wird)
                    return true;
                else
                    return base.Selected;
            }
        }

        #region Non-Generic
        IIoType IModuleIo.IoType => Definition.IoType;

        IEnumerable<IIoSignalType> IModuleIo.AllowedIoSignalTypes => Definition.AllowedIoSignalTypes;
        bool IModuleIo.IsIoTypeEditable => false;
        bool IModuleIo.IsAllowedIoSignalTypeEditable => false;
        string IModuleIo.AllowedIoSignalTypesAsString => Definition.AllowedIoSignalTypesAsString;
        /// <summary>
        /// The signal type can only be edited while the module is free for assignment.
        /// </summary>
        bool IModuleIo.IsIoSignalTypeEditable => this.IsFreeForAssignment();
        /// <summary>
        /// The spare flag can only be edited when the module can be removed together with its
        /// product.
        /// </summary>
        bool IModuleIo.IsSpareEditable => this.IsRemovableWithProduct();
        bool IModuleIo.HasAssignedModuleIoInDerived
        {
            get
            {
                // The check runs on the first read only, and later reads reuse the stored answer.
                if (fHasAssignedModuleIoInDerived == null)
                    fHasAssignedModuleIoInDerived = this.HasSharedModuleIos();
                return fHasAssignedModuleIoInDerived == true;
            }
        }
        bool IModuleIo.IsAssigned => IoChannel != null;

        /// <summary>
        /// Packs the three fallbacks that are used while DataEntity is null, in the order Item1
        /// signal type, Item2 symbolic, Item3 text item.
        /// </summary>
        Lazy<(IoSignalType, IoSymbolic, IoTextItem)> DefaultValue => new Lazy<(IoSignalType, IoSymbolic, IoTextItem)>(() => this.GetDefaults());

        IProduct IProductRelatable.Product => this.InstanceProduct;

        IIoSignalType IModuleIo.IoSignalType
        {
            get => this.IoSignalType;
            // Because of the `as` cast, a value of another IIoSignalType type arrives here as
            // null.
            set => this.IoSignalType = value as IoSignalType;
        }

        public IoSignalType IoSignalType
        {
            get
            {
                if (DataEntity == null)
                    return DefaultValue.Value.Item1;
                return DataEntity.IoSignalType;
            }
            set 
            { 
                if (DataEntity == null) 
                    return;
                DataEntity.IoSignalType = value;
                OnChanged (nameof(IoSignalType));
            }
        }

        IIoSymbolic IModuleIo.IoSymbolic
        {
            get => this.IoSymbolic;
            set => this.IoSymbolic = value as IoSymbolic;
        }

        public IoSymbolic IoSymbolic
        {
            get
            {
                if (DataEntity == null)
                    return DefaultValue.Value.Item2;
                return DataEntity.IoSymbolic;
            }
            set
            {
                if (DataEntity == null) return;
                // An unchanged value returns early, so no change is raised and the default text
                // item is not assigned again.
                if (value == IoSymbolic) return;
                DataEntity.IoSymbolic = value;
                OnChanged (nameof (IoSymbolic));
            }
        }

        IIoTextItem IModuleIo.IoTextItem
        {
            get => this.IoTextItem;
            set => this.IoTextItem = value as IoTextItem;
        }

        public IoTextItem IoTextItem
        {
            get
            {
                if (DataEntity == null)
                    return DefaultValue.Value.Item3;
                return DataEntity.IoTextItem;
            }
            set 
            { 
                if (DataEntity == null)
                    return; 
                // As with IoSymbolic, setting the same item again raises no change.
                if (value == IoTextItem) 
                    return;
                DataEntity.IoTextItem = value;
                OnChanged (nameof (IoTextItem));
            }
        }

        IPanel IModuleIo.Panel => this.Panel;
        public Panel Panel
        {
            get => DataEntity?.Panel;
            set 
            { 
                if (DataEntity == null) 
                    return;
                DataEntity.Panel = value;
                OnChanged (nameof (Panel));
            }
        }

        IIoChannel IModuleIo.IoChannel
        {
            get => this.IoChannel;
            set => this.IoChannel = value as IoChannel;
        }
        public IoChannel IoChannel
        {
            get => DataEntity?.IoChannel;
            set
            {
                if (DataEntity == null) return;
                DataEntity.IoChannel = value;
                OnChanged (nameof (IoChannel));
            }
        }

        /// <summary>
        /// Related modules come from the product's cache, keyed by this IO module.
        /// </summary>
        IEnumerable<IModuleElectrical> IModuleIo.ModuleElectricals => InstanceProduct.GetViaCache.GetModuleElectricals (this);
        IEnumerable<IModuleSoftware> IModuleIo.ModuleSoftwares => InstanceProduct.GetViaCache.GetModuleSoftwares (this);
        IEnumerable<IModuleDocument> IModuleIo.ModuleDocuments => InstanceProduct.GetViaCache.GetModuleDocuments (this);
        #endregion

        protected override void OnPropertyValueChanged (string propertyName, object oldValue, object newValue)
        {
            // Selected and IoSymbolic get their own follow-up steps here, and only the remaining
            // properties go to the base handler.
            switch (propertyName)
            {
            case nameof (Selected):
                SelectedChanged ((bool)newValue);
                break;
            case nameof (IoSymbolic):
                // The symbolic that was just set picks the default text item, so the text matches
                // the new symbolic.
                this.AssignDefaultIoTextItem (IoSymbolic);
                break;
            default:
                base.OnPropertyValueChanged (propertyName, oldValue, newValue);
                break;
            }
        }

        public override void SelectedChanged (bool newSelectedValue)
        {
            // Selecting creates the missing entity first, so that later setters are no longer
            // dropped.
            if (newSelectedValue)
            {
                if (DataEntity == null)
                    EnsureDataEntityExists ();
            }
            // Runs whether the module was selected or deselected.
            this.ResetAssignment ();
        }

        protected override void EnsureDataEntityExists ()
        {
            if (DataEntity == null)
                DataEntity = StrategyResolver.Current.MapBusinessObject (Definition, (IProjectInstance)InstanceProduct.DataEntity, GlobalId);
        }

        (IoSignalType, IoSymbolic, IoTextItem) GetDefaults ()
        {
            return ModuleElementCounts.GetDefaults ((IModuleIo)Definition, (IProjectInstance)InstanceProduct.DataEntity);
        }
    }
}
