using System.Collections.Generic;
using System.IO;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The import of the library's electrical and document typicals from their files: one typical a file, named by the
    /// file, in the active company standard, under the group and subgroup chosen in the import form; a typical of the same
    /// name (and drawing tool) is updated in place.
    /// </summary>
    internal sealed class TypicalFileLoader : TypicalServiceBase, ITypicalElectricalLoader, ITypicalDocumentLoader
    {
        public List<TypicalElectrical> LoadElectricalTypicals(IPluginModuleSetting moduleSetting, List<string> files, string group, string subGroup, bool enabled)
            => files.Select(file =>
            {
                var typical = Load<TypicalElectrical>(Path.GetFileNameWithoutExtension(file), file, group, subGroup, enabled, t => t.PluginModuleSetting?.Oid == ((PluginModuleSetting)moduleSetting).Oid);
                typical.PluginModuleSetting = (PluginModuleSetting)moduleSetting;
                return typical;
            }).ToList();

        public List<TypicalDocument> LoadTypicalDocuments(List<TypicalFile> typicalFiles, string group, string subGroup, bool enabled)
            => typicalFiles.Select(file => Load<TypicalDocument>(file.Name, file.FileName, group, subGroup, enabled, t => true)).ToList();

        private T Load<T>(string name, string file, string group, string subGroup, bool enabled, System.Func<T, bool> sameKind) where T : TypicalBase
        {
            var standard = serviceContainer.DataContext.CompanyStandard;
            var typical = new XPCollection<T>(PersistentCriteriaEvaluationBehavior.InTransaction, SessionUnitOfWork, null)
                .FirstOrDefault(t => t.CompanyStandard == standard && t.Name == name && sameKind(t))
                ?? (T)System.Activator.CreateInstance(typeof(T), SessionUnitOfWork);
            typical.CompanyStandard = standard;
            typical.Name = name;
            typical.FileName = file;
            typical.Group = group;
            typical.SubGroup = subGroup;
            typical.Enabled = enabled;
            if (File.Exists(file))
                typical.FileDate = File.GetLastWriteTime(file);
            return typical;
        }
    }
}
