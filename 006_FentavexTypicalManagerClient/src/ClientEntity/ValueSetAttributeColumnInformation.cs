/*
 * Immutable record of a value-set attribute together with its config type and manufacturer group
 * and name, all set once by the constructor.
 */
namespace Fentavex.TypicalManager.Client.ClientEntity
{
    using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

    public class ValueSetAttributeColumnInformation
    {
        /// <summary>
        /// Values are stored exactly as given, with no null checks, so null names or a null
        /// attribute pass through to readers.
        /// </summary>
        public ValueSetAttributeColumnInformation(IAttributeBase attribute, ValueSetConfigType valueSetConfigType, string manufacturerGroupName, string manufacturerName)
        {
            this.ValueSetAttribute = attribute;
            this.ValueSetType = valueSetConfigType;
            this.ManufacturerGroupName = manufacturerGroupName;
            this.ManufacturerName = manufacturerName;
        }

        public IAttributeBase ValueSetAttribute { get; }

        public ValueSetConfigType ValueSetType { get; }

        public string ManufacturerGroupName { get; }

        public string ManufacturerName { get; }
    }
}
