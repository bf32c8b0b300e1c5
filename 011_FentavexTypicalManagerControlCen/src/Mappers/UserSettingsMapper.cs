/*
 * Maps interface-layer user settings to DatabaseUserSetting objects stamped with one database
 * name, either individually or across a sequence.
 */
namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Mappers
{
    using System.Collections.Generic;
    using System.Linq;

    using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    internal static class UserSettingsMapper
    {
        internal static IEnumerable<DatabaseUserSetting> ToBusinessEntity(
            this IEnumerable<IUserSetting> enumerable,
            string databaseName)
        {
            // The list is built eagerly and keeps the input order and count; a null sequence makes
            // Select throw ArgumentNullException rather than return an empty list.
            return enumerable.Select(x => x.ToBusinessEntity(databaseName)).ToList();
        }

        internal static DatabaseUserSetting ToBusinessEntity(this IUserSetting entity, string databaseName)
        {
            if (entity == null)
            {
                return null;
            }

            return new DatabaseUserSetting(entity, databaseName);
        }
    }
}
