/*
 * Implements IProductRowMerger and stores no state of its own.
 */
#pragma warning disable CS1591

#pragma warning restore CS1591

namespace Fentavex.TypicalManager.Services
{
	internal sealed class ProductStructureImportFilter : IProductRowMerger
	{
		public ProductStructureImportFilter()
		{
		}
		
		private Fentavex.TypicalManager.Interface.BusinessLayer.Service.IProjectService ProjectService
		{
			get
			{
				// Resolves the project service from ServiceLocator on every read instead of
				// caching it in a field.
				return ServiceLocator.Resolve<Fentavex.TypicalManager.Interface.BusinessLayer.Service.IProjectService>();
			}
		}
	}
}
