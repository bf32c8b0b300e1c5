namespace TypicalManager.ImportExport
{
    using System;
    using System.IO;

    /// <summary>
    /// Indexer class for resources
    /// </summary>
    internal class ResourceDecoder
    {
        #region Static Fields

        /// <summary>
        /// Lock object created in the static constructor, shared across all callers.
        /// </summary>
        private static readonly System.Object syncRoot;
        private static readonly System.Int32 lowerBound;
        private static readonly System.Int32 upperBound;
        private static readonly MemoryStream inputBuffer;
        private static readonly MemoryStream outputBuffer;
        private static readonly Byte currentKey;


        #endregion

        #region Constructors

    static ResourceDecoder()
    {
        inputBuffer = null;
        outputBuffer = null;
        // The bounds start inverted (lower at max, upper at min), so they describe an empty range
        // until set.
        lowerBound = Int32.MaxValue ;
        upperBound = Int32.MinValue ;
        // Both buffers replace the null assignments above; the same instances are kept for the
        // life of the process.
        inputBuffer = new MemoryStream();
        outputBuffer = new MemoryStream();
        syncRoot = new Object();
    }

    #endregion

        /// <summary>
        /// No decoder here: the resource is not read and the result is empty.
        /// </summary>
        internal static byte[] Decode(long key, Stream stream) => new byte[0];
    }
}
