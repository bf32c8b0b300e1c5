/*
 * Sorts software location keys by comparing their ten level names pairwise, ignoring case, in
 * level order; the plugin id decides only when every level ties.
 */
using System;
using System.Linq;

namespace Fentavex.TypicalManager.Services
{
    internal abstract partial class LocationLookupBase
    {
        public partial class SoftwareLocationKey
        {
            private string[] Names => new[] { Level1Name, Level2Name, Level3Name, Level4Name, Level5Name, Level6Name, Level7Name, Level8Name, Level9Name, Level10Name };

            /// <summary>
            /// Level by level, ignoring case, then the plugin id.
            /// </summary>
            public static int CompareKeys(SoftwareLocationKey first, SoftwareLocationKey second)
            {
                // Zip pairs level i of both keys, and FirstOrDefault yields 0 when all ten tie.
                // For example, "Area" against "AREA" gives 0 and the next level is compared. A
                // null name sorts before any text, as string.Compare orders it.
                var names = first.Names.Zip(second.Names, (a, b) => string.Compare(a, b, StringComparison.OrdinalIgnoreCase)).FirstOrDefault(c => c != 0);
                return names != 0 ? names : first.PluginGlobalId.CompareTo(second.PluginGlobalId);
            }
        }
    }
}
