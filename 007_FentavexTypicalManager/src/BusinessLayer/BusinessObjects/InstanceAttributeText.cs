/*
 * Text attribute of an instance product, built either from another instance attribute or from a
 * definition plus a product. Apply stores incoming values in TextValue after passing them through
 * StringChecks.IsBlank, and Value exposes that stored text.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal sealed class InstanceAttributeText : InstanceAttribute<AttributeText>, IAttributeText
    {
        internal InstanceAttributeText(IInstanceAttribute instanceAttribute) : base(instanceAttribute)
        {
        }

        internal InstanceAttributeText(AttributeText definition, InstanceProduct instanceProduct) : base(definition, instanceProduct)
        {
        }

        public string Value => TextValue;

        /// <summary>
        /// Every assigned value goes through StringChecks.IsBlank before it reaches TextValue.
        /// </summary>
        protected override void Apply(object value)
        {
            TextValue = StringChecks.IsBlank(value);
        }
    }
}
