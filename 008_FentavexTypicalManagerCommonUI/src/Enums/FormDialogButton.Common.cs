namespace Fentavex.TypicalManager.Common.UI.Enums
{
	/// <summary>
	///     Represents buttons that are shown in the Form.Dialog and which buttons are connected with which
	///     <see cref="FormDialogSelection" />.
	/// </summary>
	public enum FormDialogButton
	{
		/// <summary>
		///     No buttons in the Form.Dialog
		/// </summary>
		None,

		/// <summary>
		///     The buttons Ok will appear in the button panel.
		///     When Ok button is clicked <see cref="FormDialogSelection.Ok" />.
		/// </summary>
		OK,

		/// <summary>
		///     The buttons Ok and Cancel will appear in the button panel.
		///     When Ok button is clicked <see cref="FormDialogSelection.Ok" />.
		///     When Cancel button is clicked <see cref="FormDialogSelection.Cancel" />.
		/// </summary>
		OKCancel,

		/// <summary>
		///     The buttons Yes, No and Cancel will appear in the button panel.
		///     When Yes button is clicked <see cref="FormDialogSelection.Yes" />.
		///     When No button is clicked <see cref="FormDialogSelection.No" />.
		///     When Cancel button is clicked <see cref="FormDialogSelection.Cancel" />.
		/// </summary>
		YesNoCancel,

		/// <summary>
		///     The buttons Yes, YesToAll, No, NoToAll and Cancel will appear in the button panel.
		///     When Yes button is clicked <see cref="FormDialogSelection.Yes" />.
		///     When YesToAll button is clicked <see cref="FormDialogSelection.YesAll" />.
		///     When No button is clicked <see cref="FormDialogSelection.No" />.
		///     When NoToAll button is clicked <see cref="FormDialogSelection.NoAll" />.
		///     When Cancel button is clicked <see cref="FormDialogSelection.Cancel" />.
		/// </summary>
		YesYAllNoNAllCancel,

		/// <summary>
		///     The buttons Yes and No will appear in the button panel.
		///     When Yes button is clicked <see cref="FormDialogSelection.Yes" />.
		///     When No button is clicked <see cref="FormDialogSelection.No" />.
		/// </summary>
		YesNo,

		/// <summary>
		///     The buttons Retry and Quit will appear in the button panel.
		///     When Retry button is clicked <see cref="FormDialogSelection.Retry" />.
		///     When Quit button is clicked <see cref="FormDialogSelection.Abort" />.
		/// </summary>
		RetryQuit,

		/// <summary>
		///     The buttons Save,Discard and Cancel will appear in the button panel.
		///     When Save button is clicked <see cref="FormDialogSelection.Yes" />.
		///     When Discard button is clicked <see cref="FormDialogSelection.No" />.
		///     When Cancel button is clicked <see cref="FormDialogSelection.Cancel" />.
		/// </summary>
		SaveDiscardCancel,

		AbortRetryIgnore,

		// The names the client's dialog controller uses for the same buttons.
		Ok = OK,
		OkCancel = OKCancel,
		RetryCancel = RetryQuit,
		QuitYesNoCancel = YesYAllNoNAllCancel,
		RetryCancelTilSuccess = RetryQuit,
		YesNoCancelText = SaveDiscardCancel,
		ChoseOptionsYesYesToAllSkipSkipAllCancel = YesYAllNoNAllCancel
	}
}
