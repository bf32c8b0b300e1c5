using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The attribute definitions of the active company standard through the attribute repository; a type change
    /// puts a new attribute of the chosen type in the place of the old one.
    /// </summary>
    internal sealed class AttributeService : IAttributeService
    {
        private readonly IAttributeRepository fRepository;

        public AttributeService(IAttributeRepository repository)
        {
            fRepository = repository;
        }

        public IEnumerable<IAttributeBase> GetAttributes(bool forProduct) => fRepository.GetAttributes(forProduct);

        public IEnumerable<IAttributeBase> GetAttributes(bool forProduct, Type attributeType) => fRepository.GetAttributes(forProduct, attributeType);

        /// <summary>All attributes but those of the excluded main and take-over types.</summary>
        public IEnumerable<IAttributeBase> GetAttributes(IList<AttributeMainType> excludedTypes, IList<AttributeDefinitionTakeOverType> excludedTakeOverTypes)
            => fRepository.GetAllAttributes().Except(fRepository.GetAttributesByType(excludedTypes ?? new List<AttributeMainType>(), excludedTakeOverTypes)).ToList();

        public IEnumerable<T> GetAttributes<T>(IContextSession contextSession = null) where T : IAttributeBase
            => (contextSession == null ? fRepository.GetAllAttributes() : fRepository.GetAttributes(true, contextSession)).OfType<T>().ToList();

        public IEnumerable<IAttributeBase> GetAttributesByObject(IAttributeDefinitionBase attribute) => fRepository.GetAttributesForDefinition(attribute);

        /// <summary>A location has no products or counts, so take-over and count attributes are left out of its formats.</summary>
        public IList<AttributeMainType> GetAttributesMainTypeExludedForLocationFormat() => new List<AttributeMainType> { AttributeMainType.TakeOver, AttributeMainType.Count };

        /// <summary>The root definitions among the attributes.</summary>
        public IEnumerable<IAttributeBase> FindAllMasterAttributes(bool forProduct) => GetAttributes(forProduct).Where(a => a.IsRoot).ToList();

        /// <summary>The panel attributes of the active company standard, which a panel take-over chooses from.</summary>
        public IEnumerable<IAttributeBase> CreateCompanyStandardAttributeList()
            => ApplicationContext.Current.CompanyStandard?.PanelDefinition?.Attributes.ToList() ?? new List<AttributeBase>();

        /// <summary>The project attributes of the active company standard, which a project take-over chooses from.</summary>
        public IEnumerable<IAttributeBase> CreateProductStructureAttributeList()
            => ApplicationContext.Current.CompanyStandard?.ProjectDefinition?.Attributes.ToList() ?? new List<AttributeBase>();

        public IEnumerable<IAttributeBase> CreateAttributeList(bool forProduct, Type attributeType) => GetAttributes(forProduct, attributeType);

        /// <summary>
        /// A changed key attribute of a value set refreshes the value-set attributes of its module; true when it did.
        /// </summary>
        public bool RefreshValueListAttribute(IAttributeBase attribute)
        {
            if (!(attribute is AttributeBase key) || !key.IsValueSetKeyAttribute || key.Module == null) return false;
            foreach (var valueSetAttribute in key.Module.GetValueSetAttributes().OfType<AttributeBase>())
                valueSetAttribute.RefreshExpression(false);
            return true;
        }

        public IEnumerable<AttributeFilter> GetBasicAttributeFilters() => fRepository.GetAttributeFilters();

        public AttributeFilter GetAttributeFilter(Guid attributeFilterId) => fRepository.FindAttributeFilter(attributeFilterId);

        public IEnumerable<IAttributeGroup> GetAttributeGroups() => fRepository.GetAttributeGroupList();

        /// <summary>A new group belongs to the active company standard.</summary>
        public void AddAttributeGroup(IAttributeGroup attributeGroup) => attributeGroup.CompanyStandard = ApplicationContext.Current.CompanyStandard;

        public IAttributeBase CreateNewAttribute(AttributeDefinitionTypeDto attributeTypeDto, IAttributeGroup group, IContextSession contextSession = null)
            => contextSession == null ? fRepository.CreateAttribute(attributeTypeDto, group) : fRepository.CreateAttribute(attributeTypeDto, group, contextSession);

        /// <summary>A new attribute of the chosen type in the original's standard and group.</summary>
        public IAttributeBase CopyAttribute(AttributeDefinitionTypeDto attributeTypeDto, IAttributeBase originalAttribute, IContextSession contextSession = null)
            => contextSession == null ? fRepository.CreateAttribute(attributeTypeDto, originalAttribute) : fRepository.CreateAttribute(attributeTypeDto, originalAttribute, contextSession);

        /// <summary>
        /// An attribute of another type is replaced by a new one of the chosen type with its fields, the old one is
        /// deleted; one of the same type stays and is returned.
        /// </summary>
        public IAttributeBase CreateAttributeOfType(IAttributeBase attribute, AttributeDefinitionTypeDto attributeTypeDto, IContextSession contextSession = null)
        {
            var replacement = (AttributeBase)CopyAttribute(attributeTypeDto, attribute, contextSession);
            var old = (AttributeBase)attribute;
            if (replacement.GetType() == old.GetType())
            {
                replacement.Delete();
                return attribute;
            }
            AttributeBase.CopyFieldsTo(old, replacement);
            old.Delete();
            return replacement;
        }

        public IAttributeBase ChangeAttributeTypeFromAttribute(AttributeBase attribute, AttributeDefinitionTypeDto attributeTypeDto)
            => CreateAttributeOfType(attribute, attributeTypeDto);

        public void ChangeAttributeTypeToSubtype(AttributeTakeOver attribute, int attributeType) => attribute.ReferenceType = attributeType;

        public void SetSubtypeToAttributeTakeOver(AttributeDefinitionSubtypeDto subtypeDto, AttributeTakeOver attribute) => fRepository.AddTakeOverSubtype(subtypeDto, attribute);

        public void ChangeNamedFilterString(string filterString, AttributeCount attribute) => attribute.FilterString = filterString;

        public void AssignTakeOverLibraryType(IAttributeTakeOverLibrary attribute, int takeOverType) => attribute.ReferenceType = takeOverType;

        public void SetSubtypes(AttributeDefinitionSubtypeDto subtypeDto, IAttributeTakeOverLibrary attribute) => fRepository.AddTakeOverSubtype(subtypeDto, attribute);
    }
}
