/*
 * Checks the company standard screens and holds Screens, the helpers the screen tests share.
 * Screens.Open logs in, activates a starting standard, stores any extra standards and clicks a
 * ribbon item. WhenShown and CloseMessages hook Application.Idle so that modal dialogs opened by a
 * grid action are handled from inside their own message loop. Dialog texts land in
 * ClientKernel.Messages, which tests compare after its first entry. Find locates a control by type
 * anywhere under another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Services;
using Xunit;
using IBaseGridUC = Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.IBaseGridUC;

namespace TypicalManager.UnitTesting.Client
{
    public class CompanyStandardScreenTests
    {
        /// <summary>
        /// Resolved on every use, so it follows the kernel of the running test.
        /// </summary>
        private static ICompanyStandardRepository Standards => ServiceLocator.Resolve<ICompanyStandardRepository>();

        [Fact]
        public void CompanyStandardsAreAddedRenamedCopiedAndDeletedOnTheirScreen()
        {
            using (ClientKernel.Load())
            {
                var main = Screens.Open("Company standard");
                var uc = Screens.Find<CompanyStandardUC>(main);
                // The first row is the standard that Screens.Open activated.
                Assert.Equal("Acme", uc.GridView.GetRowCellValue(0, "Name"));
                Screens.WhenShown<CopyCompanyStandardForm>(f =>
                {
                    // One copy form gets three tries: a blank name gives the required-field
                    // message, the starting standard's taken name gives the exists message, and a
                    // new name is accepted.
                    foreach (var name in new[] { " ", "Acme", "Delta" }) { f.CompanyStandardName = name; f.AcceptButton.PerformClick(); }
                });
                // Message dialogs raised during the copy are answered and recorded, then unhooked
                // when the using ends.
                using (Screens.CloseMessages())
                    uc.CopyObject();
                // The control is looked up again after the copy instead of keeping the earlier
                // reference.
                uc = Screens.Find<CompanyStandardUC>(main);
                Assert.Equal(new[] { global::App.ResourceKeys.Input_RequiredField, "A company standard with this name already exists" }, ClientKernel.Messages.Skip(1));

                ((IBaseGridUC)uc).AddObject();
                Screens.Type(uc.GridView, "Name", "Beta");
                Assert.True(uc.GridView.UpdateCurrentRow());
                // The added standard is the active one that Get returns.
                Assert.Equal("Beta", Standards.Get.Name);

                uc.SetActiveRow(Standards.FindCompanyByName("Acme"));
                Screens.Type(uc.GridView, "Name", "Gamma");
                Assert.True(uc.GridView.UpdateCurrentRow());

                // Trace of what is left: Beta added, the starting standard renamed Gamma and the
                // copy deleted, so the sorted names are Beta and Gamma.
                uc.SetActiveRow(Standards.FindCompanyByName("Delta"));
                using (Screens.CloseMessages())
                    uc.DeleteObjects();
                main.Close();
                Assert.Equal(new[] { "Beta", "Gamma" }, Standards.GetCompanies().Select(c => c.Name).OrderBy(n => n));
            }
        }
    }

    public class SelectCompanyStandardScreenTests
    {
        [Fact]
        public void TheSelectedCompanyStandardBecomesTheActiveOne()
        {
            using (ClientKernel.Load())
            {
                // A second standard is stored so there is one to select besides the starting one.
                var main = Screens.Open("Select company standard", "Other");
                var uc = Screens.Find<SelectCompanyStandardUC>(main);
                var other = ServiceLocator.Resolve<ICompanyStandardRepository>().FindCompanyByName("Other");

                uc.CompanyStandardUC.SetActiveRow(other);
                ((Button)uc.Controls.Find("simpleButtonSelect", true).Single()).PerformClick();
                Assert.Same(other, ServiceLocator.Resolve<ICompanyStandardRepository>().Get);
                main.Close();
            }
        }
    }

    /// <summary>
    /// Opens the program's screens as a user does: log in, click a ribbon item, act on the dialogs it shows.
    /// </summary>
    internal static class Screens
    {
        /// <summary>
        /// Requires a successful login. Extra standards are stored and committed before the main
        /// window is shown and the first enabled ribbon item with the caption is clicked, so the
        /// screen sees them.
        /// </summary>
        public static Form Open(string caption, params string[] otherStandards)
        {
            Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
            ClientKernel.ActivateNewCompanyStandard("Acme");
            var data = ServiceLocator.Resolve<Fentavex.TypicalManager.Interface.BusinessLayer.Service.IDataService>();
            foreach (var name in otherStandards) new CompanyStandard(data.UnitOfWork) { Name = name };
            data.CommitAll();
            var main = ClientKernel.Application.FormController.MainForm;
            main.Show();
            main.Ribbon.Items.First(i => i.Caption == caption && i.Enabled).PerformClick();
            return main;
        }

        /// <summary>
        /// Depth-first: each child is tested itself before its subtree, so the first match in that
        /// order wins; null when none matches.
        /// </summary>
        public static T Find<T>(Control control) where T : Control
            => control.Controls.Cast<Control>().Select(c => c as T ?? Find<T>(c)).FirstOrDefault(c => c != null);

        /// <summary>
        /// Enters a value in the focused row's cell, leaving the editor that adding a row opens.
        /// </summary>
        public static void Type(DevExpress.XtraGrid.Views.Grid.GridView view, string field, object value)
        {
            view.HideEditor();
            view.SetRowCellValue(view.FocusedRowHandle, field, value);
        }

        /// <summary>
        /// Until disposed, the message dialogs that forms show of their own are answered with OK, their texts recorded.
        /// </summary>
        public static IDisposable CloseMessages()
        {
            EventHandler idle = (s, e) =>
            {
                // ToList takes a snapshot because clicking OK closes the form, which would change
                // OpenForms during enumeration. The text is read by reflection from MessageForm's
                // private label field before the click.
                foreach (var form in Application.OpenForms.OfType<MessageForm>().Where(f => f.Visible).ToList())
                {
                    ClientKernel.Messages.Add(((DevExpress.XtraLayout.SimpleLabelItem)typeof(MessageForm).GetField("labelControlMessage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text);
                    form.AcceptButton.PerformClick();
                }
            };
            Application.Idle += idle;
            // Disposing removes the idle handler, so dialogs after the using block are left alone.
            return new Unsubscribe(() => Application.Idle -= idle);
        }

        /// <summary>
        /// Runs the given action on each Dispose.
        /// </summary>
        private sealed class Unsubscribe : IDisposable
        {
            private readonly Action fAction;
            public Unsubscribe(Action action) { fAction = action; }
            public void Dispose() => fAction();
        }

        /// <summary>
        /// Acts on the next dialog of the type when it shows.
        /// </summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            // Declared before it is assigned so the handler can remove itself.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                // Until a visible dialog of the type exists, the handler stays hooked and checks
                // again at the next idle.
                if (form == null) return;
                // Removed before acting, since the action may start modal loops that raise Idle
                // again and would otherwise run it a second time.
                Application.Idle -= idle;
                act(form);
            };
            Application.Idle += idle;
        }
    }
}
