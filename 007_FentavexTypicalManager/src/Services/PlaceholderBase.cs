namespace Fentavex.TypicalManager.Services
{
    /// <summary />
    internal class PlaceholderBase
    {
        /// <summary />
        public PlaceholderBase()
        {
        }
    }
}
