/*
 * Tree-list visitor for selection product interface nodes, whose children are their selection
 * product interface attributes. When FilteredCollection is set, it keeps only the attributes it
 * contains. HasChildObjects lets the folder visitor drop interfaces with nothing left to show.
 * Editing does nothing and error lookup throws.
 */
using System;
using System.Collections;
using System.Linq;

using DevExpress.XtraEditors.DXErrorProvider;

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
  internal class VisitorAttributeRelationSelectionProductInterface : IVisitorTreeView<SelectionProductInterface>
  {
    /// <summary>
    /// Null means no filtering; otherwise membership is tested with Contains for each attribute.
    /// </summary>
    internal IList FilteredCollection { get; set; }

    /// <summary>
    /// Matches the module visitor: Function and SequenceNumber are shown, while Type and ReadOnly
    /// are blank.
    /// </summary>
    public object GetCellValue(TreeViewTypes type, string dataFieldName, SelectionProductInterface target)
    {
      switch (dataFieldName)
      {
        case "TypeDisp":
          return target.TypeDisp;
        case "Name":
          return target.Name;
        case "Type":
          return null;
        case "Function":
          return target.Function;
        case "ReadOnly":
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
      SelectionProductInterface target,
      object value)
    {
    }

    public IList GetChildObjects(
      TreeViewTypes type,
      SelectionProductInterface target)
    {
      // A null target, including a failed cast in HasChildObjects, yields an empty list.
      if (target == null)
        return new ArrayList();
      if (FilteredCollection != null)
        return target.SelectionProductInterfaceAttributes.Where((x => FilteredCollection.Contains(x))).ToList();
      // With no filter, the attribute collection is returned as it is, with no new list built.
      return target.SelectionProductInterfaceAttributes;
    }

    public void GetCellError(
      string dataFieldName,
      SelectionProductInterface target,
      ErrorInfo errorInfo)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Any object that is not a SelectionProductInterface becomes null through the as cast and
    /// counts as having no children.
    /// </summary>
    internal bool HasChildObjects(TreeViewTypes type, IFentavexBase parentObject) => GetChildObjects(type, parentObject as SelectionProductInterface).Count != 0;
  }
}
