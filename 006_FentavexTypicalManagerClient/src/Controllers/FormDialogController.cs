/*
 * Shows modal message dialogs (error, warning, question, information) through MessageForm from a
 * single shared instance. Each public overload picks an icon resource and a button set, then falls
 * back to the default owner if it has no owner of its own. All of them end in one of two private
 * workers: ShowDialog returns the WinForms DialogResult, and ShowMessageForm returns a
 * FormDialogSelection. Initialize must run before any call that relies on the default owner. Both
 * workers close the progress dialog before showing the form and dispose the form once it is
 * closed.
 */
using Ninject;

using System;
using System.Drawing;
using System.Windows.Forms;

using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Controllers;

public partial class FormDialogController : Singleton<FormDialogController, IFormDialogController>, IFormDialogController
{
    /// <summary>
    /// Private, so code outside this class cannot create instances.
    /// </summary>
    private FormDialogController()
    {
    }

    /// <summary>
    /// Stores the main form as the default owner; every overload without an owner argument, and any
    /// null owner passed to the workers, resolves to this value.
    /// </summary>
    public void Initialize(IFormBase mainForm)
        => fDefaultOwner = mainForm.RequireNotNull(nameof(mainForm));

    #region Error messages

    public void ShowErrorDialog(string message)
        => ShowErrorDialog(fDefaultOwner, message, FormDialogButton.Ok, false);

    public void ShowErrorDialog(IFormBase owner, string message)
        => ShowErrorDialog(owner, message, FormDialogButton.Ok, false);

    public void ShowErrorDialog(string message, bool alwaysOnTop)
        => ShowErrorDialog(fDefaultOwner, message, FormDialogButton.Ok, alwaysOnTop);

    /// <summary>
    /// Returns the result so the caller can tell Retry from Cancel and decide whether to repeat the
    /// failed action.
    /// </summary>
    public System.Windows.Forms.DialogResult ShowErrorRetryDialog(string message, bool alwaysOnTop)
        => ShowErrorDialog(fDefaultOwner, message, FormDialogButton.RetryCancel, alwaysOnTop);

    /// <summary>
    /// Error dialogs pass the message as the clipboard text as well. Most other kinds pass an empty
    /// string, so only these and the copyable warning carry clipboard content.
    /// </summary>
    private System.Windows.Forms.DialogResult ShowErrorDialog(IFormBase owner, string message, FormDialogButton buttons,
        bool alwaysOnTop)
        => ShowDialog(owner, message, Resources.error_32, buttons, alwaysOnTop, message);

    #endregion Error messages

    #region Warning messages

    public void ShowWarningDialog(string message)
        => ShowWarningDialog(fDefaultOwner, message);

    public void ShowWarningDialog(IFormBase owner, string message)
        => ShowWarningDialog(owner, message, false);

    public void ShowWarningDialog(string message, bool alwaysOnTop)
        => ShowWarningDialog(fDefaultOwner, message, alwaysOnTop);

    public void ShowWarningDialog(IFormBase owner, string message, bool alwaysOnTop)
        => ShowDialog(owner, message, Resources.warning_32, FormDialogButton.Ok, alwaysOnTop);

    /// <summary>
    /// OkCancel buttons; the caller checks the returned DialogResult to see whether the user
    /// cancelled.
    /// </summary>
    public System.Windows.Forms.DialogResult ShowWarningCancelableDialog(string message)
        => ShowDialog(fDefaultOwner, message, Resources.warning_32, FormDialogButton.OkCancel);

    public System.Windows.Forms.DialogResult ShowWarningCancelableDialog(IFormBase owner, string message)
        => ShowDialog(owner, message, Resources.warning_32, FormDialogButton.OkCancel);

    public System.Windows.Forms.DialogResult ShowWarningYesNoDialog(string message)
        => ShowWarningYesNoDialog(fDefaultOwner, message);

    public System.Windows.Forms.DialogResult ShowWarningYesNoDialog(IFormBase owner, string message)
        => ShowDialog(owner, message, Resources.warning_32, FormDialogButton.YesNo, false);

    /// <summary>
    /// A null clipboardMessage falls back to the displayed text. For example, ("Delete?", null)
    /// shows and copies "Delete?", while ("Delete?", "details") shows "Delete?" but copies
    /// "details".
    /// </summary>
    public System.Windows.Forms.DialogResult ShowWarningYesNoCopyableDialog(string displayMessage, string? clipboardMessage = null)
        => ShowDialog(fDefaultOwner, displayMessage, Resources.warning_32, FormDialogButton.YesNo, false, clipboardMessage ?? displayMessage);

    #endregion Warning messages

    #region Question messages

