/*
 * Shared stream state, built once by the type initializer: a lock object, two empty MemoryStreams
 * and the Int32 minimum and maximum. defaultByte keeps its default of zero.
 */
using System;
using System.IO;

namespace TypicalManager.AddIn;

internal partial class StreamHelper
{
    private static readonly object syncRoot;
    private static readonly int maxValue;
    private static readonly int minValue;
    private static readonly MemoryStream inputStream;
    private static readonly MemoryStream outputStream;
    private static readonly byte defaultByte;

    static StreamHelper()
    {
        inputStream = null;
        outputStream = null;
        maxValue = Int32.MaxValue;
        minValue = Int32.MinValue;
        inputStream = new MemoryStream(0);
        outputStream = new MemoryStream(0);
        syncRoot = new object();
    }
}
