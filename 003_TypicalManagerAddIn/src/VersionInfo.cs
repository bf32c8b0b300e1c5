/*
 * Version string built at compile time by concatenation: "5.1" + "." + "24" + "07" + "." + "0"
 * yields "5.1.2407.0".
 */
namespace TypicalManager.AddIn;

internal static class VersionInfo
{
    private const string MajorMinor = "5.1";
    private const string Year = "24";
    private const string Month = "07";
    private const string Revision = "0";
    internal const string FullVersion = MajorMinor + "." + Year + Month + "." + Revision;
}
