/*
 * Creates, lists, copies and updates attributes for the active company standard in XPO sessions.
 * Most reads filter by the data context's company standard GlobalId, then by Enabled unless
 * includeAll is set. The overloads step down from no session, to a context session, to a raw
 * Session, so every path ends in the same query or factory. New attributes take their persistent
 * class from the definition's main type, and their standard and group from a parent attribute or a
 * group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Services {
    internal sealed partial class AttributeRepository {
        /// <summary>
        /// Rebuilt on each access, so queries follow whichever standard the data context currently
        /// holds.
        /// </summary>
        private CriteriaOperator OfActiveCompany
            => CriteriaOperator.Parse("CompanyStandard.GlobalId = ?", serviceContainer.DataContext.CompanyStandard?.GlobalId);

        public IEnumerable<IAttributeBase> GetAttributesByType(IEnumerable<AttributeMainType> mainTypes, IEnumerable<AttributeDefinitionTakeOverType> takeOverTypes) {
            // Main types and take-over types are both reduced to type-name strings and matched
            // against TypeAsString, so one call can select both kinds.
            var names = mainTypes.GetMainTypeNames().Concat(takeOverTypes.GetMainTypeNames()).ToList();
            // Filters all attributes of the standard, disabled ones included, in memory.
            return GetAllAttributes().Where(a => names.Contains(a.TypeAsString)).ToList();
        }

        public IEnumerable<IAttributeBase> GetAttributes(bool includeAll) => GetAttributes(includeAll, ContextSession);

        public IEnumerable<IAttributeBase> GetAttributes(bool includeAll, IContextSession session)
            => GetAttributes(includeAll, serviceContainer.DataService.GetUnitOfWork(session));

        public IEnumerable<IAttributeBase> GetAttributes(bool includeAll, Session session)
            => new XPCollection<AttributeBase>(session, OfActiveCompany).Where(a => includeAll || a.Enabled).ToList();

        public IEnumerable<IAttributeBase> GetAttributes(bool includeAll, Type attributeType)
            => GetAttributes(includeAll).Where(attributeType.IsInstanceOfType).ToList();

        public IEnumerable<IAttributeBase> GetAllAttributes() => GetAttributes(true);

        public IAttributeBase CreateAttribute(AttributeDefinitionTypeDto definition, IAttributeBase parent)
            => CreateAttribute(definition, parent, ContextSession);

        public IAttributeBase CreateAttribute(AttributeDefinitionTypeDto definition, IAttributeBase parent, IContextSession session) {
            // The new attribute is created in the context session's unit of work. It copies the
            // parent's standard and group name, and the parent must be an AttributeBase or the
            // cast throws.
            var attribute = NewAttribute(definition, serviceContainer.DataService.GetUnitOfWork(session));
            attribute.CompanyStandard = ((AttributeBase)parent).CompanyStandard;
            attribute.Group = parent.Group;
            return attribute;
        }

        public IAttributeBase CreateAttribute(AttributeDefinitionTypeDto definition, IAttributeGroup group)
            => CreateAttribute(definition, group, ContextSession);

        public IAttributeBase CreateAttribute(AttributeDefinitionTypeDto definition, IAttributeGroup group, IContextSession session)
            => CreateAttribute(definition, group, serviceContainer.DataService.GetUnitOfWork(session));

        public IAttributeBase CreateAttribute(AttributeDefinitionTypeDto definition, IAttributeGroup group, Session session) {
            var attribute = NewAttribute(definition, session);
            attribute.CompanyStandard = (CompanyStandard)group.CompanyStandard;
            attribute.Group = group.Name;
            return attribute;
        }

        /// <summary>
        /// The main type chooses the persistent class; the numeric and choice kinds share one.
        /// </summary>
        private static AttributeBase NewAttribute(AttributeDefinitionTypeDto definition, Session session) {
            // Example: both NumericWithUnit and NumericWithoutUnit produce an AttributeNumeric,
            // whose stored type then no longer records which of the two was asked for.
            switch (definition.AttributeMainType) {
                case AttributeMainType.Text: return new AttributeText(session);
                case AttributeMainType.Numeric:
                case AttributeMainType.NumericWithUnit:
                case AttributeMainType.NumericWithoutUnit: return new AttributeNumeric(session);
                case AttributeMainType.Lookup: return new AttributeLookUp(session);
                case AttributeMainType.Article: return new AttributeArticle(session);
                case AttributeMainType.Count: return new AttributeCount(session);
                case AttributeMainType.Choice:
                case AttributeMainType.Select:
                case AttributeMainType.SelectionList: return new AttributeSelect(session);
                // Any other main type throws, so a new enum member needs a case here before
                // attributes of that type can be created.
                default: throw new ArgumentOutOfRangeException(nameof(definition), definition.AttributeMainType, null);
            }
        }

        public IAttributeGroup CopyAttributeGroup(IAttributeGroup group, ICompanyStandard company) {
            // The copy is reassigned to the given standard; the overload below passes the source
            // group's own standard.
            var copy = (AttributeGroup)group.Copy();
            copy.CompanyStandard = (CompanyStandard)company;
            return copy;
        }

        public IAttributeGroup CopyAttributeGroup(IAttributeGroup group) => CopyAttributeGroup(group, group.CompanyStandard);

        public IEnumerable<IAttributeBase> GetAttributesForDefinition(IAttributeDefinitionBase definition)
            => GetAllAttributes().Where(a => a.DefinitionId == definition.DefinitionId).ToList();

        public IAttributeBase UpdateAttribute(IAttributeBase attribute, AttributeDefinitionTypeDto definition) {
            // Copies from the definition's attribute into the given one only when they are
            // different objects. When both are the same object, or the definition holds no
            // AttributeBase, the attribute returns unchanged.
            if (definition.Attribute is AttributeBase source && !ReferenceEquals(source, attribute))
                source.Copy((AttributeBase)attribute);
            return attribute;
        }

        public IAttributeBase UpdateAttribute(IAttributeBase attribute, AttributeDefinitionTypeDto definition, IContextSession session)
            => UpdateAttribute(attribute, definition);

        public IEnumerable<IAttributeBase> GetAttributeList() => GetAttributes(false);

        /// <summary>
        /// Root attributes only, enabled and disabled alike.
        /// </summary>
        public IEnumerable<IAttributeBase> GetAttributeCatalog() => GetAllAttributes().Where(a => a.IsRoot).ToList();

        public IEnumerable<IAttributeGroup> GetAttributeGroupList() => new XPCollection<AttributeGroup>(SessionUnitOfWork, OfActiveCompany);

        public IEnumerable<AttributeBase> GetAttributeBases(IAttributeBase attribute)
            => new XPCollection<AttributeBase>(SessionUnitOfWork, (CriteriaOperator)null).Where(a => a.DefinitionId == attribute.DefinitionId).ToList();

        public IEnumerable<AttributeFilter> GetAttributeFilters() => new XPCollection<AttributeFilter>(SessionUnitOfWork, OfActiveCompany);

        public AttributeFilter FindAttributeFilter(Guid id)
            => SessionUnitOfWork.FindObject<AttributeFilter>(CriteriaOperator.Parse("GlobalId = ?", id));

        /// <summary>
        /// The cast throws unless the take-over object is an AttributeBase.
        /// </summary>
        public void ReorderTakeOver(IAttributeTakeOverLibrary takeOver, int position) => ((AttributeBase)takeOver).SetSequenceNumber(position);

        /// <summary>
        /// The subtype carries no settings yet, so there is nothing to apply to the take-over.
        /// </summary>
        public void AddTakeOverSubtype(AttributeDefinitionSubtypeDto subtype, IAttributeTakeOverLibrary takeOver) {
        }

        /// <summary>
        /// Renames the count attribute in its session; nothing is saved here.
        /// </summary>
        public void SetAttributeCount(string name, IAttributeCount count) => ((AttributeBase)count).Name = name;

        public bool IsAttributeInUse(IAttributeBase attribute) => attribute.InUse;
    }
}
