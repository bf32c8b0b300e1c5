/*
 * Declares the service contracts for loading typical documents and electrical typicals into a path
 * and category, for building configuration text from selected electricals, and for turning entity
 * lists into separator-joined text. Each public loader has an internal counterpart with the same
 * parameters, and all of them take a flag that says whether entries that already exist are
 * overwritten. Two of the contracts declare the same entity-list text signature under different
 * names.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;


namespace Fentavex.TypicalManager.Services
{
    public interface ITypicalDocumentLoader
    {
        /// <summary>
        /// Takes TypicalFile descriptors, which IDocumentRepository.ReadFiles produces from file
        /// names, whereas the electrical loader takes the file name strings directly.
        /// </summary>
        List<Fentavex.TypicalManager.BusinessLayer.BusinessObjects.TypicalDocument> LoadTypicalDocuments(List<TypicalFile> typicalFiles,
            string path, string category, bool overwriteExisting);
    }
    public interface ITypicalElectricalLoader
    {
        /// <summary>
        /// Needs an IPluginModuleSetting in addition to the file names, path, category and
        /// overwrite flag.
        /// </summary>
        List<Fentavex.TypicalManager.BusinessLayer.BusinessObjects.TypicalElectrical> LoadElectricalTypicals(IPluginModuleSetting moduleSetting,
            List<string> files, string path, string category, bool overwriteExisting);
    }
    /// <summary>
    /// Internal twin of ITypicalElectricalLoader with an identical parameter list.
    /// </summary>
    internal interface IElectricalTypicalProvider
    {
        List<Fentavex.TypicalManager.BusinessLayer.BusinessObjects.TypicalElectrical> GetElectricalTypicals(IPluginModuleSetting moduleSetting,
            List<string> files, string path, string category, bool overwriteExisting);
    }
    /// <summary>
    /// Internal twin of ITypicalDocumentLoader with an identical parameter list.
    /// </summary>
    internal interface ITypicalDocumentFileLoader
    {
        List<Fentavex.TypicalManager.BusinessLayer.BusinessObjects.TypicalDocument> LoadTypicalDocumentFiles(List<TypicalFile> typicalFiles, string path,
            string category, bool overwriteExisting);
    }
    public interface IConfigurationProvider
    {
        /// <summary>
        /// Returns the configuration as one string built from the name and the selected
        /// electricals.
        /// </summary>
        string BuildConfigurationText(string configurationName, IList<Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.ISelectionTypicalElectrical> selectionElectricals, bool includeAll);
        List<Fentavex.TypicalManager.BusinessLayer.DataTransferObjects.FentavexCogineer.Configuration> GetCogineerConfigurations();
    }
    public interface IEntityFormatter
    {
        string FormatEntityText(IList<IEntityBase> entities, bool includeChildren, string separator);
    }
    public interface ITypicalVariableCollector
    {
        /// <summary>
        /// Has the same parameters and return type as IEntityFormatter.FormatEntityText and
        /// IEntityExporter.FormatEntities, so one implementation can serve all three.
        /// </summary>
        string FormatEntityList(IList<IEntityBase> entities, bool includeChildren, string separator);
        List<ITypicalVariable> GetTypicalVariables(List<Fentavex.TypicalManager.BusinessLayer.BusinessObjects.ElectricalLocation> electricalLocations);
    }
}
