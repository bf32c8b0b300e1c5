using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The value sets of a company standard as a context session holds them, their rows and configuration attributes.
    /// </summary>
    public sealed class ValueSetService : IValueSetService
    {
        private readonly ServiceContainer serviceContainer = new ServiceContainer();

        /// <summary>The value set with this id, as the current session holds it.</summary>
        public ValueSet Get(Guid definitionId)
            => serviceContainer.DataService.GetUnitOfWork(serviceContainer.DataService.CurrentSession).Query<ValueSet>().FirstOrDefault(v => v.GlobalId == definitionId);

        /// <summary>The value sets the company standard holds, as the context session holds them.</summary>
        public IEnumerable<IValueSet> GetValueSets(ICompanyStandard companyStandard, IContextSession contextSession, bool withMaskType)
            => StandardIn(companyStandard, contextSession).ValueSets.Cast<IValueSet>().ToList();

        /// <summary>The company standard's own collection, so that a grid on it adds new value sets there.</summary>
        public IEnumerable<IValueSet> GetFiltered(ICompanyStandard companyStandard, IContextSession contextSession, bool withMaskType)
            => StandardIn(companyStandard, contextSession).ValueSets;

        private CompanyStandard StandardIn(ICompanyStandard companyStandard, IContextSession contextSession)
            => serviceContainer.DataService.GetUnitOfWork(contextSession).GetObjectByKey<CompanyStandard>(((IFentavexOid)companyStandard).Oid);

        public IEnumerable<IValueSet> GetAllValueSetWithMaskType(ICompanyStandard companyStandard, IContextSession contextSession, bool withMaskType)
            => GetValueSets(companyStandard, contextSession, withMaskType);

        /// <summary>The new value set becomes one of the company standard's.</summary>
        public void Add(ICompanyStandard companyStandard, ValueSet valueSet)
            => valueSet.CompanyStandard = valueSet.Session.GetObjectByKey<CompanyStandard>(((IFentavexOid)companyStandard).Oid);

        /// <summary>Rows can be added once the value set's configuration holds attributes.</summary>
        public bool IsValueSetConfigured(ValueSet valueSet) => valueSet.Config?.ValueSetConfigAttributes.Count > 0;

        /// <summary>The new row joins the value set at the given position, with a value of each configured attribute.</summary>
        public void SetValueSetAttribute(ValueSet valueSet, ValueSetAttribute valueSetAttribute, int sequenceNumber)
        {
            valueSetAttribute.SetSequenceNumber(sequenceNumber);
            valueSet.ValueSetAttributes.Add(valueSetAttribute);
            foreach (var configAttribute in valueSet.Config.ValueSetConfigAttributes.Where(c => c.Attribute != null))
                valueSetAttribute.Attributes.Add((AttributeBase)configAttribute.Attribute.Derive(null));
        }

        /// <summary>The value set's own rows, so that a grid on them makes its new rows as rows of the value set's session.</summary>
        public IEnumerable<IValueSetAttribute> GetValueSetAttributesOf(IValueSet valueSet) => ((ValueSet)valueSet).ValueSetAttributes;

        public IEnumerable<IValueSetAttribute> GetValueSetAttributesForValueSet(ValueSet valueSet) => valueSet.ValueSetAttributes;

        /// <summary>The configuration attribute of the value set whose attribute has this name.</summary>
        public IValueSetConfigAttribute GetValueSetAttribute(string attributeName, ValueSet valueSet)
            => valueSet.Config?.ValueSetConfigAttributes.FirstOrDefault(a => a.AttributeName == attributeName);

        /// <summary>A new empty row, last in the value set.</summary>
        public IValueSetAttribute AddValueSetAttributeToValueSet(ValueSet valueSet)
        {
            var row = new ValueSetAttribute(valueSet.Session);
            SetValueSetAttribute(valueSet, row, valueSet.ValueSetAttributes.Count);
            return row;
        }

        /// <summary>
        /// The chosen row gives the module's key attributes their values; the attributes the value set fills follow.
        /// </summary>
        public void ChangeValueSetAttributeValueFormulaDependable(ValueSetAttribute valueSetAttribute, IAttributeBase keyAttribute)
        {
            var module = keyAttribute.Module;
            var keys = valueSetAttribute.ValueSet.GetSelectedConfigAttributes().Select(c => c.Attribute.DefinitionId).ToList();
            foreach (var attribute in module.Attributes.Where(a => keys.Contains(a.DefinitionId)))
            {
                attribute.ValueAsObject = valueSetAttribute.Attributes.FirstOrDefault(v => v.DefinitionId == attribute.DefinitionId)?.ValueAsObject;
            }
            module.UpdateAttributeValues();
        }

        /// <summary>The key attribute loses its value; the attributes the value set fills follow.</summary>
        public void UnlinkValueSetValueFromAttribute(IAttributeBase attribute)
        {
            AttributeExtensions.Clear(attribute);
            attribute.Module.UpdateAttributeValues();
        }

        public IValueSetAttribute GetValueSetAttributeValue(IAttributeBase attribute)
            => (attribute.GetValueSetAttributeValue(attribute.Module, attribute.Module?.ValueSet) as IValueSetAttributeValue)?.ValueSetAttribute;
    }
}
