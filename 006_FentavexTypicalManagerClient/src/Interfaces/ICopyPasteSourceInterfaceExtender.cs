/*
 * Internal extender applied to an ICopyPasteUC user control.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	internal interface ICopyPasteSourceInterfaceExtender
	{
		void ExtendUC(ICopyPasteUC userControl);
	}
}
