/*
 * Supplies the tree-list cells and child rows for folder nodes in the attribute-relation tree. A
 * folder lists one kind of child taken from its Parent, and its own Type chooses which kind.
 * Module and selection-product-interface children are kept only when one of the two injected
 * visitors says they have children, so empty branches never show. FilteredCollection narrows only
 * the attribute children of a module-base folder. The injected visitors apply their own
 * FilteredCollection, which decides which modules survive. Folder cells cannot be edited, and
 * error lookup throws.
 */
using System;
using System.Collections;
using System.Linq;

using DevExpress.XtraEditors.DXErrorProvider;

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
  internal class VisitorAttributeRelationFolder : IVisitorTreeView<VisitorFolder>
  {
    /// <summary>
    /// Used only to test whether each module under a folder has any visible attribute, so this
    /// visitor's own FilteredCollection decides which modules the folder lists.
    /// </summary>
    private readonly VisitorAttributeRelationModuleBase fVisitorAttributeRelationModule;
    /// <summary>
    /// Plays the same role for selection product interfaces, which are checked against their own
    /// attribute filter.
    /// </summary>
    private readonly VisitorAttributeRelationSelectionProductInterface fSelectionProductInterfaceVisitor;

    public VisitorAttributeRelationFolder(VisitorAttributeRelationModuleBase visitorAttributeRelationModule, VisitorAttributeRelationSelectionProductInterface selectionProductInterfaceVisitor)
    {
      fVisitorAttributeRelationModule = visitorAttributeRelationModule;
      fSelectionProductInterfaceVisitor = selectionProductInterfaceVisitor;
    }

    /// <summary>
    /// Null means no filtering; otherwise an attribute stays only if Contains finds it here.
    /// </summary>
    internal IList FilteredCollection { get; set; }

    /// <summary>
    /// Only TypeDisp and Name come from the folder itself; every other column, known or unknown, is
    /// left blank.
    /// </summary>
    public object GetCellValue(TreeViewTypes type, string dataFieldName, VisitorFolder target)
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
          return null;
        case "ReadOnly":
          return null;
        case "SequenceNumber":
          return null;
        default:
          return null;
      }
    }

    /// <summary>
    /// Folders are not editable, so any edited value is discarded.
    /// </summary>
    public void SetCellValue(TreeViewTypes type, string dataFieldName, VisitorFolder target, object value)
    {
    }

    /// <summary>
    /// The folder's own Type, not the TreeViewTypes argument, decides which collection of Parent is
    /// listed; any other Type throws NotSupportedException.
    /// </summary>
    public IList GetChildObjects(TreeViewTypes type, VisitorFolder target)
    {
      switch (target.Type)
      {
        case EntityType.ModuleBase:
        case EntityType.ModuleDocument:
        case EntityType.ModuleElectrical:
        case EntityType.ModuleLogical:
        case EntityType.ModuleScada:
        case EntityType.SelectionProductInterface:
        case EntityType.ModuleIO:
          return GetChildObjects(target.Type, target.Parent as FentavexBase);
        default:
          throw new NotSupportedException(target.Type.GetType().ToString());
      }
    }

    /// <summary>
    /// Emptiness is found by building the full filtered child list, so this costs as much as
    /// GetChildObjects.
    /// </summary>
    public bool HasChildObjects(EntityType type, FentavexBase parentObject) => GetChildObjects(type, parentObject).Count != 0;

    private System.Collections.IList GetChildObjects(EntityType type, FentavexBase parentObject)
    {
      // A parent that is not a Product, including null, gives an empty list instead of throwing.
      if (!(parentObject is Product product))
        return new ArrayList();
      switch (type)
      {
        case EntityType.ModuleBase:
          // Builds a new list holding only the attributes found in FilteredCollection.
          if (FilteredCollection != null)
            return ((ModuleBase)product).Attributes.Where((x => FilteredCollection.Contains(x))).ToList();
          // With no filter, the Attributes collection object is returned as it is.
          return ((ModuleBase)product).Attributes;
        case EntityType.ModuleDocument:
          // Documents whose module visitor finds no visible attribute are dropped; for example, a
          // product with three documents, only one of which has an attribute in the filter, yields
          // a one-item list.
          return product.ModuleDocuments.Where((x => fVisitorAttributeRelationModule.HasChildObjects(TreeViewTypes.All, x))).ToList();
        case EntityType.ModuleElectrical:
          return product.ModuleElectricals.Where((x => fVisitorAttributeRelationModule.HasChildObjects(TreeViewTypes.All, x))).ToList();
        case EntityType.ModuleLogical:
          return product.ModuleLogicals.Where((x => fVisitorAttributeRelationModule.HasChildObjects(TreeViewTypes.All, x))).ToList();
        case EntityType.ModuleScada:
          return product.ModuleScadas.Where((x => fVisitorAttributeRelationModule.HasChildObjects(TreeViewTypes.All, x))).ToList();
        case EntityType.SelectionProductInterface:
          // Selection product interfaces are checked by the selection-product-interface visitor
          // instead of the module visitor.
          return product.SelectionProductInterfaces.Where((x => fSelectionProductInterfaceVisitor.HasChildObjects(TreeViewTypes.All, x))).ToList();
        case EntityType.ModuleIO:
          return product.ModuleIos.Where((x => fVisitorAttributeRelationModule.HasChildObjects(TreeViewTypes.All, x))).ToList();
        default:
          throw new NotSupportedException(type.GetType().ToString());
      }
    }

    public void GetCellError(
      string dataFieldName,
      VisitorFolder target,
      ErrorInfo errorInfo)
    {
      // Folders report no cell errors, and any call throws NotSupportedException.
      throw new NotSupportedException();
    }
  }
}
