using System.Threading;
using System.Windows.Forms;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Common.UI.Interfaces
{
    /// <summary>
    ///     Interface that provides the behavior for showing and controlling a progess dialog.
    /// </summary>
    public interface IDialogProgressController
    {
        /// <summary>
        /// Flag that implementations use to decide whether the progress form stays open. Its exact
        /// effect depends on the implementation.
        /// </summary>
        bool KeepAlive { get; set; }

        /// <summary>
        /// Initializes the progress form and closing events.
        /// </summary>
        /// <param name="mainForm">The main form.</param>
        /// <param name="waitForm">The wait form.</param>
        void Initialize(IFormBase mainForm, System.Type waitForm);


        /// <summary>
        /// Sets the progress text
        /// </summary> 
        /// <param name="action">The action for which to set progress text</param>
        void SetText(WaitAction action);

        /// <summary>
        /// Sets the progress text
        /// </summary> 
        /// <param name="text">The actual progress text</param>
        void SetText(string text);

        void SetText(int current, int total, WaitAction action, string text);

        /// <summary>
        /// Sets the progress text of one item of many
        /// </summary>
        void SetText(IWaitActionEventArgs e);

        /// <summary>
        /// Shows the progress form.
        /// </summary>
        /// <param name="action">The action for which to show progress form.</param>
        void ShowForm(WaitAction action);

        /// <summary>
        /// Shows the dialog with the general please-wait text.
        /// </summary>
        void ShowForm();

        /// <summary>
        /// Show the progress form with a user control attached
        /// </summary>
        /// <param name="form">The userControl to attach</param>
        /// <param name="action"></param>
        void ShowForm(Form form, WaitAction action);

        /// <summary>
        /// Shows the progress and optional user control
        /// </summary>
        /// <param name="action"></param>
        /// <param name="progressFormType"></param>
        /// <param name="form">The optional user control</param>
        void ShowForm(WaitAction action, System.Type progressFormType, Form form = null);

        /// <summary>
        /// Shows the form with cancelation handling
        /// </summary>
        /// <param name="action"></param>
        /// <param name="cancelEventHandler"></param>
        void ShowFormWithCancel(WaitAction action, System.EventHandler cancelEventHandler);

        /// <summary>
        /// Shows the form with cancelation options
        /// </summary>
        /// <param name="action"></param>
        /// <param name="cts"></param>
        void ShowForm(WaitAction action, CancellationTokenSource cts);

        /// <summary>
        /// Controls whether the cancel button is shown
        /// </summary>
        /// <param name="allowCanceling"></param>
        void AllowCanceling(bool allowCanceling);

        /// <summary>
        /// Returns true when the wait form is visible
        /// </summary>
        bool IsVisible();

        /// <summary>
        /// Closes the progress form.
        /// </summary>
        void CloseForm();
    }
}
