/*
 * Checks when ProcessController lets output, dashboard printing and project-view calculation go
 * ahead. The private View class stands in for both the project view and team work controllers. The
 * constructor binds it in the client kernel, and Dispose removes the binding again. Allowed sets
 * the view result and the claimed flag, then asks a new controller about one process.
 */
using System;
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Forms;
using Ninject;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.PresentationLayer.Controllers;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    // The process checks that guard output, dashboards and the project view calculation, answered by the project view and team work the kernel holds.
    public class ProcessControllerTests : IDisposable
    {
        private readonly View fView = new View();
        private readonly IDisposable fBindings;

        /// <summary>
        /// xUnit creates the class for each test and disposes it after, so the replacement lives
        /// for exactly one test.
        /// </summary>
        public ProcessControllerTests() => fBindings = new ClientKernel.Replaced(_ => fView, typeof(IProjectViewController), typeof(ITeamWorkController));

        public void Dispose() => fBindings.Dispose();

        private bool Allowed(HasValidProjectViewResult result, bool claimed, Processes process)
        {
            fView.Result = result;
            fView.Claimed = claimed;
            // A new controller for each question keeps one check from reusing the state of an
            // earlier one.
            var controller = new ProcessController();
            // Both flags are true in every case, so the tests differ only in the view result, the
            // claim and the process.
            controller.SetConditionPrintDashBoard(true, true);
            return controller.IsAllowedToContinue(process);
        }

        [Fact]
        public void OutputNeedsAValidViewAndNoClaimedActivity()
        {
            // Output passes only with a valid view and no claimed activity; a claim or an ignored
            // view stops it.
            Assert.True(Allowed(HasValidProjectViewResult.Valid, false, Processes.GenerateOutput));
            Assert.False(Allowed(HasValidProjectViewResult.Valid, true, Processes.GenerateOutput));
            Assert.False(Allowed(HasValidProjectViewResult.Ignored, false, Processes.GenerateOutput));
            // Calculating the project view is refused while an activity is claimed.
            Assert.False(Allowed(HasValidProjectViewResult.Valid, true, Processes.CalculateProjectView));
        }

        [Fact]
        public void AnIgnoredViewPrintsTheDashboardEvenWhileAnActivityIsClaimed()
        {
            // The dashboard prints with an ignored view even under a claim, but not with a valid
            // view under a claim or with an invalid one.
            Assert.True(Allowed(HasValidProjectViewResult.Ignored, true, Processes.PrintDashboard));
            Assert.False(Allowed(HasValidProjectViewResult.Valid, true, Processes.PrintDashboard));
            Assert.False(Allowed(HasValidProjectViewResult.Invalid, false, Processes.PrintDashboard));
        }

        private sealed class View : IProjectViewController, ITeamWorkController
        {
            public HasValidProjectViewResult Result;
            public bool Claimed;
            public EventHandler OnCalculation { get; set; }
            public Guid RetrievedFingerPrint => Guid.Empty;
            /// <summary>
            /// Both calculation methods throw, so any path that tries to calculate fails the test
            /// instead of showing a dialog.
            /// </summary>
            public void AskCalculate(IFormDialogController dialog) => throw new NotSupportedException();
            public bool TryCalculate(IFormDialogController dialog) => throw new NotSupportedException();
            public HasValidProjectViewResult HasValidProjectView(ProjectViewDialogFormOptions options) => Result;
            public bool IsDataAvailable() => true;
            public bool IsActivityClaimed() => Claimed;
        }
    }
}
