/*
 * Shows attribute-relation leaves in the tree; only AttributeBase implementations supply the Type
 * and ReadOnly columns, and ReadOnly is the only column that can be written. These nodes never
 * have children.
 */
using System.Collections;

using DevExpress.XtraEditors.DXErrorProvider;

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
  internal class VisitorAttributeRelationIAttributeRelatable : IVisitorTreeView<IAttributeRelatable>
  {
    public object GetCellValue(TreeViewTypes type, string dataFieldName, IAttributeRelatable target)
    {
      // Null for implementations that are not AttributeBase, which makes the null-conditional
      // reads below return null for Type and ReadOnly.
      var selectionProductInterfaceAttribute = target as AttributeBase;
      switch (dataFieldName)
      {
        case "TypeDisp":
          // An AttributeBase shows "Attribute"; any other implementation shows the longer label.
          return selectionProductInterfaceAttribute != null ? "Attribute" : "Selection Product Interface Attribute";
        case "Name":
          return target.Name;
        case "Type":
          return selectionProductInterfaceAttribute?.TypeAsString;
        case "Function":
          return null;
        case "ReadOnly":
          return selectionProductInterfaceAttribute?.ReadOnly;
        case "SequenceNumber":
          return target.SequenceNumber;
        default:
          return null;
      }
    }

    public void SetCellValue(
      TreeViewTypes type,
      string dataFieldName,
      IAttributeRelatable target,
      object value)
    {
      // Writes to every other column are ignored.
      if (!"ReadOnly".Equals(dataFieldName))
        return;
      // The value is formatted and then parsed, so both a bool true and the string "true" work;
      // null formats as empty text, fails to parse and leaves the flag unchanged.
      if (target is AttributeBase attributeBase && bool.TryParse($"{value}", out bool result))
        attributeBase.ReadOnly = result;
    }

    /// <summary>
    /// Leaves get a new empty list on each call.
    /// </summary>
    public IList GetChildObjects(TreeViewTypes type, IAttributeRelatable target) => new ArrayList();

    public void GetCellError(
      string dataFieldName,
      IAttributeRelatable target,
      ErrorInfo errorInfo)
    {
      // Attribute leaves report no cell errors, and any call throws NotSupportedException.
      throw new System.NotSupportedException();
    }
  }
}
