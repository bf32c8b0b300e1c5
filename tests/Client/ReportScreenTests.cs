/*
 * Drives the report, dashboard and language screens through the client. Login and Click open a
 * screen from the ribbon. DoubleClick and ImportExport raise grid and menu events through
 * reflection. FileDialog answers save and open dialogs with a WinForms timer: a dialog blocks the
 * calling code, and the timer's ticks still run in the dialog's message loop. ExportAndImport
 * chains these steps into a round trip: add a row, export it, confirm the name, import it back.
 * The results are checked in the store through the service locator.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class ReportScreenTests
    {
        /// <summary>
        /// A null project skips activating a project, for screens that need only a standard.
        /// </summary>
        private static Form Login(string project)
        {
            Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
            ClientKernel.ActivateNewCompanyStandard("Acme");
            if (project != null) ClientKernel.ActivateNewProject(project);
            var main = ClientKernel.Application.FormController.MainForm;
            main.Show();
            return main;
        }

        private static T Click<T>(Form main, string caption) where T : Control
        {
            ((Fentavex.TypicalManager.Client.Forms.MainForm)main).Ribbon.Items.Last(i => i.Caption == caption && i.Enabled).PerformClick();
            // The last control of type T in the tree is returned as the screen just opened, or
            // null if none is shown.
            return ClientKernel.Descendants(main).OfType<T>().LastOrDefault();
        }

        /// <summary>
        /// A user's double click on the grid's row (the pointer kept off the column headers).
        /// </summary>
        internal static void DoubleClick(BaseGridUC uc, int row)
        {
            uc.GridView.FocusedRowHandle = row;
            // Point.Empty is the top-left corner of the screen, away from the grid.
            Cursor.Position = Point.Empty;
            var table = ClientKernel.Descendants(uc).OfType<DataGridView>().First();
            // The protected OnCellMouseDoubleClick is invoked with column 0, the given row, point
            // (1,1) and a left-button event of two clicks.
            typeof(DataGridView).GetMethod("OnCellMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(table, new object[] { new DataGridViewCellMouseEventArgs(0, row, 1, 1, new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0)) });
        }

        /// <summary>
        /// Until disposed, a file dialog gets the file name typed and its Save or Open button clicked.
        /// </summary>
        private static Timer FileDialog(string fileName)
        {
            // The timer ticks every 100 ms from the moment it is made until the using block
            // disposes it.
            var timer = new Timer { Interval = 100, Enabled = true };
            // Any modal form whose type name starts with the common dialog prefix is answered on
            // each tick.
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().FullName.StartsWith("System.Windows.Forms.CommonDialog")).ToList().ForEach(f =>
            {
                // The exact ComboBox type with DropDown style is taken as the file name box; the
                // type check leaves out derived combo boxes.
                ClientKernel.Descendants(f).OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                // The one button captioned "Save" or "Open" is pressed, so the same helper serves
                // both export and import.
                ClientKernel.Descendants(f).OfType<Button>().Single(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
            return timer;
        }

        /// <summary>
        /// Library › Report lists the company standard's fixed reports at once (made when the screen asks for them); Design
        /// refuses a fixed report and opens a user's report in the designer.
        /// </summary>
        [Fact]
        public void TheReportDefinitionsShowTheFixedReportsAtOnceAndDesignOnlyAUsersReport()
        {
            using (ClientKernel.Load())
            {
                var main = Login(null);
                var uc = Click<ReportDefinitionsUC>(main, "Report");
                // The nine rows are the standard's fixed reports, present the first time the
                // screen opens.
                Assert.Equal(9, uc.GridView.RowCount);
                Assert.All(Enumerable.Range(0, 9), row => Assert.True(((Report)uc.GridView.GetRow(row)).IsFixed));
                uc.GridView.SelectRow(0);
                // CanSelect picks the Design button that is visible and enabled.
                var design = ClientKernel.Descendants(uc).OfType<Button>().First(b => b.Text == "[Button_Design]" && b.CanSelect);
                design.PerformClick();
                // The warning key recorded last shows that Design refused the fixed report.
                Assert.Equal("[Warning_CannotEditFixedReport]", ClientKernel.Messages.Last());

                ((Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.IBaseGridUC)uc).AddObject();
                Screens.Type(uc.GridView, "Name", "Pumps");
                // Clearing the selection and then selecting the focused new row makes Design act
                // on "Pumps" alone.
                uc.GridView.ClearSelection();
                uc.GridView.SelectRow(uc.GridView.FocusedRowHandle);
                var shown = new System.Collections.Generic.List<string>();
                // While the designer is open, each tick records its title and closes it, so the
                // Design click returns.
                using (var close = new Timer { Interval = 100, Enabled = true })
                {
                    close.Tick += (s, e) => Application.OpenForms.OfType<Fentavex.TypicalManager.Client.Forms.ReportDesignerForm>().Where(f => f.Visible).ToList().ForEach(f => { shown.Add(f.Text); f.Close(); });
                    design.PerformClick();
                }
                // Exactly one designer opened, titled with the user's report name.
                Assert.Equal(new[] { "Pumps" }, shown);
                main.Close();
            }
        }

        /// <summary>
        /// Project › Reports lists the fixed reports (their layouts the blank placeholder) beside a user's report; a fixed
        /// report opens, empty, in the preview, and the Excel export of the project structure is written from the standard's template.
        /// </summary>
        [Fact]
        public void TheProjectStructureIsExportedToExcelFromTheReportsScreen()
        {
            // A unique folder holds both the template and the export, and the finally block
            // deletes it.
            var folder = Path.Combine(Path.GetTempPath(), "R" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var template = Path.Combine(folder, "template.xlsx");
            // The template holds only an empty "Project structure" sheet, so the heading found
            // later must have been written by the export.
            using (var workbook = new XLWorkbook()) { workbook.Worksheets.Add("Project structure"); workbook.SaveAs(template); }
            // The kernel's current answer is saved here and restored in finally.
            var answer = ClientKernel.Answer;
            // The try/finally is the body of the using, so Answer is restored and the folder
            // deleted before the kernel is unloaded.
            using (ClientKernel.Load())
            try
            {
                ClientKernel.Answer = DialogResult.No;
                var main = Login("P1");
                // The template path is set on the active standard before the export reads it.
                ServiceLocator.Resolve<ICompanyStandardRepository>().Get.ReportExcelTemplateFile = template;
                var definitions = Click<ReportDefinitionsUC>(main, "Report");
                ((Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.IBaseGridUC)definitions).AddObject();
                Screens.Type(definitions.GridView, "Name", "Pumps");

                var reports = ClientKernel.Descendants(Click<TabViewUC>(main, "Reports")).OfType<ReportsUC>().ToList();
                // Ten rows: the nine fixed reports plus "Pumps".
                Assert.Equal(10, reports[0].GridView.RowCount);
                Assert.NotEqual(-1, reports[0].GridView.LocateByValue("Name", "Pumps"));
                // A fixed report is found by its name key and double-clicked, which is expected to
                // open the preview.
                DoubleClick(reports[0], reports[0].GridView.LocateByValue("Name", "Report_IOPosition_Name"));
                var preview = Application.OpenForms.OfType<Fentavex.TypicalManager.Client.Forms.ReportDesignerForm>().Single(f => f.Visible);
                Assert.Equal("Report_IOPosition_Name", preview.Text);
                preview.Close();
                // The timer answers the save dialog with out.xlsx while the double click on the
                // Excel project-structure row runs.
                using (FileDialog(Path.Combine(folder, "out.xlsx")))
                    DoubleClick(reports[1], reports[1].GridView.LocateByValue("Name", "[ReportExcel_ProjectProductDetails_Name]"));

                using (var workbook = new XLWorkbook(Path.Combine(folder, "out.xlsx")))
                    Assert.Equal("Structure code", workbook.Worksheet("Project structure").Cell(1, 1).GetString());
                Assert.Contains("[Excel_OpenGeneratedFileQuestion]", ClientKernel.Messages);
                main.Close();
            }
            finally
            {
                ClientKernel.Answer = answer;
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Library › Dashboard adds and deletes definitions and refuses to export one without a definition; Project ›
        /// Dashboards lists the enabled ones and opens one in the viewer.
        /// </summary>
        [Fact]
        public void ADashboardIsAddedAnotherDeletedAndTheUserOpensItInTheViewer()
        {
            using (ClientKernel.Load())
            {
                var main = Login("P1");
                var definitions = Click<DashboardDefinitionUC>(main, "Dashboard");
                foreach (var name in new[] { "Overview", "Old" })
                {
                    ((Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.IBaseGridUC)definitions).AddObject();
                    Screens.Type(definitions.GridView, "Name", name);
                }
                // Only "Overview" is set to ignore the project view; "Old" is the focused row and
                // gets deleted next.
                definitions.GridView.SetRowCellValue(definitions.GridView.LocateByValue("Name", "Overview"), "IgnoreProjectView", true);
                definitions.GridView.SelectRow(definitions.GridView.FocusedRowHandle);
                // The deletion's confirmation is answered OK.
                using (LibraryDataScreenTests.Answering(DialogResult.OK))
                    ((Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.IBaseGridUC)definitions).DeleteObjects();
                // Row 0 is now "Overview", which has no definition yet, so Export must throw a
                // FunctionalException with the key as its message.
                definitions.GridView.SelectRow(0);
                var export = ClientKernel.Descendants(definitions).OfType<Button>().Single(b => b.Text == "[Caption_Export]");
                Assert.Equal("[Error_CanNotExportEmptyDashboard]", Assert.Throws<Fentavex.TypicalManager.Utils.Exceptions.FunctionalException>(() => export.PerformClick()).Message);
                var dashboards = Click<DashboardUC>(main, "Dashboards");
                Assert.Equal("Overview", dashboards.GridView.GetRowCellValue(0, "Name"));
                // The project screen lists only "Overview", one row, since "Old" was deleted.
                Assert.Equal(1, dashboards.GridView.RowCount);
                dashboards.GridView.FocusedRowHandle = 0;
                var shown = new System.Collections.Generic.List<string>();
                using (var close = new Timer { Interval = 100, Enabled = true })
                {
                    // On each tick a project-view dialog is answered Ignore, and an open viewer is
                    // recorded and closed.
                    close.Tick += (s, e) => Application.OpenForms.OfType<Fentavex.TypicalManager.Client.Forms.ProjectViewDialogForm>().ToList().ForEach(f => ClientKernel.Descendants(f).OfType<Button>().Single(b => b.Text == "[Button_Ignore]").PerformClick());
                    close.Tick += (s, e) => Application.OpenForms.OfType<Fentavex.TypicalManager.Client.Forms.DashBoardViewerForm>().ToList().ForEach(f => { shown.Add(f.Text); f.Close(); });
                    ClientKernel.Descendants(dashboards).OfType<Button>().Single(b => b.CanSelect && b.Text == "[Button_Open]").PerformClick();
                }
                // Exactly one viewer was shown for the dashboard that was opened.
                Assert.Single(shown);
                main.Close();
            }
        }

        /// <summary>
        /// Library › Dashboard › Design opens a user's dashboard in the designer ; a data source picked in the editor and saved is the dashboard's definition in the store.
        /// </summary>
        [Fact]
        public void ADashboardsDataSourcesAreChosenInTheDesignerAndSaved()
        {
            using (ClientKernel.Load())
            {
                var main = Login("P1");
                var uc = Click<DashboardDefinitionUC>(main, "Dashboard");
                ((Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.IBaseGridUC)uc).AddObject();
                Screens.Type(uc.GridView, "Name", "Pumps");
                uc.GridView.ClearSelection();
                uc.GridView.SelectRow(uc.GridView.FocusedRowHandle);
                // The steps for the designer are registered before the Design click; inside them,
                // the steps for the data source editor are registered before its button is
                // pressed.
                Screens.WhenShown<Fentavex.TypicalManager.Client.Forms.DashboardDesignerForm>(f =>
                {
                    Screens.WhenShown<Fentavex.TypicalManager.Client.Forms.DashboardDataSourceEditor>(e =>
                    {
                        // The check box whose Tag is ProjectProduct is ticked, choosing that scope
                        // as the data source.
                        ClientKernel.Descendants(e).OfType<DevExpress.XtraEditors.CheckEdit>().Single(c => Equals(c.Tag, ConfigurationScope.ProjectProduct)).Checked = true;
                        e.AcceptButton.PerformClick();
                    });
                    ClientKernel.Descendants(f).OfType<Button>().Single(b => b.Text == "Data Sources").PerformClick();
                    ClientKernel.Descendants(f).OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                    f.Close();
                });
                ClientKernel.Descendants(uc).OfType<Button>().First(b => b.Text == "[Button_Design]" && b.CanSelect).PerformClick();
                main.Close();
                // The first recorded message is allowed, and any further message fails.
                Assert.Empty(ClientKernel.Messages.Skip(1));
                // A new UnitOfWork on the same data layer reads what was committed, not objects
                // kept in the client's session.
                using (var uow = new DevExpress.Xpo.UnitOfWork(ServiceLocator.Resolve<Fentavex.TypicalManager.Interface.BusinessLayer.Service.IDataService>().UnitOfWork.DataLayer))
                    Assert.Contains("<ObjectDataSource ComponentName=\"ProjectProduct\" Name=\"Project_ProjectProduct\" />", uow.Query<Dashboard>().Single(d => d.Name == "Pumps").DashboardDefinition);
            }
        }

        /// <summary>
        /// Library › Language: a language's name and culture key typed in its row are saved.
        /// </summary>
        [Fact]
        public void ALanguagesNameAndCultureKeyAreEditedOnItsScreen()
        {
            using (ClientKernel.Load())
            {
                var main = Login(null);
                var uc = Click<LanguageUC>(main, "Language");
                // The "English" row is focused, so the typed values change that language.
                uc.GridView.FocusedRowHandle = uc.GridView.LocateByValue("Name", "English");
                Screens.Type(uc.GridView, "Name", "British English");
                Screens.Type(uc.GridView, "CultureKey", "en-GB");
                // UpdateCurrentRow must return true, showing the edited row was accepted.
                Assert.True(uc.GridView.UpdateCurrentRow());
                main.Close();
                using (var uow = new DevExpress.Xpo.UnitOfWork(ServiceLocator.Resolve<Fentavex.TypicalManager.Interface.BusinessLayer.Service.IDataService>().UnitOfWork.DataLayer))
                    Assert.Equal(new[] { "British English/en-GB" }, uow.Query<Language>().Select(l => l.Name + "/" + l.CultureKey));
            }
        }

        /// <summary>
        /// A click on the item of the import/export drop-down button's menu.
        /// </summary>
        private static void ImportExport(Control uc, string caption)
        {
            // The import/export items are in the popup menu of the drop-down button captioned with
            // the import key.
            var menu = (DevExpress.Utils.Menu.DXPopupMenu)ClientKernel.Descendants(uc).OfType<DevExpress.XtraEditors.DropDownButton>().Single(b => b.Text == "[Caption_Import]").DropDownControl;
            // The protected OnClick of the menu item with the caption is invoked, as a click on
            // that item would.
            typeof(DevExpress.Utils.Menu.DXMenuItem).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu.Items.Cast<DevExpress.Utils.Menu.DXMenuItem>().Single(i => i.Caption == caption), null);
        }

        /// <summary>
        /// Logs in, adds a row on the ribbon item's screen (its object made ready by prepare), exports it to a file through
        /// the save dialog and imports the file back, its name confirmed in the name dialog; check gets the file's name.
        /// </summary>
        private static void ExportAndImport<T>(string caption, string extension, Action<object> prepare, Action<T, string> click, Action<string> check) where T : BaseGridUC
        {
            // A unique file name in the temp folder; the finally block deletes the file.
            var file = Path.Combine(Path.GetTempPath(), "Out " + Guid.NewGuid().ToString("N") + extension);
            using (ClientKernel.Load())
            try
            {
                var main = Login(null);
                var uc = Click<T>(main, caption);
                ((Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.IBaseGridUC)uc).AddObject();
                Screens.Type(uc.GridView, "Name", "Pumps");
                // The new row's object is handed to prepare before the export, so the exported
                // file carries what prepare set.
                prepare(uc.GridView.GetFocusedRow());
                uc.GridView.ClearSelection();
                uc.GridView.SelectRow(uc.GridView.FocusedRowHandle);
                using (FileDialog(file))
                    click(uc, "[Caption_Export]");
                // The name dialog that appears during the import is accepted with the name it
                // shows.
                Screens.WhenShown<Fentavex.TypicalManager.Client.Forms.ChangeNameForm>(f => f.AcceptButton.PerformClick());
                using (FileDialog(file))
                    click(uc, "[Caption_Import]");
                // The check gets the file name without extension, the name the imported object is
                // expected to carry.
                check(Path.GetFileNameWithoutExtension(file));
                main.Close();
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// A user's report is exported to a layout file and imported back under the file's name.
        /// </summary>
        [Fact]
        public void AReportIsExportedToAFileAndImportedBack()
            => ExportAndImport<ReportDefinitionsUC>("Report", ".repx", _ => { }, ImportExport,
                name => Assert.Contains(name, ServiceLocator.Resolve<ICompanyStandardRepository>().Get.Reports.Cast<Report>().Select(r => r.Name)));

        /// <summary>
        /// A dashboard's definition is exported to an XML file and imported back as a new dashboard under the file's name.
        /// </summary>
        [Fact]
        public void ADashboardIsExportedToAFileAndImportedBack()
            => ExportAndImport<DashboardDefinitionUC>("Dashboard", ".xml", d => ((Dashboard)d).DashboardDefinition = "<Dashboard><Title Text=\"Pumps\" /></Dashboard>",
                (uc, caption) => ClientKernel.Descendants(uc).OfType<Button>().Single(b => b.Text == caption).PerformClick(),
                name => Assert.Contains("Pumps", ServiceLocator.Resolve<Fentavex.TypicalManager.Interface.BusinessLayer.Service.IDataService>().UnitOfWork.Query<Dashboard>().Single(d => d.Name == name).DashboardDefinition));
    }
}
