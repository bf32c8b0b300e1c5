using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Utils.Events
{
	/// <summary>
	/// Asks whether the panels that an import names and that do not exist are to be created; the
	/// handler answers through DecisionType.
	/// </summary>
	public class CreateNotExistingPanelsEventArgs : EventArgs
	{
		public CreateNotExistingPanelsEventArgs(IEnumerable<string> panelNames)
		{
			PanelNames = panelNames;
		}

		public IEnumerable<string> PanelNames { get; }

		public DecisionType DecisionType { get; set; }
	}
}
