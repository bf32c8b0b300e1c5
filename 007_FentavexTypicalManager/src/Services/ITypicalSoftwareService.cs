using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The logical and SCADA typicals of the active company standard, and reading their text files in.
    /// </summary>
    public interface ITypicalSoftwareService
    {
        /// <summary>
        /// The logical typicals, where asked only the enabled ones, of every drawing tool.
        /// </summary>
        XPCollection<TypicalSoftware> GetAllLogicalTypicalsNotDeleted(bool onlyEnabled);

        /// <summary>
        /// The logical typicals, where asked only the enabled ones and those of drawing tools the user's modules hold.
        /// </summary>
        XPCollection<TypicalSoftware> GetAllLogicalTypicals(bool onlyEnabled, bool byUserRight);

        /// <summary>
        /// The SCADA typicals, where asked only the enabled ones and those of drawing tools the user's modules hold.
        /// </summary>
        XPCollection<TypicalSoftware> GetAllScadaTypicalsNotDeletedOrIsHmi(bool onlyEnabled, bool byUserRight);

        /// <summary>
        /// The files whose name a typical of the drawing tool holds already.
        /// </summary>
        List<string> GetDuplicateFileNames(IPluginModuleSetting plugin, List<string> fileNames);

        /// <summary>
        /// Reads each text file into the drawing tool's typical of that file name (a new one where none is), with a variable for each CAD field.
        /// </summary>
        List<TypicalSoftware> Import(IPluginModuleSetting plugin, List<string> fileNames, string group, string subGroup, bool enabled);
    }
}
