/*
 * Covers three areas of the client. It checks that the alias names of the tree-view kinds share
 * values with the kinds the factory builds. It checks the guards on constructor arguments. It runs
 * the wait form's cancel flow, once without a confirmation question and once with work that ends
 * while the question is open. The second wait-form test drives a real form on its own UI thread
 * and waits with time limits, so a hang ends in a failed assertion and not in a stuck run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.Client;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.Enum;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class TreeViewAndWaitFormTests
    {
        [Fact]
        public void TheTreeKindsOfTheTabsMeetTheKindsTheFactoryBuilds()
        {
            // The factory builds the software-location tree for SoftwareLocation and SoftwareLocationConfigurations,
            // and the tree then picks logical or Scada locations; the tabs pass the names on the right.
            Assert.Equal(TreeViewTypes.SoftwareLocation, TreeViewTypes.SoftwareLocationLogical);
            // Enum members compare equal when they share an underlying value, so each pair here is
            // one value under two names.
            Assert.Equal(TreeViewTypes.SoftwareLocation, TreeViewTypes.LogicalLocationSoftware);
            Assert.Equal(TreeViewTypes.SoftwareLocationConfigurations, TreeViewTypes.SoftwareLocationScada);
            Assert.Equal(TreeViewTypes.SoftwareLocationConfigurations, TreeViewTypes.Scada);
            // The two families must stay apart, or the factory could not tell which tree to build.
            Assert.NotEqual(TreeViewTypes.SoftwareLocation, TreeViewTypes.SoftwareLocationConfigurations);
            Assert.Equal(TreeViewTypes.ElectricalLocationSeeElectrical, TreeViewTypes.ElectricalSeeElectrical);
            Assert.Equal(TreeViewTypes.ElectricalLocationAutoCAD, TreeViewTypes.ProjectElectricalLocationAutoCad);
            Assert.Equal(TreeViewTypes.Product, TreeViewTypes.Products);
        }

        [Fact]
        public void AConstructorParameterOfTheWrongKindIsRefused()
        {
            object project = "not a project";
            // A value of the wrong type is refused with ArgumentException, and a null value with
            // ArgumentNullException.
            Assert.Throws<ArgumentException>(() => project.AssertConstructorParameter("rootObject", typeof(IDisposable)));
            Assert.Throws<ArgumentNullException>(() => ((object)null).MustNotBeNull("service"));
            // When the type matches, the same object is returned, so the guard can sit inline in
            // an assignment.
            Assert.Same(project, project.AssertConstructorParameter("rootObject", typeof(string)));
        }

        [Fact]
        public void CancelWithoutConfirmationReportsCanceledOnce()
        {
            using (var form = new TMWaitForm())
            {
                var states = new List<CancelStatus>();
                // These commands show the Cancel button, turn its confirmation off and register
                // the handler, and they must all come before the click.
                form.ProcessCommand(WaitFormCommand.CancelButtonIsVisible, true);
                form.ProcessCommand(WaitFormCommand.CancelButtonConfirm, false);
                form.ProcessCommand(WaitFormCommand.CancelButtonPressedDelegate, (EventHandler)((s, e) => states.Add(((CancelStatusEventArgs)e).Status)));
                // The wait form holds exactly one SimpleButton, the Cancel button, or Single
                // throws.
                var cancel = form.Controls.OfType<SimpleButton>().Single();
                // OnClick is protected, so reflection runs the click handlers directly on a form
                // that is never shown.
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cancel, new object[] { EventArgs.Empty });
                // Without confirmation, one click reports Canceled exactly once.
                Assert.Equal(new[] { CancelStatus.Canceled }, states.ToArray());
            }
        }

        /// <summary>
        /// The work ends while the question of the wait form's Cancel is open: the question and the wait form close, and
        /// nothing is reported to the handler.
        /// </summary>
        [Fact]
        public void TheWorkEndingWhileCancelIsAskedClosesTheQuestionAndTheWaitForm()
        {
            using (ClientKernel.Load())
            {
                // A login form built by the form builder is passed in together with TMWaitForm as
                // the type of wait form to show.
                DialogProgressController.Instance.Initialize(ServiceLocator.Get<IFormBuilder>().BuilderLoginForm(new LoginSettings(), string.Empty), typeof(TMWaitForm));
                IDialogProgressController progress = DialogProgressController.Instance;
                var states = new List<CancelStatus>();
                progress.ShowFormWithCancel(WaitAction.Saving, (s, e) => states.Add(((CancelStatusEventArgs)e).Status));
                var wait = Application.OpenForms.OfType<TMWaitForm>().Single();
                // The pointer is placed over the wait form and stays there until the block ends,
                // when the using declaration disposes it.
                using var pointer = ClientKernel.PointerOver(wait);
                // BeginInvoke queues the click on the form's thread and returns at once, so the
                // test thread is not held by the question the click opens.
                wait.BeginInvoke(new Action(wait.Controls.OfType<SimpleButton>().Single().PerformClick));
                // Owned forms are read through Invoke on the form's thread, and the test waits up
                // to 10 seconds for the question to become visible.
                Assert.True(SpinWait.SpinUntil(() => (bool)wait.Invoke(new Func<bool>(() => wait.OwnedForms.Any(f => f.Visible))), 10000));

                // CloseForm is called again as long as the wait form still shows, on a worker
                // thread with a 10-second limit, so that closing the question and then the wait
                // form cannot block the test.
                Assert.True(Task.Run(() => { while (progress.IsVisible()) progress.CloseForm(); }).Wait(10000));
                Assert.True(wait.IsDisposed);
                // Closing because the work ended must not call the cancel handler.
                Assert.Empty(states);
            }
        }
    }
}
