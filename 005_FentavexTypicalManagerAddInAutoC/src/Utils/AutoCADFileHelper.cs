/*
 * Holds the AutoCAD file extensions with their leading dot, plus two path helpers. IsValidFile
 * accepts only an existing file whose extension matches, ignoring case. ConvertToAutoCADPath swaps
 * backslashes for slashes: C:\p\a.dwg becomes C:/p/a.dwg, and null or empty becomes an empty
 * string.
 */
using System;
using System.IO;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils
{
    public class AutoCadFileHelper
    {
        public const string WdpExtension = ".wdp";
        public const string DwtExtension = ".dwt";
        public const string DwgExtension = ".dwg";

        public static bool IsValidFile(string filePath, string extension)
        {
            return !string.IsNullOrEmpty(filePath)
                && File.Exists(filePath) &&
                string.Equals(Path.GetExtension(filePath), extension, StringComparison.InvariantCultureIgnoreCase);
        }

        public static string ConvertToAutoCADPath(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return string.Empty;

            return fileName.Replace(@"\", @"/");
        }
    }
}
