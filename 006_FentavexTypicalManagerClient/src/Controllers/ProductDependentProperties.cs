using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// The product's properties that hold its dependents (attribute relations, modules, interfaces), whose change
    /// redraws the product detail trees.
    /// </summary>
    internal static class ProductDependentProperties
    {
        private static readonly string[] fNames =
        {
            nameof(IProduct.AttributeRelations), nameof(IProduct.ModuleElectricals), nameof(IProduct.ModuleDocuments),
            nameof(IProduct.ModuleLogicals), nameof(IProduct.ModuleScadas), nameof(IProduct.ModuleIos),
            nameof(IProduct.SelectionProductInterfaces)
        };

        public static bool ShouldUpdateDependents(this string propertyName) => fNames.Contains(propertyName);
    }
}
