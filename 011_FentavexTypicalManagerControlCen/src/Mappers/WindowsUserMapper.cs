/*
 * Converts interface-layer Windows user records into WindowsUser business objects tied to a
 * database name, for a single record or a sequence.
 */
namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Mappers
{
    using System.Collections.Generic;
    using System.Linq;

    using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    internal static class WindowsUserMapper
    {
        internal static IEnumerable<WindowsUser> ToBusinessEntity(this IEnumerable<IWindowsUser> enumerable, string databaseName)
        {
            // Materialized immediately through ToList, so later changes to the source sequence do
            // not alter the returned list.
            return enumerable.Select(x => x.ToBusinessEntity(databaseName)).ToList();
        }

        internal static WindowsUser ToBusinessEntity(this IWindowsUser entity, string databaseName)
        {
            if (entity == null)
            {
                return null;
            }

            return new WindowsUser(entity, databaseName);
        }
    }
}
