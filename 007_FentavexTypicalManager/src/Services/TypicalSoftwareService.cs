/*
 * Lists and imports the active company standard's software typicals, both logical and SCADA. Get
 * filters the company's typicals by concrete type, by the enabled flag and, if asked, by the
 * current user's module permission, then copies the result into a collection on the company's
 * session. Import reads each file and reuses the typical that has the same plugin and bare file
 * name, or creates one whose kind the plugin's permission picks. It then adds a variable for every
 * CAD field name in the text that the typical lacks. GetDuplicateFileNames uses the same lookup,
 * so a name it reports is one that Import would update instead of create.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// A software typical counts when it belongs to the active company standard; a typical's text file is known by its file name.
    /// </summary>
    internal class TypicalSoftwareService : TypicalServiceBase, ITypicalSoftwareService
    {
        /// <summary>
        /// Read again on every access, so each call works on whichever company is active at that
        /// moment.
        /// </summary>
        private CompanyStandard Company => (CompanyStandard)serviceContainer.CompanyStandardRepository.ActiveCompany;

        /// <summary>
        /// Passes byUserRight as false, so no permission filter applies here.
        /// </summary>
        public XPCollection<TypicalSoftware> GetAllLogicalTypicalsNotDeleted(bool onlyEnabled) => Get<TypicalLogical>(onlyEnabled, false);

        public XPCollection<TypicalSoftware> GetAllLogicalTypicals(bool onlyEnabled, bool byUserRight) => Get<TypicalLogical>(onlyEnabled, byUserRight);

        public XPCollection<TypicalSoftware> GetAllScadaTypicalsNotDeletedOrIsHmi(bool onlyEnabled, bool byUserRight) => Get<TypicalScada>(onlyEnabled, byUserRight);

        public List<string> GetDuplicateFileNames(IPluginModuleSetting plugin, List<string> fileNames)
            => fileNames.Where(file => Find(plugin, file) != null).ToList();

        public List<TypicalSoftware> Import(IPluginModuleSetting plugin, List<string> fileNames, string group, string subGroup, bool enabled)
        {
            var imported = new List<TypicalSoftware>();
            foreach (var file in fileNames)
            {
                // The lookup compares bare file names, so importing C:\a\Pump.txt and then
                // D:\b\Pump.txt for the same plugin updates one typical.
                var typical = Find(plugin, file) ?? New(plugin);
                // An existing typical keeps its name; only a new one takes the file name without
                // extension, e.g. "Pump.txt" gives "Pump".
                typical.Name = typical.Name ?? Path.GetFileNameWithoutExtension(file);
                typical.FileName = Path.GetFileName(file);
                typical.Group = group;
                typical.SubGroup = subGroup;
                typical.Enabled = enabled;
                typical.TypicalTextFile = File.ReadAllText(file);
                // Only names not yet among the variables are added, and variables missing from the
                // new text are kept. ToList finishes the Except, which reads TypicalVariables
                // lazily, before anything is added to that collection.
                foreach (var name in CadFields(typical.TypicalTextFile, plugin).Except(typical.TypicalVariables.Select(v => v.Name)).ToList())
                    typical.TypicalVariables.Add(new TypicalVariable(typical.Session) { Name = name });
                imported.Add(typical);
            }
            return imported;
        }

        private TypicalSoftware Find(IPluginModuleSetting plugin, string file)
            => Company.TypicalBases.OfType<TypicalSoftware>().FirstOrDefault(t => Equals(t.PluginModuleSetting, plugin) && t.FileName == Path.GetFileName(file));

        private TypicalSoftware New(IPluginModuleSetting plugin)
        {
            // Only the SCADA permission gives a TypicalScada; every other permission gives a
            // TypicalLogical.
            TypicalSoftware typical = plugin.ModulePermission == ModulePermission.SCADA ? new TypicalScada(Company.Session) : (TypicalSoftware)new TypicalLogical(Company.Session);
            typical.PluginModuleSetting = (PluginModuleSetting)plugin;
            typical.CompanyStandard = Company;
            return typical;
        }

        /// <summary>
        /// The names between the drawing tool's CAD field tags, in the order they first stand in the text.
        /// </summary>
        private static IEnumerable<string> CadFields(string text, IPluginModuleSetting plugin)
        {
            if (string.IsNullOrEmpty(plugin.CadFieldBeginTag) || string.IsNullOrEmpty(plugin.CadFieldEndTag))
                return Enumerable.Empty<string>();
            var names = new List<string>();
            // The search resumes one character after each begin tag, so every occurrence is tried.
            // With tags "[" and "]", the text "a[X]b[Y][X]" yields X, Y, X, which Distinct reduces
            // to X, Y.
            for (var start = text.IndexOf(plugin.CadFieldBeginTag, System.StringComparison.Ordinal); start >= 0; start = text.IndexOf(plugin.CadFieldBeginTag, start + 1, System.StringComparison.Ordinal))
            {
                var name = SoftwareOutputGenerator.Between(text.Substring(start), plugin.CadFieldBeginTag, plugin.CadFieldEndTag);
                // A null result from Between is skipped.
                if (name != null) names.Add(name);
            }
            return names.Distinct();
        }

        private XPCollection<TypicalSoftware> Get<T>(bool onlyEnabled, bool byUserRight) where T : TypicalSoftware
        {
            var user = serviceContainer.CurrentUserContext;
            // A typical without a plugin setting passes the rights filter for every user.
            var typicals = Company.TypicalBases.OfType<T>()
                .Where(typical => (!onlyEnabled || typical.Enabled)
                    && (!byUserRight || typical.PluginModuleSetting == null || user.HasModulePermission(typical.PluginModuleSetting.ModulePermission)));
            // ToList runs the filter now, with the user and flags of this call.
            return new XPCollection<TypicalSoftware>(Company.Session, typicals.ToList());
        }
    }
}
