/*
 * Exercises the delete and copy commands of the library and project screens through their grid and
 * tree user controls. Each test hands LibraryIoScreenTests.OnScreen two things: a seed delegate
 * that fills the store, and an action that drives the screen for a menu item. After OnScreen
 * returns, the test checks the stored objects and ClientKernel.Messages. The Kinds table feeds one
 * theory over every entity kind, pairing each seed with whether the row should survive because it
 * is in use. Motor builds the configured value set that the copy and configuration tests share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    /// <summary>
    /// Delete and copy on the library and project screens, each from its ribbon item.
    /// </summary>
    public class DeleteCopyScreenTests
    {
        /// <summary>
        /// Packs the arguments in the order of the theory's parameters, because MemberData passes
        /// each object[] positionally as item, inUse and seed.
        /// </summary>
        private static object[] Kind(MenuItemType item, bool inUse, Func<CompanyStandard, Session, FentavexOid> seed) => new object[] { item, inUse, seed };

        /// <summary>
        /// Each seed gets the standard and the session and returns the object that must show up on
        /// the screen. The true rows add a reference the delete should stop at: a ModuleIo holding
        /// the value set, a SelectionTypicalLogical holding the typical, or the one UserProfile
        /// already stored (Single throws unless there is exactly one). Rows with the same item and
        /// false, such as the two article rows, differ only in related objects, so an article
        /// carrying an AttributeArticle must still be deleted.
        /// </summary>
        public static IEnumerable<object[]> Kinds => new[]
        {
            Kind(MenuItemType.LibraryValueSetMaintenance, false, (c, s) => new ValueSet(s) { Name = "Motor", CompanyStandard = c }),
            Kind(MenuItemType.LibraryValueSetMaintenance, true, (c, s) => { var v = new ValueSet(s) { Name = "Motor", CompanyStandard = c }; c.Modules.Add(new ModuleIo(s) { ValueSet = v }); return v; }),
            Kind(MenuItemType.LibraryIoMaintenance, false, (c, s) => new IoSymbolic(s) { Name = "Run", CompanyStandard = c }),
            Kind(MenuItemType.LibraryIoStationMaintenance, false, (c, s) => new IoStation(s) { Name = "ST1", Library = c }),
            Kind(MenuItemType.LibraryLocationFormatMaintenance, false, (c, s) => new IoFormat(s) { Name = "F1", CompanyStandard = c }),
            Kind(MenuItemType.LibraryLogicalTemplateTypeMaintenance, false, (c, s) => new TemplateTypeLogical(s) { Name = "T1", CompanyStandard = c }),
            Kind(MenuItemType.LibraryLogicalTypicalMaintenance, false, (c, s) => new TypicalLogical(s) { Name = "T1", CompanyStandard = c }),
            Kind(MenuItemType.LibraryLogicalTypicalMaintenance, true, (c, s) => new SelectionTypicalLogical(s) { Typical = new TypicalLogical(s) { Name = "T1", CompanyStandard = c } }.Typical),
            Kind(MenuItemType.LibraryScadaTypicalMaintenance, false, (c, s) => new TypicalScada(s) { Name = "T1", CompanyStandard = c }),
            Kind(MenuItemType.LibraryElectricalTypicalMaintenance, false, (c, s) => Granted(ModulePermission.Electrical) ?? new TypicalElectrical(s) { Name = "T1", Group = "G", CompanyStandard = c, PluginModuleSetting = new PluginModuleSetting(s) { Name = "AutoCAD", ModulePermission = ModulePermission.Electrical } }),
            Kind(MenuItemType.LibraryDocumentTypicalMaintenance, false, (c, s) => { c.DocumentDirectory = System.IO.Path.GetTempPath(); return new TypicalDocument(s) { Name = "T1", CompanyStandard = c }; }),
            Kind(MenuItemType.LibraryDocumentTemplateTypeMaintenance, false, (c, s) => { c.DocumentDirectory = System.IO.Path.GetTempPath(); var d = new DocumentType(s) { Name = "Manual" }; c.DocumentTypes.Add(d); return d; }),
            Kind(MenuItemType.LibraryArticleMaintenance, false, (c, s) => new Article(s) { Article_number = "A1", CompanyStandard = c }),
            Kind(MenuItemType.LibraryArticleMaintenance, false, (c, s) => new AttributeArticle(s) { Article = new Article(s) { Article_number = "A1", CompanyStandard = c } }.Article),
            Kind(MenuItemType.LibraryProductName, false, (c, s) => new ProductName(s) { CompanyStandard = c }),
            Kind(MenuItemType.LibraryProductInterface, false, (c, s) => new ProductInterface(s) { Name = "Flange", CompanyStandard = c }),
            Kind(MenuItemType.SystemAdministrationMaintenance, false, (c, s) => new UserProfile(s) { Name = "Few" }),
            Kind(MenuItemType.SystemAdministrationMaintenance, true, (c, s) => s.Query<UserProfile>().Single()),
            Kind(MenuItemType.ProjectMaintenance, false, (c, s) => new Project(s) { Name = "P1", ProjectId = "P1", CompanyStandard = c }),
        };

        /// <summary>The licence grants the module (nothing returned).</summary>
        private static FentavexOid Granted(ModulePermission module)
        {
            // Returns null so a seed can write Granted(...) ?? new ..., which grants the
            // permission before the electrical typical is built.
            ServiceLocator.Resolve<Fentavex.TypicalManager.Services.ICurrentUserContext>().GrantModulePermission(module);
            return null;
        }

        /// <summary>
        /// Matches by GlobalId rather than by reference. A row that is not a FentavexOid gives
        /// null, which differs from any non-null id of the seeded object.
        /// </summary>
        private static bool Same(object row, FentavexOid seeded) => (row as FentavexOid)?.GlobalId == seeded.GlobalId;

        /// <summary>
        /// The user focuses the seeded row on its screen and deletes it: it is gone, or kept with the in-use message.
        /// </summary>
        [Theory]
        [MemberData(nameof(Kinds))]
        public void EachKindIsDeletedOnItsScreenUnlessInUse(MenuItemType item, bool inUse, Func<CompanyStandard, Session, FentavexOid> seed)
        {
            // Assigned inside the seed lambda, so both the screen action and the assertions after
            // OnScreen see the seeded object.
            FentavexOid seeded = null;
            LibraryIoScreenTests.OnScreen((c, s) => seeded = seed(c, s), main =>
            {
                // Takes the first grid or tree view among all descendant controls that holds a row
                // with the seeded id. First throws when no view shows it, which fails the test.
                var view = ClientKernel.Descendants(main).Select(c => (c as BaseGridUC)?.GridView ?? (c as BaseTreeViewUC)?.GridView)
                    .First(v => v != null && Enumerable.Range(0, v.RowCount).Any(r => Same(v.GetRow(r), seeded)));
                // The row is both focused and selected before deleting, so it is the one the
                // command acts on.
                view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).First(r => Same(view.GetRow(r), seeded));
                view.SelectRow(view.FocusedRowHandle);
                // Walks up from the view's grid control to the owning user control, because
                // DeleteObjects belongs to BaseGridUC or BaseTreeViewUC, not to the view.
                var uc = view.GridControl.Parent;
                while (!(uc is BaseGridUC) && !(uc is BaseTreeViewUC)) uc = uc.Parent;
                // The two base classes expose DeleteObjects separately, hence the type check and
                // cast.
                if (uc is BaseGridUC grid) grid.DeleteObjects(); else ((BaseTreeViewUC)uc).DeleteObjects();
            }, item);
            // Looks the object up among stored objects of its runtime type: it must still exist
            // exactly when the row is in use.
            Assert.Equal(inUse, LibraryIoScreenTests.Stored(seeded.GetType()).Cast<FentavexOid>().Any(o => o.GlobalId == seeded.GlobalId));
            // The in-use message is fetched through MessageCatalog, so the check does not depend
            // on its text; it must appear exactly when inUse is true.
            Assert.Equal(inUse, ClientKernel.Messages.Contains(MessageCatalog.Lookup(global::App.ResourceKeys.Delete_InUse)));
            // No case may report an error, whether or not it was in use.
            Assert.DoesNotContain(ClientKernel.Messages, m => m.StartsWith("[Error"));
        }

        /// <summary>
        /// A value set "Motor" of the standard, configured with the key Type and the attribute Power, with a row of each
        /// of the values (Type, Power) given.
        /// </summary>
        internal static ValueSet Motor(CompanyStandard c, Session s, params string[][] rows)
        {
            var set = new ValueSet(s) { Name = "Motor", CompanyStandard = c };
            foreach (var name in new[] { "Type", "Power" })
            {
                var attribute = new AttributeText(s);
                // Writes the name through the XPO class info member fName instead of a property
                // setter.
                attribute.ClassInfo.GetMember("fName").SetValue(attribute, name);
                // Type becomes the key attribute and Power a plain one, so a set's KeyNames reads
                // "Type".
                set.Config.ValueSetConfigAttributes.Add(new ValueSetConfigAttribute(s) { ConfigType = name == "Type" ? ValueSetConfigType.Key : ValueSetConfigType.None, Attribute = attribute });
            }
            foreach (var values in rows)
            {
                // Each row is created by IValueSetService for the set and then filled by attribute
                // name. values[0] goes to Type and values[1] to Power, so every row array needs at
                // least two entries.
                var row = ServiceLocator.Resolve<IValueSetService>().AddValueSetAttributeToValueSet(set);
                row.GetAttributeBase("Type").ValueAsObject = values[0];
                row.GetAttributeBase("Power").ValueAsObject = values[1];
            }
            return set;
        }

        /// <summary>
        /// The value set's Copy adds a value set of the same name to the standard, with its own configuration that holds
        /// the source's attributes, and a copy of each of the source's rows with their values.
        /// </summary>
        [Fact]
        public void AValueSetIsCopiedOnItsScreen()
        {
            // Seeds one set with the rows (A, 1) and (B, 2).
            LibraryIoScreenTests.OnScreen((c, s) => Motor(c, s, new[] { "A", "1" }, new[] { "B", "2" }), main =>
            {
                // The value set list is the only grid with exactly one row, since just one set
                // exists before copying.
                var grid = ClientKernel.Descendants(main).OfType<BaseGridUC>().First(g => g.GridView.RowCount == 1);
                grid.GridView.FocusedRowHandle = 0;
                grid.CopyObject();
            }, MenuItemType.LibraryValueSetMaintenance);
            var sets = LibraryIoScreenTests.Stored<ValueSet>();
            // Each set prints as name/standard name/key names followed by its rows in
            // SequenceNumber order. Traced: Motor, then the standard, then Type, then " A,1" and "
            // B,2". The copy must print the same text as the source.
            Assert.Equal(new[] { "Motor/Acme/Type: A,1 B,2", "Motor/Acme/Type: A,1 B,2" }, sets.Select(v => v.Name + "/" + v.CompanyStandard?.Name + "/" + v.KeyNames + ":"
                + string.Concat(v.ValueSetAttributes.OrderBy(r => r.SequenceNumber).Select(r => " " + r.GetAttributeBase("Type").ValueAsText + "," + r.GetAttributeBase("Power").ValueAsText))));
            // Every set's configuration points back to that same set, so the copy has a
            // configuration of its own rather than sharing the source's.
            Assert.All(sets, v => Assert.Same(v, v.Config.ValueSet));
            // Two rows in each of the two sets make four stored rows.
            Assert.Equal(4, LibraryIoScreenTests.Stored<ValueSetAttribute>().Length);
            // Copying must produce no message at all.
            Assert.Empty(ClientKernel.Messages);
        }

        /// <summary>
        /// On the value set's configuration (its Configure button), the focused attribute Power is deleted; Type stays.
        /// </summary>
        [Fact]
        public void AValueSetsConfigurationAttributeIsDeleted()
        {
            // A set with no rows is enough to test the configuration screen.
            LibraryIoScreenTests.OnScreen((c, s) => Motor(c, s), main =>
            {
                var sets = ClientKernel.Descendants(main).OfType<BaseGridUC>().First(g => g.GridView.RowCount == 1);
                sets.GridView.FocusedRowHandle = 0;
                sets.GridView.SelectRow(0);
                // Clicks the Configure button by its control name; the next line's Single requires
                // exactly one ValueSetConfigUC afterwards.
                LibraryDataScreenTests.Click(sets, "simpleButtonConfig");
                var config = ClientKernel.Descendants(main).OfType<Fentavex.TypicalManager.Client.UserControls.ValueSetConfigUC>().Single().ValueSetConfigView;
                // LocateByValue returns the row handle whose AttributeName is Power.
                config.GridView.FocusedRowHandle = config.GridView.LocateByValue("AttributeName", "Power");
                // Clears the selection so that only Power is selected when DeleteObjects runs.
                config.GridView.ClearSelection();
                config.GridView.SelectRow(config.GridView.FocusedRowHandle);
                config.DeleteObjects();
            }, MenuItemType.LibraryValueSetMaintenance);
            // Only Type is left among all stored configuration attributes.
            Assert.Equal(new[] { "Motor/Type" }, LibraryIoScreenTests.Stored<ValueSetConfigAttribute>().Select(a => a.ValueSetConfig.ValueSet.Name + "/" + a.AttributeName));
            Assert.DoesNotContain(ClientKernel.Messages, m => m.StartsWith("[Error"));
        }
    }
}
