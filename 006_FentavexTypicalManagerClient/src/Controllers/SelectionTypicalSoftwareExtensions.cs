using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// The order and the row kind in which the software location screens list a project's typicals.
    /// </summary>
    internal static class SelectionTypicalSoftwareExtensions
    {
        /// <summary>
        /// By name, then in the order the typicals were divided.
        /// </summary>
        internal static IEnumerable<T> WithSort<T>(this IEnumerable<T> typicals) where T : ISelectionTypicalSoftware
            => typicals?.OrderBy(t => t.Name).ThenBy(t => t.DividedSequenceNumber) ?? Enumerable.Empty<T>();

        internal static IEnumerable<ISelectionTypicalSoftware> ProjectTypicalLogicals(this IEnumerable<ISelectionTypicalLogical> typicals)
            => typicals.Cast<ISelectionTypicalSoftware>();

        internal static IEnumerable<ISelectionTypicalSoftware> GetAllProjectTypicals(this IEnumerable<ISelectionTypicalScada> typicals)
            => typicals.Cast<ISelectionTypicalSoftware>();
    }
}
