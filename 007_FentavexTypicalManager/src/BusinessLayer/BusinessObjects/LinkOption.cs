using Fentavex.TypicalManager.Interface.BusinessLayer;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// The option a caller hands to the linker with a link request.
    /// </summary>
    public class LinkOption : ILinkOption
    {
        public LinkOption(bool isIoChannelRequiredConfigurationChangeForLinkAllowed)
        {
            IoChannelRequiredConfigurationChangeForLink = isIoChannelRequiredConfigurationChangeForLinkAllowed;
        }

        public bool IoChannelRequiredConfigurationChangeForLink { get; set; }
    }
}
