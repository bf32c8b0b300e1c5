using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.Utils
{
    internal static class GridExtension
    {
        /// <summary>
        /// The value-set configuration types a configuration attribute can be given, by name.
        /// </summary>
        internal static IEnumerable<string> ConfigTypeGridItems() => Enum.GetNames(typeof(ValueSetConfigType));
    }
}
