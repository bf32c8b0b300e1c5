/*
 * Declares the attribute lookup service as a private get-only property, so it can be set only
 * during construction.
 */
namespace Fentavex.TypicalManager.Client.Helpers.ProductConfiguration
{
    public partial class ProductConfigurationSessionHelper
    {
        private IAttributeLookUpService AttributeLookupService { get; }
    }
}
