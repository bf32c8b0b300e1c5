using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// Generates the software output of the given locations with a drawing tool's plug-in setting.
    /// </summary>
    public static class PluginGenerateSoftware
    {
        /// <summary>
        /// Writes the filled templates of the locations below the output root (or into one file) and returns the files written.
        /// </summary>
        public static IList<string> Generate(IProject project, IList<SoftwareLocation> softwareLocations, IPluginModuleSetting plugin, string outputRootDirectory, string fileName, Action<string> progress, bool outputInSingleFile, bool outputInSubFolders, SelectionMode softwareGenerationType)
        {
            var generator = new SoftwareOutputGenerator(project, softwareLocations.Cast<ISoftwareLocation>().ToList(), plugin, outputRootDirectory, fileName, outputInSingleFile, outputInSubFolders, softwareGenerationType) { GuiProgress = progress };
            return generator.Generate();
        }
    }
}
