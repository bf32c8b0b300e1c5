/*
 * Keeps RowHeightCalculator's composition provider in a readonly field that is fixed at
 * construction.
 */
namespace Fentavex.TypicalManager.Client.Helpers
{
    public sealed partial class RowHeightCalculator
    {
        private readonly IProductConfigurationCompositionProvider fCompositionProvider;
    }
}
