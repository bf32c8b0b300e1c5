/*
 * A modal message box that shows a text, an icon picked from an error type, a button set picked
 * from a button enum and, optionally, a copy-to-clipboard button. The constructor runs
 * InitializeComponent first, because the display helpers read the designer's controls and parent
 * sizes. The button set is built from the designer's buttons: OK doubles as Yes, and Quit and
 * Retry serve the abort/retry layout. The to-all handlers record their choice in MessageResult
 * alongside DialogResult.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.ControlCenter.Client.Controllers;
using Fentavex.TypicalManager.ControlCenter.Client.Properties;
using Fentavex.TypicalManager.Utils;

namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
	public partial class MessageForm : BaseModalForm
	{
		/// <summary>
		/// Text copied by the clipboard button; set only through DisplayCopyToClipboard.
		/// </summary>
		string fClipboardMessage;

		/// <summary>
		/// YesAll or NoAll when a to-all button closed the form, which DialogResult reports as Yes or
		/// No; None otherwise.
		/// </summary>
		public FormDialogSelection MessageResult { get; private set; }

		/// <summary>
		/// Sets text, buttons and image in that order, then closes the progress form through
		/// ApplicationController before assigning Owner.
		/// </summary>
		public MessageForm(Form owner, string message, FormDialogErrorType errorType, FormDialogButton buttons)
		{
			InitializeComponent();
			SetMessage(message);
			DisplayButtons(buttons);
			DisplayImage(errorType);
			StartPosition = FormStartPosition.CenterScreen;
			ApplicationController.CloseProgressForm();
			Owner = owner;
		}

		/// <summary>
		/// Only this overload sets copy-button visibility; the other leaves it as the designer sets
		/// it.
		/// </summary>
		public MessageForm(Form owner, string message, FormDialogErrorType errorType, FormDialogButton buttons, string clipboardMessage) : this(owner, message, errorType, buttons)
		{
			DisplayCopyToClipboard(clipboardMessage);
		}

		internal void SetMessage(string message)
		{
			// The text passes through ReplaceMessage before display; callers can use this internal
			// method to change it after construction.
			labelControlMessage.Text = message.ReplaceMessage();
		}

		private void DisplayCopyToClipboard(string clipboardMessage)
		{
			fClipboardMessage = clipboardMessage;
			// The copy item is shown only when IsNotNullOrEmpty is true for the text.
			SetButtonVisibility(layoutControlItemCopyToClipboard, clipboardMessage.IsNotNullOrEmpty());
		}

		private void DisplayButtons(FormDialogButton buttons)
		{
			// start by hiding all but OK
			SetButtonVisibility(layoutControlItemOK, true);
			SetButtonVisibility(layoutControlItemCancel, false);
			SetButtonVisibility(layoutControlItemNo, false);
			SetButtonVisibility(layoutControlItemYellAll, false);
			SetButtonVisibility(layoutControlItemNoAll, false);
			SetButtonVisibility(layoutControlItemRetry, false);
			SetButtonVisibility(layoutControlItemQuit, false);
			// Esc defaults to OK so an OK-only box still closes on Esc; the cases below reassign
			// it.
			CancelButton = simpleButtonOK;

			// Show what's needed based on enum
			switch (buttons)
			{
				case FormDialogButton.OKCancel:
					SetButtonVisibility(layoutControlItemCancel, true);
					CancelButton = simpleButtonCancel;
					break;
				case FormDialogButton.YesNo:
					SetButtonVisibility(layoutControlItemNo, true);
					CancelButton = simpleButtonNo;
					// The OK button is reused as Yes by changing its result and its caption from
					// the phrase "Button_Yes".
					simpleButtonOK.DialogResult = DialogResult.Yes;
					simpleButtonOK.Text = "Button_Yes".PhraseTypical();
					break;
				case FormDialogButton.YesNoCancel:
					SetButtonVisibility(layoutControlItemNo, true);
					SetButtonVisibility(layoutControlItemCancel, true);
					CancelButton = simpleButtonCancel;
					simpleButtonOK.DialogResult = DialogResult.Yes;
					simpleButtonOK.Text = "Button_Yes".PhraseTypical();
					break;
				case FormDialogButton.YesYAllNoNAllCancel:
					SetButtonVisibility(layoutControlItemNo, true);
					SetButtonVisibility(layoutControlItemCancel, true);
					CancelButton = simpleButtonCancel;
					simpleButtonOK.DialogResult = DialogResult.Yes;
					simpleButtonOK.Text = "Button_Yes".PhraseTypical();
					SetButtonVisibility(layoutControlItemYellAll, true);
					SetButtonVisibility(layoutControlItemNoAll, true);
					break;
				case FormDialogButton.AbortRetryIgnore:
					// This set hides OK and shows Retry, which gets DialogResult.Retry here, and
					// Quit, whose designer result is OK.
					SetButtonVisibility(layoutControlItemOK, false);
					simpleButtonRetry.DialogResult = DialogResult.Retry;
					SetButtonVisibility(layoutControlItemRetry, true);
					SetButtonVisibility(layoutControlItemQuit, true);
					break;
			}

			AlignButtons(buttons);
			// Runs after visibility is set so the choice reflects the final button set.
			SelectFirstVisibleButton();
		}

		private void SelectFirstVisibleButton()
		{					
			(layoutControlGroup3.Items.FirstOrDefault(x => x.Visible) as LayoutControlItem)?.Control.Select();
		}

		private void SetButtonVisibility(LayoutControlItem layoutItem, bool visible)
		{
			// Never hides the item in the layout rather than only disabling its button.
			layoutItem.Visibility = visible ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
		}

		private void AlignButtons(FormDialogButton buttons)
		{
			// For example, a parent 686 wide and buttons 98 wide give 343 and 49: OK alone sits at
			// 294, centred; OK/Cancel give 242 and 346, three pixels either side of centre.
			var parentWidth = simpleButtonOK.Parent.Width / 2;
			var buttonPadding = simpleButtonOK.Width / 2;

			switch (buttons)
			{
				case FormDialogButton.OK:
					simpleButtonOK.Left = parentWidth - buttonPadding;
					break;
				case FormDialogButton.OKCancel:
					simpleButtonOK.Left = parentWidth - simpleButtonOK.Width - 3;
					simpleButtonCancel.Left = parentWidth + 3;
					break;
				case FormDialogButton.YesNo:
					simpleButtonOK.Left = parentWidth - simpleButtonOK.Width - 3;
					simpleButtonNo.Left = parentWidth + 3;
					break;
				case FormDialogButton.YesNoCancel:
					simpleButtonOK.Left = parentWidth - simpleButtonOK.Width - buttonPadding - 3;
					simpleButtonNo.Left = parentWidth - buttonPadding;
					simpleButtonCancel.Left = parentWidth + buttonPadding + 3;
					break;
				case FormDialogButton.AbortRetryIgnore:
					simpleButtonRetry.Left = parentWidth - simpleButtonOK.Width - 3;
					simpleButtonQuit.Left = parentWidth + 3;
					break;
			}
		}

		private void DisplayImage(FormDialogErrorType errorType)
		{
			// Error types not listed leave the picture empty.
			Image image = null;
			switch (errorType)
			{
				case FormDialogErrorType.Error:
					image = Resources.error_32;
					break;
				case FormDialogErrorType.Information:
					image = Resources.Info_32;
					break;
				case FormDialogErrorType.Warning:
					image = Resources.warning_32;
					break;
				case FormDialogErrorType.Question:
					image = Resources.warning_32;
					break;
			}
			pictureEditImage.Image = image;
		}

		private void simpleButtonOK_Click(object sender, EventArgs e)
		{
			// While Yes-all is shown, this handler does not call Close itself.
			if (layoutControlItemYellAll.Visibility != DevExpress.XtraLayout.Utils.LayoutVisibility.Always)
			{
				Close();
			}
		}

		private void simpleButtonYesAll_Click(object sender, EventArgs e)
		{
			// DialogResult is set before MessageResult and Close so the caller can read both.
			DialogResult = DialogResult.Yes;
			MessageResult = FormDialogSelection.YesAll;
			Close();
		}

		private void simpleButtonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void simpleButtonNo_Click(object sender, EventArgs e)
		{
			// As with OK, this handler does not call Close itself while No-all is shown.
			if (layoutControlItemNoAll.Visibility != DevExpress.XtraLayout.Utils.LayoutVisibility.Always)
			{
				Close();
			}
		}

		private void simpleButtonNoAll_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.No;
			MessageResult = FormDialogSelection.NoAll;
			Close();
		}


        private void simpleButtonCopyToClipboard_Click(object sender, EventArgs e)
        {
            // The copy button is visible only for non-empty text, so a click from it passes a
            // non-empty string.
            Clipboard.SetText(fClipboardMessage);
        }
    }
}
