using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	internal static class ProductInterfaceHelpers
	{
		public static IProject GetProject(this IProduct product) => product?.ProductStructureBase?.RootProject;

		/// <summary>The interfaces of the project's products with the definition of this one.</summary>
		public static List<ISelectionProductInterface> GetInterfacesInProject(this ISelectionProductInterface productInterface, IProject project) =>
			project == null ? new List<ISelectionProductInterface>()
				: project.Products.SelectMany(p => p.SelectionProductInterfaces).Where(i => i != productInterface && i.DefinitionId == productInterface.DefinitionId).ToList();

		/// <summary>The other structure nodes of the node's project.</summary>
		public static IEnumerable<IProductStructureBase> GetProjectStructureBases(this IProductStructureBase structure) =>
			structure?.RootProject?.ProjectProducts.Cast<IProductStructureBase>().Where(p => p != structure) ?? Enumerable.Empty<IProductStructureBase>();

		/// <summary>A hardware product hangs below the project product of its instance.</summary>
		public static IProductStructureBase GetParentProjectProduct(this IHardwareProduct hardwareProduct) => (hardwareProduct as HardwareProduct)?.InstanceProduct?.ProjectProduct;
	}
}
