using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// An item of a product instance: it shows its definition and keeps what differs from it in a data
    /// entity, made when first needed.
    /// </summary>
    public abstract class InstanceBase<TDefinition, TDataEntity> : BusinessEntity<TDataEntity>, IInstanceBase<TDefinition>, IInstanceBasePersistent
        where TDefinition : class, IFentavexBase
        where TDataEntity : class, IFentavexGuid
    {
        protected InstanceBase(TDefinition definition, TDataEntity dataEntity) : base(dataEntity) => Definition = definition;

        protected InstanceBase(TDefinition definition) => Definition = definition;

        public TDefinition Definition { get; }

        IFentavexBase IInstanceBase.DefinitionBase => Definition;

        public override string TypeDisp => Definition.TypeDisp;

        protected void OnChanged(string propertyName) => OnPropertyValueChanged(propertyName, null, null);

        /// <summary>Tells listeners that a value of this instance changed.</summary>
        protected virtual void OnPropertyValueChanged(string propertyName, object oldValue, object newValue) => NotifyPropertyChanged(propertyName, oldValue, newValue);

        /// <summary>Makes the data entity that keeps this instance's own values.</summary>
        protected abstract void EnsureDataEntityExists();

        void IInstanceBasePersistent.EnsureDataEntityExists() => EnsureDataEntityExists();
    }
}
