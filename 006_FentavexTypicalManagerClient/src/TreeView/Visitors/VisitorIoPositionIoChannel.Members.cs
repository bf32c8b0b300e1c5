/*
 * Holds the I/O channel editor, under the IoChannelPropertySetter alias, for the I/O channel
 * visitor.
 */
using IoChannelPropertySetter = Fentavex.TypicalManager.Services.IIoChannelEditor;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    internal partial class VisitorIoPositionIoChannel
    {
        private IoChannelPropertySetter fIoChannelPropertySetter;
    }
}
