/*
 * Builds a file-viewer user control for callers that hold only the builder interface, passing true
 * to its constructor and setting the given caption.
 */
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Client.UserControls;

namespace Fentavex.TypicalManager.Client.Builders
{
    internal class FileViewerBuilder : IFileViewerBuilder
    {
        IFileViewerUC IFileViewerBuilder.BuildFileViewer(string caption)
        {
            return new FileViewerUC(true) { Caption = caption };
        }
    }
}
