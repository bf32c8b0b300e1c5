/*
 * Gives AttributeMonitorPresenter a monitor reader that is assigned only during construction.
 */
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Helpers
{
    public partial class AttributeMonitorPresenter
    {
        private readonly IAttributeMonitorReader fMonitorReader;
    }
}