    public System.Windows.Forms.DialogResult ShowQuestionDialog(IFormBase owner, string message)
        => ShowDialog(owner, message, Resources.Info_32, FormDialogButton.YesNo);

    public System.Windows.Forms.DialogResult ShowQuestionDialog(string message)
        => ShowDialog(fDefaultOwner, message, Resources.Info_32, FormDialogButton.YesNo);

    public System.Windows.Forms.DialogResult ShowQuestionYesNoCancelDialog(string message)
        => ShowDialog(fDefaultOwner, message, Resources.Info_32, FormDialogButton.YesNoCancel);

    /// <summary>
    /// The only question dialog forced on top: it passes alwaysOnTop as true.
    /// </summary>
    public System.Windows.Forms.DialogResult ShowQuestionSaveDiscardCancelDialog(IFormBase owner, string message)
        => ShowDialog(owner, message, Resources.Info_32, FormDialogButton.SaveDiscardCancel, true);

    #endregion Question messages

    #region Information messages

    public void ShowInformationDialog(string message)
        => ShowDialog(fDefaultOwner, message, Resources.Info_32, FormDialogButton.Ok);

    public void ShowInformationDialog(string message, Image image)
        => ShowDialog(fDefaultOwner, message, image, FormDialogButton.Ok);

    public System.Windows.Forms.DialogResult ShowInformationDialog(string message, FormDialogButton buttons)
        => ShowDialog(fDefaultOwner, message, Resources.Info_32, buttons);

    /// <summary>
    /// Returns FormDialogSelection read from MessageResult instead of the DialogResult from
    /// ShowDialog, so the answer comes in the application's own selection type.
    /// </summary>
    public FormDialogSelection ShowMessageFormInformation(string message, FormDialogButton buttons)
        => ShowMessageForm(fDefaultOwner, message, Resources.Info_32, buttons);  

    public FormDialogSelection ShowMessageFormInformation(IFormBase owner, string message, FormDialogButton buttons)
        => ShowMessageForm(owner, message, Resources.Info_32, buttons);   

    public void ShowInformationDialog(IFormBase owner, string message)
        => ShowDialog(owner, message, Resources.Info_32, FormDialogButton.Ok);

    public System.Windows.Forms.DialogResult ShowInformationOkCancelDialog(string message)
        => ShowDialog(fDefaultOwner, message, Resources.Info_32, FormDialogButton.OkCancel);

    #endregion Information messages


    /// <summary>
    /// Shorter overload that fixes alwaysOnTop to false.
    /// </summary>
    private System.Windows.Forms.DialogResult ShowDialog(IFormBase? owner, string message, Image image, FormDialogButton buttons)
        => ShowDialog(owner, message, image, buttons, alwaysOnTop: false);

    /// <summary>
    /// Always passes an empty clipboard text and no top-most flag.
    /// </summary>
    private Common.UI.Enums.FormDialogSelection ShowMessageForm(IFormBase? owner, string message, Image image, FormDialogButton buttons)
        => ShowMessageForm(owner, message, image, buttons, false, String.Empty);

    private System.Windows.Forms.DialogResult ShowDialog(IFormBase? owner, string message, Image image, FormDialogButton buttons,
        bool alwaysOnTop)
        => ShowDialog(owner, message, image, buttons, alwaysOnTop, String.Empty);

    private Common.UI.Enums.FormDialogSelection ShowMessageForm(IFormBase? owner, string message, Image image, FormDialogButton buttons,
        bool alwaysOnTop, string clipboardMessage)
    {
        // A null owner is replaced by the stored default owner here, so callers may pass null.
        using (MessageForm form = new(owner ?? fDefaultOwner, message, image, buttons, clipboardMessage))
        {
            if (alwaysOnTop)
            {
                form.TopMost = true;
            }

            // The progress dialog is closed before the modal message is shown, because ShowDialog
            // blocks until the user answers.
            DialogProgressController.Instance.CloseForm();
            form.ShowDialog();

            // MessageResult is read inside the using block, before the form is disposed.
            return form.MessageResult;
        }
    }

    private System.Windows.Forms.DialogResult ShowDialog(IFormBase? owner, string message, Image image, FormDialogButton buttons,
    bool alwaysOnTop, string clipboardMessage)
    {
        using (MessageForm form = new(owner ?? fDefaultOwner, message, image, buttons, clipboardMessage))
        {
            if (alwaysOnTop)
            {
                form.TopMost = true;
            }

            DialogProgressController.Instance.CloseForm();

            // The DialogResult from ShowDialog is returned directly; the form is disposed as the
            // using block exits.
            return form.ShowDialog();
        }
    }
}
