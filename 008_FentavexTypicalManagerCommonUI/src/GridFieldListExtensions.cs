using System.Collections.Generic;

namespace Fentavex.TypicalManager.Common.UI
{
    /// <summary>
    /// Settings applied to a whole list of grid fields at once.
    /// </summary>
    public static class GridFieldListExtensions
    {
        /// <summary>
        /// No column of the list can be sorted by the user.
        /// </summary>
        public static void DisableSorting(this IEnumerable<GridField> gridFields)
        {
            foreach (var gridField in gridFields)
            {
                gridField.AllowSort = false;
            }
        }
    }
}
