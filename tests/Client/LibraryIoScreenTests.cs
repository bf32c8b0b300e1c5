using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Builders.Ribbons;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayer;
using Xunit;
using IBaseGridUC = Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.IBaseGridUC;

namespace TypicalManager.UnitTesting.Client
{
    /// <summary>
    /// Library › I/O: types and signal types, symbolics, modules, stations, units and formats, each from its ribbon item.
    /// </summary>
    public class LibraryIoScreenTests
    {
        /// <summary>
        /// Logs in to a new store with an active standard (seeded), clicks the items in turn, hands the main form to the
        /// user's actions and closes it (which saves).
        /// </summary>
        internal static void OnScreen(Action<CompanyStandard, Session> seed, Action<MainForm> act, params MenuItemType[] items)
        {
            using (ClientKernel.Load())
            using (Screens.CloseMessages())
            {
                Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
                var company = ClientKernel.ActivateNewCompanyStandard("Acme");
                seed(company, company.Session);
                ServiceLocator.Resolve<IDataService>().CommitAll();
                var main = ClientKernel.Application.FormController.MainForm;
                main.Show();
                ClientKernel.Messages.Clear();
                foreach (var item in items)
                    main.Ribbon.Items.First(i => i.Tag is MenuItemTag tag && tag.MenuItem == item && i.Enabled).PerformClick();
                act(main);
                main.Close();
            }
        }

        internal static T[] Stored<T>() => Stored(typeof(T)).Cast<T>().ToArray();

        internal static object[] Stored(Type type)
            => new XPCollection(PersistentCriteriaEvaluationBehavior.BeforeTransaction, new UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer), type, null).Cast<object>().ToArray();

        /// <summary>
        /// The user adds a row on the grid (the tree's or the grid control's New) and names it.
        /// </summary>
        internal static void AddNamed(Control uc, string name)
        {
            GridView view;
            if (uc is BaseTreeViewUC tree) { tree.AddObject(); view = tree.GridView; }
            else { ((IBaseGridUC)uc).AddObject(); view = ((BaseGridUC)uc).GridView; }
            Screens.Type(view, "Name", name);
            Assert.True(view.UpdateCurrentRow());
        }

