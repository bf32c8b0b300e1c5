/*
 * Builds WindowsGroup business objects from interface-layer group records, passing the same
 * database name to each, for one record or a whole sequence.
 */
namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Mappers
{
    using System.Collections.Generic;
    using System.Linq;

    using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    internal static class WindowsGroupMapper
    {
        internal static IEnumerable<WindowsGroup> ToBusinessEntity(
            this IEnumerable<IWindowsGroup> enumerable,
            string databaseName)
        {
            return enumerable.Select(x => x.ToBusinessEntity(databaseName)).ToList();
        }

        internal static WindowsGroup ToBusinessEntity(this IWindowsGroup entity, string databaseName)
        {
            if (entity == null)
            {
                return null;
            }

            // The databaseName goes to the constructor unchanged, so every group mapped in one
            // call shares it.
            return new WindowsGroup(entity, databaseName);
        }
    }
}
