using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Builders.Ribbons;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    /// <summary>
    /// The link rules the screens' drops need: a level dragged from a location screen's level list onto its
    /// tree makes locations of the project through the multiply dialog; Create modules makes a module of the standard
    /// with its typical.
    /// </summary>
    public class LocationAndModuleLinkTests
    {
        [Fact]
        public void LevelsDroppedOnTheElectricalTreeAddLocationsAndSubLocations()
        {
            ProjectEngineeringScreenTests.OnScreen("Electrical location", main =>
            {
                var tree = ClientKernel.Descendants(main).OfType<ElectricalLocationUC>().Single().DbTreeList;
                Multiply(2);
                Assert.True(Drop(main, tree, 0, null));
                Multiply(1);
                Assert.True(Drop(main, tree, 1, tree.Nodes[0]));
            }, fill: AutoCadTab);
            Assert.Empty(ClientKernel.Messages.Skip(1));
            var locations = LibraryIoScreenTests.Stored<ElectricalLocation>().OrderBy(l => l.Level).ThenBy(l => l.SequenceNumber).ToList();
            Assert.Equal(new[] { (LocationLevel.Level_1, "P1", 0, "AutoCAD"), (LocationLevel.Level_1, "P1", 1, "AutoCAD"), (LocationLevel.Level_2, "P1", 0, "AutoCAD") },
                locations.Select(l => (l.Level, l.Project.Name, l.SequenceNumber, l.PluginModuleSetting.Name)));
            Assert.Equal(new[] { null, null, locations[0].Name }, locations.Select(l => l.TopLocation?.Name));
            Assert.EndsWith("(1)", locations[1].Name);
        }

        /// <summary>
        /// The multiply dialog of a level dropped on the electrical tree shows the new location's name in its Name column.
        /// </summary>
        [Fact]
        public void TheElectricalMultiplyDialogShowsTheLocationsName()
        {
            string shown = null;
            ProjectEngineeringScreenTests.OnScreen("Electrical location", main =>
            {
                Screens.WhenShown<MultiplyObjectTypeForm>(f =>
                {
                    var view = ClientKernel.Descendants(f).OfType<BaseGridUC>().Single().GridView;
                    shown = view.GetRowCellDisplayText(0, view.Columns.Single(c => c.Caption == Fentavex.TypicalManager.Client.Properties.Resources.GetString("Gridheader_Name")));
                    f.AcceptButton.PerformClick();
                });
                Assert.True(Drop(main, ClientKernel.Descendants(main).OfType<ElectricalLocationUC>().Single().DbTreeList, 0, null));
            }, fill: AutoCadTab);
            Assert.Equal(LibraryIoScreenTests.Stored<ElectricalLocation>().Single().Name, shown);
        }

        /// <summary>
        /// The project's AutoCAD tool, its tab the one saved last, and the licence's Electrical module with Level2.
        /// </summary>
        private static void AutoCadTab(Project project)
        {
            new PluginModuleSetting(project.Session) { Name = "AutoCAD", ModulePermission = ModulePermission.Electrical };
            ServiceLocator.Resolve<IUserSettingsStore>().SetUserSetting("SelectedElectricalLocationTab", "AutoCAD");
            new[] { ModulePermission.Electrical, ModulePermission.Level2 }.ToList().ForEach(ServiceLocator.Resolve<ICurrentUserContext>().GrantModulePermission);
        }

        /// <summary>
        /// The manufacturer's tab shows with the team's configuration taken as usable and a typical of the manufacturer in
        /// the project (here in its location L1); a deeper level dropped on L1 makes its sub-location.
        /// </summary>
        [Theory]
        [InlineData("Logical")]
        [InlineData("Scada")]
        public void LevelsDroppedOnASoftwareTreeAddLocationsAndSubLocations(string caption)
        {
            ProjectEngineeringScreenTests.OnScreen(caption, main =>
            {
                var tree = ClientKernel.Descendants(main).OfType<SoftwareLocationTreeUC>().Single().DbTreeList;
                Multiply(2);
                Assert.True(Drop(main, tree, 0, null));
                Multiply(1);
                Assert.True(Drop(main, tree, 1, tree.Nodes.Cast<TreeListNode>().First(n => (tree.GetDataRecordByNode(n) as SoftwareLocation)?.Name == "L1")));
            }, 1, project =>
            {
                var scada = caption == "Scada";
                var plugin = new PluginModuleSetting(project.Session) { Name = "PLC", ModulePermission = scada ? ModulePermission.SCADA : ModulePermission.Logical_plc_dcs };
                var location = scada ? (SoftwareLocation)new ScadaLocation(project.Session) { Name = "L1" } : new LogicalLocation(project.Session) { Name = "L1" };
                location.SetPluginModuleSetting(plugin);
                location.SetLocationLevel(LocationLevel.Level_1);
                project.SoftwareLocations.Add(location);
                var template = scada ? (TemplateSoftware)new TemplateScada(project.Session) : new TemplateLogical(project.Session);
                location.TemplateSoftwares.Add(template);
                template.SelectionTypicalSoftwares.Add(scada ? (SelectionTypicalSoftware)new SelectionTypicalScada(project.Session) { Typical = new TypicalScada(project.Session) { PluginModuleSetting = plugin } }
                    : new SelectionTypicalLogical(project.Session) { Typical = new TypicalLogical(project.Session) { PluginModuleSetting = plugin } });
            }, calculated: true, teamConfiguration: true);
            Assert.Empty(ClientKernel.Messages.Skip(1));
            var added = LibraryIoScreenTests.Stored<SoftwareLocation>().Where(l => l.Name != "L1").OrderBy(l => l.Level).ThenBy(l => l.SequenceNumber).ToList();
            Assert.Equal(new[] { (caption + "Location", 1, LocationLevel.Level_1, "P1", "PLC"), (caption + "Location", 2, LocationLevel.Level_1, "P1", "PLC"), (caption + "Location", 0, LocationLevel.Level_2, "L1", "PLC") },
                added.Select(l => (l.GetType().Name, l.SequenceNumber, l.Level, l.RootProject?.Name ?? l.TopLocation.Name, l.PluginModuleSetting.Name)));
        }

        /// <summary>
        /// The typicals tab's Create modules: the form's module joins the active standard with a selection of the typical
        /// and the module grid reloads with it, focused.
        /// </summary>
        [Fact]
        public void CreateModulesMakesAModuleOfTheStandardWithItsTypical()
        {
            Exception stop = null;
            OnCreateModules(f => stop = Create(f, "MS1", "Drives", "DOL"), main =>
            {
                Assert.Null(stop);
                var row = (ModuleElectrical)ClientKernel.Descendants(main).OfType<ModuleBaseUC>().Single().GridView.GetRow(0);
                Assert.Equal(("MS1", "Drives", "DOL", "DOL"), (row.Name, row.Group, row.SubGroup, row.SelectionTypicalElectricals.Single().Typical.Name));
            });
            var module = LibraryIoScreenTests.Stored<ModuleElectrical>().Single();
            Assert.Equal(("MS1", "Acme", "DOL"), (module.Name, ((CompanyStandard)module.Library).Name, module.SelectionTypicalElectricals.Single().Typical.Name));
        }

        /// <summary>
        /// Create modules with the name, group and subgroup left empty: the form stays open with the required-field message
        /// on each, and no module is made.
        /// </summary>
        [Fact]
        public void CreateModulesRefusesAModuleWithoutNameGroupOrSubgroup()
        {
            var errors = new List<string>();
            OnCreateModules(f =>
            {
                Assert.Null(Create(f, "", "", ""));
                var provider = (DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider)Field(f, "dxErrorProviderBase");
                errors.AddRange(new[] { "textEditModuleName", "textEditGroup", "textEditSubgroup" }.Select(n => provider.GetError((Control)Field(f, n))));
                errors.Add(f.Visible.ToString());
                f.Close();
            }, main => { });
            Assert.Equal(new[] { global::App.ResourceKeys.Input_RequiredField, global::App.ResourceKeys.Input_RequiredField, global::App.ResourceKeys.Input_RequiredField, "True" }, errors);
            Assert.Empty(LibraryIoScreenTests.Stored<ModuleElectrical>());
        }

        /// <summary>
        /// Create modules of a document typical: the location picked for one document type is let go when another type is
        /// picked, so the module is not made with the first type's location.
        /// </summary>
        [Fact]
        public void CreateModulesLetsGoOfTheLocationPickedForAnotherDocumentType()
        {
            using (ClientKernel.Load())
            {
                Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
                var session = ServiceLocator.Resolve<IDataService>().UnitOfWork;
                var (first, second) = (new DocumentType(session) { Name = "A" }, new DocumentType(session) { Name = "B" });
                var location = new LocationFormatLevelDocument(session);
                ModuleBaseDto created = null;
                using (var form = new CreateModulesForm())
                {
                    form.Initialize(new IValueSet[0], new ITemplateTypeBase[] { first, second }, new[] { new TypicalDocument(session) { Name = "T1" } }, ModulePermission.Documentation,
                        new Dictionary<IDocumentType, IEnumerable<ILocationFormatLevelDocument>> { [first] = new[] { location }, [second] = new ILocationFormatLevelDocument[0] });
                    form.ButtonCreateClicked += (s, e) => created = e.Item;
                    form.Show();
                    var type = (DevExpress.XtraEditors.BaseEdit)Field(form, "lookUpEditTemplateType");
                    type.EditValue = first;
                    ((DevExpress.XtraEditors.BaseEdit)Field(form, "gridLookUpEditDocumentLocation")).EditValue = location;
                    type.EditValue = second;
                    ClientKernel.Descendants(form).OfType<Button>().Single(b => b.Text == Fentavex.TypicalManager.Client.Properties.Resources.GetString("Caption_Create")).PerformClick();
                }
                Assert.Equal(("T1", second, null), (created.Name, created.TemplateType, created.LocationFormatLevelDocument));
            }
        }

        /// <summary>
        /// Selects the standard's typical DOL on the typicals tab of the electrical module screen and clicks Create modules;
        /// the form shown goes to <paramref name="onForm"/>, the main form then to <paramref name="check"/>.
        /// </summary>
        private static void OnCreateModules(Action<CreateModulesForm> onForm, Action<Form> check)
        {
            using (ClientKernel.Load())
            {
                Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
                var company = ClientKernel.ActivateNewCompanyStandard("Acme");
                company.TypicalBases.Add(new TypicalElectrical(company.Session) { Name = "DOL", Enabled = true, PluginModuleSetting = new PluginModuleSetting(company.Session) { Name = "AutoCAD", ModulePermission = ModulePermission.Electrical } });
                new[] { ModulePermission.Electrical, ModulePermission.Level2 }.ToList().ForEach(ServiceLocator.Resolve<ICurrentUserContext>().GrantModulePermission);
                ServiceLocator.Resolve<IDataService>().CommitAll();
                var main = ClientKernel.Application.FormController.MainForm;
                main.Show();
                main.Ribbon.Items.SelectMany(LibraryTypicalScreenTests.Items).First(i => (i.Tag as MenuItemTag)?.MenuItem == MenuItemType.LibraryElectricalModuleMaintenance).PerformClick();
                var typicals = ClientKernel.Descendants(main).OfType<BaseGridUC>().First(g => g.GridView.GetRow(0) is TypicalElectrical);
                var tabs = ClientKernel.Descendants(main).OfType<TabViewUC>().First(t => t.TabPages.Any(p => p.Control == typicals));
                tabs.SelectedPageIndex = tabs.TabPages.IndexOf(tabs.TabPages.First(p => p.Control == typicals));
                typicals.GridView.SelectRow(0);
                Screens.WhenShown(onForm);
                ClientKernel.Descendants(typicals).OfType<Button>().Single(b => b.Text == Fentavex.TypicalManager.Client.Properties.Resources.Caption_CreateModules).PerformClick();
                check(main);
                main.Close();
            }
        }

        /// <summary>
        /// Types the name, group and subgroup into the form and clicks its Create; what that throws is returned.
        /// </summary>
        private static Exception Create(CreateModulesForm f, string name, string group, string subgroup)
        {
            foreach (var (field, value) in new[] { ("textEditModuleName", name), ("textEditGroup", group), ("textEditSubgroup", subgroup) })
                ((DevExpress.XtraEditors.BaseEdit)Field(f, field)).EditValue = value;
            return Record.Exception(() => ClientKernel.Descendants(f).OfType<Button>().Single(b => b.Text == Fentavex.TypicalManager.Client.Properties.Resources.GetString("Caption_Create")).PerformClick());
        }

        /// <summary>
        /// Answers the next multiply dialog: the amount typed in, its Set values, then OK.
        /// </summary>
        private static void Multiply(int amount)
            => Screens.WhenShown<MultiplyObjectTypeForm>(f =>
            {
                ((DevExpress.XtraEditors.SpinEdit)Field(f, "spinEditCounter")).Value = amount;
                ((Button)Field(f, "simpleButtonSetValues")).PerformClick();
                f.AcceptButton.PerformClick();
            });

        private static object Field(Form form, string name) => form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        /// <summary>
        /// Drags the level row of the screen's level list over the tree (onto the node's middle, or below its rows) and, when
        /// the tree's drag-over lets it, drops it there.
        /// </summary>
        private static bool Drop(Form main, TreeList tree, int levelRow, TreeListNode node)
        {
            var levels = ClientKernel.Descendants(main).OfType<BaseGridUC>().First(g => g.GridView.GetRow(0) is LocationLevelDto);
            var data = new DataObject(new DragObject(levels.GridControl, new List<IFentavexBase> { (IFentavexBase)levels.GridView.GetRow(levelRow) }));
            var bounds = node?.ViewNode.Bounds;
            var below = tree.View.Nodes.Cast<TreeNode>().Select(n => n.Bounds.Bottom).DefaultIfEmpty(0).Max() + 4;
            var at = tree.View.PointToScreen(node == null ? new System.Drawing.Point(2, below) : new System.Drawing.Point(bounds.Value.X + bounds.Value.Width / 2, bounds.Value.Y + bounds.Value.Height / 2));
            DragEventArgs Args() => new DragEventArgs(data, 0, at.X, at.Y, DragDropEffects.Copy, DragDropEffects.Copy);
            var over = Args();
            over.Effect = DragDropEffects.None;
            typeof(Control).GetMethod("OnDragOver", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { over });
            if (over.Effect == DragDropEffects.None) return false;
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { Args() });
            return true;
        }
    }
}