        /// <summary>
        /// Drags the rows from the source grid over the tree's row and, when the drag-over lets it, drops them there.
        /// </summary>
        internal static bool DropOnRow(BaseTreeViewUC tree, int row, Control source, params IFentavexBase[] rows)
        {
            tree.GridControl.FocusedView = tree.GridView; // the grid stand-in's view at any point is its focused one
            var table = tree.GridControl.Controls.OfType<DataGridView>().Single();
            var cell = table.GetCellDisplayRectangle(0, row, false);
            var at = table.PointToScreen(new System.Drawing.Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
            var data = new DataObject(new DragObject(source, rows.ToList()));
            DragEventArgs Args() => new DragEventArgs(data, 0, at.X, at.Y, DragDropEffects.Copy, DragDropEffects.None);
            var over = Args();
            var raise = typeof(Control).GetMethod("OnDragOver", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            raise.Invoke(tree.GridControl, new object[] { over });
            if (over.Effect == DragDropEffects.None) return false;
            typeof(Control).GetMethod("OnDragDrop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(tree.GridControl, new object[] { Args() });
            return true;
        }

        private static void Delete(BaseTreeViewUC types, string name)
        {
            types.GridView.FocusedRowHandle = types.GridView.LocateByValue("Name", name);
            types.GridView.SelectRow(types.GridView.FocusedRowHandle);
            types.DeleteObjects();
        }

        /// <summary>
        /// Types and signal types are added, renamed and deleted; a signal type dragged over a type's row and dropped there
        /// (the tree's own drag-over and drop) is linked to it, once; deleted from under the type it is unlinked and stays.
        /// </summary>
        [Fact]
        public void IoTypesAndSignalTypesAreAddedRenamedAndDeleted()
        {
            var linked = new List<string>();
            OnScreen((c, s) => { }, main =>
            {
                var types = Screens.Find<BaseTreeViewUC>(main);
                AddNamed(types, "AI");
                AddNamed(types, "DI");
                Screens.Type(types.GridView, "Name", "DO");
                Assert.True(types.GridView.UpdateCurrentRow());
                Delete(types, "AI");
                var signals = Screens.Find<BaseGridUC>(main);
                AddNamed(signals, "4-20mA");
                var signal = (IFentavexBase)signals.GridView.GetRow(0);
                Assert.True(DropOnRow(types, 0, signals.GridControl, signal));
                Assert.False(DropOnRow(types, 0, signals.GridControl, signal));
                var type = (IoType)types.GridView.GetRow(0);
                linked.AddRange(type.IoSignalTypes.Select(t => t.Name));
                types.GridView.ExpandMasterRow(0);
                var detail = (GridView)types.GridView.GetDetailView(0, 0);
                types.GridControl.FocusedView = detail;
                detail.FocusedRowHandle = 0;
                detail.SelectRow(0);
                types.DeleteObjects();
                linked.Add(type.IoSignalTypes.Count.ToString());
            }, MenuItemType.LibraryIoTypeMaintenance);
            Assert.Equal(new[] { "4-20mA", "0" }, linked);
            Assert.Equal(new[] { "[Delete_1_Item]", "[Delete_1_Item]" }, ClientKernel.Messages);
            Assert.Equal(new[] { "DO/Acme/0" }, Stored<IoType>().Select(t => t.Name + "/" + t.CompanyStandard?.Name + "/" + t.IoSignalTypes.Count));
            Assert.Equal(new[] { "4-20mA/Acme" }, Stored<IoSignalType>().Select(t => t.Name + "/" + t.CompanyStandard?.Name));
        }

        [Fact]
        public void AnIoTypeAModuleUsesIsNotDeleted()
        {
            OnScreen((c, s) => c.Modules.Add(new ModuleIo(s) { IoType = new IoType(s) { Name = "AI", CompanyStandard = c } }),
                main => Delete(Screens.Find<BaseTreeViewUC>(main), "AI"), MenuItemType.LibraryIoTypeMaintenance);
            Assert.Equal(new[] { "AI" }, Stored<IoType>().Select(t => t.Name));
            Assert.Contains(MessageCatalog.Lookup(global::App.ResourceKeys.Delete_InUse), string.Join("|", ClientKernel.Messages));
        }

        /// <summary>
        /// A row added on each screen's main grid becomes an object of the active standard's library.
        /// </summary>
        [Theory]
        [InlineData(MenuItemType.LibraryIoMaintenance, typeof(IoSymbolic))]
        [InlineData(MenuItemType.LibraryIoStationMaintenance, typeof(IoStation))]
        [InlineData(MenuItemType.LibraryLocationFormatMaintenance, typeof(IoFormat))]
        public void EachIoScreenAddsARowToTheStandardsLibrary(MenuItemType item, Type stored)
        {
            OnScreen((c, s) => { }, main =>
            {
                // The screen's main grid: the first that shows a collection (a symbolic's texts show none yet).
                AddNamed(ClientKernel.Descendants(main).First(c => ((c as BaseTreeViewUC)?.GridView ?? (c as BaseGridUC)?.GridView)?.GridControl.DataSource != null), "N1");
            }, item);
            Assert.Empty(ClientKernel.Messages);
            var row = Assert.Single(Stored(stored));
            Assert.Equal("N1", row.GetType().GetProperty("Name").GetValue(row));
        }

        [Fact]
        public void TheModuleScreenOpensAfterTheOtherIoScreens()
            => OnScreen((c, s) => { }, main => Assert.NotNull(Screens.Find<ModuleBaseUC>(main)), MenuItemType.LibraryIoTypeMaintenance, MenuItemType.LibraryIoMaintenance,
                MenuItemType.LibraryIoStationMaintenance, MenuItemType.LibraryLocationFormatMaintenance, MenuItemType.LibraryIoModuleMaintenance);

        /// <summary>
        /// The format screen's configure button opens the format's configurations: a new one is named, element kinds
        /// dropped on it become its elements (one's length is edited, another deleted); the format button goes back.
        /// </summary>
        [Fact]
        public void AnIoFormatsConfigurationIsAddedWithElementsOnItsConfigureScreen()
        {
            OnScreen((c, s) => c.IOFormats.Add(new IoFormat(s) { Name = "S7" }), main =>
            {
                var formats = Screens.Find<IoFormatUC>(main);
                formats.IoFormatsTreeView.GridView.FocusedRowHandle = 0;
                formats.IoFormatsTreeView.GridView.SelectRow(0);
                formats.Controls.OfType<DevExpress.XtraEditors.PanelControl>().Single().Controls.OfType<DevExpress.XtraEditors.SimpleButton>().Single().PerformClick();
                var configs = Screens.Find<IoFormatConfigUC>(main).IoFormatConfigTreeView;
                configs.Parent.Parent.Size = new System.Drawing.Size(600, 400); // the user widens the left place
                AddNamed(configs, "Address");
                var types = ClientKernel.Descendants(Screens.Find<TabViewUC>(main)).OfType<BaseGridUC>().Single().GridView;
                foreach (var kind in new[] { "Code", "Decimal" })
                {
                    // The element kind dragged from the detail tab over the configuration's row and dropped there.
                    Assert.True(DropOnRow(configs, 0, types.GridControl, (IFentavexBase)types.GetRow(types.LocateByValue("IoFormatConfigTypeAsString", kind))));
                }
                configs.GridView.ExpandMasterRow(0);
                var elements = (GridView)configs.GridView.GetDetailView(0, 0);
                elements.FocusedRowHandle = elements.LocateByValue("ConfigTypeAsString", "Decimal");
                Screens.Type(elements, "Length", 3);
                Assert.True(elements.UpdateCurrentRow());
                configs.GridControl.FocusedView = elements;
                elements.FocusedRowHandle = elements.LocateByValue("ConfigTypeAsString", "Code");
                elements.SelectRow(elements.FocusedRowHandle);
                configs.DeleteObjects();
                Screens.Find<IoFormatConfigUC>(main).Controls.OfType<DevExpress.XtraEditors.PanelControl>().Single().Controls.OfType<DevExpress.XtraEditors.SimpleButton>().Single().PerformClick();
                Assert.NotNull(Screens.Find<IoFormatUC>(main));
            }, MenuItemType.LibraryLocationFormatMaintenance);
            Assert.Equal(new[] { "[Delete_1_Item]" }, ClientKernel.Messages);
            var config = Assert.Single(Stored<IoFormatConfig>());
            Assert.Equal(("Address", "S7"), (config.Name, config.IoFormat?.Name));
            Assert.Equal(new[] { "Decimal/1/3" }, config.IoFormatConfigElements.Select(e => e.ConfigType + "/" + e.SequenceNumber + "/" + e.Length));
        }

        /// <summary>
        /// On the formats screen an I/O type's configuration is picked in its look-up (the grid's look-up change, which the
        /// stand-in grid opens no in-place editor for on a detail level) and taken back by picking none; each pick is saved.
        /// </summary>
        [Fact]
        public void AnIoTypesConfigurationIsPickedAndTakenBackOnTheFormatScreen()
        {
            var picked = new List<string>();
            OnScreen((c, s) =>
            {
                var format = new IoFormat(s) { Name = "S7" };
                c.IOFormats.Add(format);
                format.IoFormatConfigs.Add(new IoFormatConfig(s) { Name = "Address" });
                format.IoFormatDescriptions.Add(new IoFormatDescription(s) { IoType = new IoType(s) { Name = "DI" } });
            }, main =>
            {
                var formats = Screens.Find<IoFormatUC>(main);
                var grid = formats.IoFormatsTreeView.GridController;
                var changing = (Delegate)grid.GetType().GetField("OnLookupValueXpoChanging", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid);
                var format = (IoFormat)formats.IoFormatsTreeView.GridView.GetRow(0);
                foreach (var config in new[] { format.IoFormatConfigs.Single(), null })
                {
                    Assert.True((bool)changing.DynamicInvoke(format.IoFormatDescriptions.Single(), config, EventArgs.Empty, null));
                    picked.Add(Stored<IoFormatDescription>().Single().IoFormatConfig?.Name);
                }
            }, MenuItemType.LibraryLocationFormatMaintenance);
            Assert.Equal(new[] { "Address", null }, picked);
        }

        /// <summary>
        /// A unit's New channels: the I/O type picked in the channel form offers the signal types linked to it in the store
        /// (the unit screen reads them in a new unit of work), the one checked shows in the final configuration with its
        /// I/O type, and OK gives the unit the chosen number of channels that offer them. The form's lists are wide enough for
        /// the names of the types and lie whole above its buttons (they shrink to the dialog and scroll).
        /// </summary>
        [Fact]
        public void NewChannelsGiveTheUnitChannelsOfTheCheckedSignalType()
        {
            var rows = 0;
            var cut = new List<string>();
            OnScreen((c, s) =>
            {
                new IoType(s) { Name = "DI", CompanyStandard = c }.IoSignalTypes.Add(new IoSignalType(s) { Name = "24V", CompanyStandard = c });
                c.IoUnitBases.Add(new IoUnit(s) { Name = "U16", Group = "Digital", SubGroup = "In" });
            }, main =>
            {
                var units = ClientKernel.Descendants(main).OfType<BaseTreeViewUC>().First(g => g.Visible);
                units.GridView.FocusedRowHandle = 0;
                Screens.WhenShown<BaseOKCancelForm>(f =>
                {
                    var uc = Screens.Find<ConfigIoChannelUC>(f);
                    ((DevExpress.XtraEditors.SpinEdit)uc.Controls.Find("spinEdit1", true).Single()).EditValue = 2;
                    Cursor.Position = System.Drawing.Point.Empty; // a check that the user's click makes away from the list
                    var types = (DevExpress.XtraEditors.CheckedListBoxControl)uc.Controls.Find("IoTypesControl", true).Single();
                    types.SelectedIndex = 0;
                    types.SetItemChecked(0, true);
                    ((DevExpress.XtraEditors.CheckedListBoxControl)uc.Controls.Find("IoSignalTypesControl", true).Single()).SetItemChecked(0, true);
                    Application.DoEvents();
                    var ok = (Control)f.AcceptButton;
                    var above = new System.Drawing.Rectangle(0, 0, f.ClientSize.Width, f.PointToClient(ok.PointToScreen(System.Drawing.Point.Empty)).Y);
                    foreach (var (list, name) in new[] { (types, "DI"), ((DevExpress.XtraEditors.CheckedListBoxControl)uc.Controls.Find("IoSignalTypesControl", true).Single(), "24V") })
                        if (list.Width < TextRenderer.MeasureText(name, list.Font).Width + 20 || !above.Contains(f.RectangleToClient(list.RectangleToScreen(new System.Drawing.Rectangle(0, 0, list.Width, list.Height)))))
                            cut.Add(name);
                    rows = ((GridView)((DevExpress.XtraGrid.GridControl)uc.Controls.Find("FinalConfigurationControl", true).Single()).MainView).RowCount;
                    f.AcceptButton.PerformClick();
                });
                var popup = (DevExpress.XtraBars.PopupMenu)typeof(BaseTreeViewUC).GetField("popupMenuBaseTreeview", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(units);
                popup.LinksPersistInfo.Cast<DevExpress.XtraBars.LinkPersistInfo>().Single(l => l.Item.Caption == "[Caption_NewChannels]").Item.PerformClick();
            }, MenuItemType.LibraryIoUnitMaintenance);
            Assert.Equal(1, rows);
            Assert.Empty(cut);
            Assert.Equal(new[] { "U16/1/DI/24V", "U16/2/DI/24V" }, Stored<IoChannel>().Select(ch => ch.IoUnit.Name + "/" + ch.Position + "/" + ch.IoChannelConfigurations.Single().IoType.Name
                + "/" + ch.IoChannelConfigurations.Single().IoSignalType?.Name).OrderBy(n => n));
        }

        /// <summary>
        /// The symbolics exported to Excel, a priority changed and a row added in the file, imported back: the symbolic takes
        /// the new priority (its enabled and default cells are the sheet's true/false cells) and the new row is added.
        /// </summary>
        [Fact]
        public void AnImportedFileChangesASymbolicsPriority()
        {
            var file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            OnScreen((c, s) => c.IoSymbolics.Add(new IoSymbolic(s) { Name = "Stopped", Enabled = true }), main =>
            {
                var symbolics = Screens.Find<BaseGridUC>(main);
                LibrarySelectionListScreenTests.ImportExport(symbolics, "simpleButtonExport", file);
                using (var book = new ClosedXML.Excel.XLWorkbook(file))
                {
                    var sheet = book.Worksheet(1);
                    sheet.Cell("B2").Value = 5;
                    sheet.Cell("A3").Value = "Faulted";
                    book.Save();
                }
                LibrarySelectionListScreenTests.ImportExport(symbolics, "simpleButtonImport", file);
            }, MenuItemType.LibraryIoMaintenance);
            Assert.Equal(new[] { "Faulted/0", "Stopped/5" }, Stored<IoSymbolic>().Select(x => x.Name + "/" + x.Priority).OrderBy(n => n));
        }
    }
}
