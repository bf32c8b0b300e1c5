/*
 * Resolves a typical variable against a collection of attributes, either to its value or to its
 * display text, and gathers the variable names of a typical.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
public interface ITypicalVariableResolver
	{
	string ResolveVariableValue(ITypicalVariable typicalVariable,IReadOnlyCollection<Fentavex.TypicalManager.Interface.BusinessLayer.Attribute.IAttributeBase> attributes);
	string ResolveVariableDisplay(ITypicalVariable typicalVariable,IReadOnlyCollection<Fentavex.TypicalManager.Interface.BusinessLayer.Attribute.IAttributeBase> attributes);
	/// <summary>
	/// Returns nothing, so its results reach the caller only through the list that is passed in.
	/// </summary>
	void CollectVariableNames(ITypicalBase typicalBase,List<string> errors);
	}
}
