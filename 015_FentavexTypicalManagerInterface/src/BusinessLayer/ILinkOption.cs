namespace Fentavex.TypicalManager.Interface.BusinessLayer
{
    /// <summary>
    /// Options of a link request; the linker sets IoChannelRequiredConfigurationChangeForLink when
    /// the channel configuration must change for the link.
    /// </summary>
    public interface ILinkOption
    {
        bool IoChannelRequiredConfigurationChangeForLink { get; set; }
    }
}
