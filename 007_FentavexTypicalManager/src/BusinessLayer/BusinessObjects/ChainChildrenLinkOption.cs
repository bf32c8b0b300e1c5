using Fentavex.TypicalManager.Interface.BusinessLayer;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// The option a caller hands to the linker when the children of the linked items are to be linked with them.
    /// </summary>
    public class ChainChildrenLinkOption : ILinkOption
    {
        public ChainChildrenLinkOption(bool chainChildren)
        {
            ChainChildren = chainChildren;
        }

        public bool ChainChildren { get; set; }

        public bool IoChannelRequiredConfigurationChangeForLink { get; set; }
    }
}
