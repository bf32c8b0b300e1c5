/*
 * A handler is subclassed so that each message is recorded with its kind in a list instead of
 * being shown, and the protected DoManageException is called directly. The tests check which kind
 * of message each exception is routed to, and what text goes with it.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI.Exceptions;
using Fentavex.TypicalManager.Utils.Exceptions;
using Xunit;

namespace TypicalManager.UnitTesting.CommonUI
{
    public class ExceptionHandlerTests
    {
        /// <summary>
        /// Each Show override records its message with a prefix naming the kind, so the assertions
        /// can check routing and text together.
        /// </summary>
        private sealed class RecordingHandler : ExceptionHandlerBase
        {
            public readonly List<string> Shown = new List<string>();
            protected override void ShowWarning(string message) => Shown.Add("warning: " + message);
            protected override void ShowError(string message) => Shown.Add("error: " + message);
            protected override void ShowLicenseError(string message) => Shown.Add("licence: " + message);
            protected override bool HandleConstraintViolationException() => false;
            public void Manage(System.Exception ex) => DoManageException(ex);
        }

        [Fact]
        public void AFunctionalExceptionIsAWarningWithItsOwnMessage()
        {
            var handler = new RecordingHandler();

            handler.Manage(new FunctionalException("[1]", "[2]"));

            // The functional exception's two texts are joined by Environment.NewLine into a single
            // warning.
            Assert.Equal(new[] { "warning: [1]" + System.Environment.NewLine + "[2]" }, handler.Shown);
        }

        [Fact]
        public void ALicenceExceptionIsShownAsALicenceError()
        {
            var handler = new RecordingHandler();

            handler.Manage(new LicenseException("[3]"));

            // A licence exception produces exactly one message, of the licence kind.
            Assert.Equal(new[] { "licence: [3]" }, handler.Shown);
        }
    }
}
