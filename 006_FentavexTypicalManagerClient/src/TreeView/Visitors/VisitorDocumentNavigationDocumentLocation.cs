/*
 * Tree-list visitor for document location nodes in the document navigation tree. It shows the
 * location's own fields and the names of its template document, typical and format level document.
 * Every ModuleDocument column is blank for a location. Only Name and Description can be edited,
 * the children are DocumentLevels, and Name validation is left to the object.
 */
using System.Collections;

using DevExpress.XtraEditors.DXErrorProvider;

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Enums;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
  internal class VisitorDocumentNavigationDocumentLocation : IVisitorTreeView<DocumentLocation>
  {
    public object GetCellValue(TreeViewTypes type, string dataFieldName, DocumentLocation target)
    {
      // Read once before the switch, so a null target fails here whichever column is asked for.
      LocationFormatLevelDocument formatLevelDocument = target.LocationFormatLevelDocument;
      switch (dataFieldName)
      {
        case "TypeDisp":
          return target.TypeDisp;
        case "Name":
          return target.Name;
        case "Description":
          return target.Description;
        case "Template":
          // Gives null rather than the empty string the format level visitor uses when no template
          // is set.
          return target.TemplateDocument is null ? null : target.TemplateDocument.Name;
        case "TemplateTypical":
          return target.Typical is null ? null : target.Typical.Name;
        case "DocumentLocation":
          return formatLevelDocument == null ? null : formatLevelDocument.Name;
        // These product and tag columns are named explicitly, yet a location returns blank for
        // them, just as the default case does.
        case "ModuleDocument.Name":
        case "ModuleDocument.Function":
        case "ModuleDocument.Product.ProductStructureBase.StructureId":
        case "ModuleDocument.Product.Id":
        case "ModuleDocument.Product.Name":
        case "ModuleDocument.Product.NameExtra":
        case "ModuleDocument.Product.FullNameAsPath":
        case "ModuleDocument.Product.ProductStructureBase.Tag.Id":
        case "ModuleDocument.Product.ProductStructureBase.Tag.CodeDescription":
        case "ModuleDocument.Product.ProductStructureBase.Tag.CodeDescriptionExtra":
        case "ModuleDocument.Product.ProductStructureBase.Tag.FullCodeDescriptionAsPath":
          return null;
        case "SequenceNumber":
          return target.SequenceNumber;
        default:
          return null;
      }
    }

    public void SetCellValue(
      TreeViewTypes type,
      string dataFieldName,
      DocumentLocation target,
      object value)
    {
      switch (dataFieldName)
      {
        case "Name":
          // Values that are not strings clear Name to null, and Description below behaves the same
          // way.
          target.Name = value as string;
          break;
        case "Description":
          target.Description = value as string;
          break;
      }
    }

    public IList GetChildObjects(
      TreeViewTypes type,
      DocumentLocation target)
    {
      // The location's DocumentLevels are returned directly as its child rows.
      return target.DocumentLevels;
    }

    public void GetCellError(
      string dataFieldName,
      DocumentLocation target,
      ErrorInfo errorInfo)
    {
      // Only the Name column is validated, through the location's own GetPropertyError.
      if ("Name".Equals(dataFieldName))
        target.GetPropertyError("Name", errorInfo);
    }
  }
}
