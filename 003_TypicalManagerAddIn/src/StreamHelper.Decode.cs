using System.IO;

namespace TypicalManager.AddIn;

internal partial class StreamHelper
{
    /// <summary>
    /// Decodes nothing, so the hidden resources stay hidden.
    /// </summary>
    internal static byte[] Decode(long key, Stream stream) => new byte[0];
}
