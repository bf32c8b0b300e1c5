using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Services;
using Xunit;
using IBaseGridUC = Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.IBaseGridUC;
using static TypicalManager.UnitTesting.Client.LibraryDataScreenTests;

namespace TypicalManager.UnitTesting.Client
{
    /// <summary>
    /// Library › Tag (structure and code formats), Value set (manufacturer groups, manufacturers) and the location
    /// formats, each from its ribbon item on a new store.
    /// </summary>
    public class TagValueSetLocationScreenTests
    {
        private static void Add(System.Action add, DevExpress.XtraGrid.Views.Grid.GridView view, string name)
        {
            add();
            Screens.Type(view, "Name", name);
            Assert.True(view.UpdateCurrentRow());
        }

        /// <summary>
        /// A format that a project uses is not deleted: the program's message shows.
        /// </summary>
        [Fact]
        public void TagStructureFormatsAreAddedToTheStandardAndDeletedUnlessAProjectUsesThem()
        {
            var names = OnScreen<BaseTreeViewUC, TagStructureFormat>(MenuItemType.LibraryTagStructureFormatMaintenance, uc =>
            {
                Add(uc.AddObject, uc.GridView, "Plant");
                var plant = (TagStructureFormat)uc.GridView.GetFocusedRow();
                plant.Projects.Add(new Project(plant.Session) { Name = "P1" });
                Add(uc.AddObject, uc.GridView, "Site");
                foreach (var name in new[] { "Site", "Plant" })
                {
                    uc.GridView.FocusedRowHandle = uc.GridView.LocateByValue("Name", name);
                    uc.GridView.SelectRow(uc.GridView.FocusedRowHandle);
                    using (Screens.CloseMessages())
                        uc.DeleteObjects();
                }
            }, f => f.Name + "/" + f.CompanyStandard?.Name);
            Assert.Equal(new[] { "Plant/Acme" }, names);
            Assert.Equal("Delete_InUse", ClientKernel.Messages.Last());
        }

        /// <summary>
        /// A new code format takes the type picked from the dialog's list, which opens with the types shown inside the
        /// dialog; cancelling the dialog adds none.
        /// </summary>
        [Fact]
        public void ATagCodeFormatIsAddedWithTheTypeChosenAndNoneWhenTheChoiceIsCancelled()
        {
            var choice = Rectangle.Empty;
            var dialog = Rectangle.Empty;
            var shown = new bool[0];
            var names = OnScreen<SplitViewUC, TagCodeFormat>(MenuItemType.LibraryTagCodeFormatMaintenance, screen =>
            {
                var uc = ClientKernel.Descendants(screen).OfType<BaseGridUC>().First();
                Screens.WhenShown<SelectionListForm>(f =>
                {
                    var edit = ClientKernel.Descendants(f).OfType<DevExpress.XtraEditors.LookUpEdit>().Single();
                    (choice, dialog) = (f.RectangleToClient(edit.RectangleToScreen(edit.ClientRectangle)), f.ClientRectangle);
                    edit.ShowPopup();
                    var list = ClientKernel.Descendants(edit.PopupForm).OfType<ListView>().Single();
                    shown = list.Items.Cast<ListViewItem>().Select(i => list.ClientRectangle.Contains(i.Bounds) && i.Bounds.Width >= TextRenderer.MeasureText(i.Text, list.Font).Width).ToArray();
                    list.Items[1].Selected = true;
                    edit.ClosePopup();
                    f.DialogResult = DialogResult.OK;
                });
                Add(((IBaseGridUC)uc).AddObject, uc.GridView, "Motors");
                using (Answering(DialogResult.Cancel))
                    ((IBaseGridUC)uc).AddObject();
            }, f => f.Name + "/" + f.TagCodeFormatType + "/" + f.CompanyStandard?.Name);
            Assert.Equal(new[] { "Motors/FixedByLevel/Acme" }, names);
            Assert.True(dialog.Contains(choice), choice + " in " + dialog);
            Assert.Equal(new[] { true, true }, shown);
        }

