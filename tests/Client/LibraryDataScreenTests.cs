/*
 * Drives the library maintenance screens end to end through the real main form. OnScreen logs in
 * to a new store, activates a new company standard, clicks a ribbon item and hands the single
 * control of the requested type to the test's actions. Closing the main form then saves. The
 * stored objects are read through a separate unit of work on the same data layer, so only what
 * reached the data layer is counted. Click, Type and Answering are the steps the actions use:
 * pressing a named button, writing into the focused grid row and answering modal dialogs on a
 * timer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class LibraryDataScreenTests
    {
        /// <summary>
        /// Logs in, clicks the ribbon item (by caption or menu item type), hands the screen's control of type T to the user's actions, closes the main
        /// window (which saves) and returns the names of the store's objects of type TStored.
        /// </summary>
        internal static List<string> OnScreen<T, TStored>(object item, System.Action<T> act, System.Func<TStored, string> name) where T : Control
        {
            // Everything, including the final query, runs inside this block, so each call works in
            // its own loaded kernel and nothing is read after it is disposed.
            using (ClientKernel.Load())
            {
                Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
                ClientKernel.ActivateNewCompanyStandard("Acme");
                var main = ClientKernel.Application.FormController.MainForm;
                main.Show();
                // Because Equals takes objects, a string item such as "Language" matches a caption
                // and a menu item value matches the tag's MenuItem; only enabled items count, and
                // First throws when none matches.
                main.Ribbon.Items.First(i => (Equals(i.Caption, item) || i.Tag is Fentavex.TypicalManager.Client.Builders.Ribbons.MenuItemTag tag && Equals(tag.MenuItem, item)) && i.Enabled).PerformClick();
                // Single throws unless the opened screen holds exactly one control of type T.
                act(ClientKernel.Descendants(main).OfType<T>().Single());
                main.Close();
                // A new unit of work on the shared data layer reads what was saved rather than the
                // objects the screen's session still holds.
                using (var uow = new UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer))
                    return uow.Query<TStored>().ToList().Select(name).ToList();
            }
        }

        /// <summary>
        /// Requiring CanSelect skips a same-named button that is hidden or disabled; First throws
        /// if no selectable button has the name.
        /// </summary>
        internal static void Click(Control uc, string name) => ClientKernel.Descendants(uc).OfType<Button>().First(b => b.Name == name && b.CanSelect).PerformClick();

        /// <summary>
        /// Until disposed, a modal dialog the user controls show themselves (not through the kernel) gets the answer.
        /// </summary>
        internal static Timer Answering(DialogResult answer)
        {
            // The Windows Forms timer ticks on the UI thread only while messages are pumped, which
            // a modal dialog's own loop does, so every 50 ms it can reach the dialog shown inside
            // the click.
            var timer = new Timer { Interval = 50 };
            // Setting DialogResult on a modal form closes it with that answer; every modal form
            // open at the tick gets it, and disposing the timer stops further ticks.
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.DialogResult = answer);
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Writes into the focused row, which is the row a preceding add has just focused.
        /// </summary>
        private static void Type(BaseGridUC uc, string field, object value) => uc.GridView.SetRowCellValue(uc.GridView.FocusedRowHandle, field, value);

        [Fact]
        public void ALanguageIsAddedToTheActiveStandardAndTheOtherDeleted()
        {
            var names = OnScreen<LanguageUC, Language>("Language", uc =>
            {
                Click(uc, "simpleButtonAdd");
                Type(uc, "Name", "Deutsch");
                // Moves focus to the standard's existing English row so the delete below targets
                // it instead of the new row.
                uc.GridView.FocusedRowHandle = uc.GridView.LocateByValue("Name", "English");
                uc.GridView.SelectRow(uc.GridView.FocusedRowHandle);
                // OK confirms the delete question the screen asks before removing the selected
                // row.
                using (Answering(DialogResult.OK))
                    Click(uc, "simpleButtonDelete");
            }, l => l.Name + "/" + l.CompanyStandard?.Name);
            // Names are mapped as name/standard, so a language without a standard would read
            // "Deutsch/" and fail here.
            Assert.Equal(new[] { "Deutsch/Acme" }, names);
        }

        /// <summary>
        /// The Library data screen shows a grid per module kind; its import/export of an empty grid is refused.
        /// </summary>
        [Fact]
        public void TheLibraryDataScreenRefusesToExportAnEmptyGrid()
        {
            // The stored type and name mapping only satisfy the signature; the returned names are
            // discarded.
            OnScreen<EngineeringUC, Language>("Library data", uc =>
            {
                Assert.NotEmpty(ClientKernel.Descendants(uc).OfType<BaseGridUC>());
                // Single requires exactly one SimpleButton across the panels directly under the
                // screen.
                var button = uc.Controls.OfType<PanelControl>().SelectMany(p => p.Controls.OfType<SimpleButton>()).Single();
                Assert.Equal("[Error_ImportNoData]", Assert.Throws<FunctionalException>(() => button.PerformClick()).Message);
            }, l => l.Name);
        }

        [Fact]
        public void ADashboardIsAdded()
        {
            var names = OnScreen<DashboardDefinitionUC, Dashboard>("Dashboard", uc =>
            {
                Click(uc, "simpleButtonAdd");
                Type(uc, "Name", "Overview");
            }, d => d.Name);
            Assert.Equal(new[] { "Overview" }, names);
        }

        [Fact]
        public void AReportDefinitionIsAddedAndAnotherDeleted()
        {
            var names = OnScreen<ReportDefinitionsUC, Report>("Report", uc =>
            {
                // The screen is used through the grid interface, whose AddObject and DeleteObjects
                // are called directly instead of through buttons.
                var grid = (Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.IBaseGridUC)uc;
                grid.AddObject();
                Type(uc, "Name", "Pumps");
                grid.AddObject();
                Type(uc, "Name", "Valves");
                // After the second add the focused row is Valves, so only that row is selected and
                // deleted, leaving Pumps.
                uc.GridView.SelectRow(uc.GridView.FocusedRowHandle);
                using (Answering(DialogResult.OK))
                    grid.DeleteObjects();
            }, r => r.Name + "/" + r.CompanyStandard?.Name);
            Assert.Contains("Pumps/Acme", names);
            Assert.DoesNotContain("Valves/Acme", names);
        }

        [Fact]
        public void ADashboardOpensInTheDesignerWithTheUsersChoiceOfData()
        {
            var data = OnScreen<DashboardDefinitionUC, Dashboard>("Dashboard", uc =>
            {
                Click(uc, "simpleButtonAdd");
                Type(uc, "Name", "Overview");
                uc.GridView.SelectRow(uc.GridView.FocusedRowHandle);
                // Yes answers the designer's question about data; the stored flag checked below
                // records that answer.
                using (Answering(DialogResult.Yes))
                    ClientKernel.Descendants(uc).OfType<Button>().First(b => b.Text == Fentavex.TypicalManager.Client.Properties.Resources.Button_Design).PerformClick();
            }, d => d.Name + "/" + d.OnlyActiveProjectData);
            // "Overview/True" shows the answer Yes was stored as OnlyActiveProjectData being true.
            Assert.Equal(new[] { "Overview/True" }, data);
        }
    }
}
