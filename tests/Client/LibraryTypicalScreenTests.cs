/*
 * Tests that open library screens from the ribbon and check what they show. OnScreen loads the
 * kernel, logs in to a new store, activates a new standard "Acme" and lets the test shape it. It
 * then shows the main form, clears the messages, clicks the ribbon item found through Items and
 * hands the main form to the check. For the whole run, CloseModals cancels every modal form on
 * Application.Idle and records the message form's text in ClientKernel.Messages, which the tests
 * assert on. Screens lists the type names of the main form's descendants for presence checks. The
 * last test calls the electrical and document loaders directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Builders.Ribbons;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class LibraryTypicalScreenTests
    {
        /// <summary>
        /// This walks depth-first, yielding the item and then the items of each link inside a
        /// container. For example, a drop-down holding buttons A and B yields the drop-down, A, B.
        /// Any other item yields only itself.
        /// </summary>
        internal static IEnumerable<BarItem> Items(BarItem item) => new[] { item }.Concat((item as BarLinkContainerItem)?.ItemLinks.SelectMany(l => Items(l.Item)) ?? Enumerable.Empty<BarItem>());

        /// <summary>
        /// Logs in to a new store with an active company standard (shaped by <paramref name="prepare"/>), clicks the ribbon
        /// item of <paramref name="item"/> (also those inside the library's drop-down groups) and hands over the main form.
        /// </summary>
        internal static void OnScreen(MenuItemType item, Action<CompanyStandard> prepare, Action<MainForm> check)
        {
            // The usings dispose in reverse order, so the Idle handler is removed before the
            // kernel is disposed.
            using (ClientKernel.Load())
            using (CloseModals())
            {
                Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
                prepare(ClientKernel.ActivateNewCompanyStandard("Acme"));
                var main = ClientKernel.Application.FormController.MainForm;
                main.Show();
                // Messages are cleared after login and activation, so the check sees only what the
                // ribbon click and later steps recorded.
                ClientKernel.Messages.Clear();
                // First throws if no ribbon item is tagged with the requested menu item.
                main.Ribbon.Items.SelectMany(Items).First(i => (i.Tag as MenuItemTag)?.MenuItem == item).PerformClick();
                check(main);
                main.Hide();
            }
        }

        /// <summary>
        /// Closes the modal dialogs that FormDialogController.Instance (not the kernel's binding) shows, recording their texts.
        /// </summary>
        internal static IDisposable CloseModals()
        {
            EventHandler idle = (s, e) =>
            {
                // ToList snapshots the modal forms so that closing them cannot disturb the
                // enumeration.
                foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // The message form shows its text in a layout item (no control).
                    if (form.GetType().GetField("labelControlMessage", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) is DevExpress.XtraLayout.BaseLayoutItem message)
                        ClientKernel.Messages.Add(message.Text);
                    // Setting DialogResult on a modal form closes it.
                    form.DialogResult = DialogResult.Cancel;
                }
            };
            System.Windows.Forms.Application.Idle += idle;
            // Disposing the returned Undo unsubscribes the handler.
            return new Undo(() => System.Windows.Forms.Application.Idle -= idle);
        }

        /// <summary>
        /// This wraps an action as an IDisposable so that CloseModals can be used in a using block.
        /// </summary>
        private sealed class Undo : IDisposable
        {
            private readonly Action fUndo;
            public Undo(Action undo) { fUndo = undo; }
            public void Dispose() => fUndo();
        }

        /// <summary>
        /// Only the short type names are compared, so "BaseGridUC" matches a control of exactly
        /// that type and not a derived one.
        /// </summary>
        internal static string[] Screens(MainForm main) => ClientKernel.Descendants(main).Select(c => c.GetType().Name).ToArray();

        [Theory]
        [InlineData(MenuItemType.LibraryDocumentTypicalMaintenance, "TypicalsUC")]
        [InlineData(MenuItemType.LibraryDocumentModuleMaintenance, "ModuleBaseUC")]
        [InlineData(MenuItemType.LibraryDocumentTemplateMaintenance, "ModuleBaseUC")]
        [InlineData(MenuItemType.LibraryDocumentTemplateTypeMaintenance, "FileViewerUC")]
        [InlineData(MenuItemType.LibraryLogicalTypicalMaintenance, "TypicalsUC")]
        [InlineData(MenuItemType.LibraryLogicalModuleMaintenance, "ModuleBaseUC")]
        [InlineData(MenuItemType.LibraryLogicalTemplateMaintenance, "ModuleBaseUC")]
        [InlineData(MenuItemType.LibraryLogicalTemplateTypeMaintenance, "BaseGridUC")]
        [InlineData(MenuItemType.LibraryScadaTypicalMaintenance, "TypicalsUC")]
        [InlineData(MenuItemType.LibraryScadaModuleMaintenance, "ModuleBaseUC")]
        [InlineData(MenuItemType.LibraryScadaTemplateMaintenance, "ModuleBaseUC")]
        [InlineData(MenuItemType.LibraryScadaTemplateTypeMaintenance, "BaseGridUC")]
        [InlineData(MenuItemType.LibraryElectricalTypicalMaintenance, "TypicalElectricalConfigurationUC")]
        [InlineData(MenuItemType.LibraryElectricalModuleMaintenance, "ModuleBaseUC")]
        [InlineData(MenuItemType.LibraryTemplateDesignSetMaintenance, "ModuleBaseUC")]
        [InlineData(MenuItemType.LibraryElectricalTemplateTypeMaintenance, "BaseGridUC")]
        public void EachTypicalModuleTemplateAndTypeItemOpensItsScreen(MenuItemType item, string screen)
            => OnScreen(item, company => company.DocumentDirectory = System.IO.Path.GetTempPath(), main =>
            {
                Assert.Empty(ClientKernel.Messages);
                Assert.Contains(screen, Screens(main));
            });

        [Fact]
        public void DocumentTypicalsWaitForTheStandardsDocumentDirectory()
            => OnScreen(MenuItemType.LibraryDocumentTypicalMaintenance, company => { }, main =>
            {
                // The empty prepare leaves DocumentDirectory unset, which is the case that should
                // show the warning and no TypicalsUC.
                Assert.Contains("[Warning_NoDocumentDirectoryFound]", ClientKernel.Messages);
                Assert.DoesNotContain("TypicalsUC", Screens(main));
            });

        /// <summary>
        /// Library › Electrical › Module lists the standard's stored modules, again after another screen was opened.
        /// </summary>
        [Fact]
        public void TheElectricalModuleScreenListsTheStandardsModulesEachTimeItOpens()
            => OnScreen(MenuItemType.LibraryElectricalModuleMaintenance, company =>
            {
                company.Modules.Add(new ModuleElectrical(company.Session) { Name = "MS1", Group = "Drives", SubGroup = "DOL" });
                // The module is committed before the screen opens, so the screen has to read it
                // from the store.
                ServiceLocator.Resolve<IDataService>().CommitAll();
            }, main =>
            {
                // If row 0 is missing or is not a ModuleElectrical, the cast gives null and the
                // name is null.
                string Listed() => (ClientKernel.Descendants(main).OfType<Fentavex.TypicalManager.Client.UserControls.Base.ModuleBaseUC>().Single().GridView.GetRow(0) as ModuleElectrical)?.Name;
                var listed = new List<string> { Listed() };
                // Opening the typical screen and then the module screen again checks that the list
                // is loaded on every opening.
                foreach (var item in new[] { MenuItemType.LibraryElectricalTypicalMaintenance, MenuItemType.LibraryElectricalModuleMaintenance })
                    main.Ribbon.Items.SelectMany(Items).First(i => (i.Tag as MenuItemTag)?.MenuItem == item).PerformClick();
                listed.Add(Listed());
                Assert.Equal(new[] { "MS1", "MS1" }, listed);
                Assert.Empty(ClientKernel.Messages);
            });

        /// <summary>
        /// The electrical module screen's information detail, which the screen adds hidden at the side, opens auto-hidden.
        /// </summary>
        [Fact]
        public void TheElectricalModuleScreensInformationOpensAutoHidden()
            => OnScreen(MenuItemType.LibraryElectricalModuleMaintenance, company => { }, main =>
                Assert.Single(ClientKernel.Descendants(main).OfType<DevExpress.XtraBars.Docking.DockPanel>(), p => p.Visibility == DevExpress.XtraBars.Docking.DockVisibility.AutoHide));

        /// <summary>
        /// Library › Scada › Template lists the standard's Scada typicals to drag onto a template, not its logical ones.
        /// </summary>
        [Fact]
        public void TheScadaTemplateScreenListsTheScadaTypicals()
            => OnScreen(MenuItemType.LibraryScadaTemplateMaintenance, company =>
            {
                new TypicalScada(company.Session) { Name = "S1", Enabled = true, CompanyStandard = company };
                new TypicalLogical(company.Session) { Name = "L1", Enabled = true, CompanyStandard = company };
                ServiceLocator.Resolve<IDataService>().CommitAll();
            }, main =>
            {
                // Rows are collected from every grid on the screen, and OfType keeps only the
                // software typicals.
                var typicals = ClientKernel.Descendants(main).OfType<Fentavex.TypicalManager.Client.UserControls.Base.BaseGridUC>()
                    .SelectMany(g => Enumerable.Range(0, g.GridView.RowCount).Select(g.GridView.GetRow)).OfType<TypicalSoftware>();
                // Only "S1" is expected; the logical typical "L1" in the same standard must not be
                // listed.
                Assert.Equal(new[] { "S1" }, typicals.Select(t => t.Name));
            });

        [Fact]
        public void ImportedTypicalFilesBecomeTypicalsOfTheActiveStandardAndAReimportUpdatesThem()
            => OnScreen(MenuItemType.LibraryElectricalTypicalMaintenance, company => { }, main =>
            {
                var data = ServiceLocator.Resolve<IDataService>();
                // PluginModuleSetting is built through its non-public constructor, with the
                // current unit of work as its argument.
                var tool = (PluginModuleSetting)Activator.CreateInstance(typeof(PluginModuleSetting), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { data.UnitOfWork }, null);
                var electrical = ServiceLocator.Get<ITypicalElectricalLoader>();
                var first = electrical.LoadElectricalTypicals(tool, new List<string> { "/typicals/Motor.dwg", "/typicals/Valve.dwg" }, "Drives", "Small", true);
                // The second load repeats Motor's path with a new subgroup and enabled set to
                // false.
                var again = electrical.LoadElectricalTypicals(tool, new List<string> { "/typicals/Motor.dwg" }, "Drives", "Large", false);

                Assert.Equal(new[] { "Motor", "Valve" }, first.Select(t => t.Name));
                // Assert.Same demands that the reimport updates the Motor typical from the first
                // load instead of creating a new object.
                Assert.Same(first[0], again.Single());
                Assert.Equal(("Large", false, "Acme", tool), (again[0].SubGroup, again[0].Enabled, again[0].CompanyStandard.Name, again[0].PluginModuleSetting));

                // TypicalFile is built from a name, a path and an empty string, and the document
                // loader makes the single typical from it.
                var document = ServiceLocator.Get<ITypicalDocumentLoader>().LoadTypicalDocuments(new List<TypicalFile> { new TypicalFile("Cover", "/docs/Cover.docx", "") }, "Docs", "", true).Single();
                Assert.Equal(("Cover", "/docs/Cover.docx", "Docs"), (document.Name, document.FileName, document.Group));
            });
    }
}
