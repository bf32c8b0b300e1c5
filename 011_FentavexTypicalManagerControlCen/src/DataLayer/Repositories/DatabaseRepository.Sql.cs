/*
 * Builds the version query from the shared application-setting command, so both queries read the
 * same table with the same filter.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Repositories
{
    internal partial class DatabaseRepository
    {
        private static string SelectVersionSql(ApplicationSettingKey key) => DatabaseDescriptor.GetApplicationSettingValueCommand(key);
    }
}
