using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// The attribute relations of a root product, as the relation screen makes and undoes them: the selected
    /// attributes join one relation (an existing one of theirs, or a new one); one member of the relation's type holds
    /// its value; a relation left with fewer than two members is dissolved.
    /// </summary>
    public static class AttributeRelationRules
    {
        /// <summary>
        /// A relation is made on a root product only, with at most one take-over attribute and at most one source
        /// attribute among the relations the attributes already have.
        /// </summary>
        public static bool ValidateRelationCreation(this Product product, List<IAttributeRelatable> attributes, out string message)
        {
            var relations = RelationsOf(attributes);
            var members = attributes.Concat(relations.SelectMany(r => r.Attributes)).Distinct().ToList();
            message = !product.IsRoot ? MessageCatalog.Lookup(App.ResourceKeys.Exception_AttributeRelationsCanOnlyBeCreatedOnRootDefinitions)
                : members.OfType<IAttributeTakeOver>().Count() > 1 ? MessageCatalog.Lookup(App.ResourceKeys.Link_Accept_AttributeRelationNotPossibleWithMultipleTakeOverAttributes)
                : relations.Select(r => r.SourceAttribute).Where(s => s != null).Distinct().Count() > 1 ? MessageCatalog.Lookup(App.ResourceKeys.Link_Accept_AttributeRelationNotPossibleWithMultipleSourceAttributes)
                : null;
            return message == null;
        }

        /// <summary>True when the attributes are of more than one relation type.</summary>
        public static bool AreDifferentTypesOfAttributesHighlighted(this Product product, List<IAttributeRelatable> attributes)
            => attributes.AreDifferentTypesOfAttributesHighlighted();

        /// <summary>True when the attributes are of more than one relation type.</summary>
        public static bool AreDifferentTypesOfAttributesHighlighted(this List<IAttributeRelatable> attributes)
            => attributes.OfType<IAttributeBase>().Select(RelationTypeOf).Distinct().Count() > 1;

        /// <summary>The attributes, all of one type, join one relation of that type.</summary>
        public static void CreateNewAttributeRelation(this Product product, List<IAttributeRelatable> attributes)
            => product.CreateNewAttributeRelation(attributes, null);

        /// <summary>
        /// The attributes join the first relation one of them already has, or a new one of the product with the next
        /// relation id; the members of another relation of theirs move along. A chosen type sets the relation's type.
        /// </summary>
        public static void CreateNewAttributeRelation(this Product product, List<IAttributeRelatable> attributes, AttributeDefinitionTypeDto relationType)
        {
            var relations = RelationsOf(attributes);
            var relation = relations.FirstOrDefault() ?? new AttributeRelation(product.Session)
            {
                Product = product,
                IsRoot = true,
                DefinitionId = Guid.NewGuid(),
                RootLibraryId = product.RootLibraryId,
                RelationId = product.AttributeRelations.Select(r => r.RelationId).DefaultIfEmpty(0).Max() + 1
            };
            foreach (var member in attributes.Concat(relations.Skip(1).SelectMany(r => r.Attributes).ToList()).Distinct().ToList())
                SetRelation(member, relation);
            foreach (var emptied in relations.Skip(1))
                emptied.Delete();
            SetValueAttribute(relation, relationType == null ? (AttributeRelationType?)null : RelationTypeOf(relationType.AttributeMainType));
        }

        /// <summary>
        /// The relation whose value the attribute holds takes the chosen type; not while it has a source attribute.
        /// </summary>
        public static void ChangeAttributeRelationType(this Product product, AttributeBase valueAttribute, AttributeDefinitionTypeDto relationType)
        {
            var relation = valueAttribute.AttributeRelation ?? valueAttribute.AttributeRelationValue;
            if (relation == null) return;
            if (relation.SourceAttribute != null)
                throw new FunctionalException(MessageCatalog.Lookup(App.ResourceKeys.Error_CannotChangeTheRelationType_SourceAttributeExits));
            SetValueAttribute(relation, RelationTypeOf(relationType.AttributeMainType));
        }

        /// <summary>Take-over attributes can only be removed from one relation at a time.</summary>
        public static bool ValidateRelationRemoving(this List<IAttributeRelatable> attributes, out string message)
        {
            message = RelationsOf(attributes.OfType<IAttributeTakeOver>().Cast<IAttributeRelatable>()).Count > 1
                ? MessageCatalog.Lookup(App.ResourceKeys.Error_CanOnlyRemoveTakeOverAttributesIfOneAttributeRelationIsSelected)
                : null;
            return message == null;
        }

        /// <summary>The attributes leave their relations.</summary>
        public static void RemoveAttributesFromRelation(this List<IAttributeRelatable> attributes)
            => attributes.RemoveAttributesFromRelation(null);

        /// <summary>
        /// The attributes leave their relations; a relation left with fewer than two members is dissolved, the others
        /// take the chosen type (or keep theirs) with a remaining member holding the value.
        /// </summary>
        public static void RemoveAttributesFromRelation(this List<IAttributeRelatable> attributes, AttributeDefinitionTypeDto relationType)
        {
            var relations = RelationsOf(attributes);
            foreach (var attribute in attributes)
                SetRelation(attribute, null);
            foreach (var relation in relations)
            {
                if (relation.Attributes.Count() < 2)
                    Dissolve(relation);
                else
                    SetValueAttribute(relation, relationType == null ? (AttributeRelationType?)null : RelationTypeOf(relationType.AttributeMainType));
            }
        }

        /// <summary>Every relation of the attributes is dissolved.</summary>
        public static void RemoveAttributeRelations(this List<IAttributeRelatable> attributes)
        {
            foreach (var relation in RelationsOf(attributes))
                Dissolve(relation);
        }

        /// <summary>The attributes without repeats, in their order.</summary>
        public static List<IAttributeRelatable> RemoveDuplicates(this List<IAttributeRelatable> attributes) => attributes.Distinct().ToList();

        /// <summary>The attributes without repeats, in their order.</summary>
        public static List<IAttributeRelatable> FilterDuplicateItems(this List<IAttributeRelatable> attributes) => attributes.RemoveDuplicates();

        /// <summary>True when one of the attributes is read-only.</summary>
        public static bool AreAnyReadOnly(this List<IAttributeRelatable> attributes) => attributes.OfType<IAttributeBase>().Any(a => a.ReadOnly);

        /// <summary>The source attribute of the first of the attributes' relations that has one, or null.</summary>
        public static IAttributeBase GetSourceAttribute(this List<IAttributeRelatable> attributes)
            => RelationsOf(attributes).Select(r => r.SourceAttribute).FirstOrDefault(s => s != null);

        /// <summary>
        /// The attribute becomes the source of the relations of the selected attributes; null clears their source. It
        /// must be a member of each of them and no take-over attribute.
        /// </summary>
        public static void SetSourceAttribute(this IAttributeRelatable source, List<IAttributeRelatable> selectedAttributes)
        {
            var relations = RelationsOf(selectedAttributes);
            if (source is IAttributeTakeOver)
                throw new FunctionalException(MessageCatalog.Lookup(App.ResourceKeys.Error_CannotSetTakeOVerAttributeAsSourceAttribute));
            if (source != null && relations.Any(r => source.AttributeRelation != r))
                throw new FunctionalException(MessageCatalog.Lookup(App.ResourceKeys.Error_CannotSetAttributeAsSourceAttribute_AttributeNotInRelation));
            foreach (var relation in relations)
                relation.SourceAttribute = source as AttributeBase;
        }

        private static List<AttributeRelation> RelationsOf(IEnumerable<IAttributeRelatable> attributes)
            => attributes.Select(a => a.AttributeRelation).OfType<AttributeRelation>().Distinct().ToList();

        private static void SetRelation(IAttributeRelatable attribute, AttributeRelation relation)
        {
            if (attribute is AttributeBase attributeBase)
            {
                if (relation == null && attributeBase.AttributeRelation?.SourceAttribute == attributeBase)
                    attributeBase.AttributeRelation.SourceAttribute = null;
                if (relation == null || attributeBase.AttributeRelationValue != null)
                    attributeBase.SetAttributeRelationValue(null);
                attributeBase.AttributeRelation = relation;
            }
            else if (attribute is SelectionProductInterfaceAttribute interfaceAttribute)
                interfaceAttribute.AttributeRelation = relation;
        }

        /// <summary>
        /// The value is held by the relation's value attribute while it stays a member of the type; else by the first
        /// member of the type (of the first member's type when none is chosen).
        /// </summary>
        private static void SetValueAttribute(AttributeRelation relation, AttributeRelationType? type)
        {
            var members = relation.AttributeBases.ToList();
            var wanted = type ?? (relation.ValueAttribute != null && members.Contains(relation.ValueAttribute) ? RelationTypeOf(relation.ValueAttribute) : RelationTypeOf(members.FirstOrDefault()));
            var valueAttribute = relation.ValueAttribute != null && members.Contains(relation.ValueAttribute) && RelationTypeOf(relation.ValueAttribute) == wanted
                ? relation.ValueAttribute
                : members.FirstOrDefault(a => RelationTypeOf(a) == wanted) ?? members.FirstOrDefault();
            if (relation.ValueAttribute != valueAttribute)
                relation.ValueAttribute?.SetAttributeRelationValue(null);
            relation.ValueAttribute = valueAttribute;
            valueAttribute?.SetAttributeRelationValue(relation);
            relation.Type = wanted;
        }

        private static void Dissolve(AttributeRelation relation)
        {
            foreach (var member in relation.Attributes.ToList())
                SetRelation(member, null);
            relation.ValueAttribute?.SetAttributeRelationValue(null);
            relation.Delete();
        }

        private static AttributeRelationType RelationTypeOf(IAttributeBase attribute) => attribute switch
        {
            IAttributeTakeOver _ => AttributeRelationType.TakeOver,
            IAttributeText _ => AttributeRelationType.Text,
            IAttributeNumeric _ => AttributeRelationType.Numeric,
            IAttributeSelect _ => AttributeRelationType.Select,
            IAttributeLookUp _ => AttributeRelationType.LookUp,
            IAttributeArticle _ => AttributeRelationType.Article,
            _ => AttributeRelationType.None
        };

        private static AttributeRelationType RelationTypeOf(AttributeMainType mainType) => mainType switch
        {
            AttributeMainType.Text => AttributeRelationType.Text,
            AttributeMainType.Numeric or AttributeMainType.NumericWithUnit or AttributeMainType.NumericWithoutUnit => AttributeRelationType.Numeric,
            AttributeMainType.Select or AttributeMainType.Choice or AttributeMainType.SelectionList => AttributeRelationType.Select,
            AttributeMainType.Lookup => AttributeRelationType.LookUp,
            AttributeMainType.Article => AttributeRelationType.Article,
            AttributeMainType.Takeover => AttributeRelationType.TakeOver,
            _ => AttributeRelationType.None
        };
    }
}
