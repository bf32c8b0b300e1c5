/*
 * Declares the product interface and company standard services as get-only properties, so only
 * construction can set them.
 */
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
	public partial class ProductInterfaceController
	{
        private IProductInterfaceService ProductInterfaceService
        {
            get;
        }
        private ICompanyStandardService CompanyStandardService
        {
            get;
        }
	}
}
