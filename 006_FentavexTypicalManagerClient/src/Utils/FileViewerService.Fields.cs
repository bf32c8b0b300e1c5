/*
 * Holds the file viewer service's controller in a field that is not readonly.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Utils;

public partial class FileViewerService
{
    private IFileViewerController fFileViewerController;
}
