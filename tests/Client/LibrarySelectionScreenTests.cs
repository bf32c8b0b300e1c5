/*
 * Drives the library screens for selection lists, attribute filters and project/panel attribute
 * definitions through their grids, dialogs and ribbon items. After closing the main form, each
 * test reads back what was stored through a fresh unit of work. Handlers for dialogs are
 * registered with Screens.WhenShown before the action that shows them, and WinForms timers answer
 * the file dialog and the wait form's question. Each test loads the client kernel in a using
 * block, and many compare ClientKernel.Messages, the messages shown, with the expected resource
 * keys.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.Xpo;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.BusinessLayer.ImportExport;
using Xunit;
using IBaseGridUC = Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.IBaseGridUC;

namespace TypicalManager.UnitTesting.Client
{
    /// <summary>
    /// Library › Attributes › Selection list: the lists on the left, the focused list's values on the right.
    /// </summary>
    public class LibrarySelectionListScreenTests
    {
        /// <summary>
        /// The grids are told apart only by their order on FunctionTag: the first is taken as the
        /// lists grid and the second as the values grid, so any other BaseGridUC on the screen
        /// would shift these indices.
        /// </summary>
        private static (Form Main, BaseGridUC Lists, BaseGridUC Values) Open()
        {
            var main = Screens.Open("Selection list");
            var grids = ClientKernel.Descendants(main).OfType<BaseGridUC>().OrderBy(g => g.FunctionTag).ToList();
            return (main, grids[0], grids[1]);
        }

        private static void NewList(BaseGridUC lists, string name, string unit = null)
        {
            // The handler must be queued before AddObject on the lists grid, because that add is
            // what shows NewSelectionListForm; the handler then fills the form in while it is
            // open.
            Screens.WhenShown<NewSelectionListForm>(f =>
            {
                // The first TextEdit found takes the list name and the second takes the unit.
                var edits = ClientKernel.Descendants(f).OfType<DevExpress.XtraEditors.TextEdit>().ToList();
                edits[0].Text = name;
                // A unit checks the single CheckEdit, and no unit leaves it unchecked; in these
                // tests "Colours" with no unit is later queried as a text list, and "Lengths" with
                // "mm" as a numeric list.
                ClientKernel.Descendants(f).OfType<DevExpress.XtraEditors.CheckEdit>().Single().Checked = unit != null;
                edits[1].Text = unit;
                // Messages raised by OK are closed here, such as the required-field and
                // non-unique-name messages that ANewListNeedsAFreeNameAndAValueInUseStays expects.
                using (Screens.CloseMessages()) f.AcceptButton.PerformClick();
                // A refused entry leaves the form showing, so it is closed here to let AddObject
                // return.
                if (f.Visible) f.Close();
            });
            ((IBaseGridUC)lists).AddObject();
        }

        /// <summary>
        /// AddObject focuses the new row, so Screens.Type writes into it. UpdateCurrentRow must
        /// return true, meaning the row was posted.
        /// </summary>
        private static void NewValue(BaseGridUC values, string field, object value)
        {
            ((IBaseGridUC)values).AddObject();
            Screens.Type(values.GridView, field, value);
            Assert.True(values.GridView.UpdateCurrentRow());
        }

        private static void Delete(BaseGridUC grid, object row)
        {
            // ClearSelection followed by SelectRow leaves only the focused object's row selected,
            // so DeleteObjects removes that row alone.
            grid.SetActiveRow(row);
            grid.GridView.ClearSelection();
            grid.GridView.SelectRow(grid.GridView.FocusedRowHandle);
            // Closes the delete question and any in-use message that DeleteObjects shows.
            using (Screens.CloseMessages()) grid.DeleteObjects();
        }

        /// <summary>
        /// Until disposed, a file dialog that opens (the stand-in of the file system's own) takes the path as the user's choice.
        /// </summary>
        private static IDisposable Choosing(string path)
        {
            // A WinForms timer ticks on the UI thread, so it still runs while the file dialog's
            // modal loop is pumping messages.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Only a visible form whose type name is DialogForm counts; a tick that finds none
                // does nothing and waits for the next one.
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                if (form == null) return;
                // The path goes into the first editable ComboBox of exactly the ComboBox type, not
                // a derived one, and the dialog's accept button confirms it.
                ClientKernel.Descendants(form).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                ((Button)form.AcceptButton).PerformClick();
            };
            timer.Start();
            // Returned as IDisposable so a using block stops the timer; disposing a Timer stops
            // its ticks.
            return timer;
        }

        /// <summary>
        /// Opens the values' import/export form and clicks its button, the file dialog choosing the file.
        /// </summary>
        internal static void ImportExport(BaseGridUC values, string button, string file)
        {
            // Queued before ImportObjects, which is the call that shows ImportExportOldForm.
            Screens.WhenShown<ImportExportOldForm>(f =>
            {
                // An import also shows FileToApplicationForm, which is answered OK as soon as it
                // appears.
                if (button == "simpleButtonImport") Screens.WhenShown<FileToApplicationForm>(r => r.DialogResult = DialogResult.OK);
                // The file path is supplied only while the button's click runs.
                using (Choosing(file))
                    try { ClientKernel.Descendants(f).OfType<Button>().First(b => b.Name == button).PerformClick(); }
                    catch (System.ComponentModel.Win32Exception) { } // no program here opens the exported file
                if (f.Visible) f.Close();
            });
            values.ImportObjects();
        }

        /// <summary>
        /// Each read builds a new UnitOfWork on the client's data layer, so it loads what was
        /// written to the store rather than the client session's objects.
        /// </summary>
        private static UnitOfWork Store => new UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer);

        /// <summary>
        /// Casts to the text list and joins each value's single translation in SequenceNumber
        /// order; values Red and Blue give "Red/Blue". A text item with no translation or several
        /// translations makes Single throw.
        /// </summary>
        private static string Texts(AttributeLookUpItemList list)
            => string.Join("/", ((AttributeLookUpItemListText)list).TextAttributeLookUpItemValues.OrderBy(v => v.SequenceNumber).Select(v => v.AttributeLookUpTextItem.TextTranslatedValues.Single().TranslatedValue));

        /// <summary>
        /// A numeric value of the configuration map's value list keeps its number when text that is no number is entered.
        /// </summary>
        [Fact]
        public void ANumericEntryKeepsItsNumberWhenTextThatIsNoNumberIsEntered()
        {
            // Uses the report kernel's store directly; no screen or client kernel is involved.
            Reports.ReportKernel.Start();
            using (var uow = Reports.ReportKernel.NewStore())
            {
                var ten = new AttributeLookUpItemValueNumeric(uow) { Value = 10 };
                // The wrapper's Value takes a string; "ten" is no number, and the check below
                // requires the wrapped value to stay 10.
                new Fentavex.TypicalManager.Client.DataTransferObjects.SelectableAttributeLookupItemNumericValue(ten, true, false, true).Value = "ten";
                Assert.Equal(10, ten.Value);
            }
        }

        [Fact]
        public void ListsAndTheirValuesAreAddedCopiedAndDeleted()
        {
            using (ClientKernel.Load())
            {
                var (main, lists, values) = Open();
                NewList(lists, "Colours");
                NewValue(values, "English", "Red");
                NewValue(values, "English", "Blue");
                NewList(lists, "Lengths", "mm");
                NewValue(values, "Value", 12.0);
                var data = ServiceLocator.Resolve<IDataService>().UnitOfWork;
                var colours = data.Query<AttributeLookUpItemListText>().Single();
                lists.SetActiveRow(colours);
                // Copies the focused "Colours" list; the final check shows the copy stored as
                // "Colours (2)" with both values.
                lists.CopyObject();
                // Focus goes back to the original list before one of its values is deleted. The
                // value with SequenceNumber 1 is removed, and the final check leaves only Red, so
                // that value is Blue.
                lists.SetActiveRow(colours);
                Delete(values, colours.TextAttributeLookUpItemValues.Single(v => v.SequenceNumber == 1));
                // Deleting the numeric list leaves only the two text lists in the store.
                Delete(lists, data.Query<AttributeLookUpItemListNumeric>().Single());
                main.Close();

                var stored = Store.Query<AttributeLookUpItemList>().ToList();
                // Ordinal ordering puts "Colours" before "Colours (2)".
                Assert.Equal(new[] { "Colours=Red", "Colours (2)=Red/Blue" }, stored.OrderBy(l => l.Name, StringComparer.Ordinal).Select(l => l.Name + "=" + Texts(l)));
            }
        }

        /// <summary>
        /// A numeric list's unit cleared in the lists grid, which writes null, is stored empty.
        /// </summary>
        [Fact]
        public void AClearedUnitOfANumericListIsStoredEmpty()
        {
            using (ClientKernel.Load())
            {
                var (main, lists, _) = Open();
                NewList(lists, "Lengths", "mm");
                lists.SetActiveRow(ServiceLocator.Resolve<IDataService>().UnitOfWork.Query<AttributeLookUpItemListNumeric>().Single());
                // Null in the UnboundUnit column clears the unit; the assertion below expects ""
                // stored, not null.
                Screens.Type(lists.GridView, "UnboundUnit", null);
                Assert.True(lists.GridView.UpdateCurrentRow());
                main.Close();

                Assert.Equal("", Store.Query<AttributeLookUpItemListNumeric>().Single().Unit);
            }
        }

        [Fact]
        public void AListsValuesAreExportedToExcelAndImportedBack()
        {
            using (ClientKernel.Load())
            {
                var (main, lists, values) = Open();
                NewList(lists, "Lengths", "mm");
                NewValue(values, "Value", 12.0);
                // A GUID file name keeps runs from sharing a temp file.
                var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
                ImportExport(values, "simpleButtonExport", file);
                using (var book = new XLWorkbook(file))
                {
                    var sheet = book.Worksheet(1);
                    // Row 1 holds the header, so the single value 12 is in A2.
                    Assert.Equal("12", sheet.Cell("A2").GetString());
                    // A2 is changed to 15 and a new row A3 is given 20. The import must update the
                    // existing value and add one, leaving 15 and 20 stored and no 12.
                    sheet.Cell("A2").Value = 15;
                    sheet.Cell("A3").Value = 20;
                    book.Save();
                }
                ImportExport(values, "simpleButtonImport", file);
                main.Close();
                File.Delete(file);
                Assert.Equal(new double?[] { 15, 20 }, Store.Query<AttributeLookUpItemValueNumeric>().Select(v => v.Value).OrderBy(v => v));
            }
        }

        /// <summary>
        /// A text value whose only translation is in the second of two languages: the export puts it under that language
        /// and the description under its own header.
        /// </summary>
        [Fact]
        public void ATextListsValuesAreExportedUnderTheirLanguages()
        {
            using (ClientKernel.Load())
            {
                var (main, lists, values) = Open();
                NewList(lists, "Colours");
                NewValue(values, "English", "Red");
                var data = ServiceLocator.Resolve<IDataService>().UnitOfWork;
                var value = data.Query<AttributeLookUpItemValueText>().Single();
                value.Description = "Warm";
                // The only translation is moved to a new German language of the same standard, so
                // English has none; CommitAll stores this before the export reads it.
                value.AttributeLookUpTextItem.TextTranslatedValues.Single().Language = new Language(data) { Name = "German", CultureKey = "de", CompanyStandard = data.Query<CompanyStandard>().Single() };
                ServiceLocator.Resolve<IDataService>().CommitAll();
                var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
                ImportExport(values, "simpleButtonExport", file);
                main.Close();
                using (var book = new XLWorkbook(file))
                {
                    var sheet = book.Worksheet(1);
                    // Expects the English header over an empty A2, German over Red in B2, and the
                    // description "Warm" in C2.
                    Assert.Equal(new[] { "English=", "German=Red", "Warm" }, new[] { sheet.Cell("A1").GetString() + "=" + sheet.Cell("A2").GetString(), sheet.Cell("B1").GetString() + "=" + sheet.Cell("B2").GetString(), sheet.Cell("C2").GetString() });
                }
                File.Delete(file);
            }
        }

        /// <summary>
        /// Cancel clicked on the wait form while the import writes its second of four rows, the question answered Yes on
        /// the wait form's own thread: the import stops there, the rows written before it kept.
        /// </summary>
        [Fact]
        public void CancelAnsweredYesWhileTheImportWritesStopsIt()
        {
            using (ClientKernel.Load())
            {
                var service = ServiceLocator.Resolve<IImportService>();
                var asked = false;
                // asked becomes true only on the "Importing row 2 of 4" update when the cancel
                // round trip succeeds; |= keeps a true once set.
                service.OnProgressUpdate.OnUpdate += (s, e) => asked |= e.RunningActionTitle == "Importing row 2 of 4" && CancelAnsweredYes(service.OnProgressUpdate);
                // For this block, IImportService resolves to this same instance, so the screen's
                // import raises the progress events hooked above.
                using (new ClientKernel.Replaced(s => service, typeof(IImportService)))
                {
                    var (main, lists, values) = Open();
                    NewList(lists, "Lengths", "mm");
                    var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
                    ImportExport(values, "simpleButtonExport", file);
                    using (var book = new XLWorkbook(file))
                    {
                        // Rows 2 to 5 get 20, 30, 40 and 50, four data rows under the header.
                        for (var row = 2; row <= 5; row++)
                            book.Worksheet(1).Cell(row, 1).Value = row * 10;
                        book.Save();
                    }
                    ImportExport(values, "simpleButtonImport", file);
                    main.Close();
                    File.Delete(file);
                }
                Assert.True(asked);
                // Only 20 and 30, the first two data rows, are kept; 40 and 50 were never written
                // after the cancel.
                Assert.Equal(new double?[] { 20, 30 }, Store.Query<AttributeLookUpItemValueNumeric>().Select(v => v.Value).OrderBy(v => v));
            }
        }

        /// <summary>
        /// With the pointer over the wait form, clicks its Cancel on its own thread, where a timer answers Yes to the question the wait form owns;
        /// true when asked and the handler has cancelled, each wait with a timeout.
        /// </summary>
        private static bool CancelAnsweredYes(IGuiProgressController progress)
        {
            // Exactly one wait form must be open; none or several make Single throw.
            var wait = Application.OpenForms.OfType<TMWaitForm>().Single();
            var asked = false;
            using var pointer = ClientKernel.PointerOver(wait);
            // Invoke starts the timer on the wait form's thread, so its ticks run there while the
            // question's modal loop pumps.
            wait.Invoke(new Action(() =>
            {
                var timer = new Timer { Interval = 20 };
                timer.Tick += (s, e) =>
                {
                    // The question is recognised as a visible form owned by the wait form.
                    var question = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Owner == wait && f.Visible);
                    if (question == null) return;
                    // The timer is disposed on the first find, so the question is answered only
                    // once.
                    timer.Dispose();
                    asked = true;
                    question.DialogResult = DialogResult.Yes;
                };
                timer.Start();
            }));
            // BeginInvoke queues the Cancel click without blocking, leaving this thread free to
            // poll below.
            wait.BeginInvoke(new Action(wait.Controls.OfType<DevExpress.XtraEditors.SimpleButton>().Single().PerformClick));
            // Polls the concrete ProgressController's IsCancelled for up to 10 seconds; true only
            // if it was cancelled and the question was seen.
            return System.Threading.SpinWait.SpinUntil(() => ((Fentavex.TypicalManager.Services.ProgressController)progress).IsCancelled, 10000) && asked;
        }

        [Fact]
        public void ANewListNeedsAFreeNameAndAValueInUseStays()
        {
            using (ClientKernel.Load())
            {
                var (main, lists, values) = Open();
                NewList(lists, "Colours");
                NewValue(values, "English", "Red");
                // A blank name " " is refused with [Input_RequiredField], and the repeated
                // "Colours" with [Validation_NameNotUnique].
                NewList(lists, " ");
                NewList(lists, "Colours");
                var data = ServiceLocator.Resolve<IDataService>().UnitOfWork;
                var red = data.Query<AttributeLookUpItemValueText>().Single();
                // An AttributeLookUp whose SelectedItemId is Red's DefinitionId puts Red in use,
                // so its delete is refused with [Delete_InUse].
                new AttributeLookUp(data) { SelectedItemId = red.DefinitionId };
                data.CommitChanges();
                lists.SetActiveRow(red.AttributeLookUpItemListText);
                Delete(values, red);
                main.Close();
                // The first message recorded is left out; the three after it must appear in this
                // order.
                Assert.Equal(new[] { "[Input_RequiredField]", "[Validation_NameNotUnique]", "[Delete_InUse]" }, ClientKernel.Messages.Skip(1));
                Assert.Single(Store.Query<AttributeLookUpItemValueText>());
            }
        }
    }

    /// <summary>
    /// Library › Attributes › Attributes filter: the active standard's filters with the module kinds they apply to.
    /// </summary>
    public class LibraryAttributeFilterScreenTests
    {
        /// <summary>
        /// Opens the screen and acts on its tree, the message dialogs answered; gives the main form.
        /// </summary>
        private static Form OnScreen(Action<Form, BaseTreeViewUC> act)
        {
            var main = Screens.Open("Attributes filter");
            // Messages shown during the whole action are closed.
            using (Screens.CloseMessages()) act(main, Screens.Find<BaseTreeViewUC>(main));
            return main;
        }

        private static void Enter(BaseTreeViewUC tree, string group, string name)
        {
            Screens.Type(tree.GridView, "Group", group);
            Screens.Type(tree.GridView, "Name", name);
            // The result is not asserted, because AFilterNeedsAGroupAndANameFreeInIt posts rows
            // that fail validation.
            tree.GridView.UpdateCurrentRow();
        }

        [Fact]
        public void FiltersAreAddedForModuleKindsCopiedAndDeleted()
        {
            using (ClientKernel.Load())
            {
                OnScreen((main, tree) =>
                {
                    tree.AddObject();
                    // The module kinds go into the unbound column as an array and are stored as
                    // SelectedModuleTypes in the same order.
                    tree.GridView.SetRowCellValue(tree.GridView.FocusedRowHandle, "Unbound_ModuleType", new[] { ModuleType.Product, ModuleType.TNC });
                    Enter(tree, "Process", "Pumps");
                    // The copy becomes the focused row, and Enter renames it "Valves"; the
                    // original "Pumps" is then deleted, leaving one filter.
                    tree.CopyObject();
                    Enter(tree, "Process", "Valves");
                    tree.SetActiveRow(ServiceLocator.Resolve<IDataService>().UnitOfWork.Query<AttributeFilter>().Single(f => f.Name == "Pumps"));
                    tree.GridView.ClearSelection();
                    tree.GridView.SelectRow(tree.GridView.FocusedRowHandle);
                    tree.DeleteObjects();
                }).Close();
                var stored = new UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer).Query<AttributeFilter>().Single();
                // The filter is stored under the active standard, which is named Acme here.
                Assert.Equal(("Valves", "Acme"), (stored.Name, stored.CompanyStandard.Name));
                Assert.Equal(new[] { ModuleType.Product, ModuleType.TNC }, stored.SelectedModuleTypes.ToArray());
            }
        }

        /// <summary>
        /// The bad entries stay unsaved, so closing the main form is refused (the licence has no fault); the delete
        /// question of a test after this one is shown.
        /// </summary>
        [Fact]
        public void AFilterNeedsAGroupAndANameFreeInIt()
        {
            using (ClientKernel.Load())
            {
                var main = OnScreen((form, tree) =>
                {
                    tree.AddObject();
                    // An empty group gives the first expected message; the row is then corrected
                    // to Process/Pumps.
                    Enter(tree, "", "Pumps");
                    Enter(tree, "Process", "Pumps");
                    tree.AddObject();
                    // A second Process/Pumps row gives the duplicate-name message.
                    Enter(tree, "Process", "Pumps");
                    form.Close();
                });
                // The close was refused because of the unsaved entries, so the form is still
                // visible and is disposed directly.
                Assert.True(main.Visible);
                main.Dispose();
                // Messages are trimmed and repeats dropped, since the same message can be shown
                // more than once.
                Assert.Equal(new[] { "[Gridheader_Group] - The group of an attribute filter cannot be empty", "[Gridheader_AttributeFilter] - An attribute filter named Pumps exists already in this group" },
                    ClientKernel.Messages.Skip(1).Select(m => m.Trim()).Distinct());
            }
        }
    }

    /// <summary>
    /// Library › Attributes › Project / Panel attributes: the active standard's project or panel definition, the library
    /// attributes beside it.
    /// </summary>
    public class LibraryDefinitionAttributeScreenTests
    {
        /// <summary>
        /// Drops the library's two attributes in turn on the definition's grid of the screen the ribbon item opens; the
        /// linker then refuses the first for the definition, which holds it. Gives the stored definition's attributes, each
        /// as whether it is derived from one of the library's attributes.
        /// </summary>
        private static bool[] DropLibraryAttribute(string caption, Func<CompanyStandard, IAttributeContainer> definition)
        {
            Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
            var data = ServiceLocator.Resolve<IDataService>();
            // Two text attributes are added to the standard's library and committed before the
            // screen opens, so the library grid shows them as rows 0 and 1.
            var length = new AttributeText(data.UnitOfWork);
            var width = new AttributeText(data.UnitOfWork);
            var company = ClientKernel.ActivateNewCompanyStandard("Acme");
            company.AttributeDefinitions.Add(length);
            company.AttributeDefinitions.Add(width);
            data.CommitAll();
            var main = ClientKernel.Application.FormController.MainForm;
            main.Show();
            main.Ribbon.Items.First(i => i.Caption == caption && i.Enabled).PerformClick();
            // The library grid is the first BaseGridUC inside TabViewUC; the definition grid is
            // the first BaseGridUC elsewhere.
            var library = ClientKernel.Descendants(Screens.Find<TabViewUC>(main)).OfType<BaseGridUC>().First();
            var grid = ClientKernel.Descendants(main).OfType<BaseGridUC>().First(g => g != library);
            TagValueSetLocationScreenTests.Drop(grid.GridControl, (IFentavexBase)library.GridView.GetRow(0));
            TagValueSetLocationScreenTests.Drop(grid.GridControl, (IFentavexBase)library.GridView.GetRow(1));
            main.Close();
            // After the save, the linker must refuse length for the definition, which now holds
            // it.
            Assert.False(ServiceLocator.Resolve<ILinkerService>().Accepts((ILinkedOwner)definition(company), length));
            var store = new UnitOfWork(data.UnitOfWork.DataLayer);
            // The stored definition is read through a new unit of work. An attribute counts as
            // true when it is not a root and its DefinitionId matches either library attribute.
            return definition(store.Query<CompanyStandard>().Single()).Attributes.Select(a => !a.IsRoot && (a.DefinitionId == length.DefinitionId || a.DefinitionId == width.DefinitionId)).ToArray();
        }

        [Fact]
        public void LibraryAttributesAreAddedToTheProjectAndPanelDefinitions()
        {
            using (ClientKernel.Load())
            {
                // Both drops must yield two attributes derived from the library for the project
                // definition, and likewise for the panel definition.
                Assert.Equal(new[] { true, true }, DropLibraryAttribute("Project attributes", c => c.ProjectDefinition));
                Assert.Equal(new[] { true, true }, DropLibraryAttribute("Panel attributes", c => c.PanelDefinition));
                // Any message recorded must be the text "test".
                Assert.All(ClientKernel.Messages, m => Assert.Equal("test", m));
            }
        }
    }
}
