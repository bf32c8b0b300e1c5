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

        /// <summary>The library product that holds the node's product definition (the others only link it); null without one.</summary>
        public static LibraryProduct GetOriginalVersion(this LibraryProduct node) => node.ProductDefinition?.ProductStructureBase;

        /// <summary>One library product for each product definition, the first in the order given.</summary>
        public static IEnumerable<LibraryProduct> NestablesUnique(this IEnumerable<LibraryProduct> nodes) => nodes.GroupBy(e => e.ProductDefinition).Select(g => g.First());

        /// <summary>The top node of the structure the node stands in.</summary>
        public static ProjectProduct GetRootNode(this ProjectProduct node) => node.Parent == null ? node : node.Parent.GetRootNode();

        /// <summary>The hardware products directly beneath: those of a station's units.</summary>
        public static List<IHardwareProduct> GetAllHardwareProducts(this IHardwareProduct node)
            => (node.IoModuleLibrary as IIoStation)?.IoUnitBases.Select(u => u.HardwareProduct).Where(h => h != null).ToList() ?? new List<IHardwareProduct>();

        /// <summary>The hardware product itself, then all the hardware products beneath it.</summary>
        public static List<IHardwareProduct> GetHardwareProductTree(this IHardwareProduct node) => TreeHelpers.Traverse(new[] { node }, GetAllHardwareProducts).ToList();

        /// <summary>The attributes of a value set; none when there is no value set.</summary>
        public static System.Collections.IList ListAllLeafs(this IValueSet valueSet) => valueSet?.ValueSetAttributes.ToList() ?? new List<IValueSetAttribute>();
    }
}
