/*
 * Turns interface-layer user profiles into DatabaseUserProfile objects that carry the supplied
 * database name, with the sequence overload running each element through the single-element
 * overload.
 */
namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Mappers
{
    using System.Collections.Generic;
    using System.Linq;

    using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    internal static class UserProfileMapper
    {
        internal static IEnumerable<DatabaseUserProfile> ToBusinessEntity(
            this IEnumerable<IUserProfile> enumerable,
            string databaseName)
        {
            return enumerable.Select(x => x.ToBusinessEntity(databaseName)).ToList();
        }

        internal static DatabaseUserProfile ToBusinessEntity(this IUserProfile entity, string databaseName)
        {
            if (entity == null)
            {
                // A null profile maps to null instead of throwing, so a sequence containing nulls
                // yields nulls at the same positions.
                return null;
            }

            return new DatabaseUserProfile(entity, databaseName);
        }
    }
}
