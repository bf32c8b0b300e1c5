/*
 * Kinds of editor or display a grid field can use. Members from Boolean through
 * EllipsisDeleteButtonEditValueSetKeyLookUp take values 0 to 25 in written order, and the long
 * block that follows continues from 26. The final group consists of aliases, each sharing the
 * value of an earlier member. Converting an alias value back to a name therefore yields one of the
 * names sharing that value, not necessarily the one written in code.
 */
namespace Fentavex.TypicalManager.Common.UI
{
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
		EllipsisDeleteButtonEditValueSetKeyLookUp,
		/// <summary>
		/// Numbering continues in written order from 26, so inserting or reordering a member here
		/// shifts every later value. Any stored numeric value would then map to a different kind.
		/// </summary>
		AttributeLookUpEditor, AutoCompleteLookup, BooleanDatabaseImage, BooleanUserImage, Bound, Button, ButtonEdit,
		ButtonEditRepositoryReadOnly, Calc, CheckLookup, CheckedGridLookup, ComboBox, ComboBoxCustom, ComboBoxItemList,
		ComboBoxString, ConfigurationTokens, ConfigureGrid, CustomGrid, DateTimeToTime, DeIdentified, Default,
		DefaultAllUsers, DrawBar, EditControl, Editable, EditableChannelComboBoxNotLink, EditableLookup, EditorButton,
		Ellipsis, EllipsisDeleteWithoutEvent, Expression, External, Hyperlink, ImageLookup, ImageWithMemo, InUseFlag,
		Link, LinkLabelWithButtonEditRepository, LocalizableButtonEdit, LocalizedDateTime, LookUpString, LookUpText,
		MemoEditWithButton, MemoExRichText, MultiLookup, None, NotEditableTrueMarked, NotEditableWithProductImage,
		Numeric, Panel, Probe, ReadOnly, ReadOnlyText, ReadOnlyTextBox, RichText, TemplateLookUpEditor, TextItem,
		TokenEdit, TreeListNodeStateLookUpEdit, Unbound, UnboundComboboxEdit, Value, ValueSet,
		ValueSetKeyAttribute, WarningDescriptionField,
		// names callers use for the kinds above
		Bitmap = Image, Bool = Boolean, BoolEdit = Boolean, BoolEditor = Boolean, CheckBox = Boolean,
		/// <summary>
		/// An alias cannot appear as its own switch case beside its target, because both have the
		/// same value.
		/// </summary>
		CheckBoxEdit = Boolean, CheckEdit = Boolean, Checkbox = Boolean, CheckedComboBoxItemList = CheckedComboBoxEdit,
		/// <summary>
		/// Combo maps to Lookup, but ComboBoxEdit and Combobox map to ComboBox, which is a separate
		/// value from Lookup.
		/// </summary>
		CheckedList = CheckedComboBoxEdit, Combo = Lookup, ComboBoxEdit = ComboBox, Combobox = ComboBox,
		DateTimePicker = DateTime, DeleteButton = DeleteButtonEdit, DxCheckBox = Boolean, DxTextEdit = String,
		EditableEllipsisButton = EllipsisDeleteButtonEditEditable, EllipsisButton = EllipsisDeleteButtonEdit,
		EllipsisDelete = EllipsisDeleteButtonEdit, Enum = EnumLookup, EnumList = EnumLookup, GridLookUp = GridLookup,
		GridLookUpEdit = GridLookup, GridLookupEdit = GridLookup, Icon = Image, ImageColumn = Image, Int = Integer,
		KeyedValueSetLookupEllipsisDelete = EllipsisDeleteButtonEditValueSetKeyLookUp, LookUp = Lookup,
		LookupEdit = Lookup, MemoEdit = Memo, MemoExEdit = MemoEx, MemoTextBox = Memo,
		/// <summary>
		/// Popup and PopupForm map to PopUpForm, while PopupControl and PopupEdit map to
		/// PopUpControl.
		/// </summary>
		MemoWithDropDown = MemoExDropDown, MultiLine = Memo, PictureEdit = Image, Popup = PopUpForm,
		PopupControl = PopUpControl, PopupEdit = PopUpControl, PopupForm = PopUpForm, Radio = RadioButton,
		RadioEditControl = RadioButton, ShowImage = Image, Text = String, TextEdit = String, Textbox = String,
		/// <summary>
		/// UcPopUp maps to CheckedGridLookup, and MemoToGridLookupRepository maps to Memo, not to a
		/// grid lookup kind.
		/// </summary>
		Token = TokenEdit, TreeListImage = Image, UcPopUp = CheckedGridLookup, MemoToGridLookupRepository = Memo
	}
}
