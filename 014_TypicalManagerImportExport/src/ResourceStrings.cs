namespace TypicalManager.ImportExport
{
    using System;
    using System.Reflection;
    using System.Text;

    /// <summary>
    /// Holds the embedded resource data used to look up the module's strings.
    /// </summary>
    internal class ResourceStrings
    {
        #region Static Fields

        /// <summary>
        /// Filled once by the static constructor and shared by every caller of this class.
        /// </summary>
        internal static readonly byte[] Data;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes static members of the <see cref="ResourceStrings"/> class.
        /// </summary>
        static ResourceStrings()
        {
            // A static readonly field is still null when the static constructor runs, so this
            // branch always executes.
            if (Data == null)
            {
                var assembly = Assembly.GetExecutingAssembly();

                var resourceName = Encoding.UTF8.GetString(
                    Convert.FromBase64String(
                            "VHlwaWNhbE1hbmFnZXIuSW1wb3J0RXhwb3J0JA==")
                );

                // Returns null when no embedded resource has this name; that null is passed on to
                // Decode as is.
                var stream = assembly.GetManifestResourceStream(
                                                                resourceName
                                                               );

                // The literal 97 is passed through unchanged to the decoder.
                Data = ResourceDecoder.Decode(97L, stream);
            }
        }

        #endregion

        /// <summary>
        /// The hidden string of the number is not decoded: a placeholder made of the number, e.g.
        /// "[383]".
        /// </summary>
        internal static string Get(int number) => "[" + number + "]";
    }
}
