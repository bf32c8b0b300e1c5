using System;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Defines a section in the constants controller. Sections can cascade, be hierarchical.
  /// </summary>
  public interface IHierarchyNode
  {
    /// <summary>
    /// A root node is a node that has no parent.
    /// </summary>
    bool IsRoot { get; }
    IHierarchyNode GetParent();
    /// <summary>
    /// Pass null to get the children without narrowing them by type.
    /// </summary>
    XPBaseCollection GetChildren(Type objType = null);
    /// <summary>
    /// Returns the criteria that select this section's objects.
    /// </summary>
    CriteriaOperator GetCriteria();
  }
}
