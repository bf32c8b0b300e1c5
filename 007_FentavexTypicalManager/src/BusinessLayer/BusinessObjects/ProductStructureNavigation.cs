using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Walks of a product structure that the client's trees use.
    /// </summary>
    public static class ProductStructureNavigation
    {
        /// <summary>The node itself, then all its descendants, depth first.</summary>
        public static List<ProjectProduct> GetAllNodesDown(this ProjectProduct node) => TreeHelpers.Traverse(new[] { node }, e => e.Children).ToList();

        /// <summary>The node itself, then all its descendants, depth first.</summary>
        public static List<LibraryProduct> GetAllNodesDown(this LibraryProduct node) => TreeHelpers.Traverse(new[] { node }, e => e.Children).ToList();

        /// <summary>The top node of the structure the node stands in.</summary>
        public static ProjectProduct GetRootNode(this ProjectProduct node) => node.Parent == null ? node : node.Parent.GetRootNode();

        /// <summary>The attributes of a value set; none when there is no value set.</summary>
        public static System.Collections.IList ListAllLeafs(this IValueSet valueSet) => valueSet?.ValueSetAttributes.ToList() ?? new List<IValueSetAttribute>();
    }
}
