using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    /// <summary>
    /// Articles, library products with their configuration, product names and interfaces, and library data (jobs 14–17).
    /// </summary>
    public class ProductLibraryScreenTests
    {
        /// <summary>
        /// Until disposed, hands each modal dialog that shows to the user's act, once, after the call that shows it; an act
        /// that fails records its error in the kernel's messages and cancels the dialog.
        /// </summary>
        private static IDisposable Acting(Action<Form> act)
        {
            var seen = new HashSet<Form>();
            var timer = new Timer { Interval = 50, Enabled = true };
            Action<Form> safe = f =>
            {
                try { act(f); }
                catch (Exception e) { ClientKernel.Messages.Add(e.Message); f.DialogResult = DialogResult.Cancel; }
            };
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal && seen.Add(f)).ToList().ForEach(f => f.BeginInvoke(safe, f));
            return timer;
        }

        /// <summary>
        /// Types the path into a file dialog (Mono's) and accepts it.
        /// </summary>
        private static void Choose(Form dialog, string path)
        {
            ClientKernel.Descendants(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            ClientKernel.Descendants(dialog).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
        }

        private static T Named<T>(T attribute, string name) where T : AttributeBase
        {
            // Naming an attribute goes through a member found by a hidden string (see LibraryAttributeScreenTests).
            typeof(AttributeBase).GetField("fName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribute, name);
            return attribute;
        }

        /// <summary>
        /// Logs in to a new store with an active standard and clicks the ribbon item.
        /// </summary>
        private static Form Open(string caption)
        {
            Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
            ClientKernel.ActivateNewCompanyStandard("Acme");
            var main = ClientKernel.Application.FormController.MainForm;
            main.Show();
            main.Ribbon.Items.First(i => i.Caption == caption && i.Enabled).PerformClick();
            return main;
        }

        private static void Press(Control control, string name) => ClientKernel.Descendants(control).OfType<SimpleButton>().First(b => b.Name == name).PerformClick();

        /// <summary>
        /// Articles: the screen's Sync takes over the catalogue's fields for the standard's article of the same number
        /// (the catalogue stand-in on this machine, as ArticleSyncServiceTests runs it); with a key the catalogue refuses,
        /// the screen opens without the catalogue's fields and the article keeps its own.
        /// </summary>
        [Theory]
        [InlineData("key-1", "Relay")]
        [InlineData("wrong", "old")]
        public void TheArticleScreensSyncTakesOverTheCatalogueFields(string apiKey, string description)
        {
            var dataFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(dataFile, @"{ 'apiKey': 'key-1', 'company': { 'name': 'Acme', 'contentLanguages': [ 'en' ] }, 'customFields': [],
  'articles': [ { 'id': 1, 'bfId': '22222222-2222-2222-2222-222222222222', 'articleNumber': 'A-1', 'description': 'Relay' } ] }".Replace('\'', '"'));
            using (var server = new BeeFinityServer.CatalogueServer(dataFile, BeeFinityServer.CatalogueServer.FreePort()))
            using (ClientKernel.Load())
            {
                server.Start();
                Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
                var company = ClientKernel.ActivateNewCompanyStandard("Acme");
                company.ArticleSource = ArticleSource.BeeFinity;
                company.ArticleApiKey = apiKey;
                company.Articles.Add(new Article(company.Session) { Article_number = "A-1", Description1 = "old" });
                ServiceLocator.Resolve<IDataService>().CommitAll();
                ((Fentavex.TypicalManager.Connector.BeeFinity.Connector.BeeFinityUrlProvider)ServiceLocator.Resolve<Fentavex.TypicalManager.Connector.BeeFinity.Interfaces.IBeeFinityUrlProvider>()).BaseAddress = server.Url;
                var main = ClientKernel.Application.FormController.MainForm;
                main.Show();
                main.Ribbon.Items.First(i => i.Caption == "Article" && i.Enabled).PerformClick();
                ClientKernel.Descendants(main).OfType<ArticleUC>().Single().Controls.Cast<Control>().SelectMany(ClientKernel.Descendants).OfType<SimpleButton>().First(b => b.Text == "Sync").PerformClick();
                main.Close();
                using (var uow = new DevExpress.Xpo.UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer))
                    Assert.Equal(description, uow.Query<Article>().Single().Description1);
            }
            File.Delete(dataFile);
        }

        /// <summary>
        /// Articles: the way chosen in the drop-down (by import name) names the import/export button, which imports the file
        /// by the fields' display names (with no article settings a field's own name): an article of the file's number
        /// takes the file's fields, another number becomes a new article of the standard.
        /// </summary>
        [Fact]
        public void TheArticleScreenImportsArticlesFromAnExcelFile()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            using (var book = new XLWorkbook())
            {
                book.AddWorksheet("Articles").Cell(1, 1).InsertData(new[] { new[] { "Article_number", "Description1" }, new[] { "A-1", "Relay" }, new[] { "A-2", "Valve" } });
                book.SaveAs(file);
            }
            using (ClientKernel.Load())
            {
                Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
                var company = ClientKernel.ActivateNewCompanyStandard("Acme");
                company.Articles.Add(new Article(company.Session) { Article_number = "A-1", Description1 = "old" });
                ServiceLocator.Resolve<IDataService>().CommitAll();
                var main = ClientKernel.Application.FormController.MainForm;
                main.Show();
                main.Ribbon.Items.First(i => i.Caption == "Article" && i.Enabled).PerformClick();
                var buttons = ClientKernel.Descendants(main).OfType<ArticleUC>().Single().Controls.Cast<Control>().SelectMany(ClientKernel.Descendants).OfType<SimpleButton>().ToList();
                var importExport = buttons.First(b => b.Name == "simpleButtonImportExport");
                ((DevExpress.XtraBars.PopupMenu)buttons.OfType<DropDownButton>().Single().DropDownControl).ItemLinks[1].Item.PerformClick();
                Assert.Equal("[Caption_ImportExport_ByAlias]", importExport.Text);
                using (Acting(form =>
                {
                    if (form is ImportExportOldForm)
                        Press(form, "simpleButtonImport");
                    else if (form is FileToApplicationForm)
                        form.DialogResult = DialogResult.OK;
                    else
                        Choose(form, file);
                }))
                    importExport.PerformClick();
                main.Close();
                using (var uow = new DevExpress.Xpo.UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer))
                    Assert.Equal(new[] { "A-1/Relay/Acme", "A-2/Valve/Acme" }, uow.Query<Article>().ToList().Select(a => a.Article_number + "/" + a.Description1 + "/" + a.CompanyStandard?.Name).OrderBy(a => a));
            }
            File.Delete(file);
        }

        /// <summary>
        /// Product names: a name added on the screen gets a translation per language, typed in the language's column.
        /// </summary>
        [Fact]
        public void AProductNameIsAddedWithItsTranslation()
        {
            using (ClientKernel.Load())
            {
                var main = Open("Names");
                var uc = ClientKernel.Descendants(main).OfType<BaseGridUC>().Single();
                ((Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.IBaseGridUC)uc).AddObject();
                uc.GridView.SetRowCellValue(uc.GridView.FocusedRowHandle, "English", "Pump");
                main.Close();
                using (var uow = new DevExpress.Xpo.UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer))
                    Assert.Equal("Pump/Acme", string.Join(",", uow.Query<ProductName>().ToList().Select(n => n.TextTranslatedValues.Single().TranslatedValue + "/" + n.CompanyStandard?.Name)));
            }
        }

        /// <summary>
        /// Product interfaces: the screen's new row is a new interface of the active standard (the grid shows the
        /// standard's own collection, which makes the row's object).
        /// </summary>
        [Fact]
        public void AProductInterfaceIsAddedToTheActiveStandard()
        {
            using (ClientKernel.Load())
            {
                var main = Open("Interfaces");
                ClientKernel.Descendants(main).OfType<BaseTreeViewUC>().Single().AddObject();
                main.Close();
                using (var uow = new DevExpress.Xpo.UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer))
                    Assert.Equal("Acme", uow.Query<ProductInterface>().Single().CompanyStandard.Name);
            }
        }

        /// <summary>
        /// Product interfaces: two library attributes dropped on an interface's row become its attributes, in order; dropped
        /// again, the drag-over refuses them (the interface holds them).
        /// </summary>
        [Fact]
        public void LibraryAttributesDroppedOnAnInterfaceBecomeItsAttributes()
        {
            LibraryIoScreenTests.OnScreen((company, session) =>
            {
                foreach (var name in new[] { "DN", "PN" })
                    company.AttributeDefinitions.Add(Named(new AttributeText(session), name));
            }, main =>
            {
                var tree = ClientKernel.Descendants(main).OfType<BaseTreeViewUC>().Single();
                LibraryIoScreenTests.AddNamed(tree, "Flange");
                var library = ClientKernel.Descendants(main).OfType<TabViewUC>().SelectMany(ClientKernel.Descendants).OfType<BaseGridUC>().First();
                var attributes = new[] { 0, 1 }.Select(i => (Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFentavexBase)library.GridView.GetRow(i)).ToArray();
                tree.Dock = DockStyle.None; // the screen draws its tree two rows high: a row would sit in the scrolling edge
                tree.Height = 300;
                Assert.True(LibraryIoScreenTests.DropOnRow(tree, 0, library.GridControl, attributes));
                Assert.False(LibraryIoScreenTests.DropOnRow(tree, 0, library.GridControl, attributes));
            }, Fentavex.TypicalManager.Interface.DataLayer.MenuItemType.LibraryProductInterface);
            Assert.Equal(new[] { "Flange: DN, PN" }, LibraryIoScreenTests.Stored<ProductInterface>()
                .Select(i => i.Name + ": " + string.Join(", ", i.ProductInterfaceAttributes.OrderBy(a => a.SequenceNumber).Select(a => a.Name))));
        }

        /// <summary>
        /// A product interface dropped on a library product is accepted; the product link dialog shows its row, whose function
        /// the user types, and OK makes the interface's selection in the product, with its attribute. The configuration screen
        /// stops before its views show (see below), so the dialog is opened through its controller as that screen's drop does.
        /// </summary>
        [Fact]
        public void AProductInterfaceIsLinkedToAProductThroughTheProductLinkDialog()
        {
            using (ClientKernel.Load())
            {
                Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
                var company = ClientKernel.ActivateNewCompanyStandard("Acme");
                var product = company.AddLibraryProduct(0).ProductDefinition;
                product.Id = "PUMP";
                var flange = new ProductInterface(company.Session) { Name = "Flange" };
                company.ProductInterfaces.Add(flange);
                flange.ProductInterfaceAttributes.Add(new ProductInterfaceAttribute(company.Session) { Name = "DN" });
                ServiceLocator.Resolve<IDataService>().CommitAll();
                var sources = new List<Fentavex.TypicalManager.Interface.BusinessLayer.Basic.ILinked> { flange };
                Assert.True(ServiceLocator.Resolve<Fentavex.TypicalManager.Interface.BusinessLayer.ILinkerService>().Accepts(product, sources));
                using (Acting(form =>
                {
                    ((BaseGridUC)((ICollectionValidateForm)form).BaseGridUC).GridView.SetRowCellValue(0, "Function", "Inlet");
                    form.AcceptButton.PerformClick();
                }))
                    ServiceLocator.Resolve<Fentavex.TypicalManager.Client.Interfaces.IProductLinkController>().LinkNewSourcesToProduct(product, product, sources, 0);
                ServiceLocator.Resolve<IDataService>().CommitAll();
                using (var uow = new DevExpress.Xpo.UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer))
                {
                    var selection = uow.Query<SelectionProductInterface>().Single();
                    Assert.Equal(("PUMP", "Flange", "Inlet", 1), (selection.Product.Id, selection.Name, selection.Function, selection.SelectionProductInterfaceAttributes.Count));
                }
            }
        }

        /// <summary>
        /// Library products: the screen's new row adds a root product to the active standard (with its definition, tag and
        /// configuration); Configure opens its configuration, which stops where the configuration's elements are reached
        /// through a hidden member name.
        /// </summary>
        [Fact]
        public void AProductIsAddedAndItsConfigurationOpened()
        {
            using (ClientKernel.Load())
            {
                var main = Open("Products");
                var uc = ClientKernel.Descendants(main).OfType<ProductUC>().Single();
                uc.DoCreateNewLevel();
                uc.GetFocusedRecord<LibraryProduct>().ProductDefinition.Id = "PUMP";
                ServiceLocator.Resolve<IDataService>().CommitAll();
                var error = Record.Exception(() => ClientKernel.Descendants(uc).OfType<Button>().First(b => b.Name == "SimpleButtonCaption_Configure").PerformClick());
                Assert.StartsWith("Member '[74682]' not found in", error.Message);
                main.Close();
                using (var uow = new DevExpress.Xpo.UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer))
                {
                    var product = uow.Query<LibraryProduct>().Single();
                    Assert.Equal("Acme", product.CompanyStandard.Name);
                    Assert.NotNull(product.ProductConfiguration);
                }
            }
        }

        /// <summary>
        /// Library product configuration: a selection-list attribute of a short list added to the map without the dialog
        /// takes each entry of the list, or only its allowed values when it has some (the map itself stops at `[74682]`).
        /// </summary>
        [Fact]
        public void ALookUpAttributeAddedToTheMapTakesItsAllowedValuesOrEveryEntry()
        {
            using (ClientKernel.Load())
            {
                Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
                var session = ClientKernel.ActivateNewCompanyStandard("Acme").Session;
                var list = new AttributeLookUpItemListText(session);
                var entries = Enumerable.Range(0, 3).Select(_ => new AttributeLookUpItemValueText(session)).ToList();
                entries.ForEach(list.TextAttributeLookUpItemValues.Add);
                var lookUp = new AttributeLookUp(session) { LookUpList = list };
                var controller = FormatterServices.GetUninitializedObject(typeof(ProductConfigurationMapLibraryController));
                typeof(ProductConfigurationMapLibraryController).GetField("fConfigurationElementService", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(controller, ServiceLocator.Resolve<IProductConfigurationEditor>());
                Func<object[]> values = () => ((IEnumerable<object>)typeof(ProductConfigurationMapLibraryController).GetMethod("GetValues", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(controller, new object[] { lookUp, null, null, true })).ToArray();

                Assert.Equal(entries.Select(e => (object)e.GlobalId), values());
                lookUp.AllowedLookUpValues.Add(new AllowedLookUpValue(session) { LookUpListItem = entries[1] });
                Assert.Equal(new object[] { entries[1].GlobalId }, values());
            }
        }

        /// <summary>
        /// Library products: Copy on a sub product, which only a root product allows, copies nothing and closes the wait
        /// form it opened.
        /// </summary>
        [Fact]
        public void CopyingASubProductCopiesNothingAndClosesTheWaitForm()
        {
            using (ClientKernel.Load())
            {
                Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
                var company = ClientKernel.ActivateNewCompanyStandard("Acme");
                var root = company.AddLibraryProduct(0);
                var seal = new ProductName(company.Session) { LanguageValue = "Seal" };
                company.ProductNames.Add(seal);
                var sub = new LibraryProduct(company.Session) { Parent = root, IsRoot = false, ProductName = seal };
                sub.Tag = new Tag(company.Session, sub);
                new Product(company.Session) { Library = company, Id = "SEAL" }.ProductStructureBase = sub;
                ServiceLocator.Resolve<IDataService>().CommitAll();
                var main = ClientKernel.Application.FormController.MainForm;
                main.Show();
                main.Ribbon.Items.First(i => i.Caption == "Products" && i.Enabled).PerformClick();
                var uc = ClientKernel.Descendants(main).OfType<ProductUC>().Single();
                uc.DbTreeList.FocusedNode = uc.DbTreeList.Nodes[0].Nodes[0];
                Assert.False(uc.GetFocusedRecord<LibraryProduct>().IsRoot);
                uc.DoCopy();
                Assert.False(ServiceLocator.Resolve<Fentavex.TypicalManager.Common.UI.Interfaces.IDialogProgressController>().IsVisible());
                main.Close();
                using (var uow = new DevExpress.Xpo.UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer))
                    Assert.Equal(2, uow.Query<LibraryProduct>().Count());
            }
        }

        /// <summary>
        /// Library data: the product tab lists the standard's products with the selected filter's attributes; its Excel
        /// export writes them, and the import of the file (edited by the user) writes the new value after the review.
        /// </summary>
        [Fact]
        public void LibraryDataExportsAProductsValuesAndImportsThemBack()
        {
            var file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName, "data.xlsx");
            using (ClientKernel.Load())
            {
                Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
                var company = ClientKernel.ActivateNewCompanyStandard("Acme");
                var session = company.Session;
                var product = company.AddLibraryProduct(0).ProductDefinition;
                product.Id = "PUMP";
                product.Attributes.Add(Named(new AttributeText(session) { ValueAsObject = "1" }, "Power"));
                foreach (var (name, attribute) in new[] { ("Drives", "Speed"), ("Pumps", "Power") })
                    new AttributeFilter(session) { Name = name, CompanyStandard = company, SelectedModuleTypes = new List<ModuleType> { ModuleType.Product } }
                        .AttributeFilterLinks.Add(new AttributeFilterLink(session) { Attribute = Named(new AttributeText(session), attribute) });
                ServiceLocator.Resolve<IDataService>().CommitAll();
                var main = ClientKernel.Application.FormController.MainForm;
                main.Show();
                main.Ribbon.Items.First(i => i.Caption == "Library data" && i.Enabled).PerformClick();
                var filters = ClientKernel.Descendants(main).OfType<BaseTreeViewUC>().Single().GridView;
                ClientKernel.Descendants(main).OfType<CheckEdit>().First(c => c.Text == "[ShowAllRows]").Checked = true;
                filters.FocusedRowHandle = filters.LocateByValue("Name", "Pumps");

                var uc = ClientKernel.Descendants(main).OfType<EngineeringUC>().Single();
                using (Acting(form =>
                {
                    if (form is ImportExportOldForm)
                    {
                        // The written file is then opened in the program the system gives its type: none here.
                        Assert.IsType<System.ComponentModel.Win32Exception>(Record.Exception(() => Press(form, "simpleButtonExport")));
                        using (var workbook = new XLWorkbook(file))
                        {
                            var sheet = workbook.Worksheet(1);
                            var power = sheet.Row(1).CellsUsed().First(c => c.GetString() == "Power").Address.ColumnNumber;
                            Assert.Equal(("PUMP", "1"), (sheet.Cell(2, 2).GetString(), sheet.Cell(2, power).GetString()));
                            sheet.Cell(2, power).Value = "7";
                            workbook.Save();
                        }
                        Press(form, "simpleButtonImport");
                    }
                    else if (form is FileToApplicationForm)
                        form.DialogResult = DialogResult.OK;
                    else
                        Choose(form, file);
                }))
                    uc.Controls.OfType<PanelControl>().SelectMany(p => p.Controls.OfType<SimpleButton>()).Single().PerformClick();
                main.Close();
                using (var uow = new DevExpress.Xpo.UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer))
                    Assert.Equal("7", uow.Query<Product>().Single().Attributes.Single().ValueAsText);
            }
            Directory.Delete(Path.GetDirectoryName(file), true);
        }
    }
}
