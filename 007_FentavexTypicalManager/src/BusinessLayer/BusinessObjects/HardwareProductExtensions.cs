/*
 * Extension methods over hardware products that walk the IO hierarchy and order products as they
 * appear in a project's planning tree. GetAllChildHardwareProducts gives one level of children. An
 * IO station yields the hardware of its unit bases, and an IO unit yields the hardware products of
 * its spare channels. IncludingAllChildren applies that step recursively and lazily to flatten a
 * subtree. The planning-tree sort flattens the whole project with that same walk and ranks each
 * product by its index in the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public static class HardwareProductExtensions
    {
        #region Non Public

        /// <summary>
        /// Basically this looks up the ioUnitBase first and then retrieves the bigger structure of the product
        /// </summary>
        /// <param name="hardwareProduct"></param>
        /// <returns></returns>
        internal static IProductStructureBase GetIOProductStructureBaseOfHardwareProduct(this IHardwareProduct hardwareProduct)
        {
            // Checks the product in order: an IO unit base resolves to its station's hardware, a
            // spare resolves through its first ModuleIo's channel to the unit's hardware, and
            // anything else yields null.
            if (hardwareProduct.Product == null) return null;

            if (hardwareProduct.Product.IoModuleLibrary is IIoUnitBase ioUnit)
            {
                return ioUnit.IoStation.HardwareProduct; //Return structure as hardwareProducttype
            }

            if (hardwareProduct.Product.IsSpare)
            {
                return hardwareProduct.Product.ModuleIos.First().IoChannel.IoUnit.HardwareProduct;
            }

            return null;
        }

        #endregion
        public static IEnumerable<IHardwareProduct> GetAllChildHardwareProducts(this IHardwareProduct hardwareProduct)
        {
            if (hardwareProduct == null) return Enumerable.Empty<IHardwareProduct>();

            // The checks are exclusive, so a library that is neither a station nor a unit has no
            // children.
            if (hardwareProduct.IoModuleLibrary is IIoStation ioStation)
            {
                return ioStation.IoUnitBases.IgnoreIfNull().Select(x => x.HardwareProduct).ToList();
            }

            if (hardwareProduct.IoModuleLibrary is IIoUnit ioUnit)
            {
                // Find all ProductStructureBases in the contained IoChannels that have a spare ModuleIo,
                // then keep those that are IHardwareProducts
                return ioUnit.IoChannels.IgnoreIfNull().Where(x => x.ModuleIo?.IsSpare ?? false).Select(x => x.ModuleIo.Product.ProductStructureBase).OfType<IHardwareProduct>().ToList();
            }

            return Enumerable.Empty<IHardwareProduct>();
        }

        /// <summary>
        /// The hardware products that do not stand for a panel.
        /// </summary>
        public static IEnumerable<IHardwareProduct> HardwareWithoutPanels(this IEnumerable<IHardwareProduct> e) => e.Where(h => !(h.IoModuleLibrary is IPanel));

        public static IEnumerable<IHardwareProduct> IncludingAllChildren(this IHardwareProduct hardwareProduct)
        {
            return new List<IHardwareProduct> { hardwareProduct }.IncludingAllChildren();
        }

        /// <summary>
        /// Including the products themselves, in a depth-first fashion.
        /// </summary>
        /// <param name="e"></param>
        public static IEnumerable<IHardwareProduct> IncludingAllChildren(this IEnumerable<IHardwareProduct> e)
        {
            // Pre-order depth-first and deferred: each product is yielded before its subtree, and
            // children are only looked up as the caller advances. For a station S with units U1
            // and U2, where U1 has spare child H, the order is S, U1, H, U2.
            foreach (var product in e)
            {
                yield return product;
                foreach (var childProduct in product.GetAllChildHardwareProducts().IncludingAllChildren())
                {
                    yield return childProduct;
                }
            }
        }

        public static IOrderedEnumerable<IHardwareProduct> OrderProductsByPositionInPlanningTree(this IEnumerable<IHardwareProduct> e)
        {
            // This map is shared by every key lookup of one OrderBy. It is filled on the first key
            // request and reused for the rest, including on later enumerations of the same result.
            var positionDictionary = new Dictionary<Guid, int>();
            return e.OrderBy(product => GetPositionBasedOnPlanningTreeOrder(product, positionDictionary));
        }

        private static int GetPositionBasedOnPlanningTreeOrder(IHardwareProduct e, IDictionary<Guid, int> x)
        {
            if (!x.Any())
            {
                // The tree is built from the first product's project, so all products being sorted
                // are assumed to share that project.
                var sortedProducts = GetAllProductsInOrder(e.Project).ToList();
                for (int i = 0; i < sortedProducts.Count; i++)
                {
                    x.Add(sortedProducts[i].GlobalId, i);
                }
            }

            // A product whose GlobalId is not in the flattened tree raises KeyNotFoundException
            // here.
            return x[e.GlobalId]; 
        }

        private static IEnumerable<IHardwareProduct> GetAllProductsInOrder(IProject project)
        {
            // Locations are taken alphabetically by name, and each location is expanded by the
            // matching overload, which gives the tree's top-level order.
            return project.HardwareLocations.OrderBy(x => x.Name)
                .SelectMany(GetAllProductsInOrder);
        }
        
        private static IEnumerable<IHardwareProduct> GetAllProductsInOrder(IPanel panel)
        {
            return panel.IoStations.IgnoreIfNull().SelectMany(GetAllProductsInOrder);
        }

        private static IEnumerable<IHardwareProduct> GetAllProductsInOrder(IIoStation ioStation)
        {
            // Each station contributes itself followed by its full subtree.
            return ioStation.HardwareProduct.IncludingAllChildren();
        }
    }
}
