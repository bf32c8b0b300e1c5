/*
 * Shows the attribute relation form for a product and selected items, and signals lookup relation
 * edits.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using System;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IAttributeRelationController : IController
	{
		event EventHandler LookUpRelationEdited;

		void ShowAttributeRelationForm(IProduct product, List<object> selectedItems);
	}
}
