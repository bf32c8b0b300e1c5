namespace Fentavex.TypicalManager.Services
{
    /// <summary />
    public sealed partial class IoTypeProjector : IIoChannelEditor
    {
        /// <summary />
        public IoTypeProjector()
        {
        }
    }
}
