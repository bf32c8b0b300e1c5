/*
 * Contract for a controller that hands out file viewer controls, one for supported and one for
 * unsupported content, and fills or clears them from a selected typical.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
  public interface IFileViewerController
  {
    IFileViewerUC GetFileViewer();

    IFileViewerUC GetFileViewerNotSupported();

    void ShowTypicalData(ISelectionTypicalBase selectionTypical);

    void ShowNotSupported();

    void ClearData();
  }
}
