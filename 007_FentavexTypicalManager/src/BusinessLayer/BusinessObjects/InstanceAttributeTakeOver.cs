using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// The instance of an attribute that takes over the value of another attribute (of the project, panel,
    /// location, tag, ...); it keeps the value taken over as its text.
    /// </summary>
    public abstract class InstanceAttributeTakeOver : InstanceAttribute, IAttributeTakeOver
    {
        protected InstanceAttributeTakeOver(IInstanceAttribute dataEntity) : base(dataEntity.AttributeBase, dataEntity) { }

        protected InstanceAttributeTakeOver(AttributeTakeOver definition, InstanceProduct instanceProduct) : base(definition, instanceProduct) { }

        private AttributeTakeOver TakeOver => (AttributeTakeOver)Definition;

        public int ReferenceType => TakeOver.ReferenceType;

        public int? AdditionalType => TakeOver.AdditionalType;

        public System.Guid AttributeDefinitionId => TakeOver.AttributeDefinitionId;

        public string Value => TextValue;

        public string PreviousValue { get; set; }

        public bool ValueInitialized { get; set; }

        /// <summary>The value of the attribute taken over, read from the given owner.</summary>
        protected abstract object GetOriginalTakeOverValue(IAttributeContainer owner);

        object IAttributeTakeOver.GetOriginalTakeOverValue(IAttributeContainer owner) => GetOriginalTakeOverValue(owner);

        protected override void Apply(object value) => TextValue = value?.ToString();
    }

    internal abstract class InstanceAttributeTakeOver<TDefinition> : InstanceAttributeTakeOver
        where TDefinition : AttributeTakeOver
    {
        protected InstanceAttributeTakeOver(IInstanceAttribute dataEntity) : base(dataEntity) { }

        protected InstanceAttributeTakeOver(TDefinition definition, InstanceProduct instanceProduct) : base(definition, instanceProduct) { }

        /// <summary>
        /// The definition as the take-over class this instance belongs to.
        /// </summary>
        public new TDefinition Definition => (TDefinition)base.Definition;
    }
}
