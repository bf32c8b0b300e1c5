/*
 * Owns a single file viewer control, creating it lazily through the injected builder and
 * rebuilding it if it has been disposed, then routes selected typicals to it by type. The two
 * GetFileViewer methods return the control after clearing it for a data type and resetting its
 * caption. The Show, SetData and Clear paths act only on a viewer that already exists, so they do
 * nothing until one of the getters has run.
 */
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using ResourceHelper = Fentavex.TypicalManager.Client.Properties.Resources;
using ParameterCheck = Fentavex.TypicalManager.Guard;

namespace Fentavex.TypicalManager.Client.Controllers
{
  internal class FileViewerController : IFileViewerController
  {
    public FileViewerController(IFileViewerBuilder fileViewerBuilder)
    {
      ParameterCheck.ThrowIfNull(fileViewerBuilder, nameof(IFileViewerBuilder));
      fFileViewerBuilder = fileViewerBuilder;
    }

    IFileViewerUC IFileViewerController.GetFileViewer()
    {
      return GetFileViewer(DataType.Unknown);
    }

    IFileViewerUC IFileViewerController.GetFileViewerNotSupported()
    {
      return GetFileViewer(DataType.NotSupported);
    }

    private IFileViewerUC GetFileViewer(DataType dataType)
    {
      // A viewer that has been disposed is replaced by a new one rather than reused.
      if (fFileViewerUC == null || fFileViewerUC.IsDisposed)
      {
        fFileViewerUC = InitializeFileViewer();
      }

      // Each call clears the viewer with the given data type and rewrites the caption, even when
      // an existing viewer is reused.
      fFileViewerUC.ClearData(dataType);
      fFileViewerUC.Caption = ResourceHelper.GetString("Caption_FileViewer");

      return fFileViewerUC;
    }

    private IFileViewerUC InitializeFileViewer()
    {
      IFileViewerUC fileViewerUC = fFileViewerBuilder.BuildFileViewer(ResourceHelper.GetString("Caption_FileViewer"));
      fileViewerUC.Dock = System.Windows.Forms.DockStyle.Fill;

      return fileViewerUC;
    }

    void IFileViewerController.ShowTypicalData(ISelectionTypicalBase selectionTypical)
    {
      // Cases are tried in order, so an object implementing more than one of these interfaces is
      // shown as the first match. Any other type leaves the viewer unchanged.
      switch (selectionTypical)
      {
        case ISelectionTypicalDocument _:
          SetDataAsDocument(selectionTypical.FileName, selectionTypical.Name, selectionTypical.TypicalImagePath);
          break;
        case ISelectionTypicalElectrical _:
          SetDataAsElectrical(selectionTypical.FileName, selectionTypical.Name, selectionTypical.TypicalImagePath);
          break;
        case ISelectionTypicalSoftware software:
          // Software typicals are shown as text from their text file, with an empty string in
          // place of an image path.
          SetDataAsText(software.TypicalSoftware.TypicalTextFile, software.Name);
          break;
      }
    }

    void IFileViewerController.ShowNotSupported()
    {
      // Sends no file, name or path, only the NotSupported data type.
      fFileViewerUC?.SetData(null, null, DataType.NotSupported, null);
    }

    private void SetDataAsText(string textFile, string itemName)
    {
      fFileViewerUC?.SetData(textFile, itemName, DataType.Text, string.Empty);
    }

    private void SetDataAsElectrical(string fileName, string itemName, string filePath)
    {
      fFileViewerUC?.SetData(fileName, itemName, DataType.Electrical, filePath);
    }

    private void SetDataAsDocument(string fileName, string itemName, string filePath)
    {
      fFileViewerUC?.SetData(fileName, itemName, DataType.Document, filePath);
    }

    void IFileViewerController.ClearData()
    {
      fFileViewerUC?.ClearData();
    }

    private readonly IFileViewerBuilder fFileViewerBuilder;

    private IFileViewerUC fFileViewerUC;
  }
}
