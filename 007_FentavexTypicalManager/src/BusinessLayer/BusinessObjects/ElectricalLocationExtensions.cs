/*
 * Helpers for electrical locations, which form a tree through TopLocation (parent) and
 * SubLocations (children). The name and description lookups walk up the parent chain to a
 * requested level or depth and return an empty string when the chain ends first. GetFullPath also
 * walks up, joining ancestor names with a separator. The ordering helpers sort selection typicals
 * by product structure and sequence, and sort locations by where they appear in a depth-first walk
 * of the project's location tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public static class ElectricalLocationExtensions
    {
        #region Properties

        public const string LocationPathSeparator = "\\";

        #endregion

        internal static string NameAtLevel(this IElectricalLocation electricalLocation, LocationLevel locationLevel)
        {
            return electricalLocation.GetLegacyPath(locationLevel, location => location.Name);
        }

        internal static string DescriptionAtLevel(this IElectricalLocation electricalLocation, LocationLevel locationLevel)
        {
            return electricalLocation.GetLegacyPath(locationLevel, location => location.Description);
        }

        /// <summary>
        /// Recurses through TopLocation while the current level differs from x; the selector y is
        /// applied only on an exact level match. Reaching a null parent, or a location whose level
        /// is below x, yields an empty string.
        /// </summary>
        private static string GetLegacyPath(this IElectricalLocation e, LocationLevel x, Func<IElectricalLocation, string> y)
        {
            if (((e == null) || (e.Level < x)))
            {
                return String.Empty;
            }
            if ((e.Level != x))
            {
                return GetLegacyPath(e.TopLocation, x, y);
            }
            return y(e);
        }

        /// <summary>
        /// Depth counts steps up the parent chain: 0 is the location itself, 1 its TopLocation, 2
        /// that location's parent. For x = 2 on a chain C→B→A this returns A's name; on the chain
        /// C→B it returns empty. A negative x skips the loop and returns empty.
        /// </summary>
        internal static string NameAtDepth(this IElectricalLocation e, int x)
        {
            IElectricalLocation l = e;
            int i = 0;
            for (
                    ; (i <= x); 
                    i++
                    )
            {
                if ((l == null))
                {
                    return String.Empty;
                }
                if ((i == x))
                {
                    return l.Name;
                }
                l = l.TopLocation;
            }
            return String.Empty;
        }

        internal static string DescriptionAtDepth(this IElectricalLocation e, int x)
        {
            IElectricalLocation l = e;
            int i = 0;
            for (
                    ; (i <= x); 
                    i++
                    )
            {
                if ((l == null))
                {
                    return String.Empty;
                }
                if ((i == x))
                {
                    return l.Description;
                }
                l = l.TopLocation;
            }
            return String.Empty;
        }
        
        public static string GetFullPath(this IElectricalLocation electricalLocation)
        {
            // Message 1002 from the resource strings is the separator placed between names.
            return electricalLocation.GetFullPath(ResourceStrings.GetMessage(1002));
        }

        /// <summary>
        /// Starts from e's own name and prepends each ancestor's name followed by x. For a chain
        /// C→B→A with x = "\\", the result is "A\\B\\C". e itself must not be null, because its
        /// Name is read first.
        /// </summary>
        internal static string GetFullPath(this IElectricalLocation e, string x)
        {
            IElectricalLocation t = e;
            string s = e.Name;
            do
            {
                t = t.TopLocation;
                if ((t != null))
                {
                    s = ((t.Name + (x + s)));
                }
            }
            while ((t != null));
            return s;
        }
        
        public static IEnumerable<ISelectionTypicalElectrical> OrderSelectionTypicals(this IEnumerable<ISelectionTypicalElectrical> e)
        {
            ArgumentGuard.CastAs<IEnumerable<ISelectionTypicalElectrical>>(e, ResourceStrings.GetMessage(92584));
            // Fixed typicals are ordered by structure id, then module sequence number, then their
            // own sequence number.
            IOrderedEnumerable<ISelectionTypicalElectrical> fixedTypicals = e.Where(s => s.Product.ProductStructureBase.IsFixed).OrderBy(s => s.Product?.ProductStructureBase.StructureId).ThenBy(s => s.ModuleElectrical?.SequenceNumber).ThenBy(s => s.SequenceNumber);
            // Unfixed typicals follow the fixed ones and are ordered first by the project position
            // of their product structure.
            IOrderedEnumerable<ISelectionTypicalElectrical> unfixedTypicals = ProjectProductExtensions.OrderByPosition(e.Where(s => !s.Product.ProductStructureBase.IsFixed), t => (IProjectProduct)t.Product.ProductStructureBase).ThenBy(s => s.ModuleElectrical.SequenceNumber).ThenBy(s => s.SequenceNumber);
            return fixedTypicals.Concat(unfixedTypicals);
        }

        public static IEnumerable<T> OrderByProjectPosition<T>(this IEnumerable<T> e, IProject x) where T : IElectricalLocation
        {
            // Indexes are assigned in pre-order, with a parent before its sublocations. Add throws
            // if two locations share a global id, and the lookup in the sort throws for an item
            // that is not in the project's tree.
            List<IElectricalLocation> locations = GetSelfAndSubLocations(x.ElectricalLocations).ToList();
            Dictionary<Guid, int> positionDictionary = new Dictionary<Guid, int>();
            for (int k = 0; k < locations.Count; k++)
            {
                positionDictionary.Add(locations[k].GetGlobalId(), k);
            }
            return e.OrderBy(t => positionDictionary[t.GetGlobalId()]);
        }

        private static IEnumerable<IElectricalLocation> GetSelfAndSubLocations(IEnumerable<IElectricalLocation> locations)
        {
            if (locations == null)
            {
                yield break;
            }
            // ToList takes a snapshot of each level before any element is yielded.
            foreach (IElectricalLocation item in locations.ToList())
            {
                IElectricalLocation location;
                yield return location = item;
                foreach (IElectricalLocation sub in GetSelfAndSubLocations(location.SubLocations))
                {
                    yield return sub;
                }
            }
        }
    }
}
