using System.Drawing;

namespace Fentavex.TypicalManager.Client.Properties
{
	/// <summary>
	/// The client's texts and images. The resource files are not part of the sources: a text is its name in brackets,
	/// an image an empty bitmap of its size.
	/// </summary>
	internal static class Resources
	{
		internal static string GetString(string name) => $"[{name}]";

		internal static string TmClientApplication_GetString(string name) => GetString(name);

		internal static Bitmap button_48x48_TypMan => new Bitmap(48, 48);

		internal static Bitmap SplashImage => new Bitmap(1, 1);

		internal static Bitmap Info_32 => new Bitmap(32, 32);

		internal static Bitmap warning_32 => new Bitmap(32, 32);

		internal static Bitmap error_32 => new Bitmap(32, 32);

		internal static Bitmap Single_Screen_16 => new Bitmap(16, 16);

		internal static Bitmap Single_Screen_32 => new Bitmap(32, 32);

		internal static Bitmap cross_16 => new Bitmap(16, 16);

		internal static Bitmap cross_32 => new Bitmap(32, 32);
	}
}
