/*
 * Exposes the add-in's images as static properties, each building a new blank Bitmap on every read
 * at 16, 20 or 32 pixels square. Nothing is cached. Each read allocates a separate GDI+ bitmap
 * that the caller owns and disposes, and two reads never return the same object.
 */
using System.Drawing;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Properties
{
    /// <summary>
    /// The add-in's images; no image files come with the sources, so each is a blank bitmap of the size its name gives.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The ten tree level images and the template image are interchangeable blank images of
        /// identical size.
        /// </summary>
        internal static Bitmap Tree_Level1_16 => new Bitmap(16, 16);
        internal static Bitmap Tree_Level2_16 => new Bitmap(16, 16);
        internal static Bitmap Tree_Level3_16 => new Bitmap(16, 16);
        internal static Bitmap Tree_Level4_16 => new Bitmap(16, 16);
        internal static Bitmap Tree_Level5_16 => new Bitmap(16, 16);
        internal static Bitmap Tree_Level6_16 => new Bitmap(16, 16);
        internal static Bitmap Tree_Level7_16 => new Bitmap(16, 16);
        internal static Bitmap Tree_Level8_16 => new Bitmap(16, 16);
        internal static Bitmap Tree_Level9_16 => new Bitmap(16, 16);
        internal static Bitmap Tree_Level10_16 => new Bitmap(16, 16);
        internal static Bitmap Template_16 => new Bitmap(16, 16);
        internal static Bitmap refresh_20 => new Bitmap(20, 20);
        internal static Bitmap help_20 => new Bitmap(20, 20);
        internal static Bitmap Connect_20 => new Bitmap(20, 20);
        internal static Bitmap Settings_20 => new Bitmap(20, 20);
        internal static Bitmap error_32 => new Bitmap(32, 32);
        internal static Bitmap warning_32 => new Bitmap(32, 32);
        internal static Bitmap Info_32 => new Bitmap(32, 32);
    }
}
