/*
 * Reads the host's per-user registry product root key once, when the type is first initialized.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace TypicalManager.AddIn;

public static partial class RegistryConfig
{
    private static readonly string productRootKey = HostApplicationServices.Current.UserRegistryProductRootKey;
}
