namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Implements IIoUnitFactory with no members of its own here; behaviour comes from
    /// TypicalServiceBase.
    /// </summary>
    internal sealed class PlaceholderConfigService : TypicalServiceBase, IIoUnitFactory
    {
        public PlaceholderConfigService()
        {
        }
    }
}
