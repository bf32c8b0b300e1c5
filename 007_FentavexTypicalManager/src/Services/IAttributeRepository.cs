/*
 * Declares the main contract for attributes. It covers querying them by main and take-over types,
 * by an includeAll flag or by runtime type, creating them from an AttributeDefinitionTypeDto under
 * a parent attribute or a group, and updating them from a definition. It also covers copying
 * groups, managing take-over order and subtypes, setting counts and checking whether an attribute
 * is in use. Creation and update have overloads with no session and with an IContextSession, and
 * group creation also has an XPO Session overload, so a call can join a session the caller already
 * holds.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services;

public interface IAttributeRepository
{
    IEnumerable<IAttributeBase> GetAttributesByType(IEnumerable<AttributeMainType> mainTypes, IEnumerable<AttributeDefinitionTakeOverType> takeOverTypes);
    IEnumerable<IAttributeBase> GetAttributes(bool includeAll);
    IEnumerable<IAttributeBase> GetAttributes(bool includeAll, IContextSession session);
    IEnumerable<IAttributeBase> GetAttributes(bool includeAll, Session session);
    /// <summary>
    /// This overload filters by a System.Type value, so a type mismatch shows up only at run time,
    /// not at compile time.
    /// </summary>
    IEnumerable<IAttributeBase> GetAttributes(bool includeAll, Type attributeType);
    IEnumerable<IAttributeBase> GetAllAttributes();
    IAttributeBase CreateAttribute(AttributeDefinitionTypeDto definition, IAttributeBase parent);
    IAttributeBase CreateAttribute(AttributeDefinitionTypeDto definition, IAttributeBase parent, IContextSession session);
    IAttributeBase CreateAttribute(AttributeDefinitionTypeDto definition, IAttributeGroup group);
    IAttributeBase CreateAttribute(AttributeDefinitionTypeDto definition, IAttributeGroup group, IContextSession session);
    IAttributeBase CreateAttribute(AttributeDefinitionTypeDto definition, IAttributeGroup group, Session session);
    /// <summary>
    /// The overload with an ICompanyStandard names a target company; the other takes only the
    /// group.
    /// </summary>
    IAttributeGroup CopyAttributeGroup(IAttributeGroup group, ICompanyStandard company);
    IAttributeGroup CopyAttributeGroup(IAttributeGroup group);
    IEnumerable<IAttributeBase> GetAttributesForDefinition(IAttributeDefinitionBase definition);
    IAttributeBase UpdateAttribute(IAttributeBase attribute, AttributeDefinitionTypeDto definition);
    IAttributeBase UpdateAttribute(IAttributeBase attribute, AttributeDefinitionTypeDto definition, IContextSession session);
    IEnumerable<IAttributeBase> GetAttributeList();
    IEnumerable<IAttributeBase> GetAttributeCatalog();
    IEnumerable<IAttributeGroup> GetAttributeGroupList();
    IEnumerable<AttributeBase> GetAttributeBases(IAttributeBase attribute);
    IEnumerable<AttributeFilter> GetAttributeFilters();
    AttributeFilter FindAttributeFilter(Guid id);
    /// <summary>
    /// Moves a take-over library entry to an int position. The valid range is not stated by this
    /// contract.
    /// </summary>
    void ReorderTakeOver(IAttributeTakeOverLibrary takeOver, int position);
    void AddTakeOverSubtype(AttributeDefinitionSubtypeDto subtype, IAttributeTakeOverLibrary takeOver);
    /// <summary>
    /// The target attribute is identified by a name string, not by an attribute object.
    /// </summary>
    void SetAttributeCount(string name, IAttributeCount count);
    bool IsAttributeInUse(IAttributeBase attribute);
}
