/*
 * Declares the value set operations of a company standard: finding and listing value sets, adding
 * them, checking their configuration, and reading, adding and linking the attribute rows that hold
 * their values.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The value sets of a company standard, their configuration and their rows of attribute values.
    /// </summary>
    public interface IValueSetService
    {
        /// <summary>
        /// Returns the concrete ValueSet for a definition Guid, unlike the listing calls, which
        /// return IValueSet.
        /// </summary>
        ValueSet Get(Guid definitionId);

        /// <summary>
        /// The three listing calls share the same parameters: a company standard, a context session
        /// and a mask-type flag.
        /// </summary>
        IEnumerable<IValueSet> GetValueSets(ICompanyStandard companyStandard, IContextSession contextSession, bool withMaskType);

        IEnumerable<IValueSet> GetFiltered(ICompanyStandard companyStandard, IContextSession contextSession, bool withMaskType);

        IEnumerable<IValueSet> GetAllValueSetWithMaskType(ICompanyStandard companyStandard, IContextSession contextSession, bool withMaskType);

        void Add(ICompanyStandard companyStandard, ValueSet valueSet);

        bool IsValueSetConfigured(ValueSet valueSet);

        /// <summary>
        /// Takes the attribute together with an int sequence number.
        /// </summary>
        void SetValueSetAttribute(ValueSet valueSet, ValueSetAttribute valueSetAttribute, int sequenceNumber);

        IEnumerable<IValueSetAttribute> GetValueSetAttributesOf(IValueSet valueSet);

        IEnumerable<IValueSetAttribute> GetValueSetAttributesForValueSet(ValueSet valueSet);

        /// <summary>
        /// Found by attribute name within the given value set.
        /// </summary>
        IValueSetConfigAttribute GetValueSetAttribute(string attributeName, ValueSet valueSet);

        IValueSetAttribute AddValueSetAttributeToValueSet(ValueSet valueSet);

        void ChangeValueSetAttributeValueFormulaDependable(ValueSetAttribute valueSetAttribute, IAttributeBase keyAttribute);

        void UnlinkValueSetValueFromAttribute(IAttributeBase attribute);

        /// <summary>
        /// The row of the attribute's module's value set that the module's key attributes select.
        /// </summary>
        IValueSetAttribute GetValueSetAttributeValue(IAttributeBase attribute);
    }
}
