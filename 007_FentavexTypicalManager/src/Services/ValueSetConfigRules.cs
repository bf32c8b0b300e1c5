/*
 * Two link strategies on TypedLinkStrategy with the same resource captions.
 * ValueSetConfigAttributeRule turns each library attribute into a new ValueSetConfigAttribute in
 * the configuration's collection, with sequence enabled. ManufacturerGroupConfigAttributeRule puts
 * existing configuration attributes into a manufacturer group's collection unchanged, with no
 * sequence.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// A library attribute linked to a value set's configuration becomes one of its configuration attributes, at the
    /// given position; an attribute the configuration holds already is not added again.
    /// </summary>
    internal sealed class ValueSetConfigAttributeRule : TypedLinkStrategy<ValueSetConfig, AttributeBase, ValueSetConfigAttribute>
    {
        public override bool SequenceEnabled => true;

        protected override string CategoryLabel => ResourceStrings.GetMessage(41088);

        protected override string TypeLabel => ResourceStrings.GetMessage(41111);

        /// <summary>
        /// Returns false for every link.
        /// </summary>
        protected override bool CanLink2(ValueSetConfig owner, ILinked link) => false;

        protected override IList<ILinked> FilterLinks(ValueSetConfig owner, IList<AttributeBase> links)
            => links.Where(a => owner.ValueSetConfigAttributes.All(c => c.Attribute?.DefinitionId != a.DefinitionId)).Cast<ILinked>().ToList();

        protected override XPBaseCollection GetChildCollection(ValueSetConfig owner) => owner.ValueSetConfigAttributes;

        protected override ILinked CreateLink(ValueSetConfig owner, AttributeBase link)
            => new ValueSetConfigAttribute(owner.Session) { Attribute = link, OwnerDefinitionId = owner.DefinitionId };

        /// <summary>
        /// No owner is ever found from an attribute.
        /// </summary>
        protected override ValueSetConfig GetOwner22222222(AttributeBase link) => null;

        public override string GetLinkDescription(ValueSetConfig owner, AttributeBase link) => link.Name;
    }

    /// <summary>
    /// A configuration attribute linked to a manufacturer group selects its value by that group.
    /// </summary>
    internal sealed class ManufacturerGroupConfigAttributeRule : TypedLinkStrategy<ManufacturerGroup, ValueSetConfigAttribute, ValueSetConfigAttribute>
    {
        public override bool SequenceEnabled => false;

        protected override string CategoryLabel => ResourceStrings.GetMessage(41088);

        protected override string TypeLabel => ResourceStrings.GetMessage(41111);

        protected override bool CanLink2(ManufacturerGroup owner, ILinked link) => link is ValueSetConfigAttribute;

        /// <summary>
        /// Nothing is filtered, so attributes already in the group are offered again.
        /// </summary>
        protected override IList<ILinked> FilterLinks(ManufacturerGroup owner, IList<ValueSetConfigAttribute> links) => links.Cast<ILinked>().ToList();

        protected override XPBaseCollection GetChildCollection(ManufacturerGroup owner) => owner.ValueSetConfigAttributes;

        /// <summary>
        /// The existing configuration attribute itself becomes the link; no object is created.
        /// </summary>
        protected override ILinked CreateLink(ManufacturerGroup owner, ValueSetConfigAttribute link) => link;

        /// <summary>
        /// The owner is read back from the attribute's ManufacturerGroup.
        /// </summary>
        protected override ManufacturerGroup GetOwner22222222(ValueSetConfigAttribute link) => link.ManufacturerGroup;

        public override string GetLinkDescription(ManufacturerGroup owner, ValueSetConfigAttribute link) => link.AttributeName;
    }
}
