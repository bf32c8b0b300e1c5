/*
 * Converts interface-layer user records into DatabaseUser objects bound to a given database name,
 * singly or as a sequence.
 */
namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Mappers
{
    using System.Collections.Generic;
    using System.Linq;

    using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    internal static class UserMapper
    {
        internal static IEnumerable<DatabaseUser> ToBusinessEntity(this IEnumerable<IUser> enumerable, string databaseName)
        {
            // ToList forces the mapping now, so the result holds one entry per input, in order,
            // with null for each null input.
            return enumerable.Select(x => x.ToBusinessEntity(databaseName)).ToList();
        }

        internal static DatabaseUser ToBusinessEntity(this IUser entity, string databaseName)
        {
            if (entity == null)
            {
                return null;
            }

            return new DatabaseUser(entity, databaseName);
        }
    }
}
