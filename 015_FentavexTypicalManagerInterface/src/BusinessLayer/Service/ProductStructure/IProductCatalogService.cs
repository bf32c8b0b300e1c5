using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service.ProductStructure
{
    /// <summary>
    /// Takes products out of the project structure: whole project products, or only the library product they hold.
    /// </summary>
    public interface IProductCatalogService
    {
        IGuiProgressController ProgressController { get; }
        void DeleteProductOfProjectProducts(IEnumerable<IProjectProduct> projectProducts);
        void RemoveProducts(IEnumerable<IProjectProduct> projectProducts);
    }
}
