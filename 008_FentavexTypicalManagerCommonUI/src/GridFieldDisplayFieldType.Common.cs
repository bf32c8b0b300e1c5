namespace Fentavex.TypicalManager.Common.UI
{
	/// <summary>
	/// Selects the editor kind used to display a grid field.
	/// </summary>
	public enum GridFieldDisplayFieldType
	{
		Boolean,
		String,
		Integer,
		Double,
		Lookup,
		EnumLookup,
		MemoEx,
		Memo,
		PopUpControl,
		PopUpForm,
		Password,
		Image,
		DeleteButtonEdit,
		EllipsisDeleteButtonEdit,
		DateTime,
		EllipsisDeleteButtonEditEditable,
		CheckedComboBoxEdit,
		RadioButton,
		MemoExDropDown,
		Date,
		BooleanImage,
		BooleanDisabledImage,
		GridLookup,
		Object,
		Configurations,
		EllipsisDeleteButtonEditValueSetKeyLookUp
	}
}
