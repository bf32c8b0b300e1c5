/*
 * Shows, updates and closes one DevExpress wait form through SplashScreenManager during short
 * operations. Initialize must run first to store the default parent form and wait form type. Every
 * ShowForm overload funnels into the private ShowFormWithCancel, which counts show calls, opens
 * the form only when none is visible and sets its text. The SetText overloads rewrite the
 * description of whatever wait form is open. CloseForm closes it only once the count of
 * outstanding show calls falls back to zero, and never while KeepAlive is set.
 */
using Fentavex.TypicalManager.Common.UI.Events;
namespace Fentavex.TypicalManager.Common.UI.Controller
{
    using System;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Forms;
    using DevExpress.XtraSplashScreen;
    using Interfaces;
    using Interfaces.Forms;
    using Fentavex.TypicalManager.Interface.Enum;
    using enum_WaitFormCommand = Fentavex.TypicalManager.Interface.Enum.WaitFormCommand;

    /// <summary>
    /// This is a common provider of events that would do a shortlived type of function
    /// resulting into a progress display.
    /// </summary>
    public sealed partial class DialogProgressController : TypicalSingleton<DialogProgressController, IDialogProgressController>, IDialogProgressController
    {
        #region Constructors

        /// <summary>
        /// Private, so code outside the class cannot construct instances directly.
        /// </summary>
        private DialogProgressController()
        {
        }

        #endregion Constructors

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DialogProgressController"/> class.
        /// </summary>
        /// <param name="mainForm"> This is the main form that spawns this class.</param>
        /// <param name="waitForm">WaitForm instance.</param>
        public void Initialize(IFormBase mainForm, Type waitForm)
        {
            // mainForm is cast to Form and kept as the default parent. Without this call,
            // ShowFormWithCancel throws InvalidOperationException.
            mainForm.AssertArgumentNotNull("mainForm");

            fMainForm = (mainForm as Form).AssertNotNull(false);
            fWaitFormType = waitForm.AssertArgumentNotNull("waitForm");
        }

        #endregion Constructor

        #region IDialogProgressController Members

        /// <summary>
        /// Acts only while a wait form is visible; otherwise the request is dropped rather than
        /// kept for the next form.
        /// </summary>
        public void AllowCanceling(bool allowCanceling)
        {
            if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
            {
                SplashScreenManager.Default.SendCommand(enum_WaitFormCommand.CancelButtonIsVisible, allowCanceling);
            }
        }
        void IDialogProgressController.ShowForm(WaitAction action, CancellationTokenSource cts)
        {
            // The token source is cancelled only when the event args are CancelStatusEventArgs
            // with status Canceled. The last argument sends false for CancelButtonConfirm.
            ShowFormWithCancel(action, fWaitFormType, (sender, args) =>
            {
                var eventArgs = args as CancelStatusEventArgs;
                if (eventArgs != null && eventArgs.Status == Common.UI.Enums.CancelStatus.Canceled)
                {
                    cts.Cancel();
                }
            }, null, false);
        }
        public void ShowFormWithCancel(WaitAction action, EventHandler cancelHandler)
        {
            ShowFormWithCancel(action, fWaitFormType, cancelHandler);
        }
        public void ShowForm(WaitAction action)
        {
            ShowForm(action, fWaitFormType);
        }

        public void ShowForm() => ShowForm(WaitAction.Pleasewait);

        public void ShowForm(Form form, WaitAction action)
        {
            ShowForm(action, fWaitFormType, form);
        }

        public void ShowForm(WaitAction action, Type progressFormType, Form form = null)
        {
            ShowFormWithCancel(action, progressFormType, null, form);
        }

        private void ShowFormWithCancel(WaitAction action, Type progressFormType, EventHandler cancelHandler = null, Form form = null, bool confirmOnCancel = true)
        {
            // Each show is matched by one CloseForm; for example, two nested shows need two
            // CloseForm calls before the form closes.
            fShowWaitProgressLock++;

            if (fMainForm == null)
            {
                throw new InvalidOperationException("Class DialogProgressController is not Initialized");
            }

            // An explicitly passed form overrides the stored main form as the parent.
            var parent = form ?? fMainForm;

            // An already visible wait form is reused, so nested calls only change its text and
            // never open a second form.
            if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
            {
                SplashScreenManager.ShowForm(parent, progressFormType, true, true);
            }

            SetText(action);

            // Without a handler, the cancel settings of a reused form stay as they were.
            if (cancelHandler == null)
            { 
                return;
            }
            // These commands go to the form currently shown: make the cancel button visible, set
            // whether pressing it asks for confirmation, then hand over the handler to call.
            SplashScreenManager.Default.SendCommand(enum_WaitFormCommand.CancelButtonIsVisible, true);
            SplashScreenManager.Default.SendCommand(enum_WaitFormCommand.CancelButtonConfirm, confirmOnCancel);
            SplashScreenManager.Default.SendCommand(enum_WaitFormCommand.CancelButtonPressedDelegate, cancelHandler);
        }

        void IDialogProgressController.SetText(IWaitActionEventArgs e)
        {
            // With no description, the text comes from Get_Action_DoAction_For_Many_Of_Total.
            // Otherwise, action text "Copying", description "Pump" and 3 of 10 give "Copying Pump
            // 3 of 10", with the description first passed through Truncate(100).
            SetText(e.Description.IsNullOrEmpty() ? Get_Action_DoAction_For_Many_Of_Total(e.WaitAction.ToText(), e.Current, e.Total) :
                string.Format("{0} {1} {2} of {3}", e.WaitAction.ToText(), e.Description.Truncate(100), e.Current, e.Total));
        }

        void IDialogProgressController.SetText(WaitAction action)
        {
            SetText(action);
        }

        void IDialogProgressController.SetText(string text)
        {
            SetText(text);
        }

        private static void SetText(WaitAction action)
        {
            // Appends " ..." after the action's text.
            SetText(action.ToText() + " ...");
        }

        private static void SetText(string text)
        {
            try
            {
                // Does nothing when no manager exists, and swallows an InvalidOperationException
                // from the wait form so a text update never breaks the caller.
                SplashScreenManager.Default?.SetWaitFormDescription(text);
            }
            catch (InvalidOperationException)
            {
            }
        }

        public bool IsVisible()
        {
            return SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible;
        }

        void IDialogProgressController.CloseForm()
        {
            // KeepAlive leaves the form open and the show count unchanged.
            if (KeepAlive)
            {
                return;
            }

            // A zero count closes at once. Otherwise the count drops by one and the form closes
            // only when it reaches zero.
            if (fShowWaitProgressLock != 0 && --fShowWaitProgressLock != 0)
            {
                return;
            }

            try
            {
                // Any exception while closing is swallowed.
                SplashScreenManager.CloseForm(false);
            }
            catch 
            {
            }
        }

        #endregion IDialogProgressController Members
    }
}
