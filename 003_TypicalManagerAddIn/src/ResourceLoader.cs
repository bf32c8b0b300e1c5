/*
 * Loads an embedded resource once per AppDomain. The static constructor decodes a Base64 constant
 * into UTF-8 text and uses it as a manifest resource name in this assembly. It passes that stream
 * to StreamHelper.Decode and keeps the result in resourceBytes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace TypicalManager.AddIn;

internal partial class ResourceLoader
{
    internal static readonly byte[] resourceBytes;

    static ResourceLoader()
    {
        if (resourceBytes == null)
        {
            string str = "VHlwaWNhbE1hbmFnZXIuQWRkSW4uQXV0b0NBRC4yMDIxJA==";
            byte[] bytes = Convert.FromBase64String(str);
            str = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
            Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(str);
            resourceBytes = StreamHelper.Decode(97L, manifestResourceStream);
        }
    }
}
