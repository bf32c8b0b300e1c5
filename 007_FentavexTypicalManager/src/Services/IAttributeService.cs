/*
 * Declares the attribute operations of the company standard: listing attributes by product flag,
 * type, exclusion lists or context session, reading filters and groups, and creating, copying and
 * retyping attributes. The creating calls take an optional context session that defaults to null.
 * Several calls take the concrete AttributeBase, AttributeTakeOver or AttributeCount classes
 * rather than interfaces, so callers must hold those types.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The attribute definitions of the company standard: look-ups, groups, filters, and the
    /// creation, copy and type change of an attribute from the attribute definition editor.
    /// </summary>
    public interface IAttributeService
    {
        IEnumerable<IAttributeBase> GetAttributes(bool forProduct);

        IEnumerable<IAttributeBase> GetAttributes(bool forProduct, Type attributeType);

        /// <summary>
        /// Takes lists of main types and take-over types, both named as the ones to leave out.
        /// </summary>
        IEnumerable<IAttributeBase> GetAttributes(IList<AttributeMainType> excludedTypes, IList<AttributeDefinitionTakeOverType> excludedTakeOverTypes);

        /// <summary>
        /// Typed by the generic T, which must implement IAttributeBase; the session may be omitted.
        /// </summary>
        IEnumerable<T> GetAttributes<T>(IContextSession contextSession = null) where T : IAttributeBase;

        IEnumerable<IAttributeBase> GetAttributesByObject(IAttributeDefinitionBase attribute);

        IList<AttributeMainType> GetAttributesMainTypeExludedForLocationFormat();

        IEnumerable<IAttributeBase> FindAllMasterAttributes(bool forProduct);

        IEnumerable<IAttributeBase> CreateCompanyStandardAttributeList();

        IEnumerable<IAttributeBase> CreateProductStructureAttributeList();

        IEnumerable<IAttributeBase> CreateAttributeList(bool forProduct, Type attributeType);

        bool RefreshValueListAttribute(IAttributeBase attribute);

        IEnumerable<AttributeFilter> GetBasicAttributeFilters();

        AttributeFilter GetAttributeFilter(Guid attributeFilterId);

        IEnumerable<IAttributeGroup> GetAttributeGroups();

        void AddAttributeGroup(IAttributeGroup attributeGroup);

        IAttributeBase CreateNewAttribute(AttributeDefinitionTypeDto attributeTypeDto, IAttributeGroup group, IContextSession contextSession = null);

        IAttributeBase CopyAttribute(AttributeDefinitionTypeDto attributeTypeDto, IAttributeBase originalAttribute, IContextSession contextSession = null);

        /// <summary>
        /// Takes an existing attribute as an interface and the target type as a DTO;
        /// ChangeAttributeTypeFromAttribute takes the concrete AttributeBase instead.
        /// </summary>
        IAttributeBase CreateAttributeOfType(IAttributeBase attribute, AttributeDefinitionTypeDto attributeTypeDto, IContextSession contextSession = null);

        IAttributeBase ChangeAttributeTypeFromAttribute(AttributeBase attribute, AttributeDefinitionTypeDto attributeTypeDto);

        /// <summary>
        /// The target type here is a plain int, not a DTO.
        /// </summary>
        void ChangeAttributeTypeToSubtype(AttributeTakeOver attribute, int attributeType);

        void SetSubtypeToAttributeTakeOver(AttributeDefinitionSubtypeDto subtypeDto, AttributeTakeOver attribute);

        void ChangeNamedFilterString(string filterString, AttributeCount attribute);

        /// <summary>
        /// The take-over type is likewise given as an int.
        /// </summary>
        void AssignTakeOverLibraryType(IAttributeTakeOverLibrary attribute, int takeOverType);

        /// <summary>
        /// Same shape as SetSubtypeToAttributeTakeOver, but for an IAttributeTakeOverLibrary.
        /// </summary>
        void SetSubtypes(AttributeDefinitionSubtypeDto subtypeDto, IAttributeTakeOverLibrary attribute);
    }
}
