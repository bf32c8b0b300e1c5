using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Xpo;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Exceptions;
using Xunit;
using Panel = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Panel;
using R = Fentavex.TypicalManager.Client.Properties.Resources;

namespace TypicalManager.UnitTesting.Client
{
    /// <summary>
    /// The project's engineering, I/O, hardware, location and document screens, each from its ribbon item on a new store.
    /// </summary>
    public class ProjectEngineeringScreenTests
    {
        /// <summary>
        /// Engineering (3 items), I/O panel and I/O position need the project view; a user who does not calculate it
        /// keeps the screen closed.
        /// </summary>
        [Theory]
        [InlineData("Engineering", 0)]
        [InlineData("Engineering", 1)]
        [InlineData("Engineering", 2)]
        [InlineData("I/O panel", 0)]
        [InlineData("I/O position", 0)]
        public void ScreensOfTheProjectViewAskForItsCalculation(string caption, int index)
        {
            ClientKernel.Answer = DialogResult.No;
            try
            {
                OnScreen(caption, main => Assert.Empty(ClientKernel.Descendants(main).OfType<BaseGridUC>()), index);
            }
            finally { ClientKernel.Answer = DialogResult.Yes; }
            Assert.Equal("[Information_AskConfigurationCalculate]", ClientKernel.Messages.Last());
        }

        /// <summary>
        /// Engineering (Monodisciplinary data) with a licence of Electrical alone opens on the third shown tab, the electrical
        /// modules, and loads its grid; switching to the electrical pages' tab loads that tab's grid.
        /// </summary>
        [Fact]
        public void EngineeringWithSomeModulesLoadsTheShownTab()
        {
            var loaded = new List<string>();
            OnScreen("Engineering", main =>
            {
                var tabs = ClientKernel.Descendants(main).OfType<TabViewUC>().Single();
                string Loaded() => string.Join(",", tabs.TabPages.Where(p => ((BaseGridUC)p.Control).GridControl.DataSource != null).Select(p => p.Tag));
                loaded.Add(Loaded());
                tabs.SelectedPageIndex = 3;
                loaded.Add(Loaded());
            }, 2, project => ServiceLocator.Resolve<ICurrentUserContext>().GrantModulePermission(ModulePermission.Electrical), calculated: true);
            Assert.Empty(ClientKernel.Messages.Skip(1));
            Assert.Equal(new[] { "ModuleElectricals", "ModuleElectricals,ElectricalTemplate" }, loaded);
        }

        /// <summary>
        /// Calculating it runs 012's T-SQL: it goes to the login's SQL Server and logs SqlClient's error there.
        /// </summary>
        [Fact]
        public void CalculatingTheProjectViewStopsAtTheSqlServerConnection()
        {
            var log = new StringWriter();
            var listener = new TextWriterTraceListener(log);
            Trace.Listeners.Add(listener);
            try
            {
                OnScreen("Engineering", main => Assert.Empty(ClientKernel.Descendants(main).OfType<BaseGridUC>()));
            }
            finally { Trace.Listeners.Remove(listener); }
            Assert.Contains("Snix_Connect", log.ToString());
        }

        /// <summary>
        /// At the first opening no manufacturer tab was saved for the user: the screens open on the project's tabs.
        /// </summary>
        [Theory]
        [InlineData("Logical")]
        [InlineData("Scada")]
        public void TheSoftwareLocationScreensOpenAtTheFirstTime(string caption)
        {
            OnScreen(caption, main => { });
            Assert.Empty(ClientKernel.Messages.Skip(1));
        }

