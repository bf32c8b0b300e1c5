/*
 * Walks a software location's chain of TopLocation parents to read the name or description at a
 * given level or depth, or to build a full path name. It also orders selection items for display.
 * Level lookups climb until the level matches or falls below the one asked for; depth lookups
 * climb a fixed number of steps. Items whose product structure is fixed come before project items,
 * and each group is then ordered by module and item sequence numbers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public static class SoftwareLocationExtensions
    {
        public const string LOCATION_PATH_SEPARATOR = @"\";

        /// <summary>
        /// Climbs toward the top until the requested level is found; once the current level is
        /// below the requested one, no ancestor can match, so the result is empty. A null start
        /// also gives empty.
        /// </summary>
        internal static String GetNameAtLevel(this ISoftwareLocation softwareLocation, LocationLevel locationLevel)
        {
            while (true)
            {
                if (softwareLocation == null || softwareLocation.Level < locationLevel)
                {
                    return String.Empty;
                }

                if (softwareLocation.Level == locationLevel)
                {
                    return softwareLocation.Name;
                }

                softwareLocation = softwareLocation.TopLocation;
            }
        }

        internal static String GetDescriptionAtLevel(this ISoftwareLocation softwareLocation, LocationLevel locationLevel)
        {
            while (true)
            {
                if (softwareLocation == null || softwareLocation.Level < locationLevel)
                {
                    return String.Empty;
                }

                if (softwareLocation.Level == locationLevel)
                {
                    return softwareLocation.Description;
                }

                softwareLocation = softwareLocation.TopLocation;
            }
        }

        /// <summary>
        /// Depth counts steps upward from e: depth 0 returns e's own name, depth 2 returns its
        /// grandparent's name. A null link before that depth, or a negative depth that skips the
        /// loop, returns empty.
        /// </summary>
        internal static string GetNameAtDepth(this ISoftwareLocation e, Int32 x)
        {
            var y = e;

            for (var layerCount = 0; layerCount <= x; layerCount++)
            {
                if (y == null)
                {
                    return String.Empty;
                }

                if (layerCount == x)
                {
                    return y.Name;
                }

                y = y.TopLocation;
            }

            return String.Empty;
        }

        /// <summary>
        /// Same walk as GetNameAtDepth, but it reuses the parameter e as the cursor instead of a
        /// separate variable.
        /// </summary>
        internal static string GetDescriptionAtDepth(this ISoftwareLocation e, Int32 x)
        {
            for (var layerCount = 0; layerCount <= x; layerCount++)
            {
                if (e == null)
                {
                    return String.Empty;
                }

                if (layerCount == x)
                {
                    return e.Description;
                }

                e = e.TopLocation;
            }

            return String.Empty;
        }

        /// <summary>
        /// The separator comes from resource message 1002, not from LOCATION_PATH_SEPARATOR.
        /// </summary>
        public static string GetFullName(this ISoftwareLocation softwareLocation)
        {
            return softwareLocation.GetFullNameWithSeparator(ResourceStrings.GetMessage(1002));
        }

        /// <summary>
        /// e must not be null, because its Name is read before any check. Ancestor names are
        /// prepended, so a chain Root &gt; Hall &gt; Room gives "Root" + s + "Hall" + s + "Room",
        /// with the leaf last.
        /// </summary>
        internal static String GetFullNameWithSeparator(this ISoftwareLocation e, String s)
        {
            var y = e;
            var z = e.Name;

            do
            {
                y = y.TopLocation;

                if (y != null)
                {
                    z = y.Name + s + z;
                }
            } while (y != null);

            return z;
        }

        public static IEnumerable<T> OrderForSelection<T>(this IEnumerable<T> e)
            where T : ISelectionTypicalSoftware
        {
            ArgumentGuard.CastAs<IEnumerable<T>>(e, ResourceStrings.GetMessage(92584));

            // Materialising once lets both filtered queries below read the same list instead of
            // enumerating the source twice.
            var x = e.ToList();

            var fixedItems = x.Where(f => f.ModuleSoftware.Product.ProductStructureBase.IsFixed == true).OrderBy(f => f.ModuleSoftware.Product.ProductStructureBase.StructureId).ThenBy(f => f.ModuleSoftware.SequenceNumber).ThenBy(f => f.SequenceNumber);
            // Project items are sorted by their project product's position, with the structure
            // base cast to IProjectProduct, before the sequence tie-breaks.
            var projectItems = ProjectProductExtensions.OrderByPosition(x.Where(f => f.ModuleSoftware.Product.ProductStructureBase.IsFixed == false), f => (IProjectProduct) f.ModuleSoftware.Product.ProductStructureBase).ThenBy(f => f.ModuleSoftware.SequenceNumber).ThenBy(f => f.SequenceNumber);

            // Fixed items always precede project items; Concat keeps each group's own order.
            return fixedItems.Concat<T>(projectItems);
        }
    }
}
