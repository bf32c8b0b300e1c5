/*
 * Holds the inputs an attribute definition form works from: the definition type, the attribute
 * mutation, and the main types and take-over types marked as disabled. The parameterless
 * constructor leaves every property at its default, so callers must assign them after
 * construction.
 */
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Utils.Enums;

using System.Collections.Generic;

namespace Fentavex.TypicalManager.Client.DataTransferObjects
{
    public class AttributeDefinitionFormDto
    {
        public AttributeDefinitionFormDto()
        {
        }

        /// <summary>Gets or sets AttributeDefinitionTypeDto.</summary>
        internal AttributeDefinitionTypeDto AttributeDefinitionTypeDto { get; set; }

        /// <summary>Gets or sets AttributeMutation.</summary>
        internal AttributeMutation AttributeMutation { get; set; }

        /// <summary>Gets or sets DisabledTypes.</summary>
        internal IEnumerable<AttributeMainType> DisabledTypes { get; set; }

        /// <summary>Gets or sets DisabledTakeOverTypes.</summary>
        internal IEnumerable<AttributeDefinitionTakeOverType> DisabledTakeOverTypes { get; set; }
    }
}
