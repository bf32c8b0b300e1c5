/*
 * Implements IRowClearer over a product catalog that is checked with ArgumentGuard.CastAs and
 * stored read-only at construction.
 */
#pragma warning disable CS1591

#pragma warning restore CS1591

namespace Fentavex.TypicalManager.Services
{
	internal sealed class ProductStructureImporter : IRowClearer
	{
		private readonly IProductCatalog productCatalog;
		
		public ProductStructureImporter(IProductCatalog ctx)
		{
			ArgumentGuard.CastAs<IProductCatalog>(ctx, ResourceStrings.GetMessage(1970));
			this.productCatalog = ctx;
		}
	}
}
