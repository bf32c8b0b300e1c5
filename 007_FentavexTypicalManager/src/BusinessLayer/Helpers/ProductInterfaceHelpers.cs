/*
 * Adds extension helpers that reach the root project of a product or a structure node through
 * null-conditional steps.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	internal static class ProductInterfaceHelpers
	{
		/// <summary>
		/// Any missing link along the way yields null rather than throwing.
		/// </summary>
		public static IProject GetProject(this IProduct product) => product?.ProductStructureBase?.RootProject;

		/// <summary>The other structure nodes of the node's project.</summary>
		public static IEnumerable<IProductStructureBase> GetProjectStructureBases(this IProductStructureBase structure) =>
			structure?.RootProject?.ProjectProducts.Cast<IProductStructureBase>().Where(p => p != structure) ?? Enumerable.Empty<IProductStructureBase>();
	}
}
