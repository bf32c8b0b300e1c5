/*
 * An IO unit factory on TypicalServiceBase, built with no arguments.
 */
namespace Fentavex.TypicalManager.Services
{
    internal sealed partial class PlaceholderConfigService : TypicalServiceBase, IIoUnitFactory
    {
        public PlaceholderConfigService()
        {
        }
    }
}
