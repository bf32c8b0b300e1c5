using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Walks a panel's I/O stations and a station's I/O units in the order of their positions.
    /// </summary>
    public static class IoStationExtensions
    {
        /// <summary>
        /// The items one at a time, read only while they are walked.
        /// </summary>
        public static IEnumerable<T> LazyInstanceEnumerableFentavex<T>(this IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                yield return item;
            }
        }

        public static IOrderedEnumerable<IIoStation> ByPosition(this IEnumerable<IIoStation> stations) => stations.OrderBy(s => s.Position);

        public static IOrderedEnumerable<IIoUnitBase> ByPosition(this IEnumerable<IIoUnitBase> units) => units.OrderBy(u => u.Position);
    }
}
