using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Castle.DynamicProxy;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;
using DevExpress.Xpo;
using Panel = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Panel;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class ProjectHardwareScreenTests
    {
        /// <summary>
        /// The project view needs the team's calculation (T-SQL): its dialog is answered with the user's Ignore.
        /// </summary>
        internal static IDisposable IgnoringTheProjectView()
        {
            var builder = ServiceLocator.Get<IFormBuilder>();
            return new ClientKernel.Replaced(new Ignore(builder), typeof(IFormBuilder));
        }

        private sealed class Ignore : IInterceptor
        {
            private readonly IFormBuilder fBuilder;
            public Ignore(IFormBuilder builder) => fBuilder = builder;

            public void Intercept(IInvocation invocation)
            {
                invocation.ReturnValue = invocation.Method.Invoke(fBuilder, invocation.Arguments);
                if (invocation.ReturnValue is ProjectViewDialogForm form)
                    form.Shown += (s, e) => ClientKernel.Descendants(form).OfType<Button>().First(b => b.Text == Resources.Button_Ignore).PerformClick();
            }
        }

        [Fact]
        public void APanelIsAddedToTheActiveProject()
        {
            var names = OnScreen("Panels", main =>
            {
                var uc = ClientKernel.Descendants(main).OfType<BaseGridUC>().First();
                ((Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.IBaseGridUC)uc).AddObject();
                uc.GridView.SetRowCellValue(uc.GridView.FocusedRowHandle, "Name", "+A1");
            }, (Panel p) => p.Name + "/" + p.Project?.Name, project => project.CompanyStandard.PanelDefinition = new PanelDefinition(project.Session));
            Assert.Equal(new[] { "+A1/P1" }, names);
            Assert.Empty(ClientKernel.Messages.Skip(1));
        }

        /// <summary>
        /// The copy dialog copies the panel under the new name, with the program's warning that tag ids are cleared.
        /// </summary>
        [Fact]
        public void APanelIsCopiedUnderANewName()
        {
            var names = OnScreen("Panels", main =>
            {
                var uc = ClientKernel.Descendants(main).OfType<BaseGridUC>().First();
                var name = typeof(CopyPanelForm).GetField("textEditPanelName", BindingFlags.NonPublic | BindingFlags.Instance);
                var ok = typeof(CopyPanelForm).GetMethod("ButtonOKClick", BindingFlags.NonPublic | BindingFlags.Instance);
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<CopyPanelForm>().FirstOrDefault();
                    if (form == null || !form.Visible) return;
                    timer.Dispose();
                    ((Control)name.GetValue(form)).Text = "+A2";
                    ok.Invoke(form, null);
                };
                timer.Start();
                uc.CopyObject();
            }, (Panel p) => p.Name, project => new Panel(project.Session) { Name = "+A1", Project = project });
            Assert.Equal(new[] { "+A1", "+A2" }, names.OrderBy(n => n));
            Assert.Contains(ClientKernel.Messages, m => m.StartsWith("Copied Tag Ids are automatically cleared"));
        }

        [Fact]
        public void TheElectricalPanelScreenShowsTheProjectsProductsAndPanels()
        {
            OnScreen("Electrical panel", main =>
            {
                Assert.Empty(ClientKernel.Messages.Skip(1));
                var tree = ClientKernel.Descendants(main).OfType<BaseDBTreeListUC>().Single();
                var panels = ClientKernel.Descendants(main).OfType<BaseGridUC>().Single();
                Assert.Equal("=P1", ((ProjectProduct)tree.DbTreeList.GetDataRecordByNode(tree.DbTreeList.Nodes[0])).Tag.Id);
                Assert.Equal("+A1", ((Panel)panels.GridView.GetRow(0)).Name);
            }, (Panel p) => p.Name, project =>
            {
                new Panel(project.Session) { Name = "+A1", Project = project };
                new ProjectProduct(project.Session) { Project = project, Tag = new Tag(project.Session) { Id = "=P1" }, InstanceProduct = new InstanceProductDE(project.Session) { Product = new Product(project.Session) { Id = "PUMP" } } };
            });
        }

        /// <summary>
        /// The I/O panel and the I/O positions read the project view, whose calculation the team runs in T-SQL: without
        /// SQL Server the user is asked to calculate it and the screen stays closed.
        /// </summary>
        [Theory]
        [InlineData("I/O panel")]
        [InlineData("I/O position")]
        public void ScreensOfTheProjectViewAskForItsCalculationFirst(string caption)
        {
            OnScreen(caption, main => Assert.Empty(ClientKernel.Descendants(main).OfType<BaseDBTreeListUC>()), (Panel p) => p.Name);
            Assert.Equal("[Information_AskConfigurationCalculate]", ClientKernel.Messages.Last());
        }

        /// <summary>
        /// Hardware structure: the station placed on a panel is the level S1 below the panel; its Import/Export item exports it to Excel,
        /// and the edited file imported back (by structure id, through the review dialog) sets its tag id and name extra.
        /// </summary>
        [Fact]
        public void HardwareStructureExportsAndImportsItsLevels()
        {
            var file = System.IO.Path.GetTempFileName() + ".xlsx";
            var names = OnScreen("Hardware structure", main =>
            {
                var uc = ClientKernel.Descendants(main).OfType<HardwareProductUC>().Single();
                Assert.Equal("S1", ((HardwareProduct)uc.DbTreeList.GetDataRecordByNode(uc.DbTreeList.Nodes[0].Nodes[0])).StructureId);
                Action open = () => uc.PopupMenu.ItemLinks.First(l => l.Item.Caption == Resources.GetString("Caption_ImportExport")).Item.PerformClick();
                ProjectStructureScreenTests.Exchange(open, "simpleButtonExport", file);
                using (var book = new ClosedXML.Excel.XLWorkbook(file))
                {
                    var row = book.Worksheet(1).Row(2);
                    Assert.Equal("S1", row.Cell(1).GetString());
                    row.Cell(2).Value = "=S2";
                    row.Cell(5).Value = "spare";
                    book.Save();
                }
                Screens.WhenShown<FileToApplicationForm>(f => ClientKernel.Descendants(f).OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => b.Name == "btnButtonOK").PerformClick());
                ProjectStructureScreenTests.Exchange(open, "simpleButtonImport", file);
            }, (HardwareProduct h) => h.StructureId + "/" + h.Tag.Id + "/" + h.ProductNameExtra, Station);
            Assert.Equal(new[] { "S1/=S2/spare" }, names);
        }

        /// <summary>
        /// Hardware structure reloaded (its ReloadData builds the form again): Import/Export still opens its dialog once.
        /// </summary>
        [Fact]
        public void HardwareStructureOpensItsImportExportOnceAfterAReload()
        {
            var shown = 0;
            OnScreen("Hardware structure", main =>
            {
                Active().ReloadData();
                var uc = ClientKernel.Descendants(main).OfType<HardwareProductUC>().Last();
                shown = Shown<ImportExportOldForm>(() => uc.PopupMenu.ItemLinks.First(l => l.Item.Caption == Resources.GetString("Caption_ImportExport")).Item.PerformClick());
            }, (HardwareProduct h) => h.StructureId, Station);
            Assert.Equal(1, shown);
        }

        /// <summary>
        /// Hardware structure: a level's tag id is edited in its cell.
        /// </summary>
        [Fact]
        public void HardwareStructureEditsALevelsTagId()
        {
            var tags = OnScreen("Hardware structure", main =>
            {
                var uc = ClientKernel.Descendants(main).OfType<HardwareProductUC>().Single();
                uc.DbTreeList.Nodes[0].Nodes[0].SetValue(uc.DbTreeList.Columns["TagId"], "=S2");
            }, (HardwareProduct h) => h.Tag.Id, Station);
            Assert.Equal(new[] { "=S2" }, tags);
            Assert.Empty(ClientKernel.Messages.Skip(1));
        }

        /// <summary>
        /// Hardware configuration's Import/Export exports the panels with their stations to Excel; the file with another
        /// level's tag id in the station's row, imported back through the review dialog, links the station to that level.
        /// </summary>
        [Fact]
        public void HardwareConfigurationExportsAndImportsItsStations()
        {
            var file = System.IO.Path.GetTempFileName() + ".xlsx";
            var names = OnScreen("Hardware configuration", main =>
            {
                var uc = ClientKernel.Descendants(main).OfType<HardwareConfigurationUC>().Single();
                Action open = () => ClientKernel.Descendants(uc).OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => b.Text == Resources.GetString("ImportExport")).PerformClick();
                ProjectStructureScreenTests.Exchange(open, "simpleButtonExport", file);
                using (var book = new ClosedXML.Excel.XLWorkbook(file))
                {
                    var row = book.Worksheet(1).Row(3);
                    Assert.Equal("+A1/ST/=S1", row.Cell(1).GetString() + "/" + row.Cell(3).GetString() + "/" + row.Cell(8).GetString());
                    row.Cell(8).Value = "=S2";
                    book.Save();
                }
                Screens.WhenShown<FileToApplicationForm>(f => ClientKernel.Descendants(f).OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => b.Name == "btnButtonOK").PerformClick());
                ProjectStructureScreenTests.Exchange(open, "simpleButtonImport", file);
            }, (IoStation s) => s.Name + "/" + s.HardwareProduct?.Tag.Id, project =>
            {
                Station(project);
                new HardwareProduct(project.Session) { Project = project, StructureCode = "S2", Tag = new Tag(project.Session) { Id = "=S2" } };
            });
            Assert.Equal(new[] { "ST/=S2" }, names);
        }

        /// <summary>
        /// The program best-fits a tree view's list once the grid is first shown, after its screen has loaded: Hardware
        /// configuration's panel list shows each header whole.
        /// </summary>
        [Fact]
        public void HardwareConfigurationsPanelListIsFittedWhenFirstShown()
        {
            OnScreen("Hardware configuration", main =>
            {
                Application.DoEvents();
                var table = ClientKernel.Descendants(ClientKernel.Descendants(main).OfType<HardwareConfigurationUC>().Single()).OfType<DataGridView>().Single();
                Assert.All(table.Columns.Cast<DataGridViewColumn>(), c => Assert.True(c.Width >= TextRenderer.MeasureText(c.HeaderText, table.Font).Width, c.HeaderText + "/" + c.Width));
            }, (Panel p) => p.Name, project => new[] { "+A1", "+A2" }.ToList().ForEach(n => new Panel(project.Session) { Name = n, Project = project }));
        }

        /// <summary>
        /// I/O position on a project view taken as calculated: the panel chosen in its grid shows its station and unit; the
        /// unit's Address opens the addressing dialog, whose OK with the chosen format addresses the unit's channel.
        /// </summary>
        [Fact]
        public void IoPositionAddressesAUnitsChannels()
        {
            ProjectEngineeringScreenTests.OnScreen("I/O position", main =>
            {
                ClientKernel.Descendants(main).OfType<BaseGridUC>().First(g => g.GridView.GetRow(0) is Panel).GridView.FocusedRowHandle = 0;
                var uc = ClientKernel.Descendants(main).OfType<IoPositionUC>().Single();
                uc.DbTreeList.FocusedNode = uc.DbTreeList.Nodes[0].Nodes[0];
                Screens.WhenShown<IoAddressingForm>(f =>
                {
                    var format = (DevExpress.XtraEditors.LookUpEdit)typeof(IoAddressingForm).GetField("lookUpEditIoFormat", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    format.EditValue = ((XPCollection<IoFormat>)format.Properties.DataSource).Single();
                    ((DevExpress.XtraEditors.SimpleButton)typeof(BaseOKForm).GetField("simpleButtonOK", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).PerformClick();
                });
                ClientKernel.Descendants(uc).OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => b.Name == "simpleButtonAddress").PerformClick();
            }, fill: AddressableUnit, calculated: true, teamConfiguration: true);
            Assert.Empty(ClientKernel.Messages.Skip(1));
            using (var uow = new UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer))
                Assert.Equal(new[] { "U1/F/I0" }, uow.Query<IoChannel>().ToList().Select(c => c.IoUnit.Name + "/" + c.IoUnit.IoFormat?.Name + "/" + c.Address));
        }

        /// <summary>
        /// I/O position reloaded (its ReloadData builds the form again on the same tree): the unit's Address opens its dialog once.
        /// </summary>
        [Fact]
        public void IoPositionOpensItsAddressingOnceAfterAReload()
        {
            var shown = 0;
            ProjectEngineeringScreenTests.OnScreen("I/O position", main =>
            {
                Active().ReloadData();
                ClientKernel.Descendants(main).OfType<BaseGridUC>().First(g => g.GridView.GetRow(0) is Panel).GridView.FocusedRowHandle = 0;
                var uc = ClientKernel.Descendants(main).OfType<IoPositionUC>().Single();
                uc.DbTreeList.FocusedNode = uc.DbTreeList.Nodes[0].Nodes[0];
                shown = Shown<IoAddressingForm>(() => ClientKernel.Descendants(uc).OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => b.Name == "simpleButtonAddress").PerformClick());
            }, fill: AddressableUnit, calculated: true, teamConfiguration: true);
            Assert.Equal(1, shown);
        }

        /// <summary>
        /// The controller of the screen shown.
        /// </summary>
        private static BaseController Active()
        {
            var presenter = ClientKernel.Application.FormController;
            return (BaseController)((MenuItemExecutor)presenter.GetType().GetField("fActiveExecutor", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(presenter)).Controller;
        }

        /// <summary>
        /// Counts the dialogs of the type that show while the action runs, closing each.
        /// </summary>
        private static int Shown<T>(Action act) where T : Form
        {
            var seen = new HashSet<Form>();
            EventHandler idle = (s, e) => Application.OpenForms.OfType<T>().Where(f => f.Visible && seen.Add(f)).ToList().ForEach(f => f.Close());
            Application.Idle += idle;
            try { act(); }
            finally { Application.Idle -= idle; }
            return seen.Count;
        }

        /// <summary>
        /// The station's unit U1 with a DI channel, and the standard's format F that writes DI as I and a byte number.
        /// </summary>
        private static void AddressableUnit(Project project)
        {
            Station(project);
            var di = new IoType(project.Session) { Name = "DI", CompanyStandard = project.CompanyStandard };
            var unit = new IoUnit(project.Session) { Name = "U1" };
            unit.IoChannels.Add(new IoChannel(project.Session) { SelectedIoType = di });
            project.Panels[0].IoStations[0].IoUnitBases.Add(unit);
            var format = new IoFormat(project.Session) { Name = "F", CompanyStandard = project.CompanyStandard };
            var config = new IoFormatConfig(project.Session);
            format.IoFormatConfigs.Add(config);
            foreach (var type in new[] { IoFormatConfigType.Code, IoFormatConfigType.Decimal })
            {
                var element = new IoFormatConfigElement(project.Session) { ConfigType = type, Length = 1 };
                element.SetSequenceNumber(config.IoFormatConfigElements.Count);
                config.IoFormatConfigElements.Add(element);
            }
            format.IoFormatDescriptions.Add(new IoFormatDescription(project.Session) { IoType = di, Code = "I", IoDataType = IoDataType.Byte, IoFormatConfig = config });
        }

        /// <summary>
        /// A station on the panel +A1 with its hardware level S1 (tag id =S1).
        /// </summary>
        private static void Station(Project project)
        {
            var station = new IoStation(project.Session) { Name = "ST", Position = 1, Panel = new Panel(project.Session) { Name = "+A1", Project = project } };
            new HardwareProduct(project.Session) { Project = project, IoModuleLibrary = station, StructureCode = "S1", Tag = new Tag(project.Session) { Id = "=S1" } };
        }

        /// <summary>
        /// Logs in with an active project, clicks the ribbon item, hands the main window to the user's actions, closes it
        /// (which saves) and returns the store's objects of type TStored as names.
        /// </summary>
        private static List<string> OnScreen<TStored>(string caption, Action<Form> act, Func<TStored, string> name, Action<Project> fill = null)
        {
            using (ClientKernel.Load())
            using (IgnoringTheProjectView())
            {
                Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
                ClientKernel.ActivateNewCompanyStandard("Acme");
                var project = ClientKernel.ActivateNewProject("P1");
                fill?.Invoke(project);
                ServiceLocator.Resolve<IDataService>().CommitAll();
                var main = ClientKernel.Application.FormController.MainForm;
                main.Show();
                main.Ribbon.Items.First(i => i.Caption == caption && i.Enabled).PerformClick();
                act(main);
                main.Close();
                using (var uow = new UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer))
                    return uow.Query<TStored>().ToList().Select(name).ToList();
            }
        }
    }
}
