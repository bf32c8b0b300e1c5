/*
 * Holds shared string keys for grid columns and fields, and builds the keys for unbound fields by
 * adding a fixed prefix.
 */
namespace Fentavex.TypicalManager.Client.Utils
{
    internal static class GridConstants
    {
        public const string HARDWARE_STRUCTURE = "Hardware structure";
        public const string EntityColumn = "EntityColumn";
        public const string ConfigurationAttributeValuePrefix = "Configuration::";
        public const string ConfigurationStatus = "Configuration status";
        public const string PreFixUnboundKey = "Unbound_";
        public const string UNBOUND_IN_USE = "UnboundInUse";
        public const string UNBOUND_CONFIG_STATUS = "UnboundConfigStatus";
        public const string UNBOUND_DERIVED = "UnboundDerived";
        public const string UnboundAllowed = "Unbound_Allowed";
        public const string DynamicFormTagRaiser = "000";

        /// <summary>
        /// The prefix is added to the text of any object. For example, "Price" gives
        /// "Unbound_Price". UnboundAllowed is the same text as UnboundField("Allowed").
        /// </summary>
        public static string UnboundField(object fieldName)
        {
            return $"{PreFixUnboundKey}{fieldName}";
        }
    }
}
