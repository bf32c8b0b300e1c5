/*
 * Extends a context menu user control for finding references.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IFindReferencesContextMenuExtender
	{
		void ExtendUC(IContextMenuUC contextMenuUC);

	}
}
