/*
 * Singleton implementation of IFileViewerService, provided through its service-locator base class.
 * It returns the file viewer user control from an IFileViewerController that is resolved on first
 * use.
 */
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Utils;

public partial class FileViewerService : ServiceLocatorOneNinjectModuleSingelton<FileViewerService, Fentavex.TypicalManager.Client.Interfaces.Utils.IFileViewerService>, Fentavex.TypicalManager.Client.Interfaces.Utils.IFileViewerService
{
    /// <summary>
    /// The constructor is private, so instances come only from the singleton base.
    /// </summary>
    private FileViewerService()
    {
    }

    private IFileViewerController FileViewerController
    {
        // Once GetInstance has returned a non-null controller, later calls reuse the cached one.
        get { return fFileViewerController ?? (fFileViewerController = GetInstance<IFileViewerController>()); }
    }

    /// <summary>
    /// Implemented explicitly, so it can be called only through the interface.
    /// </summary>
    IFileViewerUC Fentavex.TypicalManager.Client.Interfaces.Utils.IFileViewerService.GetFileViewerUC()
    {
        return FileViewerController.GetFileViewer();
    }
}
