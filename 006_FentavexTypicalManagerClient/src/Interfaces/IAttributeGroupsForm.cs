/*
 * Base form for attribute groups that raises events for its new and delete buttons.
 */
using System;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IAttributeGroupsForm : IBaseTMForm
	{
		event EventHandler DeleteButtonClicked;
		event EventHandler NewButtonClicked;
	}
}