        /// <summary>
        /// With the project view and the team's configuration taken as usable, Logical shows a tab for the plug-in whose
        /// typicals the project's locations hold; its Generate writes each location's templates to the folder the user
        /// chose, which is kept in the user's settings.
        /// </summary>
        [Fact]
        public void TheLogicalLocationsAreGeneratedToTheChosenFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "G" + Guid.NewGuid().ToString("N"));
            var files = new List<string>();
            OnScreen("Logical", main =>
            {
                Screens.WhenShown<Fentavex.TypicalManager.Client.Forms.GenerateSoftwareLocationForm>(f =>
                {
                    f.OutputPath = folder;
                    ClientKernel.Descendants(f).OfType<Button>().Single(b => b.Text == "Generate").PerformClick();
                    files.AddRange(ClientKernel.Descendants(f).OfType<ListBox>().Single().Items.Cast<string>());
                    f.Close();
                });
                ClientKernel.Descendants(main).OfType<SoftwareLocationTreeUC>().Single().Controls.Cast<Control>().SelectMany(ClientKernel.Descendants).OfType<Button>().Single(b => b.Text == "&Generate").PerformClick();
                Assert.Equal(folder, ServiceLocator.Resolve<IUserSettingsStore>().GetUserSetting("SelectedLogicalGenerateOutputPath"));
            }, 1, project =>
            {
                var plc = new PluginModuleSetting(project.Session) { Name = "PLC", ModulePermission = ModulePermission.Logical_plc_dcs };
                var selection = new SelectionTypicalLogical(project.Session) { Typical = new TypicalLogical(project.Session) { Name = "T1", PluginModuleSetting = plc } };
                var location = new LogicalLocation(project.Session) { Name = "L1" };
                location.SetPluginModuleSetting(plc);
                project.SoftwareLocations.Add(location);
                var template = new TemplateLogical(project.Session) { Name = "Main" };
                location.TemplateSoftwares.Add(template);
                template.SelectionTypicalSoftwares.Add(selection);
            }, calculated: true, teamConfiguration: true);
            try
            {
                Assert.Empty(ClientKernel.Messages.Skip(1));
                Assert.Equal(new[] { Path.Combine(folder, "Main") }, files);
                Assert.True(File.Exists(files[0]));
            }
            finally { if (Directory.Exists(folder)) Directory.Delete(folder, true); }
        }

        /// <summary>
        /// Hardware configuration shows the project's panels and the library's I/O stations; a library station dragged over a
        /// panel's row and dropped there (the tree's own drag-over and drop, multiplied once) is derived into a station of the
        /// panel. The placed station, with its own level of the hardware structure, is exported from Hardware configuration and shown
        /// below the panel in Hardware structure, which exports it too.
        /// </summary>
        [Fact]
        public void TheHardwareConfigurationPlacesALibraryStationOnAPanel()
        {
            OnScreen("Hardware configuration", main =>
            {
                var uc = ClientKernel.Descendants(main).OfType<HardwareConfigurationUC>().Single();
                var stations = ClientKernel.Descendants(main).OfType<BaseGridUC>().Single(g => g.GridView.GetRow(0) is IoStation);
                using (LibraryDataScreenTests.Answering(DialogResult.OK))
                    Assert.True(LibraryIoScreenTests.DropOnRow(uc, 0, stations.GridControl, (IoStation)stations.GridView.GetRow(0)));
                var file = Path.GetTempFileName() + ".xlsx";
                ProjectStructureScreenTests.Exchange(() => ClientKernel.Descendants(uc).OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => b.Text == Fentavex.TypicalManager.Client.Properties.Resources.GetString("ImportExport")).PerformClick(), "simpleButtonExport", file);
                using (var book = new ClosedXML.Excel.XLWorkbook(file))
                    Assert.Equal("+A1/ST", book.Worksheet(1).Row(3).Cell(1).GetString() + "/" + book.Worksheet(1).Row(3).Cell(3).GetString());
                ((Fentavex.TypicalManager.Client.Forms.MainForm)main).Ribbon.Items.First(i => i.Caption == "Hardware structure" && i.Enabled).PerformClick();
                var tree = ClientKernel.Descendants(main).OfType<HardwareProductUC>().Single();
                ProjectStructureScreenTests.Exchange(() => tree.PopupMenu.ItemLinks.First(l => l.Item.Caption == Fentavex.TypicalManager.Client.Properties.Resources.GetString("Caption_ImportExport")).Item.PerformClick(), "simpleButtonExport", file += ".xlsx");
                using (var book = new ClosedXML.Excel.XLWorkbook(file))
                    Assert.Equal("ST", book.Worksheet(1).Row(2).Cell(1).GetString());
                Assert.Equal("ST", ((HardwareProduct)tree.DbTreeList.GetDataRecordByNode(tree.DbTreeList.Nodes[0].Nodes[0])).StructureId);
            }, fill: project =>
            {
                new Panel(project.Session) { Name = "+A1", Project = project };
                new IoStation(project.Session) { Name = "ST", Library = project.CompanyStandard, Enabled = true, IsRoot = true };
            });
            Assert.Empty(ClientKernel.Messages.Skip(1));
            using (var uow = new UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer))
                Assert.Equal(new[] { "ST//True", "ST/+A1/False" }, uow.Query<IoStation>().ToList().Select(s => s.Name + "/" + s.Panel?.Name + "/" + s.IsRoot).OrderBy(n => n.Length));
        }

        /// <summary>
        /// With the project view calculated, each Engineering item opens its tabs, settings and attribute filters. The rows
        /// wait for the team's configuration (T-SQL).
        /// </summary>
        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        public void TheEngineeringScreensOpenOnACalculatedProjectView(int index)
        {
            OnScreen("Engineering", main =>
            {
                Assert.NotEmpty(ClientKernel.Descendants(main).OfType<EngineeringUC>().Single().TabPagesControl.TabPages);
                Assert.Single(ClientKernel.Descendants(main).OfType<BaseTreeViewUC>());
                Assert.Single(ClientKernel.Descendants(main).OfType<EngineeringSettingsUC>());
            }, index, calculated: true);
            Assert.Empty(ClientKernel.Messages.Skip(1));
        }

        /// <summary>
        /// With the project view calculated, the I/O panel reads its rows through 012's T-SQL and shows SqlClient's error;
        /// the I/O positions open with their panels and spare I/O.
        /// </summary>
        [Fact]
        public void TheIoScreensOnACalculatedProjectView()
        {
            OnScreen("I/O panel", main => Assert.Empty(ClientKernel.Descendants(main).OfType<BaseGridUC>()), calculated: true);
            Assert.StartsWith("Snix_Connect", ClientKernel.Messages.Last());
            OnScreen("I/O position", main => Assert.Single(ClientKernel.Descendants(main).OfType<SpareIoViewUC>()), calculated: true);
            Assert.Empty(ClientKernel.Messages.Skip(1));
        }

        /// <summary>
        /// Electrical location opens on the drawing tool's tab the user chose last, each tab with its generator.
        /// </summary>
        [Theory]
        [InlineData("SEE Electrical")]
        [InlineData("AutoCAD")]
        [InlineData("Eplan P8 - EEC-One")]
        [InlineData("Eplan Cogineer/eBuild")]
        public void TheElectricalLocationScreenOpensOnTheSavedTab(string tool)
        {
            OnElectricalTab(tool, tree => { });
            Assert.Empty(ClientKernel.Messages.Skip(1));
        }

        /// <summary>
        /// The AutoCAD tab's Generate asks for the output folder in its form and writes the AutoCAD data there as Excel
        /// files (opening them in the shell fails here); Import opens the import/export dialog of the tab's locations.
        /// </summary>
        [Fact]
        public void TheAutoCadTabGeneratesAndImportsElectricalLocations()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            var imported = false;
            OnElectricalTab("AutoCAD", tree =>
            {
                Generate(tree, f => ((IGenerateElectricalLocationForm)f).SelectedGenerateOutputPath = folder);
                Screens.WhenShown<Fentavex.TypicalManager.Client.Forms.ImportExportOldForm>(f => { imported = true; f.Close(); });
                ClientKernel.Descendants(tree).OfType<Button>().Single(b => b.Name == "btnImportExport").PerformClick();
            }, location => location.TemplateElectricals.Add(new TemplateElectrical(location.Session) { PageNumber = "01" }));
            Assert.True(imported);
            Assert.Equal(new[] { "[Info_Finished_Generated_Files]", "Cannot find the specified file" }, ClientKernel.Messages.Skip(1));
            Assert.Equal(new[] { "Table1.xlsx" }, Directory.GetFiles(folder).Select(Path.GetFileName));
            using (var book = new ClosedXML.Excel.XLWorkbook(Path.Combine(folder, "Table1.xlsx")))
                Assert.Equal("*PAGE*", book.Worksheet(1).Cell(2, 1).GetString());
        }

        /// <summary>
        /// The EEC-One and SEE Electrical tabs' Generate refuses an empty output folder with the form's message, then
        /// writes the tool's locations into one workbook there: a row per placed typical with its page and variables.
        /// </summary>
        [Theory]
        [InlineData("Eplan P8 - EEC-One")]
        [InlineData("SEE Electrical")]
        public void TheStructureTabsGenerateAWorkbook(string tool)
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            OnElectricalTab(tool, tree => Generate(tree, f =>
            {
                f.AcceptButton.PerformClick();
                ((IGenerateElectricalLocationForm)f).SelectedGenerateOutputPath = folder;
            }), location => PlaceMotor(location, null));
            Assert.Equal(new[] { "[Input_RequiredField]", "[Info_Finished_Generated_Files]", "Access denied" }, ClientKernel.Messages.Skip(1));
            using (var book = new ClosedXML.Excel.XLWorkbook(Path.Combine(folder, "P1 - " + tool + ".xlsx")))
                Assert.Equal(new[] { "01", "MOTOR", "M1" }, new[] { 7, 9, 12 }.Select(c => book.Worksheet(1).Cell(3, c).GetString()));
        }

        /// <summary>
        /// The Cogineer tab's silent generation checks the user's EPLAN settings first (none here: the validator's
        /// message); the xml file mode writes the configurator's file of the typical group into the folder.
        /// </summary>
        [Fact]
        public void TheCogineerTabGeneratesTheConfiguratorsFile()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            OnElectricalTab("Eplan Cogineer/eBuild", tree => Generate(tree, f =>
            {
                var mode = ClientKernel.Descendants(f).OfType<DevExpress.XtraEditors.RadioGroup>().ElementAt(1);
                mode.SelectedIndex = 0;
                f.AcceptButton.PerformClick();
                mode.SelectedIndex = 1;
                ((IGenerateElectricalLocationForm)f).SelectedGenerateOutputPath = folder;
            }), location => PlaceMotor(location, "Conveyor"));
            Assert.Equal(new[] { "[Warning_EplanInstallationLocationIsEmpty]", "[Info_Finished_Generated_Files]", "Cannot find the specified file" }, ClientKernel.Messages.Skip(1));
            var configuration = System.Xml.Linq.XElement.Load(Path.Combine(folder, "Conveyor.xml"));
            Assert.Equal("Conveyor", (string)configuration.Attribute("typical"));
            Assert.Equal("M1", configuration.Descendants("ConfigurationVariable").Single(v => (string)v.Attribute("name") == "TAG").Value);
        }

        /// <summary>
        /// The Cogineer tab's tree hints a collapsed configuration (its typicals the tool's) under the mouse in its Name column.
        /// </summary>
        [Fact]
        public void TheCogineerTabHintsAConfigurationInItsNameColumn()
        {
            DevExpress.Utils.ToolTipControlInfo hint = null;
            OnElectricalTab("Eplan Cogineer/eBuild", tree =>
            {
                var list = tree.DbTreeList;
                var bounds = list.Nodes[0].ViewNode.Bounds;
                var args = new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs(list, null, new System.Drawing.Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
                ((DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler)typeof(DevExpress.Utils.ToolTipController).GetField("GetActiveObjectInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list.ToolTipController))(list.ToolTipController, args);
                hint = args.Info;
            }, location =>
            {
                PlaceMotor(location, "Conveyor");
                location.TemplateElectricals[0].SelectionTypicalElectricals.ToList().ForEach(t => ((TypicalElectrical)t.Typical).PluginModuleSetting = location.PluginModuleSetting);
            });
            Assert.NotNull(hint);
        }

        /// <summary>
        /// Opens Electrical location on the tool's tab, saved as the user's last, with the licence's Electrical module (and
        /// Level2, which the library detail views need) and the tool's location "Hall" in the project.
        /// </summary>
        private static void OnElectricalTab(string tool, Action<ElectricalLocationUC> act, Action<ElectricalLocation> fill = null)
        {
            OnScreen("Electrical location", main => act(ClientKernel.Descendants(main).OfType<ElectricalLocationUC>().Single()), calculated: true, fill: project =>
            {
                var location = new ElectricalLocation(project.Session) { Name = "Hall" };
                location.SetPluginModuleSetting(new PluginModuleSetting(project.Session) { Name = tool, ModulePermission = ModulePermission.Electrical });
                project.ElectricalLocations.Add(location);
                fill?.Invoke(location);
                ServiceLocator.Resolve<IUserSettingsStore>().SetUserSetting("SelectedElectricalLocationTab", tool);
                new[] { ModulePermission.Electrical, ModulePermission.Level2 }.ToList().ForEach(ServiceLocator.Resolve<ICurrentUserContext>().GrantModulePermission);
            });
        }

        /// <summary>
        /// The import's file moves page 01 of the location to 02, which page 02 of the same location (not in the file)
        /// keeps: the review of the file's rows leaves its OK off, the user cancels, and the two pages keep their numbers
        /// (with OK on, the import would give both pages 02).
        /// </summary>
        [Fact]
        public void AnImportedPageNumberThatAnotherPageOfTheLocationKeepsIsRefused()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            var okEnabled = new List<bool>();
            var pages = new List<string>();
            OnElectricalTab("AutoCAD", tree =>
            {
                var location = ServiceLocator.Resolve<IDataService>().UnitOfWork.Query<ElectricalLocation>().Single();
                using (var book = new ClosedXML.Excel.XLWorkbook())
                {
                    var sheet = book.AddWorksheet("Pages");
                    sheet.Cell(1, 1).InsertData(new[]
                    {
                        new[] { R.Gridheader_ElectricalLocationLevel1, R.Gridheader_ElectricalLocationLevel2, R.Gridheader_ElectricalLocationLevel3, R.Gridheader_ElectricalLocationLevel4,
                            R.Gridheader_ElectricalLocationLevel5, R.Gridheader_ElectricalLocationLevel6, R.Gridheader_PageNumber, R.Gridheader_TemplateType, R.Gridheader_NewPageNumber },
                        new[] { location.Level1, location.Level2, location.Level3, location.Level4, location.Level5, location.Level6, "01", "", "02" },
                    });
                    book.SaveAs(file);
                }
                var timer = new Timer { Interval = 50 };
                var seen = new HashSet<Form>();
                timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && seen.Add(f)).ToList())
                        form.BeginInvoke((Action)(() =>
                        {
                            if (form.GetType().Assembly == typeof(Form).Assembly)
                            {
                                foreach (var box in ClientKernel.Descendants(form).OfType<ComboBox>().Where(c => c.DropDownStyle == ComboBoxStyle.DropDown))
                                    box.Text = file;
                                form.AcceptButton.PerformClick();
                            }
                            else if (form is Fentavex.TypicalManager.Client.Forms.ImportExportOldForm)
                            {
                                ClientKernel.Descendants(form).OfType<Button>().First(b => b.Name == "simpleButtonImport").PerformClick();
                                if (form.Visible) form.Close();
                            }
                            else if (form is Fentavex.TypicalManager.Client.Forms.FileToApplicationForm review)
                            {
                                okEnabled.Add(review.OkButtonEnabled);
                                review.DialogResult = review.OkButtonEnabled ? DialogResult.OK : DialogResult.Cancel;
                            }
                        }));
                };
                using (timer)
                {
                    timer.Start();
                    ClientKernel.Descendants(tree).OfType<Button>().Single(b => b.Name == "btnImportExport").PerformClick();
                }
                pages.AddRange(location.TemplateElectricals.Select(t => t.PageNumber).OrderBy(n => n));
            }, location =>
            {
                location.TemplateElectricals.Add(new TemplateElectrical(location.Session) { PageNumber = "01" });
                location.TemplateElectricals.Add(new TemplateElectrical(location.Session) { PageNumber = "02" });
            });
            File.Delete(file);
            Assert.Equal(new[] { "01", "02" }, pages);
            Assert.Equal(new[] { false }, okEnabled);
        }

        /// <summary>
        /// Generate on the tab; its form is filled by the action, then accepted (the form's own messages answered).
        /// </summary>
        private static void Generate(ElectricalLocationUC tree, Action<Form> fill)
        {
            Screens.WhenShown<Fentavex.TypicalManager.Client.Forms.GenerateElectricalLocationForm>(f => { fill(f); f.AcceptButton.PerformClick(); });
            using (Screens.CloseMessages())
                ClientKernel.Descendants(tree).OfType<Button>().Single(b => b.Text == "&Generate").PerformClick();
        }

        /// <summary>
        /// Page 01 of the location, with a template typical of the group and typical MOTOR (variable TAG, default M1).
        /// </summary>
        private static void PlaceMotor(ElectricalLocation location, string group)
        {
            var page = new TemplateElectrical(location.Session) { PageNumber = "01" };
            location.TemplateElectricals.Add(page);
            page.SelectionTypicalElectricals.Add(new SelectionTypicalElectrical(location.Session) { IsTemplateTypical = true, Typical = new TypicalElectrical(location.Session) { Group = group } });
            var motor = new TypicalElectrical(location.Session) { Name = "MOTOR" };
            motor.TypicalVariables.Add(new TypicalVariable(location.Session) { Name = "TAG", Default = "M1" });
            page.SelectionTypicalElectricals.Add(new SelectionTypicalElectrical(location.Session) { Typical = motor });
        }

        /// <summary>
        /// Dividing the selected panel's spare I/O when it has none is refused with the program's message.
        /// </summary>
        [Fact]
        public void DividingSpareIoWithoutSpareIoIsRefused()
        {
            OnScreen("I/O position", main =>
            {
                var divide = ClientKernel.Descendants(main).OfType<SpareIoViewUC>().Single().Controls.Cast<Control>().SelectMany(ClientKernel.Descendants).OfType<Button>()
                    .Single(b => b.Text == Fentavex.TypicalManager.Client.Properties.Resources.GetString("DivideAllIo"));
                Assert.Equal("[Error_NoSpareIo]", Assert.Throws<FunctionalException>(() => divide.PerformClick()).Message);
            }, calculated: true, fill: project => new Panel(project.Session) { Name = "+A1", Project = project });
        }

        /// <summary>
        /// Divide I/O to all panels (default sorting): +A1's module I/Os go onto its unit's free channels of their I/O
        /// type, the symbolic of lower priority first; +A2 has no I/O, +A3's I/O finds no channel. The result form counts them,
        /// its counts and the failed panels' list shown in it, clear of its OK button.
        /// </summary>
        [Fact]
        public void DividingTheIoOfAllPanelsPlacesItOnFreeChannelsOfItsTypeAndCountsThePanels()
        {
            var counts = "";
            var hidden = new List<string>();
            OnScreen("I/O position", main =>
            {
                Screens.WhenShown<Fentavex.TypicalManager.Client.Forms.DivideResultsForm>(f =>
                {
                    var names = new[] { "NumberOfTotalPanelsLabel", "NumberOfPanelsSucceedLabel", "NumberOfPanelsWithoutIo", "NumberOfPanelsFailedLabel", "PanelsFailedListBox" };
                    counts = string.Join("/", names.Take(4).Select(n => f.Controls.Find(n, true).Single().Text));
                    var client = f.Controls.Find("clientPanel", false).Single();
                    System.Drawing.Rectangle Place(Control c) => client.RectangleToClient(c.RectangleToScreen(c.ClientRectangle));
                    hidden.AddRange(names.Where(n => !client.ClientRectangle.Contains(Place(f.Controls.Find(n, true).Single())) || Place(f.Controls.Find(n, true).Single()).IntersectsWith(Place((Control)f.AcceptButton))));
                    f.Close();
                });
                var panels = ClientKernel.Descendants(main).OfType<ProjectPanelIoViewUC>().Single(v => v.GridView.GetRow(0) is Panel);
                ((DevExpress.XtraBars.BarItem)typeof(ProjectPanelIoViewUC).GetField("barButtonItemDivideToAllDefault", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panels)).PerformClick();
            }, calculated: true, teamConfiguration: true, fill: project =>
            {
                var s = project.Session;
                var di = new IoType(s) { Name = "DI" };
                var ai = new IoType(s) { Name = "AI" };
                var a1 = new Panel(s) { Name = "+A1", Project = project };
                new Panel(s) { Name = "+A2", Project = project };
                var a3 = new Panel(s) { Name = "+A3", Project = project };
                var unit = new IoUnit(s);
                a1.IoStations.Add(new IoStation(s));
                a1.IoStations[0].IoUnitBases.Add(unit);
                foreach (var type in new[] { di, ai, di, di })
                    unit.AddIoChannels(1, new[] { new Fentavex.TypicalManager.BusinessLayer.DataTransferObjects.IoChannelConfigurationDto(type) });
                var product = new Product(s) { Id = "M1", ProductStructureBase = new LibraryProduct(s) { Tag = new Tag(s) { Id = "=M1" }, IsFixed = true } };
                product.ModuleIos.Add(new ModuleIo(s) { Name = "Run", IoType = di, Panel = a1, IoSymbolic = new IoSymbolic(s) { Priority = 2 } });
                product.ModuleIos.Add(new ModuleIo(s) { Name = "Speed", IoType = ai, Panel = a1 });
                product.ModuleIos.Add(new ModuleIo(s) { Name = "Fault", IoType = di, Panel = a1, IoSymbolic = new IoSymbolic(s) { Priority = 1 } });
                product.ModuleIos.Add(new ModuleIo(s) { Name = "Level", IoType = ai, Panel = a3 });
            });
            Assert.Equal("3/1/1/1", counts);
            Assert.Empty(hidden);
            using (var uow = new UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer))
                Assert.Equal(new[] { "1:Fault", "2:Speed", "3:Run", "4:" }, uow.Query<IoChannel>().ToList().OrderBy(c => c.Position).Select(c => c.Position + ":" + c.ModuleIo?.Name));
        }

        /// <summary>
        /// A document added on the Document screen belongs to the active project.
        /// </summary>
        [Fact]
        public void ADocumentIsAddedToTheActiveProject()
        {
            OnScreen("Document", main => AddDocument(main, "Manual"), 1);
            Assert.Empty(ClientKernel.Messages.Skip(1));
            using (var uow = new UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer))
                Assert.Equal(new[] { "Manual/P1" }, uow.Query<Document>().ToList().Select(d => d.Name + "/" + d.Project?.Name));
        }

        /// <summary>
        /// Document › Design opens the document in the designer; a location added there (confirmed in the multiply dialog)
        /// is in the store with the document's text, which closing the designer saves.
        /// </summary>
        [Fact]
        public void ADocumentLocationIsAddedInTheDocumentDesigner()
        {
            OnScreen("Document", main =>
            {
                var uc = AddDocument(main, "Manual");
                Screens.WhenShown<Fentavex.TypicalManager.Client.Forms.DocumentDesignForm>(f =>
                {
                    Screens.WhenShown<Fentavex.TypicalManager.Client.Forms.MultiplyObjectTypeForm>(m => m.AcceptButton.PerformClick());
                    ClientKernel.Descendants(f).OfType<NewLevelTreeUC>().Single().NewRowButton.PerformClick();
                    f.Close();
                });
                ClientKernel.Descendants(uc).OfType<Button>().Single(b => b.Text == "De&sign").PerformClick();
            }, 1, fill: project => ServiceLocator.Resolve<ICompanyStandardRepository>().Get.DocumentDirectory = Path.GetTempPath());
            Assert.Empty(ClientKernel.Messages.Skip(1));
            using (var uow = new UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer))
            {
                Assert.Equal(new[] { "Manual/Location" }, uow.Query<DocumentLocation>().ToList().Select(l => l.Document?.Name + "/" + l.Name));
                Assert.True(uow.Query<Document>().Single().DocumentExists);
            }
        }

        /// <summary>
        /// Document › Design: a document typical of the project's product dropped on the document (the designer's own drop) is
        /// linked under its bookmark with its file's text; the level tree's Delete deletes it again, bookmark and text
        /// with it. The designer's typical list stays empty here (a module's selection comes from the product configuration,
        /// which stops at a hidden member name), so the drop carries the typical as a drag from that list does.
        /// </summary>
        [Fact]
        public void ATypicalIsLinkedIntoADocumentInTheDesignerAndUnlinkedAgain()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx");
            using (var server = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                server.Document.InsertText(server.Document.Range.Start, "Pump typical");
                server.SaveDocument(file, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
            }
            SelectionTypicalDocument typical = null;
            var seen = new List<string>();
            OnScreen("Document", main =>
            {
                var uc = AddDocument(main, "Manual");
                var dropped = uc.GetFocusedRecord<Document>().Session.GetObjectByKey<SelectionTypicalDocument>(typical.Oid);
                Screens.WhenShown<Fentavex.TypicalManager.Client.Forms.DocumentDesignForm>(f =>
                {
                    try
                    {
                        var editor = ClientKernel.Descendants(f).OfType<DevExpress.XtraRichEdit.RichEditControl>().Single();
                        var list = ClientKernel.Descendants(f).OfType<DocumentDesignTypicalDocumentUC>().Single();
                        var data = new DataObject(new DragObject(list.GridControl, new List<IFentavexBase> { dropped }));
                        var over = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
                        foreach (var (handler, e) in new[] { ("OnDragEnter", over), ("OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy)) })
                            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { e });
                        seen.Add(over.Effect.ToString());
                        seen.AddRange(f.Document.Bookmarks.Cast<DevExpress.XtraRichEdit.API.Native.Bookmark>().Select(b => f.Document.GetText(b.Range)));
                        var tree = ClientKernel.Descendants(f).OfType<NewLevelTreeUC>().Single();
                        tree.DbTreeList.FocusedNode = tree.DbTreeList.Nodes[0];
                        using (Screens.CloseMessages())
                            ClientKernel.Descendants(tree).OfType<Button>().Single(b => b.Name == "simpleButton_Delete").PerformClick();
                        seen.Add(f.Document.Bookmarks.Count + "/" + f.Document.Text);
                    }
                    catch (Exception e) { seen.Add(e.ToString()); }
                    finally { f.Close(); }
                });
                ClientKernel.Descendants(uc).OfType<Button>().Single(b => b.Text == "De&sign").PerformClick();
            }, 1, fill: project =>
            {
                var standard = ServiceLocator.Resolve<ICompanyStandardRepository>().Get;
                standard.DocumentDirectory = Path.GetTempPath();
                var pump = standard.AddLibraryProduct(0).ProductDefinition;
                var module = new ModuleDocument(project.Session);
                pump.ModuleDocuments.Add(module);
                typical = new SelectionTypicalDocument(project.Session) { Typical = new TypicalDocument(project.Session) { FileName = file }, ModuleDocument = module };
                project.ProjectProducts.Add(new ProjectProduct(project.Session) { Tag = new Tag(project.Session) { Id = "=P1" }, InstanceProduct = new Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities.InstanceProductDE(project.Session) { Product = pump } });
            });
            File.Delete(file);
            Assert.Equal(new[] { "Copy", "Pump typical", "0/" }, seen);
            using (var uow = new UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer))
                Assert.Equal((0, 0), (uow.Query<Document>().Single().DocumentLevels.Count, uow.Query<DocumentTypical>().Count()));
        }

        /// <summary>
        /// Deploying on the Electrical panel screen: a project product dropped on a project panel places its instance there;
        /// one without an instance product is refused.
        /// </summary>
        [Fact]
        public void TheElectricalPanelPlacesAProjectProductOnAPanel()
        {
            OnScreen("Electrical panel", main =>
            {
                var tree = ClientKernel.Descendants(main).OfType<BaseDBTreeListUC>().Single();
                var panels = ClientKernel.Descendants(main).OfType<BaseGridUC>().Single(g => g.GridView.GetRow(0) is Panel);
                var product = (IFentavexBase)tree.DbTreeList.GetDataRecordByNode(tree.DbTreeList.Nodes[0]);
                var drop = new DragObject(tree, new List<IFentavexBase> { product });
                Assert.True((bool)Raise(panels, typeof(BaseGridUC), "AcceptRecords", new AcceptObjectsEventArgs(drop, (Panel)panels.GridView.GetRow(0))));
                Raise(panels, typeof(BaseGridUC), "SetRecordLink", new SetLinkEventArgs(drop, (Panel)panels.GridView.GetRow(0)));
                using (var uow = new UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer))
                    Assert.False(ServiceLocator.Resolve<Fentavex.TypicalManager.Interface.BusinessLayer.ILinkerService>().Accepts((Panel)panels.GridView.GetRow(0), new ProjectProduct(uow)));
            }, fill: project =>
            {
                new Panel(project.Session) { Name = "+A1", Project = project };
                new ProjectProduct(project.Session) { Project = project, Tag = new Tag(project.Session) { Id = "=P1" }, InstanceProduct = new Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities.InstanceProductDE(project.Session) { Product = new Product(project.Session) { Id = "PUMP" } } };
            });
            Assert.Empty(ClientKernel.Messages.Skip(1));
            using (var uow = new UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer))
                Assert.Equal("+A1", uow.Query<Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities.InstanceProductDE>().Single().Panel?.Name);
        }

        private static DocumentUC AddDocument(Form main, string name)
        {
            var uc = ClientKernel.Descendants(main).OfType<DocumentUC>().Single();
            ((Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.IBaseGridUC)uc).AddObject();
            uc.GridView.SetRowCellValue(uc.GridView.FocusedRowHandle, "Name", name);
            return uc;
        }

        internal static object Raise(object uc, Type type, string handler, EventArgs e)
            => ((Delegate)type.GetField(handler, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(uc)).DynamicInvoke(uc, e);

        private sealed class Calculated : Castle.DynamicProxy.IInterceptor
        {
            public void Intercept(Castle.DynamicProxy.IInvocation invocation)
            {
                var type = invocation.Method.ReturnType;
                invocation.ReturnValue = type == typeof(bool) ? true : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            }
        }

        private sealed class UsableConfiguration : Castle.DynamicProxy.IInterceptor
        {
            public static IDisposable Bind()
            {
                var team = ServiceLocator.Resolve<IGuiTeamWorkService>();
                return new ClientKernel.Replaced(service => new Castle.DynamicProxy.ProxyGenerator().CreateInterfaceProxyWithTarget(service, team, new UsableConfiguration()), typeof(IGuiTeamWorkService));
            }

            public void Intercept(Castle.DynamicProxy.IInvocation invocation)
            {
                if (invocation.Method.Name == "get_" + nameof(IGuiTeamWorkService.HasUsableConfiguration))
                    invocation.ReturnValue = true;
                else
                    invocation.Proceed();
            }
        }

        /// <summary>
        /// Logs in (as an SQL user) with an active project, clicks the ribbon item and hands the main window to the user's
        /// actions; the project view dialog is answered with Ignore. Calculated takes the project view, team configuration the
        /// team's configuration as usable.
        /// </summary>
        internal static void OnScreen(string caption, Action<Form> act, int index = 0, Action<Project> fill = null, bool calculated = false, bool teamConfiguration = false)
        {
            using (ClientKernel.Load())
            using (ProjectHardwareScreenTests.IgnoringTheProjectView())
            using (calculated ? new ClientKernel.Replaced(new Calculated(), typeof(IProjectViewController)) : null)
            using (teamConfiguration ? UsableConfiguration.Bind() : null)
            {
                var login = ClientKernel.NewStore("anna", "secret");
                login.SqlUserName = "sa";
                login.SqlUserPassword = "pw";
                Assert.True(ClientKernel.Login(login));
                ClientKernel.ActivateNewCompanyStandard("Acme");
                var main = ClientKernel.Application.FormController.MainForm;
                var project = ClientKernel.ActivateNewProject("P1");
                fill?.Invoke(project);
                ServiceLocator.Resolve<IDataService>().CommitAll();
                main.Show();
                main.Ribbon.Items.Where(i => i.Caption == caption && i.Enabled).ElementAt(index).PerformClick();
                act(main);
                main.Close();
            }
        }
    }
}
