/*
 * Adds to IIoUnitBase an enumeration of IIoChannel objects and an IIoFormat.
 */
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IIoUnit : IIoUnitBase
    {
        IEnumerable<IIoChannel> IoChannels { get; }

        IIoFormat IoFormat { get; }
    }
}
