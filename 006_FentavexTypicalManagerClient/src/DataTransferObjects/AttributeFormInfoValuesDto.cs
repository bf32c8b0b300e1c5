using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.DataTransferObjects
{
    /// <summary>
    /// Plain data holder for the attribute form. Every property is settable with no checks: strings
    /// start null and flags start false. Nothing ties Enabled, ReadOnly and IsRoot together, so any
    /// combination can be set.
    /// </summary>
    public class AttributeFormInfoValuesDto : IAttributeFormInfoValuesDto
    {
        public AttributeFormInfoValuesDto()
        {
        }

        /// <summary>Gets or sets name.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets cad field name.</summary>
        public string CadFieldName { get; set; }

        /// <summary>Gets or sets a value indicating whether enabled.</summary>
        public bool Enabled { get; set; }

        /// <summary>Gets or sets group name.</summary>
        public string GroupName { get; set; }
        
        /// <summary>Gets or sets a value indicating whether readonly.</summary>
        public bool ReadOnly { get; set; }

        /// <summary>Gets or sets description.</summary>
        public string Description { get; set; }

        /// <summary>Gets or sets expression.</summary>
        public string Expression { get; set; }

        /// <summary>Gets or sets a value indicating whether the attribute is the root attribute.</summary>
        public bool IsRoot { get; set; }
    }
}
