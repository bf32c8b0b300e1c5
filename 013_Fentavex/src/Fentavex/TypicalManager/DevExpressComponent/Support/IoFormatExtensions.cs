using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.DevExpressComponent.Support
{
    internal static class IoFormatExtensions
    {
        /// <summary>
        /// The format's description of the given I/O type, or null.
        /// </summary>
        public static IIoFormatDescription GetIoFormatDefinition(this IIoFormat ioFormat, IIoType ioType)
        {
            return ioFormat.IoFormatDescriptions?.FirstOrDefault(d => d.IoType == ioType);
        }
    }
}
