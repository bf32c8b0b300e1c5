/*
 * Create modules form contract: a base form that raises a create event with a ModuleBaseDto and
 * accepts property errors keyed by string.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface ICreateModulesForm : IBaseTMForm
	{
		event ItemEventHandler<ModuleBaseDto> ButtonCreateClicked;

		void SetPropertyErrors(Dictionary<string, string> propertyErrors);
	}
}
