/*
 * Declares one accessor that returns a file viewer user control.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces.Utils;

public interface IFileViewerService
{
    IFileViewerUC GetFileViewerUC();
}
