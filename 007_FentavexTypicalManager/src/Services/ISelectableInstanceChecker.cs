/*
 * Answers whether an instance can be selected, and whether a selection is allowed for a product
 * interface, interface attribute and product given by Guid.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
public interface ISelectableInstanceChecker
	{
	bool IsInstanceSelectable(ISelectableInstance instance);
	bool IsSelectionAllowed(Guid productInterfaceNo,Guid productInterfaceAttributeNo,Guid productNo);
	}
}
