/*
 * Tests that import typicals through each library screen's import form and check what the store
 * holds afterwards. Each test sets up a screen through LibraryIoScreenTests.OnScreen or
 * ImportDrawing and then calls Import. Import registers a handler for the import form before it
 * clicks the screen's button. Inside that handler, ChooseFileWhenAsked hooks Application.Idle so
 * that the file dialog raised by the file button gets the path and is confirmed. Once the screen
 * is done, the tests read the stored objects and compare the temp file's name without its
 * extension, the group "G" and any per-screen values.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    /// <summary>
    /// Library › Logical, Scada, Electrical, Document: typicals imported from files through each screen's import form.
    /// </summary>
    public class LibraryTypicalImportScreenTests
    {
        /// <summary>
        /// The next open-file dialog that shows gets the path typed as its file name and is opened.
        /// </summary>
        private static void ChooseFileWhenAsked(string path)
        {
            // The handler is declared as null first so that the lambda can refer to itself and
            // unsubscribe.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // Idle fires many times, so the handler does nothing until a visible form of the
                // dialog's internal type, matched by its full name, is open.
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm");
                if (form == null) return;
                // The handler unsubscribes before touching the dialog, so it answers only one
                // dialog.
                Application.Idle -= idle;
                const BindingFlags Field = BindingFlags.NonPublic | BindingFlags.Instance;
                // The dialog form's private "owner" field leads to the FileDialog instance; its
                // private file-name combo box and Open button are then reached the same way.
                var dialog = form.GetType().GetField("owner", Field).GetValue(form);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Field).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", Field).GetValue(dialog)).PerformClick();
            };
            // This must be armed before the dialog is shown, because the handler only looks for a
            // dialog that is already open.
            Application.Idle += idle;
        }

        /// <summary>
        /// Clicks the screen's Import; in the import form the user picks the file and the group and clicks OK.
        /// </summary>
        private static void Import<TForm>(Fentavex.TypicalManager.Client.Forms.MainForm main, string file) where TForm : Form
        {
            // The form handler is registered here, before the screen's Import button is clicked at
            // the end of this method.
            Screens.WhenShown<TForm>(form =>
            {
                // The form's descendants are collected once, and the editors are then picked out
                // of that list by name.
                var edits = ClientKernel.Descendants(form).ToList();
                // This is armed before the file button's click so that the dialog the click opens
                // is answered.
                ChooseFileWhenAsked(file);
                var files = edits.OfType<ButtonEdit>().Single(b => b.Name == "buttonEditFileName");
                // Clicking the ButtonEdit's first button is what opens the file dialog.
                files.PerformClick(files.Properties.Buttons[0]);
                edits.OfType<TextEdit>().First(t => t.Name == "textEditGroup").Text = "G";
                form.AcceptButton.PerformClick();
                if (form.Visible) form.Close(); // a refused file leaves the form open
            });
            // Single assumes the screen has exactly one TypicalsUC and that it holds exactly one
            // SimpleButton; otherwise it throws before anything is imported.
            ClientKernel.Descendants(main).OfType<TypicalsUC>().Single().Controls.OfType<SimpleButton>().Single().PerformClick();
        }

        private static string NewFile(string extension, string text)
        {
            // The GUID in "N" format adds 32 hex digits without dashes, so each test gets a
            // distinct file. That name minus its extension is the typical name the asserts expect.
            var file = Path.Combine(Path.GetTempPath(), "valve" + Guid.NewGuid().ToString("N") + extension);
            File.WriteAllText(file, text);
            return file;
        }

        [Theory]
        [InlineData(MenuItemType.LibraryLogicalTypicalMaintenance, ModulePermission.Logical_plc_dcs)]
        [InlineData(MenuItemType.LibraryScadaTypicalMaintenance, ModulePermission.SCADA)]
        public void LogicalAndScadaTypicalsAreImportedFromTextFiles(MenuItemType item, ModulePermission module)
        {
            // The text between "<%" and "%>" matches the begin and end tags set on the plugin
            // setting below, which is why the single expected variable is "TAG".
            var file = NewFile(".txt", "<%TAG%> OPEN");
            LibraryIoScreenTests.OnScreen((c, s) => new PluginModuleSetting(s) { Name = "Plc", ModulePermission = module, FileExtensions = ".txt", CadFieldBeginTag = "<%", CadFieldEndTag = "%>" }, main =>
            {
                // The licence's modules (the login's permissions are read again when a screen opens).
                ServiceLocator.Resolve<ICurrentUserContext>().GrantModulePermission(module);
                Import<Fentavex.TypicalManager.Client.Forms.NewSoftwareImportForm>(main, file);
            }, item);
            // Assert.Single fails unless exactly one typical was stored, so a refused file or a
            // double import both fail here.
            var typical = Assert.Single(LibraryIoScreenTests.Stored<TypicalSoftware>());
            // A tuple comparison checks the name, the group and the variable in one assert.
            Assert.Equal((Path.GetFileNameWithoutExtension(file), "G", "TAG"), (typical.Name, typical.Group, typical.TypicalVariables.Single().Name));
        }

        /// <summary>
        /// On the electrical typicals screen (AutoCAD's plug-in set up) the user imports the drawing, then acts.
        /// </summary>
        private static void ImportDrawing(string file, Action<Fentavex.TypicalManager.Client.Forms.MainForm> then)
            => LibraryIoScreenTests.OnScreen((c, s) => new PluginModuleSetting(s) { Name = "AutoCAD", ModulePermission = ModulePermission.Electrical }, main =>
            {
                // The permission is granted inside the screen callback, before Import runs.
                ServiceLocator.Resolve<ICurrentUserContext>().GrantModulePermission(ModulePermission.Electrical);
                Import<Fentavex.TypicalManager.Client.Forms.TypicalElectricalImportCriteriaForm>(main, file);
                then(main);
            }, MenuItemType.LibraryElectricalTypicalMaintenance);

        [Fact]
        public void ElectricalTypicalsAreImportedFromDrawings()
        {
            // The drawing is left empty; only its name is checked.
            var file = NewFile(".dxf", "");
            ImportDrawing(file, main => { });
            var typical = Assert.Single(LibraryIoScreenTests.Stored<TypicalElectrical>());
            // "AutoCAD" is the name of the plugin setting that ImportDrawing creates.
            Assert.Equal((Path.GetFileNameWithoutExtension(file), "G", "AutoCAD"), (typical.Name, typical.Group, typical.PluginModuleSetting.Name));
        }

        [Fact]
        public void DocumentTypicalsAreImportedFromDocuments()
        {
            var file = NewFile(".txt", "Cover of <%TAG%>");
            // The standard's DocumentDirectory is set to the temp folder, which is where NewFile
            // writes.
            LibraryIoScreenTests.OnScreen((c, s) => c.DocumentDirectory = Path.GetTempPath(),
                main => Import<Fentavex.TypicalManager.Client.Forms.TypicalDocumentImportCriteriaForm>(main, file), MenuItemType.LibraryDocumentTypicalMaintenance);
            var typical = Assert.Single(LibraryIoScreenTests.Stored<TypicalDocument>());
            Assert.Equal((Path.GetFileNameWithoutExtension(file), "G"), (typical.Name, typical.Group));
        }

        /// <summary>
        /// A document whose extension is written in capitals is imported like any other.
        /// </summary>
        [Fact]
        public void ADocumentWithAnExtensionInCapitalsIsImported()
        {
            // The upper-case ".TXT" is the only difference from the document test above.
            var file = NewFile(".TXT", "Cover of <%TAG%>");
            LibraryIoScreenTests.OnScreen((c, s) => c.DocumentDirectory = Path.GetTempPath(),
                main => Import<Fentavex.TypicalManager.Client.Forms.TypicalDocumentImportCriteriaForm>(main, file), MenuItemType.LibraryDocumentTypicalMaintenance);
            Assert.Equal(Path.GetFileNameWithoutExtension(file), Assert.Single(LibraryIoScreenTests.Stored<TypicalDocument>()).Name);
        }

        /// <summary>
        /// A template type added on its screen belongs to the active standard.
        /// </summary>
        [Theory]
        [InlineData(MenuItemType.LibraryLogicalTemplateTypeMaintenance, typeof(TemplateTypeLogical))]
        [InlineData(MenuItemType.LibraryElectricalTemplateTypeMaintenance, typeof(TemplateTypeElectrical))]
        [InlineData(MenuItemType.LibraryScadaTemplateTypeMaintenance, typeof(TemplateTypeScada))]
        public void TemplateTypesAreAddedToTheStandard(MenuItemType item, Type stored)
        {
            // The grid used is the first BaseGridUC that has a data source bound.
            LibraryIoScreenTests.OnScreen((c, s) => c.DocumentDirectory = Path.GetTempPath(),
                main => LibraryIoScreenTests.AddNamed(ClientKernel.Descendants(main).OfType<Fentavex.TypicalManager.Client.UserControls.Base.BaseGridUC>().First(g => g.GridControl.DataSource != null), "N1"), item);
            // No dialog message may have been recorded while the type was added.
            Assert.Empty(ClientKernel.Messages);
            var type = Assert.Single(LibraryIoScreenTests.Stored(stored));
            // Because the stored type arrives as a runtime Type, Name and CompanyStandard are read
            // through reflection.
            Assert.Equal(("N1", "Acme"), ((string)stored.GetProperty("Name").GetValue(type), ((CompanyStandard)stored.GetProperty("CompanyStandard").GetValue(type)).Name));
        }

        /// <summary>
        /// Focusing an imported electrical typical shows its configuration beside the list; the user's width, offset and
        /// placement direction are stored on the typical.
        /// </summary>
        [Fact]
        public void AnImportedElectricalTypicalsConfigurationIsEditedBesideTheList()
        {
            ImportDrawing(NewFile(".dxf", ""), main =>
            {
                var typicals = ClientKernel.Descendants(main).OfType<TypicalsUC>().Single().Typicals;
                // Row 0 is focused because the import made exactly one typical.
                typicals.GridView.FocusedRowHandle = 0;
                var edits = ClientKernel.Descendants(Screens.Find<Fentavex.TypicalManager.Client.UserControls.TypicalConfiguration.TypicalElectricalConfigurationUC>(main)).ToList();
                // The user's entry in an editor (its hosted control sets the value as the user's, which may be cancelled).
                void Enter(BaseEdit edit, object value)
                {
                    Assert.True(edit.Enabled, edit.Name);
                    // The second argument, true, is the flag that marks the value as the user's.
                    typeof(BaseEdit).GetMethod("SetEditValue", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(edit, new[] { value, true });
                }
                var width = edits.OfType<TextEdit>().Single(t => t.Name == "textEditWidth");
                Enter(width, "120");
                // "wide" is not a number, so the width must stay 120 and the single "Invalid input
                // for Width" message checked below must appear.
                Enter(width, "wide");
                Assert.Equal(120d, width.EditValue);
                Enter(edits.OfType<TextEdit>().Single(t => t.Name == "textEditOffSetX"), "5");
                var stamp = edits.OfType<CheckEdit>().Single(c => c.Name == "checkEditStamp");
                // Stamp is disabled at this point; the Enter call below asserts that it is enabled
                // once a placement direction has been picked.
                Assert.False(stamp.Enabled);
                Enter(edits.OfType<LookUpEdit>().Single(), Direction.Horizontal);
                Enter(stamp, true);
            });
            var typical = Assert.Single(LibraryIoScreenTests.Stored<TypicalElectrical>());
            // Only messages starting with "Invalid" are compared, so other recorded messages do
            // not affect this assert.
            Assert.Equal(new[] { "Invalid input for Width" }, ClientKernel.Messages.Where(m => m.StartsWith("Invalid")));
            // Width and OffSetX are compared as doubles, so 120d and 5d must match exactly.
            Assert.Equal((120d, 5d, Direction.Horizontal, true), (typical.Width, typical.OffSetX, typical.PlacementDirection, typical.Stamp));
        }
    }
}
