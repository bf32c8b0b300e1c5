/*
 * Tree-list visitor for location format level documents: it reads six columns and writes New page,
 * Name and Description. Its children are SubLevels, and Name validation is left to the object's
 * GetPropertyError.
 */
using System.Collections;

using DevExpress.XtraEditors.DXErrorProvider;

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Enums;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
  internal class VisitorDocumentLocationFormatLevelDocument : IVisitorTreeView<LocationFormatLevelDocument>
  {
    public object GetCellValue(
      TreeViewTypes type,
      string dataFieldName,
      LocationFormatLevelDocument target)
    {
      switch (dataFieldName)
      {
        case "TypeDisp":
          return target.TypeDisp;
        case "Name":
          return target.Name;
        case "Description":
          return target.Description;
        case "Template":
          // When there is no template document, an empty string is shown instead of null.
          return target.TemplateDocument != null ? target.TemplateDocument.Name : string.Empty;
        case "New page":
          return target.NewPage;
        case "SequenceNumber":
          return target.SequenceNumber;
        default:
          return null;
      }
    }

    public void SetCellValue(
      TreeViewTypes type,
      string dataFieldName,
      LocationFormatLevelDocument target,
      object value)
    {
      switch (dataFieldName)
      {
        case "New page":
          // Convert.ToBoolean turns null into false and nonzero numbers into true; text other than
          // "True" or "False" throws FormatException.
          target.NewPage = System.Convert.ToBoolean(value);
          break;
        case "Name":
          // A value that is not a string sets Name to null.
          target.Name = value as string;
          break;
        case "Description":
          target.Description = value as string;
          break;
      }
    }

    public IList GetChildObjects(
      TreeViewTypes type,
      LocationFormatLevelDocument target)
    {
      // The target is not checked for null before SubLevels is read.
      return target.SubLevels;
    }

    public void GetCellError(
      string dataFieldName,
      LocationFormatLevelDocument target,
      ErrorInfo errorInfo)
    {
      // Only Name is validated; for other columns errorInfo is left untouched.
      if ("Name".Equals(dataFieldName))
        target.GetPropertyError("Name", errorInfo);
    }
  }
}
