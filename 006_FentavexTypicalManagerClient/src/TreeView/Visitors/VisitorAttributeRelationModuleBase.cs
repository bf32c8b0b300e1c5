/*
 * Tree-list visitor for module nodes, whose children are their attributes. FilteredCollection
 * narrows those attributes, and HasChildObjects lets the folder visitor hide modules whose
 * narrowed list is empty. Edits are ignored and error lookup throws.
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
  internal class VisitorAttributeRelationModuleBase : IVisitorTreeView<ModuleBase>
  {
    /// <summary>
    /// Null means every attribute is shown.
    /// </summary>
    internal IList FilteredCollection { get; set; }

    /// <summary>
    /// Modules show Function and SequenceNumber but leave Type and ReadOnly blank.
    /// </summary>
    public object GetCellValue(TreeViewTypes type, string dataFieldName, ModuleBase target)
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
      ModuleBase target,
      object value)
    {
    }

    public IList GetChildObjects(TreeViewTypes type, ModuleBase target)
    {
      // Also reached when HasChildObjects is given an object that is not a ModuleBase.
      if (target == null)
        return new ArrayList();
      if (FilteredCollection == null)
        return target.Attributes;
      // Builds a new list; for example, a module with four attributes of which one is in the
      // filter yields a one-item list.
      return target.Attributes.Where((x => FilteredCollection.Contains(x))).ToList();
    }

    public void GetCellError(
      string dataFieldName,
      ModuleBase target,
      ErrorInfo errorInfo)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// The as cast turns any non-module into null, which gives an empty list and so false.
    /// </summary>
    internal bool HasChildObjects(TreeViewTypes type, IFentavexBase parentObject) => GetChildObjects(type, parentObject as ModuleBase).Count != 0;
  }
}
