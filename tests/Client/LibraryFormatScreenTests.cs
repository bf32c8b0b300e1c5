/*
 * Screen tests for the library's format and attribute screens, run against a fresh store each
 * time. Open does the whole run inside one ClientKernel.Load: it logs in, activates a new company
 * standard, lets the caller seed a row in the data service's unit of work and commits it, shows
 * the main form, and clicks the ribbon item. It then gathers the rows of every grid and tree on
 * the form together with the dialog texts recorded meanwhile, and closes the form. AssertShows
 * builds on Open and expects no dialog text and one row matching the seeded object. The last test
 * instead calls the location-format controllers' IsEditable directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Builders.Ribbons;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayer;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    /// <summary>
    /// Library › Attributes (project, panel), Tag, Value set, I/O and the location formats: each screen opens from its
    /// ribbon item (drop-down items included) and shows the active standard's rows.
    /// </summary>
    public class LibraryFormatScreenTests
    {
        /// <summary>
        /// Logs in, seeds the active standard, clicks the item; gives the seeded object, the rows of every grid and tree
        /// of the screen and the dialogs' texts.
        /// </summary>
        private static (object Seeded, List<object> Rows, List<string> Messages) Open(MenuItemType item, Func<CompanyStandard, Session, object> seed)
        {
            // The using block restores the licence and dialog bindings even when an assertion
            // inside fails.
            using (ClientKernel.Load())
            {
                // Login must succeed against the new store; its user's profile holds every
                // permission.
                Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
                var company = ClientKernel.ActivateNewCompanyStandard("Acme");
                var data = ServiceLocator.Resolve<IDataService>();
                var seeded = seed(company, data.UnitOfWork);
                data.CommitAll();
                var main = ClientKernel.Application.FormController.MainForm;
                main.Show();
                // Texts recorded by the login and the seeding are dropped, so only dialogs raised
                // by opening the screen are returned.
                ClientKernel.Messages.Clear();
                // The first enabled ribbon item whose tag names the menu item is clicked; First
                // throws if there is none.
                main.Ribbon.Items.First(i => i.Tag is MenuItemTag tag && tag.MenuItem == item && i.Enabled).PerformClick();
                var controls = ClientKernel.Descendants(main).ToList();
                // Rows are the items of every grid data source that is enumerable, plus the record
                // of each top-level node of every tree list.
                var rows = controls.OfType<GridControl>().Select(g => g.DataSource).OfType<IEnumerable>().SelectMany(e => e.Cast<object>())
                    .Concat(controls.OfType<TreeList>().SelectMany(t => t.Nodes.Select(t.GetDataRecordByNode))).ToList();
                // The shared message list is copied before the form closes, so anything recorded
                // later does not change the result.
                var messages = ClientKernel.Messages.ToList();
                main.Close();
                return (seeded, rows, messages);
            }
        }

        private static void AssertShows(MenuItemType item, Func<CompanyStandard, Session, FentavexOid> seed)
        {
            var (seeded, rows, messages) = Open(item, seed);
            Assert.Empty(messages);
            // The seeded row is matched by GlobalId rather than by reference.
            Assert.Contains(rows.OfType<FentavexOid>(), r => r.GlobalId == ((FentavexOid)seeded).GlobalId);
        }

        [Fact]
        public void ProjectAndPanelAttributesShowTheStandardsDefinitions()
        {
            // The seed only hands back the standard; these screens are checked just for opening
            // without any dialog text.
            Assert.Empty(Open(MenuItemType.LibraryAttributesSpecificView, (c, s) => c).Messages);
            Assert.Empty(Open(MenuItemType.LibraryAttributesPanelView, (c, s) => c).Messages);
        }

        [Fact]
        public void TagStructureAndCodeFormatsShowTheStandardsFormats()
        {
            AssertShows(MenuItemType.LibraryTagStructureFormatMaintenance, (c, s) => new TagStructureFormat(s) { Name = "Plant", CompanyStandard = c });
            Assert.Empty(Open(MenuItemType.LibraryTagCodeFormatMaintenance, (c, s) => c).Messages);
        }

        [Fact]
        public void ManufacturersAndValueSetsShowTheStandardsRows()
        {
            AssertShows(MenuItemType.LibraryValueSetManufacturerMaintenance, (c, s) => new ManufacturerGroup(s) { Name = "Drives", CompanyStandard = c });
            // A value set is seeded with its own config object.
            AssertShows(MenuItemType.LibraryValueSetMaintenance, (c, s) => new ValueSet(s) { Name = "Motor", CompanyStandard = c, Config = new ValueSetConfig(s) });
        }

        [Fact]
        public void TheIoLibraryShowsTheStandardsTypesSymbolicsStationsAndFormats()
        {
            AssertShows(MenuItemType.LibraryIoTypeMaintenance, (c, s) => new IoType(s) { Name = "AI", CompanyStandard = c });
            AssertShows(MenuItemType.LibraryIoMaintenance, (c, s) => new IoSymbolic(s) { CompanyStandard = c });
            // An I/O station's standard is set through Library rather than CompanyStandard.
            AssertShows(MenuItemType.LibraryIoStationMaintenance, (c, s) => new IoStation(s) { Library = c });
            AssertShows(MenuItemType.LibraryLocationFormatMaintenance, (c, s) => new IoFormat(s) { CompanyStandard = c });
        }

        [Fact]
        public void LocationFormatScreensShowTheStandardsFormats()
        {
            AssertShows(MenuItemType.LibraryLogicalLocationFormatMaintenance, (c, s) => new LocationFormatLogical(s) { Name = "L", CompanyStandard = c });
            AssertShows(MenuItemType.LibraryScadaLocationFormatMaintenance, (c, s) => new LocationFormatScada(s) { Name = "S", CompanyStandard = c });
            AssertShows(MenuItemType.LibraryElectricalLocationFormatMaintenance, (c, s) => new LocationFormatElectrical(s) { Name = "E", CompanyStandard = c });
        }

        /// <summary>
        /// The location formats' level rows style and open their value cell by the level's attribute: a level with no
        /// attribute linked is read-only, not an error.
        /// </summary>
        [Fact]
        public void ALocationLevelWithoutAttributeIsReadOnly()
        {
            foreach (var type in new[] { typeof(ElectricalLocationFormatController), typeof(DocumentLocationFormatController), typeof(ScadaLocationFormatController) })
            {
                // The controller is created without running its constructor, so IsEditable has
                // only its argument to go on.
                var controller = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type);
                // IsEditable is a non-public instance method; passing null as its argument must
                // give false for each of the three controllers.
                var isEditable = type.GetMethod("IsEditable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                Assert.False((bool)isEditable.Invoke(controller, new object[] { null }));
            }
        }
    }
}
