namespace Fentavex.TypicalManager.Common.UI.Enums
{
	/// <summary>
	/// Represents type of the Form.Dialog
	/// </summary>
	public enum FormDialogErrorType
	{
		/// <summary>
		///     The icon for error in the message will appear
		/// </summary>
		Error,

		/// <summary>
		///     The icon for warning in the message will appear
		/// </summary>
		Warning,

		/// <summary>
		///     The icon for information in the message will appear
		/// </summary>
		Information,

		/// <summary>
		///     The icon for not authorized in the message will appear
		/// </summary>
		NotAuthorized,

		Question,
	}
}
