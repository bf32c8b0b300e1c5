/*
 * Implements IAttributeCountFormatter, handing the node resolver straight to its
 * ServiceContextBase base class.
 */
namespace Fentavex.TypicalManager.Services
{
    internal sealed class AttributeCountProvider : ServiceContextBase, SimpleCountHelper, IAttributeCountFormatter
    {
        public AttributeCountProvider(INodeResolver nodeResolver) : base(nodeResolver)
        {
        }
    }
}
