namespace Fentavex.TypicalManager.Common.UI
{
    /// <summary>
    /// How a grid field of decimal numbers is edited: its number of decimals.
    /// </summary>
    public class GridFieldDoubleProperties
    {
        public int NumberOfDecimals { get; set; }
    }
}
