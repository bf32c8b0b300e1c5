using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Utils
{
    internal static class TypicalElectricalExtensions
    {
        /// <summary>
        /// The Cogineer typical group of an electrical typical is its group (deleting a typical drops its group from the
        /// image helper's cache under that name).
        /// </summary>
        public static string GetCogineerTypcalGroup(this ITypicalElectrical typicalElectrical) => typicalElectrical.Group;
    }
}
