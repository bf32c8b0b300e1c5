using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using System.Windows.Forms;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Client.UserControls.Base;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Panel = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Panel;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class ProjectStructureScreenTests
    {
        private static CompanyStandard Login()
        {
            Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
            return ClientKernel.ActivateNewCompanyStandard("Acme");
        }

        private static Form Open(string caption)
        {
            var main = ClientKernel.Application.FormController.MainForm;
            main.Show();
            main.Ribbon.Items.First(i => i.Caption == caption && i.Enabled).PerformClick();
            return main;
        }

        private static void Click(BaseGridUC uc, string item) => uc.GetContextPopupMenu().ItemLinks.First(l => l.Item.Name == item).Item.PerformClick();

        /// <summary>
        /// Clicks a bar item of a control's menus, named as its designer names it.
        /// </summary>
        private static void Press(object control, string item)
            => ((DevExpress.XtraBars.BarItem)control.GetType().GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control)).PerformClick();

        /// <summary>
        /// The stored project products, as a new unit of work reads them, turned into sorted texts.
        /// </summary>
        private static List<string> Stored(Func<ProjectProduct, string> text)
        {
            using (var uow = new DevExpress.Xpo.UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer))
                return uow.Query<ProjectProduct>().ToList().Select(text).OrderBy(t => t).ToList();
        }

        /// <summary>
        /// A level with the given tag code, below the parent (or at the top of the project).
        /// </summary>
        private static ProjectProduct Level(Project project, ILinkedOwner parent, string code)
        {
            var level = BusinessObjectFactory.CreateProjectProduct(project.Session, parent, 0);
            level.Tag.Code = code;
            ServiceLocator.Resolve<IDataService>().CommitAll();
            return level;
        }

        /// <summary>
        /// Projects: the list shows the store's projects; its menu copies the focused one (with its specification values)
        /// under the name and id typed into the copy form, listed at once, and makes the selected one active, whose team state 012's T-SQL reads: without SQL Server the
        /// login's SQL connection does not open (the login form asks for the SQL user of an SQL login).
        /// </summary>
        [Fact]
        public void ProjectsCopiesAndActivatesAProject()
        {
            using (ClientKernel.Load())
            {
                var login = ClientKernel.NewStore("anna", "secret");
                login.SqlUserName = "anna";
                login.SqlUserPassword = "secret";
                Assert.True(ClientKernel.Login(login));
                Specification(ClientKernel.ActivateNewCompanyStandard("Acme"));
                ClientKernel.ActivateNewProject("Mill").Attributes.Single().ValueAsObject = "400 V";
                ClientKernel.ActivateNewProject("Plant");
                var main = Open("Projects");
                var uc = ClientKernel.Descendants(main).OfType<ProjectsUC>().Single();
                Assert.Equal(2, uc.GridView.RowCount);
                uc.GridView.FocusedRowHandle = uc.GridView.LocateByValue("Name", "Mill");
                uc.GridView.SelectRow(uc.GridView.FocusedRowHandle);

                var copy = new Timer { Interval = 200, Enabled = true };
                copy.Tick += (s, e) => Application.OpenForms.OfType<CopyProjectForm>().ToList().ForEach(f =>
                {
                    ClientKernel.Descendants(f).OfType<TextEdit>().ToList().ForEach(t => t.Text = "Mill 2");
                    ClientKernel.Descendants(f).OfType<SimpleButton>().First().PerformClick();
                });
                Click(uc, "barButtonItemCopy");
                copy.Dispose();
                uc = ClientKernel.Descendants(main).OfType<ProjectsUC>().Single();
                Assert.Equal(new[] { "Mill", "Mill 2", "Plant" }, Enumerable.Range(0, uc.GridView.RowCount).Select(r => ((Project)uc.GridView.GetRow(r)).Name).OrderBy(n => n));
                uc.GridView.ClearSelection();
                uc.GridView.SelectRow(uc.GridView.LocateByValue("Name", "Mill 2"));
                var copied = (Project)ServiceLocator.Resolve<IProjectService>().GetAllProjects().Single(p => p.Name == "Mill 2");
                Assert.Equal(("Mill 2", "400 V"), (copied.ProjectId, copied.Attributes.Single().ValueAsText));

                var error = Record.Exception(() => Click(uc, "Caption_ActivateProject"));
                Assert.IsType<System.Data.SqlClient.SqlException>(error);
                main.Close();
            }
        }

        /// <summary>
        /// Project structure: the tree screen opens on the active project from its ribbon item; Row adds a level, Copy
        /// copies the focused level with its sub levels and their tags, Generate tag id (with the children, as the user
        /// answers) joins the tag codes down the structure, Delete (asked first) takes the level and its sub levels out and
        /// reloads the look-up columns without an error.
        /// </summary>
        [Fact]
        public void ProjectStructureAddsCopiesTagsAndDeletesLevels()
        {
            using (ClientKernel.Load())
            {
                Login();
                var plant = ClientKernel.ActivateNewProject("Plant");
                Level(plant, Level(plant, plant, "P1"), "M1");
                var main = Open("Project structure");
                var uc = ClientKernel.Descendants(main).OfType<ProjectStructureUC>().Single();
                Assert.Empty(ClientKernel.Messages.Skip(1));

                uc.DbTreeList.FocusedNode = uc.DbTreeList.Nodes[0];
                Press(uc, "barButtonItemCopy");
                Assert.Equal(new[] { "M1", "M1", "P1", "P1" }, Stored(p => p.Tag.Code));
                Press(uc, "barButtonItem_GenerateTagId");
                ServiceLocator.Resolve<IDataService>().CommitAll();
                Assert.Equal(new[] { "", "", "P1", "P1M1" }, Stored(p => p.Tag.Id ?? ""));

                // The copy (no tag id yet) goes.
                uc.DbTreeList.FocusedNode = uc.DbTreeList.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single(n => ((ProjectProduct)uc.DbTreeList.GetDataRecordByNode(n)).Tag.Id == null);
                using (Screens.CloseMessages())
                    Press(uc, "barButtonItem_Delete");
                Assert.Equal(new[] { "[Question_GenerateTagIdForChildren]", "[Delete_One_Item] [Caption_Delete]" }, ClientKernel.Messages.Skip(1));
                ServiceLocator.Resolve<IDataService>().CommitAll();
                Assert.Equal(new[] { "P1", "P1M1" }, Stored(p => p.Tag.Id ?? ""));
                Press(uc, "barButtonItem_NewRow");
                ServiceLocator.Resolve<IDataService>().CommitAll();
                Assert.Equal(3, Stored(p => p.Tag.Code).Count);
                main.Close();
            }
        }

        /// <summary>
        /// Project structure on a level with a library product: the screen counts the products' configuration elements for
        /// its configuration columns, which it reaches through a hidden member name, so neither the screen nor the product's
        /// configuration (Configure) opens.
        /// </summary>
        [Fact]
        public void ProjectStructureWithAProductStopsAtItsConfiguration()
        {
            using (ClientKernel.Load())
            {
                var acme = Login();
                var plant = ClientKernel.ActivateNewProject("Plant");
                Level(plant, plant, "P1").InstanceProduct = new Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities.InstanceProductDE(plant.Session) { Product = (Product)acme.AddLibraryProduct(0).ProductDefinition };
                ServiceLocator.Resolve<IDataService>().CommitAll();
                var main = Open("Project structure");
                Assert.StartsWith("Member '[74682]' not found in", ClientKernel.Messages.Last());
                Assert.Empty(ClientKernel.Descendants(main).OfType<ProjectStructureUC>());
                main.Close();
            }
        }

        /// <summary>
        /// Project structure's Excel exchange: each import/export item exports the levels it has keys for to the file the
        /// user names (by tag id only those with a tag id); the file imported by tag id is shown in the review dialog.
        /// </summary>
        [Fact]
        public void ProjectStructureExportsAndImportsExcelFiles()
        {
            using (ClientKernel.Load())
            using (ProjectHardwareScreenTests.IgnoringTheProjectView())
            {
                Login();
                var plant = ClientKernel.ActivateNewProject("Plant");
                Level(plant, plant, "P1").Tag.Id = "=P1";
                Level(plant, plant, "P2");
                var main = Open("Project structure");
                var uc = ClientKernel.Descendants(main).OfType<ProjectStructureUC>().Single();
                var file = System.IO.Path.GetTempFileName();
                foreach (var key in new[] { "ByStructureId", "ByRefId", "ByExternalRefId", "ByTagId" })
                {
                    System.IO.File.Delete(file += ".xlsx");
                    Exchange(() => Press(uc, "barButtonItemImportExport" + key), "simpleButtonExport", file);
                    using (var book = new ClosedXML.Excel.XLWorkbook(file))
                        Assert.Equal(key == "ByTagId" ? 2 : 3, book.Worksheet(1).RowsUsed().Count());
                }
                // Imported again by tag id, the file's rows reach the review dialog, whose OK ends the import.
                var reviewed = false;
                Screens.WhenShown<FileToApplicationForm>(f =>
                {
                    reviewed = true;
                    ClientKernel.Descendants(f).OfType<SimpleButton>().Single(b => b.Name == "btnButtonOK").PerformClick();
                });
                Exchange(() => Press(uc, "barButtonItemImportExportByTagId"), "simpleButtonImport", file);
                Assert.True(reviewed);
                main.Close();
            }
        }

        /// <summary>
        /// Opens the import/export dialog (open), clicks its import or export button, names the file in the file
        /// dialog that follows and closes the import/export dialog. An export then opens the file in the shell, which
        /// this machine cannot.
        /// </summary>
        internal static void Exchange(Action open, string button, string file)
        {
            Screens.WhenShown<ImportExportOldForm>(f =>
            {
                EventHandler idle = null;
                idle = (s, e) =>
                {
                    var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(d => d.Visible && d.GetType().Name == "DialogForm");
                    if (dialog == null) return;
                    Application.Idle -= idle;
                    ClientKernel.Descendants(dialog).OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    ClientKernel.Descendants(dialog).OfType<Button>().Single(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                };
                Application.Idle += idle;
                var error = Record.Exception(() => ((Button)typeof(ImportExportOldForm).GetField(button, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).PerformClick());
                Assert.True(error == null || error is System.ComponentModel.Win32Exception, error?.ToString());
                if (!f.IsDisposed) f.Close();
            });
            open();
        }

        /// <summary>
        /// Panels: a panel of the active project is deleted from the grid after the user's confirmation.
        /// </summary>
        [Fact]
        public void PanelsDeletesAPanel()
        {
            using (ClientKernel.Load())
            using (ProjectHardwareScreenTests.IgnoringTheProjectView())
            {
                Login();
                var plant = ClientKernel.ActivateNewProject("Plant");
                new Panel(plant.Session) { Name = "+A1", Project = plant };
                ServiceLocator.Resolve<IDataService>().CommitAll();
                var uc = ClientKernel.Descendants(Open("Panels")).OfType<BaseGridUC>().First();
                uc.GridView.SelectRow(uc.GridView.FocusedRowHandle = 0);
                using (Screens.CloseMessages())
                    uc.DeleteObjects();
                Assert.Equal(new[] { "test", "[Delete_1_Item]" }, ClientKernel.Messages);
                ClientKernel.Application.FormController.MainForm.Close();
                using (var uow = new DevExpress.Xpo.UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer))
                    Assert.Empty(uow.Query<Panel>().ToList());
            }
        }

        /// <summary>
        /// Hardware structure: its tree opens on the active project from its ribbon item.
        /// </summary>
        [Fact]
        public void HardwareStructureOpensOnTheActiveProject()
        {
            using (ClientKernel.Load())
            {
                Login();
                ClientKernel.ActivateNewProject("Plant");
                var main = Open("Hardware structure");
                Assert.Single(ClientKernel.Descendants(main).OfType<HardwareProductUC>());
                Assert.Empty(ClientKernel.Messages.Skip(1));
                main.Close();
            }
        }

        /// <summary>
        /// Engineering needs the project's calculated configuration: it asks to calculate it, and the calculation reads
        /// the team state through 012's T-SQL, which stops at the connection (no SQL Server), so the screen stays closed.
        /// </summary>
        [Fact]
        public void EngineeringAsksForTheConfigurationCalculation()
        {
            using (ClientKernel.Load())
            {
                Login();
                ClientKernel.ActivateNewProject("Plant");
                var main = Open("Engineering");
                Assert.Equal(new[] { "[Information_AskConfigurationCalculate]" }, ClientKernel.Messages.Skip(1));
                Assert.Empty(ClientKernel.Descendants(main).OfType<EditableBaseUC>());
                main.Close();
            }
        }

        /// <summary>
        /// Logs in with an SQL user (whose connection 012's T-SQL opens) and makes a company standard active.
        /// </summary>
        private static CompanyStandard SqlLogin()
        {
            var login = ClientKernel.NewStore("anna", "secret");
            login.SqlUserPassword = login.SqlUserName = "secret";
            Assert.True(ClientKernel.Login(login));
            return ClientKernel.ActivateNewCompanyStandard("Acme");
        }

        /// <summary>
        /// An attribute of the company standard's project definition, stored.
        /// </summary>
        private static AttributeBase Specification(CompanyStandard standard)
        {
            var voltage = new AttributeText(standard.Session);
            standard.ProjectDefinition.Attributes.Add(voltage);
            ServiceLocator.Resolve<IDataService>().CommitAll();
            return voltage;
        }

        /// <summary>
        /// Projects: a row added to the list and named is a new project of the active company standard, with a derived copy
        /// of each project definition attribute as its specifications; the save goes on to make the project's team-work
        /// slot with 012's T-SQL and stops at the SQL Server connection, after the project is stored. The list checks no
        /// name of its own (only the copy form does).
        /// </summary>
        [Fact]
        public void ProjectsCreatesAProjectWithTheDefinitionsSpecifications()
        {
            using (ClientKernel.Load())
            {
                var voltage = Specification(SqlLogin());
                var main = Open("Projects");
                var uc = ClientKernel.Descendants(main).OfType<ProjectsUC>().Single();
                ((Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.IBaseGridUC)uc).AddObject();
                Screens.Type(uc.GridView, "Name", "Mill");
                Assert.IsType<System.Data.SqlClient.SqlException>(Record.Exception(() => uc.GridView.UpdateCurrentRow()));

                var mill = (Project)ServiceLocator.Resolve<IProjectService>().GetAllProjects().Single();
                Assert.Equal(new[] { "Mill", "Acme" }, new[] { mill.Name, mill.CompanyStandard.Name });
                Assert.Equal(voltage.DefinitionId, mill.Attributes.Single().DefinitionId);
                main.Close();
            }
        }

        /// <summary>
        /// Projects: the focused project's specifications show beside the list and a value typed there is stored on the
        /// project's attribute.
        /// </summary>
        [Fact]
        public void ProjectsEntersTheProjectsSpecifications()
        {
            using (ClientKernel.Load())
            {
                var standard = Login();
                Specification(standard);
                var mill = ClientKernel.ActivateNewProject("Mill");
                var main = Open("Projects");
                var specifications = ClientKernel.Descendants(main).OfType<BaseGridUC>().Where(g => !(g is ProjectsUC)).First();
                Assert.Equal(1, specifications.GridView.RowCount);
                specifications.GridView.FocusedRowHandle = 0;
                Screens.Type(specifications.GridView, "ValueAsObject", "400 V");
                Assert.True(specifications.GridView.UpdateCurrentRow());
                using (var uow = new DevExpress.Xpo.UnitOfWork(mill.Session.DataLayer))
                    Assert.Equal("400 V", uow.GetObjectByKey<Project>(mill.Oid).Attributes.Single().ValueAsObject);
                main.Close();
            }
        }

        /// <summary>
        /// Projects: the manufacturer grid reads the standard's manufacturer groups with a hidden criteria (`[23625]`), so
        /// with a group in the standard the screen does not open and the program shows its error.
        /// </summary>
        [Fact]
        public void ProjectsStopsAtTheManufacturerGroups()
        {
            using (ClientKernel.Load())
            {
                var standard = Login();
                ClientKernel.ActivateNewProject("Mill");
                new ManufacturerGroup(standard.Session) { Name = "Motors", CompanyStandard = standard };
                ServiceLocator.Resolve<IDataService>().CommitAll();
                var main = Open("Projects");
                Assert.Empty(ClientKernel.Descendants(main).OfType<ProjectsUC>());
                Assert.Equal("Exception has been thrown by the target of an invocation.", ClientKernel.Messages.Last());
                main.Close();
            }
        }
    }
}
