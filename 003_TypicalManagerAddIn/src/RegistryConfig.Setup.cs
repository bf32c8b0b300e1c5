using System.Reflection;
using Microsoft.Win32;

namespace TypicalManager.AddIn;

public static partial class RegistryConfig
{
    /// <summary>
    /// Registers this add-in under the host's Applications key so that the host loads it at start.
    /// </summary>
    public static void Setup()
    {
        var assembly = Assembly.GetExecutingAssembly();
        using (var key = Registry.CurrentUser.CreateSubKey($@"{productRootKey}\Applications\{assembly.GetName().Name}"))
        {
            key.SetValue("LOADCTRLS", 2, RegistryValueKind.DWord);
            key.SetValue("LOADER", assembly.Location, RegistryValueKind.String);
            key.SetValue("MANAGED", 1, RegistryValueKind.DWord);
        }
    }
}
