/*
 * Adds or removes the add-in's auto-load entry in the registry. The entry is a subkey of
 * productKey\Applications, with productKey taken as a path below HKEY_CURRENT_USER. Both methods
 * reject a null or empty productKey with ArgumentException. Both return a status message,
 * including when permissions are lacking.
 */
using System;
using System.Linq;
using Microsoft.Win32;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils
{
    public static class AutoCadAutoLoadHelper
    {
        private const string regEditAppName = "Typical Manager AutoCAD Add-in";
        private const string regEditSubKeyApplications = "Applications";

        public static string RegisterAddinForAutoLoad(string productKey, string assemblyPath)
        {
            if (productKey.IsNullOrEmpty())
                throw new ArgumentException("productKey");

            try
            {
                // Applications is opened writable. When a key on the path does not exist,
                // OpenSubKey returns null, and the resulting exception is not caught here.
                using (var applicationsSubKey = Registry.CurrentUser.OpenSubKey(productKey).OpenSubKey(regEditSubKeyApplications, true))
                {
                    // An existing entry is left untouched, so calling this again changes no
                    // values.
                    if (applicationsSubKey.GetSubKeyNames().Contains(regEditAppName))
                    {
                        applicationsSubKey.Close();
                        return "A Typical Manager AutoCAD Add-in auto-load register already exists";
                    }

                    // Writes four values. LOADER holds the assembly path passed in, and the
                    // numeric values are written as DWORDs.
                    var typicalManagerKey = applicationsSubKey.CreateSubKey(regEditAppName);
                    typicalManagerKey.SetValue("DESCRIPTION", regEditAppName, RegistryValueKind.String);
                    typicalManagerKey.SetValue("LOADCTRLS", 2, RegistryValueKind.DWord);
                    typicalManagerKey.SetValue("LOADER", assemblyPath, RegistryValueKind.String);
                    typicalManagerKey.SetValue("MANAGED", 1, RegistryValueKind.DWord);
                    applicationsSubKey.Close();
                    return "Register auto-load Typical Manager AutoCAD Add-in succeeded";
                }
            }
            catch (System.Security.SecurityException)
            {
                return ("Can not register auto-load Typical Manager AutoCAD Add-in, not enough permissions");
            }
        }

        public static string UnRegisterAddInForAutoLoad(string productKey)
        {
            if (productKey.IsNullOrEmpty())
                throw new ArgumentException("productKey");

            try
            {
                using (var applicationsSubKey = Registry.CurrentUser.OpenSubKey(productKey).OpenSubKey(regEditSubKeyApplications, true))
                {
                    // The delete runs only when the entry exists, so the success message also
                    // covers a missing entry.
                    if (applicationsSubKey.OpenSubKey(regEditAppName) != null)
                        applicationsSubKey.DeleteSubKey(regEditAppName);

                    applicationsSubKey.Close();
                    return "Unregister auto-load Typical Manager AutoCAD Add-in succeeded";
                }
            }
            catch (System.Security.SecurityException)
            {
                return ("Can not unregister auto-load Typical Manager AutoCAD Add-in, not enough permissions");
            }
        }
    }
}
