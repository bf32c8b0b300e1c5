/*
 * Builds a file viewer user control with the given caption.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IFileViewerBuilder
	{
		IFileViewerUC BuildFileViewer(string caption);
	}
}
