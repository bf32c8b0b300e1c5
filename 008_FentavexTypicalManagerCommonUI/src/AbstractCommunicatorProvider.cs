using System.ComponentModel;

namespace Fentavex.TypicalManager.Common.UI
{
    /// <summary>
    /// Type description provider of forms and user controls whose bases are abstract; at run time
    /// it describes them as reflection does.
    /// </summary>
    public class AbstractCommunicatorProvider : TypeDescriptionProvider
    {
        public AbstractCommunicatorProvider() : base(TypeDescriptor.GetProvider(typeof(object)))
        {
        }
    }
}
