/*
 * Makes library attributes into attributes of a project definition or a panel definition. The
 * generic base does the work: FilterLinks screens the incoming attributes, and CreateLink turns
 * each one that passes into the object returned by Derive(null). The two sealed subclasses only
 * name the Attributes collection that receives the result and the definition an attribute already
 * points to. Sequencing is on and links can be detached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// A library attribute linked to a definition (the company standard's project or panel definition) becomes one of
    /// its attributes: a derived copy at the given position; an attribute the definition holds already is not added again.
    /// </summary>
    internal abstract class AttributeDefinitionRule<TDefinition> : TypedLinkStrategy<TDefinition, AttributeBase, AttributeBase>
        where TDefinition : FentavexOid, ILinkedOwner, IAttributeContainer
    {
        /// <summary>
        /// Matched with IsInstanceOfType, so subclasses of these five types also pass; any other
        /// attribute is dropped from the batch without a message.
        /// </summary>
        private static readonly List<Type> attributeTypes = new List<Type>
        {
            typeof(AttributeText),
            typeof(AttributeNumeric),
            typeof(AttributeSelect),
            typeof(AttributeLookUp),
            typeof(AttributeArticle)
        };

        public override bool SequenceEnabled => true;
        protected override bool IsDetachable => true;
        protected override string CategoryLabel => ResourceStrings.GetMessage(1640);
        protected override string TypeLabel => ResourceStrings.GetMessage(17952);

        protected override bool CanLink2(TDefinition owner, ILinked link) => false;

        /// <summary>
        /// Compares only against attributes the owner already holds, so two incoming attributes
        /// with the same DefinitionId both pass.
        /// </summary>
        protected override IList<ILinked> FilterLinks(TDefinition owner, IList<AttributeBase> links)
            => links.Where(a => attributeTypes.Any(t => t.IsInstanceOfType(a)) && owner.Attributes.All(c => c.DefinitionId != a.DefinitionId)).Cast<ILinked>().ToList();

        protected override ILinked CreateLink(TDefinition owner, AttributeBase link) => (ILinked)link.Derive(null);

        public override string GetLinkDescription(TDefinition owner, AttributeBase link) => link.Name;
    }

    internal sealed class ProjectDefinitionAttributeRule : AttributeDefinitionRule<ProjectDefinition>
    {
        protected override XPBaseCollection GetChildCollection(ProjectDefinition owner) => owner.Attributes;

        /// <summary>
        /// The owning project definition is read from the attribute's ProjectDefinition reference;
        /// the panel subclass reads PanelDefinition the same way.
        /// </summary>
        protected override ProjectDefinition GetOwner22222222(AttributeBase link) => link.ProjectDefinition;
    }

    internal sealed class PanelDefinitionAttributeRule : AttributeDefinitionRule<PanelDefinition>
    {
        protected override XPBaseCollection GetChildCollection(PanelDefinition owner) => owner.Attributes;

        protected override PanelDefinition GetOwner22222222(AttributeBase link) => link.PanelDefinition;
    }
}
