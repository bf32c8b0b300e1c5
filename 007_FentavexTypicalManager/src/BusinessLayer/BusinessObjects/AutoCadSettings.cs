/*
 * Holds the AutoCAD project paths, descriptions and location codes as plain settable properties,
 * with CreateDefault supplying a starting set.
 */
using System;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public class AutoCadSettings
    {
        public AutoCadSettings(){}
        public string ProjectDirectory { get; set; }
        public string ProjectFile { get; set; }
        public string TemplateFile { get; set; }
        public string ExcelTemplateFile { get; set; }
        public bool IsAutoCadElectrical { get; set; }
        public string Description1 { get; set; }
        public string Description2  { get; set; }
        public string Description3  { get; set; }
        public string ProjectCode { get; set; }
        public string InstallationCode { get; set; }
        public string LocationCode { get; set; }
        public string Section  { get; set; }
        public string SubSection { get; set; }
        internal static AutoCadSettings CreateDefault()
        {
            // The Excel template path is built from the process's current directory at the moment
            // of the call. Properties not set here stay null, and IsAutoCadElectrical stays false.
            var defaultsettings = new AutoCadSettings() { ExcelTemplateFile = Environment.CurrentDirectory + @"\TypicalDataFile.xlsx", InstallationCode = "AFTER", LocationCode = @"SESSION", Section = @"1", SubSection = @"1" };
            return defaultsettings;
        }
    }
}
