/*
 * Keeps two readonly fields for AttributeGroupsController's other parts; readonly means nothing
 * can reassign them once construction ends.
 */
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Controllers.AttributeDefinition
{
    /// <summary>
    /// The services that the constructor stores.
    /// </summary>
    public sealed partial class AttributeGroupsController
    {
        private readonly IAttributeService fAttributeService;

        private readonly IAttributeGroupsDisplayFieldsBuilder fAttributeGroupsDisplayFieldsBuilder;
    }
}