        [Fact]
        public void TheCodeFormatsGridShowsEachFormatsType()
        {
            var shown = new string[0];
            OnScreen<SplitViewUC, TagCodeFormat>(MenuItemType.LibraryTagCodeFormatMaintenance, screen =>
            {
                var uc = ClientKernel.Descendants(screen).OfType<BaseGridUC>().First();
                foreach (var (name, type) in new[] { ("Motors", TagCodeFormatType.Dynamic), ("Pumps", TagCodeFormatType.FixedByLevel) })
                {
                    using (Answering(DialogResult.OK))
                        Add(((IBaseGridUC)uc).AddObject, uc.GridView, name);
                    ((TagCodeFormat)uc.GridView.GetFocusedRow()).TagCodeFormatType = type;
                }
                shown = Enumerable.Range(0, uc.GridView.RowCount).Select(r => uc.GridView.GetRowCellValue(r, "Name") + "/" + uc.GridView.GetRowCellDisplayText(r, "FormatTypeAsString")).ToArray();
            }, f => f.Name);
            Assert.Equal(new[] { "Motors/Dynamic", "Pumps/FixedByLevel" }, shown.OrderBy(t => t));
        }

        /// <summary>
        /// Until disposed, a file dialog takes the path and its OK button is clicked.
        /// </summary>
        private static Timer SavingAs(string path)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().Assembly == typeof(Form).Assembly).ToList())
                {
                    foreach (var box in ClientKernel.Descendants(form).OfType<ComboBox>().Where(c => c.DropDownStyle == ComboBoxStyle.DropDown))
                        box.Text = path;
                    form.AcceptButton.PerformClick();
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// The code format's import/export form writes its workbook where the user saves it; opening it afterwards in
        /// the system's spreadsheet program fails here, where none is installed.
        /// </summary>
        [Fact]
        public void ATagCodeFormatIsExportedToAnExcelFile()
        {
            var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid() + ".xlsx");
            OnScreen<SplitViewUC, TagCodeFormat>(MenuItemType.LibraryTagCodeFormatMaintenance, screen =>
            {
                var uc = ClientKernel.Descendants(screen).OfType<BaseGridUC>().First();
                using (Answering(DialogResult.OK))
                    Add(((IBaseGridUC)uc).AddObject, uc.GridView, "Motors");
                Screens.WhenShown<ImportExportOldForm>(form =>
                {
                    using (SavingAs(path))
                        Assert.IsType<System.ComponentModel.Win32Exception>(Record.Exception(() => Click(form, "simpleButtonExport")));
                    form.Close();
                });
                Click(screen, "simpleButton_ImportExport");
            }, f => f.Name);
            using (var book = new ClosedXML.Excel.XLWorkbook(path))
                Assert.Single(book.Worksheets);
        }

        /// <summary>
        /// Until disposed, each modal dialog that shows gets the user's act once: the import/export form its Import button
        /// (and is closed if still open), a file dialog the path, the review of the file's rows OK.
        /// </summary>
        private static Timer Importing(string path)
        {
            var seen = new System.Collections.Generic.HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && seen.Add(f)).ToList())
                    form.BeginInvoke((System.Action)(() =>
                    {
                        if (form.GetType().Assembly == typeof(Form).Assembly)
                        {
                            foreach (var box in ClientKernel.Descendants(form).OfType<ComboBox>().Where(c => c.DropDownStyle == ComboBoxStyle.DropDown))
                                box.Text = path;
                            form.AcceptButton.PerformClick();
                        }
                        else if (form is ImportExportOldForm)
                        {
                            // A refused file's error goes to the kernel's messages; the form stays open and the user closes it.
                            try { Click(form, "simpleButtonImport"); }
                            catch (System.Exception error) { ClientKernel.Messages.Add(error.Message); }
                            if (form.Visible) form.Close();
                        }
                        else
                            form.DialogResult = DialogResult.OK;
                    }));
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// The code format's import reads a workbook with the export's columns (the ten levels, then a text per
        /// language): each row's codes name an item's path, made where missing, and the last item takes the texts.
        /// </summary>
        [Fact]
        public void ATagCodeFormatIsImportedFromAnExcelFile()
        {
            var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid() + ".xlsx");
            using (var book = new ClosedXML.Excel.XLWorkbook())
            {
                var sheet = book.AddWorksheet("Tag");
                var header = Enumerable.Range(1, 10).Select(i => "Level " + i).Concat(new[] { "English" }).ToList();
                for (var c = 0; c < header.Count; c++)
                    sheet.Cell(1, c + 1).Value = header[c];
                sheet.Cell(2, 1).Value = "M";
                sheet.Cell(2, 11).Value = "Motor";
                sheet.Cell(3, 1).Value = "M";
                sheet.Cell(3, 2).Value = "P";
                sheet.Cell(3, 11).Value = "Pump motor";
                book.SaveAs(path);
            }
            var items = OnScreen<SplitViewUC, TagCodeFormatItem>(MenuItemType.LibraryTagCodeFormatMaintenance, screen =>
            {
                var uc = ClientKernel.Descendants(screen).OfType<BaseGridUC>().First();
                using (Answering(DialogResult.OK))
                    Add(((IBaseGridUC)uc).AddObject, uc.GridView, "Motors");
                using (Importing(path))
                    Click(screen, "simpleButton_ImportExport");
            }, i => (i.TagCodeFormat ?? i.Parent?.TagCodeFormat)?.Name + ":" + i.Parent?.Code + "/" + i.Code + "=" + string.Join(",", i.TextTranslatedValues.Select(t => t.TranslatedValue)));
            Assert.Equal(new[] { "Motors:/M=Motor", "Motors:M/P=Pump motor" }, items.OrderBy(i => i));
        }

        [Fact]
        public void ManufacturerGroupsAndManufacturersJoinTheStandardAndAGroupIsDeleted()
        {
            var names = OnScreen<BaseTreeViewUC, FentavexOid>(MenuItemType.LibraryValueSetManufacturerMaintenance, groups =>
            {
                Add(groups.AddObject, groups.GridView, "Drives");
                Add(groups.AddObject, groups.GridView, "Valves");
                groups.GridView.SelectRow(groups.GridView.FocusedRowHandle);
                using (Screens.CloseMessages())
                    groups.DeleteObjects();
                var manufacturers = ClientKernel.Descendants(ClientKernel.Application.FormController.MainForm).OfType<BaseGridUC>().Single();
                Add(((IBaseGridUC)manufacturers).AddObject, manufacturers.GridView, "Siemens");
            }, o => o is ManufacturerGroup g ? g.Name + "/" + g.CompanyStandard?.Name : o is Manufacturer m ? m.Name + "/" + m.CompanyStandard?.Name : null);
            Assert.Equal(new[] { "Drives/Acme", "Siemens/Acme" }, names.Where(n => n != null).OrderBy(n => n));
        }

        /// <summary>
        /// Drags the rows over the grid and, when the grid lets them, drops them there, as a user's drag from another grid does.
        /// </summary>
        internal static void Drop(Control grid, params IFentavexBase[] rows)
        {
            var at = grid.PointToScreen(Point.Empty);
            var data = new DataObject(new DragObject(grid, rows.ToList()));
            var over = new DragEventArgs(data, 0, at.X, at.Y, DragDropEffects.Copy, DragDropEffects.None);
            typeof(Control).GetMethod("OnDragOver", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { over });
            if (over.Effect != DragDropEffects.None)
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DragEventArgs(data, 0, at.X, at.Y, DragDropEffects.Copy, DragDropEffects.Copy) });
        }

        /// <summary>
        /// A new value set comes with its own configuration, which its Config button opens; each library attribute dropped
        /// there in turn becomes one of the configuration's attributes.
        /// </summary>
        [Fact]
        public void AValueSetIsAddedToTheStandardAndConfiguredWithLibraryAttributes()
        {
            var names = OnScreen<ValueSetMaintenanceUC, ValueSetConfigAttribute>(MenuItemType.LibraryValueSetMaintenance, uc =>
            {
                var data = ServiceLocator.Resolve<IDataService>();
                ServiceLocator.Resolve<ICompanyStandardRepository>().Get.AttributeDefinitions.Add(new AttributeText(data.UnitOfWork));
                ServiceLocator.Resolve<ICompanyStandardRepository>().Get.AttributeDefinitions.Add(new AttributeNumeric(data.UnitOfWork));
                data.CommitAll();
                Add(() => Click(uc, "simpleButtonAdd"), uc.GridView, "Motor");
                uc.GridView.SelectRow(uc.GridView.FocusedRowHandle);
                Click(uc, "simpleButtonConfig");
                var screen = ClientKernel.Descendants(ClientKernel.Application.FormController.MainForm).ToList();
                var library = screen.OfType<TabViewUC>().SelectMany(ClientKernel.Descendants).OfType<BaseGridUC>().First();
                Drop(screen.OfType<ValueSetConfigUC>().Single().ValueSetConfigView.GridControl, (IFentavexBase)library.GridView.GetRow(0));
                Drop(screen.OfType<ValueSetConfigUC>().Single().ValueSetConfigView.GridControl, (IFentavexBase)library.GridView.GetRow(1));
            }, a => a.ValueSetConfig.ValueSet.Name + "/" + a.ValueSetConfig.ValueSet.CompanyStandard?.Name + "/" + a.Attribute?.GetType().Name);
            Assert.Equal(new[] { "Motor/Acme/AttributeNumeric", "Motor/Acme/AttributeText" }, names.OrderBy(n => n));
        }

        /// <summary>
        /// Each Add on the value set's values grid makes a row of the value set; the values typed into its cells are stored
        /// when the user leaves the row (the next Add, or a click on the first row), while the screen is open.
        /// </summary>
        [Fact]
        public void TwoRowsTypedIntoAValueSetAreStored()
        {
            LibraryIoScreenTests.OnScreen((c, s) => DeleteCopyScreenTests.Motor(c, s), main =>
            {
                var values = ClientKernel.Descendants(main).OfType<ValueSetAttributeValuesUC>().Single();
                var table = values.GridView.GridControl.Controls.OfType<DataGridView>().Single();
                foreach (var row in new[] { new[] { "A", "1" }, new[] { "B", "2" } })
                {
                    Click(values, "simpleButtonAdd");
                    for (int i = 0; i < 2; i++)
                    {
                        table.CurrentCell = table[table.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == (i == 0 ? "Type" : "Power")).Index, values.GridView.FocusedRowHandle];
                        table.BeginEdit(false);
                        table.EditingControl.Text = row[i];
                        table.EndEdit();
                    }
                }
                table.CurrentCell = table[1, 0];
                Assert.Equal(new[] { "Motor 0: A,1", "Motor 1: B,2" }, LibraryIoScreenTests.Stored<ValueSetAttribute>().OrderBy(r => r.SequenceNumber)
                    .Select(r => r.ValueSet.Name + " " + r.SequenceNumber + ": " + r.GetAttributeBase("Type").ValueAsText + "," + r.GetAttributeBase("Power").ValueAsText));
            }, MenuItemType.LibraryValueSetMaintenance);
            Assert.Empty(ClientKernel.Messages);
        }

        /// <summary>
        /// Tab in a cell's editor posts the cell and moves to the next: "A", Tab, "1" typed into a new row of the value set
        /// stores A / 1 when the user leaves the row.
        /// </summary>
        [Fact]
        public void ATabTypedIntoAValueSetsRowMovesToTheNextCell()
        {
            LibraryIoScreenTests.OnScreen((c, s) => DeleteCopyScreenTests.Motor(c, s, new[] { "B", "2" }), main =>
            {
                var values = ClientKernel.Descendants(main).OfType<ValueSetAttributeValuesUC>().Single();
                var table = values.GridView.GridControl.Controls.OfType<DataGridView>().Single();
                Click(values, "simpleButtonAdd");
                table.CurrentCell = table[table.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == "Type").Index, values.GridView.FocusedRowHandle];
                table.BeginEdit(false);
                table.EditingControl.Text = "A";
                // The key as the message loop hands it to the focused editor.
                var tab = Message.Create(table.EditingControl.Handle, 0x100, (System.IntPtr)Keys.Tab, System.IntPtr.Zero);
                if (table.EditingControl.PreProcessControlMessage(ref tab) != PreProcessControlState.MessageProcessed)
                    typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table.EditingControl, new object[] { tab });
                table.BeginEdit(false);
                table.EditingControl.Text = "1";
                table.EndEdit();
                table.CurrentCell = table[1, 0];
            }, MenuItemType.LibraryValueSetMaintenance);
            Assert.Equal(new[] { "B,2", "A,1" }, LibraryIoScreenTests.Stored<ValueSetAttribute>().OrderBy(r => r.SequenceNumber)
                .Select(r => r.GetAttributeBase("Type").ValueAsText + "," + r.GetAttributeBase("Power").ValueAsText));
        }

        /// <summary>
        /// Imports the rows into a new value set "Motor" keyed by the attribute Type, with Power a plain attribute and one
        /// row (A, 0), through its Import button; gives the rows stored.
        /// </summary>
        private static System.Collections.Generic.List<string> ImportValueSetRows(params string[][] file)
        {
            var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid() + ".xlsx");
            using (var book = new ClosedXML.Excel.XLWorkbook())
            {
                book.AddWorksheet("Motor").Cell(1, 1).InsertData(file);
                book.SaveAs(path);
            }
            return OnScreen<ValueSetMaintenanceUC, ValueSetAttribute>(MenuItemType.LibraryValueSetMaintenance, uc =>
            {
                Add(() => Click(uc, "simpleButtonAdd"), uc.GridView, "Motor");
                var set = uc.GetFocusedRecord<ValueSet>();
                foreach (var (name, type) in new[] { ("Type", ValueSetConfigType.Key), ("Power", ValueSetConfigType.None) })
                {
                    var attribute = new AttributeText(set.Session);
                    typeof(AttributeBase).GetField("fName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribute, name);
                    set.Config.ValueSetConfigAttributes.Add(new ValueSetConfigAttribute(set.Session) { ConfigType = type, Attribute = attribute });
                }
                var row = ServiceLocator.Resolve<IValueSetService>().AddValueSetAttributeToValueSet(set);
                row.GetAttributeBase("Type").ValueAsObject = "A";
                row.GetAttributeBase("Power").ValueAsObject = "0";
                ServiceLocator.Resolve<IDataService>().CommitAll();
                ClientKernel.Messages.Clear();
                using (Importing(path))
                    Click(ClientKernel.Descendants(ClientKernel.Application.FormController.MainForm).OfType<ValueSetAttributeValuesUC>().Single(), "simpleButtonImportValues");
            }, r => string.Join(",", r.Attributes.OrderBy(a => a.Name).Select(a => a.Name + "=" + a.ValueAsText)));
        }

        /// <summary>
        /// The value set's Import button reads a workbook whose columns are the configured attributes' names: a row whose
        /// key the value set holds takes the file's values, another becomes a new row with a value of each attribute.
        /// </summary>
        [Fact]
        public void AValueSetsRowsAreImportedFromAnExcelFile()
        {
            var rows = ImportValueSetRows(new[] { "Type", "Power" }, new[] { "A", "1" }, new[] { "B", "2" });
            Assert.Equal(new[] { "Power=1,Type=A", "Power=2,Type=B" }, rows.OrderBy(r => r));
        }

        /// <summary>
        /// A value set row that lacks one of the configured attributes (Power): the import/export form shows its other
        /// values and its sequence number each in their own column, Power empty.
        /// </summary>
        [Fact]
        public void AValueSetRowWithoutAnAttributeKeepsItsValuesInTheirColumns()
        {
            var shown = new System.Collections.Generic.List<string>();
            OnScreen<ValueSetMaintenanceUC, ValueSetAttribute>(MenuItemType.LibraryValueSetMaintenance, uc =>
            {
                Add(() => Click(uc, "simpleButtonAdd"), uc.GridView, "Motor");
                var set = uc.GetFocusedRecord<ValueSet>();
                foreach (var (name, type) in new[] { ("Type", ValueSetConfigType.Key), ("Power", ValueSetConfigType.None), ("Voltage", ValueSetConfigType.None) })
                {
                    var attribute = new AttributeText(set.Session);
                    typeof(AttributeBase).GetField("fName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribute, name);
                    set.Config.ValueSetConfigAttributes.Add(new ValueSetConfigAttribute(set.Session) { ConfigType = type, Attribute = attribute });
                }
                var row = ServiceLocator.Resolve<IValueSetService>().AddValueSetAttributeToValueSet(set);
                row.GetAttributeBase("Type").ValueAsObject = "A";
                ((AttributeBase)row.GetAttributeBase("Power")).Delete();
                row.GetAttributeBase("Voltage").ValueAsObject = "400";
                ServiceLocator.Resolve<IDataService>().CommitAll();
                Screens.WhenShown<ImportExportOldForm>(f =>
                {
                    var table = (System.Data.DataTable)ClientKernel.Descendants(f).OfType<BaseGridUC>().First().GridControl.DataSource;
                    shown.AddRange(table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName + "=" + table.Rows[0][c]));
                    f.Close();
                });
                Click(ClientKernel.Descendants(ClientKernel.Application.FormController.MainForm).OfType<ValueSetAttributeValuesUC>().Single(), "simpleButtonImportValues");
            }, r => r.SequenceNumber.ToString());
            Assert.Equal(new[] { "Power=", "SequenceNumber=0", "Type=A", "Voltage=400" }, shown.OrderBy(c => c));
        }

        /// <summary>
        /// A file without a column of each key attribute is refused with the program's message; the rows stay.
        /// </summary>
        [Fact]
        public void AValueSetImportWithoutTheKeyColumnIsRefused()
        {
            Assert.Equal(new[] { "Power=0,Type=A" }, ImportValueSetRows(new[] { "Power" }, new[] { "1" }));
            Assert.EndsWith("[Error_ImportFile_HasNoKeyValue]", ClientKernel.Messages.Single());
        }

        /// <summary>
        /// A new format focuses its row; the description typed in the description panel beside it is the format's.
        /// </summary>
        [Fact]
        public void ALocationFormatIsAddedWithTheDescriptionTypedInItsPanel()
        {
            var names = OnScreen<BaseTreeViewUC, LocationFormatLogical>(MenuItemType.LibraryLogicalLocationFormatMaintenance, uc =>
            {
                Add(uc.AddObject, uc.GridView, "Hall");
                ClientKernel.Descendants(ClientKernel.Descendants(uc.FindForm()).OfType<InformationDetailViewUC>().Single()).OfType<TextBox>().Single().Text = "Main hall";
            }, f => f.Name + "/" + f.Description);
            Assert.Equal(new[] { "Hall/Main hall" }, names);
        }

        /// <summary>
        /// The document location formats belong to document types: without one the screen is refused with the program's
        /// warning.
        /// </summary>
        [Fact]
        public void DocumentLocationFormatsAskForADocumentTypeFirst()
        {
            using (Screens.CloseMessages())
                OnScreen<Fentavex.TypicalManager.Client.Components.FentavexButton, DocumentType>(MenuItemType.LibraryDocumentLocationFormatMaintenance, b => { }, t => t.Name);
            Assert.Contains("[Error_NoDocumentType]", ClientKernel.Messages);
        }
    }
}
