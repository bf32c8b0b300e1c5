/*
 * Holds a typical variable attribute status controller's state. Three readonly services are fixed
 * at construction. The attribute collection and the status view can be reassigned afterwards.
 */
namespace Fentavex.TypicalManager.Client.Controllers;

using System.Collections.Generic;
using Interface.BusinessLayer.Attribute;
using Interfaces;

internal partial class TypicalVariableAttributeStatusController
{
    private readonly ITypicalVariableAttributesStatusDisplayFieldBuilder fDisplayFieldBuilder;

    private readonly IAttributeService fAttributeService;

    private readonly ITypicalVariableService fTypicalVariableService;

    private IEnumerable<IAttributeBase> fAllAttributeCollection;

    private ITypicalVariableAttributeStatusUC fTypicalVariableAttributeStatusUC;
}
