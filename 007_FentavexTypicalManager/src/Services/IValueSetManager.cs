/*
 * Manages a company standard's value sets and the attributes bound to them. It lists and saves
 * sets; creates, finds, links and removes value set attributes; reads config attributes by name;
 * and assigns modules. A config type can be set outright or changed from an old value to a new
 * one, and a set can be bound again using a version Guid.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using ModuleBase = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.ModuleBase;

namespace Fentavex.TypicalManager.Services
{
public interface IValueSetManager
	{
	IEnumerable<IValueSet> GetValueSets(ICompanyStandard companyStandard,IContextSession contextSession,bool contextualValueSet);
	void SaveValueSet(ICompanyStandard companyStandard,IValueSet valueSet);
	ValueSetAttribute ToValueSetAttribute(ValueSet valueSet);
	ValueSetAttribute CreateValueSetAttribute(IValueSet valueSet,IValueSetAttribute valueSetAttribute,int selectionPosition);
	IEnumerable<IValueSetAttribute> GetValueSetAttributes(IValueSet valueSet);
	bool IsValueSetValid(IValueSet valueSet);
	IValueSetConfigAttribute FindConfigAttribute(string name,IValueSet valueSet);
	ValueSet LoadValueSet(System.Guid guid);
	void LinkAttribute(IValueSetAttribute valueSetAttribute,IAttributeBase attributeBase);
	IValueSetAttribute FindValueSetAttribute(IAttributeBase attributeBase);
	void RemoveAttribute(IAttributeBase attributeBase);
	IEnumerable<ModuleBase> GetModules(ValueSet valueSet);
	void SetConfigType(ValueSetConfigAttribute valueSetConfigAttribute,ValueSetConfigType valueSetConfigValue);
	void AssignModule(IValueSet valueSet,ModuleBase module);
	/// <summary>
	/// Takes both the old and the new config type, unlike SetConfigType, which takes only the new
	/// value.
	/// </summary>
	void ChangeConfigType(ValueSetConfigAttribute valueSetConfigAttribute,ValueSetConfigType oldValueSetConfigValue,ValueSetConfigType newValueSetConfigValue);
	void BindValueSet(ValueSet valueset,Guid oldVersion);
	}
}
