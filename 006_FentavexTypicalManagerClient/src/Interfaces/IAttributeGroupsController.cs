/*
 * Shows attribute groups as a popup and signals when that form closes.
 */
using System;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IAttributeGroupsController
	{
		event EventHandler OnGroupFormClosed;

		void ShowAsPopup();
	}
}
