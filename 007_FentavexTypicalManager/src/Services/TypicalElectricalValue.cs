/*
 * Holds X and Y offsets as doubles, both zero until set.
 */
namespace Fentavex.TypicalManager.Services
{
    internal class TypicalElectricalValue : IPositionOffset
    {
        public double OffSetX { get; set; }
        public double OffSetY { get; set; }
    }
}
