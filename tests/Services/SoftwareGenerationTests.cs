/*
 * Covers software typical import and generation. The first fact generates a logical location's
 * software through a plug-in, where a template typical's insertion points gather matching sections
 * from ordinary typicals. It then checks expression variables and the plug-in's tag check, and
 * deletes its plug-in at the end. The second fact imports a text file as a SCADA typical and
 * re-imports it after changing it.
 */
using System.IO;
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Services;
using TypicalManager.UnitTesting.Reports;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// Reading software typicals in and generating a logical location's software with a plug-in setting, as the
    /// typical library's import form and the location screens' generate form ask it.
    /// </summary>
    public class SoftwareGenerationTests
    {
        private readonly DevExpress.Xpo.UnitOfWork fUow = ServiceStore.Open().UnitOfWork;

        private PluginModuleSetting NewPlugin() => (PluginModuleSetting)ServiceLocator.Resolve<IPluginModuleSettingService>().CreateNew(ModulePermission.Logical_plc_dcs);

        /// <summary>
        /// Creates a typical in fUow whose file name is name plus .st, with one variable holding
        /// the given default; isTemplate marks the typical that receives sections.
        /// </summary>
        private TypicalLogical Typical(PluginModuleSetting plugin, string name, string text, string variable, string value, bool isTemplate = false)
        {
            var typical = new TypicalLogical(fUow) { Name = name, FileName = name + ".st", IsTemplate = isTemplate, TypicalTextFile = text, PluginModuleSetting = plugin };
            typical.TypicalVariables.Add(new TypicalVariable(fUow) { Name = variable, Default = value });
            return typical;
        }

        [Fact]
        public void TemplateInsertionPointsTakeTheTypicalsSectionsWithTheirVariablesFilledIn()
        {
            var plugin = NewPlugin();
            plugin.Name = "Plc";
            // Tags: <% %> mark CAD fields, {{ }} insertion points and [[ ]] section starts. Main's
            // text has points VARS and CODE, and each motor typical has sections VARS and CODE, so
            // M1 and M2 fill each point in selection order, as the expected text shows.
            plugin.CadFieldBeginTag = "<%"; plugin.CadFieldEndTag = "%>";
            plugin.InsertPointBeginTag = "{{"; plugin.InsertPointEndTag = "}}";
            plugin.SectionStartBeginTag = "[["; plugin.SectionStartEndTag = "]]";
            var location = new LogicalLocation(fUow) { Name = "Unit1" };
            location.SetPluginModuleSetting(plugin);
            var template = new TemplateLogical(fUow) { Name = "Main", SoftwareLocation = location };
            template.SelectionTypicalSoftwares.Add(new SelectionTypicalLogical(fUow) { IsTemplateTypical = true,
                Typical = Typical(plugin, "main", "PROGRAM <%PRG%>\n{{VARS}}\nBEGIN\n{{CODE}}\nEND", "PRG", "P1", true) });
            foreach (var tag in new[] { "M1", "M2" })
                template.SelectionTypicalSoftwares.Add(new SelectionTypicalLogical(fUow) { Typical = Typical(plugin, "motor", "[[VARS]]\n<%TAG%> : BOOL;\n[[CODE]]\n<%TAG%> := TRUE;", "TAG", tag) });
            var root = Path.Combine(Path.GetTempPath(), "gen" + System.Guid.NewGuid());

            // One file comes back, placed under a folder named after the location and named by the
            // template typical's file name: root/Unit1/main.st.
            var files = PluginGenerateSoftware.Generate(null, new[] { location }.ToList<SoftwareLocation>(), plugin, root, string.Empty, null, false, true, SelectionMode.Primary);

            Assert.Equal(Path.Combine(root, "Unit1", "main.st"), files.Single());
            Assert.Equal("PROGRAM P1\nM1 : BOOL;\nM2 : BOOL;\nBEGIN\nM1 := TRUE;\nM2 := TRUE;\nEND", File.ReadAllText(files[0]).Replace("\r", ""));
            fUow.CommitChanges();
            Assert.Equal(new[] { "PRG" }, ServiceLocator.Resolve<IPluginModuleSettingService>().GetVariablesFromExpression(ModulePermission.Logical_plc_dcs));
            // The import check is empty while the tags differ and non-empty once the section end
            // tag equals its begin tag, so an empty result means no objection.
            Assert.Empty(plugin.GetPluginImportFunctionResult());
            plugin.SectionStartEndTag = "[[";
            Assert.NotEmpty(plugin.GetPluginImportFunctionResult());
            fUow.Delete(plugin);
            fUow.CommitChanges();
        }

        [Fact]
        public void ImportedTextFilesBecomeTypicalsWithAVariablePerCadFieldAndAReImportUpdatesThem()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var company = new CompanyStandard(uow);
                ServiceLocator.Resolve<ICompanyStandardRepository>().SetActiveCompany(company);
                var plugin = new PluginModuleSetting(uow) { Name = "Hmi", ModulePermission = ModulePermission.SCADA, CadFieldBeginTag = "<%", CadFieldEndTag = "%>" };
                var file = Path.Combine(Path.GetTempPath(), "valve" + System.Guid.NewGuid() + ".txt");
                // TAG appears twice and DESC once; the import gives one variable per distinct CAD
                // field, in order of first appearance.
                File.WriteAllText(file, "<%TAG%> OPEN <%TAG%> <%DESC%>");
                var typicals = ServiceLocator.Resolve<ITypicalSoftwareService>();

                var typical = (TypicalScada)typicals.Import(plugin, new[] { file }.ToList(), "G", "S", true).Single();
                // The file is rewritten before the re-import: CLOSE and POS replace OPEN and DESC.
                File.WriteAllText(file, "<%TAG%> CLOSE <%POS%>");

                Assert.Equal(new[] { "TAG", "DESC" }, typical.TypicalVariables.Select(v => v.Name));
                // Only the file already imported for this plug-in counts as a duplicate.
                Assert.Equal(new[] { file }, typicals.GetDuplicateFileNames(plugin, new[] { file, "other.txt" }.ToList()));
                Assert.Same(typical, typicals.Import(plugin, new[] { file }.ToList(), "G", "S", true).Single());
                Assert.Equal("<%TAG%> CLOSE <%POS%>", typical.TypicalTextFile);
                // The re-import keeps the same typical, takes the new text and adds POS, while
                // DESC stays.
                Assert.Equal(new[] { "TAG", "DESC", "POS" }, typical.TypicalVariables.Select(v => v.Name));
                Assert.Same(typical, typicals.GetAllScadaTypicalsNotDeletedOrIsHmi(true, false).Single());
                // The logical list is empty because only a SCADA typical exists.
                Assert.Empty(typicals.GetAllLogicalTypicals(false, false));
            }
        }
    }
}
