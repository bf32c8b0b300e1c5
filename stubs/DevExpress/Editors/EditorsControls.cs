// Stand-in for DevExpress editors' helper types (DevExpress.XtraEditors.Controls, .Mask): enums, event args, buttons, item collections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
	public enum BorderStyles { Default, NoBorder, Simple, HotFlat }
	public enum ButtonPredefines { Glyph, Ellipsis, Close, Combo, Delete, Left, Right, Plus, SpinUp, SpinDown }
	public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
	public enum EditValueChangedFiringMode { Default, Buffered }
	public enum BestFitMode { None, BestFitResizePopup }
	public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter }
	public enum PopupWidthMode { Default, ContentWidth, UseEditorWidth }
	public enum PopupFilterMode { Default, StartsWith }
	public enum PopupCloseMode { Normal, Cancel }
	public enum ShowDropDown { Never, SingleClick, DoubleClick }
	public enum ExceptionMode { Default, NoAction, Ignore }
	public enum CheckStyles { Standard, Radio, UserDefined }
	public enum CheckBoxStyle { Default, Custom, SvgToggle3 }
	public enum FilterButtonShowMode { Default, Button, SmartTag }
	public enum ProgressKind { Horizontal }
	public enum ProgressViewStyle { Broken, Solid }
	public enum ResizeMode { Default }
	public enum PictureSizeMode { Clip, Stretch, Zoom }
	public enum ExportMode { Default, Value, DisplayText }
	public enum ScrollVisibility { Auto, Always, Never }

	public class ChangingEventArgs : CancelEventArgs
	{
		public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
		public ChangingEventArgs(object oldValue, object newValue, bool cancel) : this(oldValue, newValue) { Cancel = cancel; }
		public object OldValue { get; }
		public object NewValue { get; set; }
	}
	public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

	public class CustomDisplayTextEventArgs : EventArgs
	{
		public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
		public object Value { get; }
		public string DisplayText { get; set; }
	}
	public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

	public class ButtonPressedEventArgs : EventArgs
	{
		public ButtonPressedEventArgs(EditorButton button) { Button = button; }
		public EditorButton Button { get; }
	}
	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

	public class CloseUpEventArgs : EventArgs
	{
		public CloseUpEventArgs(object value) : this(value, true) { }
		public CloseUpEventArgs(object value, bool accept) : this(value, accept, PopupCloseMode.Normal) { }
		public CloseUpEventArgs(object value, bool accept, PopupCloseMode closeMode) { Value = value; AcceptValue = accept; CloseMode = closeMode; }
		public object Value { get; set; }
		public bool AcceptValue { get; set; }
		public PopupCloseMode CloseMode { get; }
	}
	public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

	public class ClosedEventArgs : EventArgs
	{
		public ClosedEventArgs(PopupCloseMode closeMode) { CloseMode = closeMode; }
		public PopupCloseMode CloseMode { get; }
	}
	public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

	public class QueryResultValueEventArgs : EventArgs
	{
		public object Value { get; set; }
	}
	public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);

	public class ProcessNewValueEventArgs : EventArgs
	{
		public ProcessNewValueEventArgs(object displayValue) { DisplayValue = displayValue; }
		public object DisplayValue { get; set; }
		public bool Handled { get; set; }
	}
	public delegate void ProcessNewValueEventHandler(object sender, ProcessNewValueEventArgs e);

	public partial class PopupFilterEventArgs : EventArgs
	{
		public string SearchText { get; set; }
		public bool SuppressSearchCriteria { get; set; }
	}
	public delegate void PopupFilterEventHandler(object sender, PopupFilterEventArgs e);

	public class InvalidValueExceptionEventArgs : EventArgs
	{
		public InvalidValueExceptionEventArgs(string errorText, object value) { ErrorText = errorText; Value = value; }
		public string ErrorText { get; set; }
		public object Value { get; }
		public ExceptionMode ExceptionMode { get; set; }
	}
	public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);

	public class BaseContainerValidateEditorEventArgs : EventArgs
	{
		public BaseContainerValidateEditorEventArgs(object value) { Value = value; }
		public object Value { get; set; }
		public bool Valid { get; set; } = true;
		public string ErrorText { get; set; }
	}
	public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

	public class ItemCheckEventArgs : EventArgs
	{
		public ItemCheckEventArgs(int index, CheckState state) { Index = index; State = state; }
		public int Index { get; }
		public CheckState State { get; }
	}
	public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

	public class ItemCheckingEventArgs : CancelEventArgs
	{
		public ItemCheckingEventArgs(int index, CheckState newValue, CheckState oldValue) { Index = index; NewValue = newValue; OldValue = oldValue; }
		public int Index { get; }
		public CheckState NewValue { get; set; }
		public CheckState OldValue { get; }
	}
	public delegate void ItemCheckingEventHandler(object sender, ItemCheckingEventArgs e);

	public class EditorButtonImageOptions
	{
		public Image Image { get; set; }
		public ImageLocation Location { get; set; }
	}

	public class EditorButton
	{
		public EditorButton() : this(ButtonPredefines.Ellipsis) { }
		public EditorButton(ButtonPredefines kind) { Kind = kind; }
		/// <summary>
		/// The shortcut, appearance and enableImageTransparency arguments are ignored by this stub,
		/// while DevExpress applies them to the button.
		/// </summary>
		public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, KeyShortcut shortcut, SerializableAppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
			: this(kind) { Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft; ImageOptions.Image = image; ImageOptions.Location = imageLocation; ToolTip = toolTip; Tag = tag; SuperTip = superTip; }
		public EditorButton(object tag, ButtonPredefines kind) : this(kind) { Tag = tag; }
		public EditorButton(ButtonPredefines kind, string toolTip) : this(kind) { ToolTip = toolTip; }
		public ButtonPredefines Kind { get; set; }
		public string Caption { get; set; } = "";
		public int Width { get; set; } = -1;
		public bool Enabled { get; set; } = true;
		public bool Visible { get; set; } = true;
		public bool IsLeft { get; set; }
		public string ToolTip { get; set; } = "";
		public object Tag { get; set; }
		public SuperToolTip SuperTip { get; set; }
		public Image Image { get => ImageOptions.Image; set => ImageOptions.Image = value; }
		public EditorButtonImageOptions ImageOptions { get; set; } = new EditorButtonImageOptions();
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public int Index => Collection?.IndexOf(this) ?? -1;
		public EditorButtonCollection Collection { get; internal set; }
		// Text shown on the stand-in's WinForms button for this kind.
		internal string DisplayCaption => !string.IsNullOrEmpty(Caption) ? Caption : Kind switch
		{
			ButtonPredefines.Combo or ButtonPredefines.SpinDown => "v", ButtonPredefines.SpinUp => "^", ButtonPredefines.Close or ButtonPredefines.Delete => "x",
			ButtonPredefines.Plus => "+", ButtonPredefines.Left => "<", ButtonPredefines.Right => ">", ButtonPredefines.Glyph => "", _ => "..."
		};
	}

	public class EditorButtonCollection : CollectionBase, IEnumerable<EditorButton>
	{
		public event CollectionChangeEventHandler CollectionChanged;
		public EditorButton this[int index] => (EditorButton)List[index];
		public int Add(EditorButton button) => List.Add(button);
		public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
		public void Insert(int index, EditorButton button) => List.Insert(index, button);
		public void Remove(EditorButton button) => List.Remove(button);
		public bool Contains(EditorButton button) => List.Contains(button);
		public int IndexOf(EditorButton button) => List.IndexOf(button);
		public int VisibleCount { get { int n = 0; foreach (EditorButton b in List) if (b.Visible) n++; return n; } }
		public void ForEach(Action<EditorButton> action) { foreach (EditorButton b in new ArrayList(List)) action(b); }
		public IEnumerable<EditorButton> Cast() { foreach (EditorButton b in List) yield return b; }
		IEnumerator<EditorButton> IEnumerable<EditorButton>.GetEnumerator() => Cast().GetEnumerator();
		protected override void OnInsertComplete(int index, object value) { ((EditorButton)value).Collection = this; Changed(); }
		protected override void OnRemoveComplete(int index, object value) => Changed();
		protected override void OnClearComplete() => Changed();
		void Changed() => CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
	}

	public class ComboBoxItemCollection : CollectionBase
	{
		public event CollectionChangeEventHandler CollectionChanged;
		public object this[int index] { get => List[index]; set => List[index] = value; }
		public int Add(object item) => List.Add(item);
		public void AddRange(ICollection items) { foreach (var i in items) List.Add(i); }
		public void AddRange(object[] items) => AddRange((ICollection)items);
		public void Insert(int index, object item) => List.Insert(index, item);
		public void Remove(object item) => List.Remove(item);
		public bool Contains(object item) => List.Contains(item);
		public int IndexOf(object item) => List.IndexOf(item);
		/// <summary>
		/// BeginUpdate suppresses nothing here: every Add, Insert, Remove, set or Clear still
		/// raises CollectionChanged at once, and EndUpdate then raises one more. DevExpress holds
		/// the notification until EndUpdate.
		/// </summary>
		public void BeginUpdate() { }
		public void EndUpdate() => Changed();
		protected override void OnInsertComplete(int index, object value) => Changed();
		protected override void OnRemoveComplete(int index, object value) => Changed();
		protected override void OnSetComplete(int index, object oldValue, object newValue) => Changed();
		protected override void OnClearComplete() => Changed();
		void Changed() => CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
	}

	public class RadioGroupItem
	{
		public RadioGroupItem() { }
		public RadioGroupItem(object value, string description) : this(value, description, true) { }
		public RadioGroupItem(object value, string description, bool enabled) { Value = value; Description = description; Enabled = enabled; }
		public RadioGroupItem(object value, string description, bool enabled, object tag) : this(value, description, enabled) { Tag = tag; }
		public RadioGroupItem(object value, string description, bool enabled, object tag, string name) : this(value, description, enabled, tag) { Name = name; }
		public string Name { get; set; }
		public object Value { get; set; }
		public string Description { get; set; }
		public bool Enabled { get; set; } = true;
		public bool Visible { get; set; } = true;
		public object Tag { get; set; }
		public override string ToString() => Description;
	}

	public class RadioGroupItemCollection : List<RadioGroupItem>
	{
		public event EventHandler CollectionChanged;
		public new void Add(RadioGroupItem item) { base.Add(item); Changed(); }
		public new void AddRange(IEnumerable<RadioGroupItem> items) { base.AddRange(items); Changed(); }
		public new bool Remove(RadioGroupItem item) { var r = base.Remove(item); Changed(); return r; }
		public new void Clear() { base.Clear(); Changed(); }
		public new void Insert(int index, RadioGroupItem item) { base.Insert(index, item); Changed(); }
		public int GetItemIndexByValue(object value) => FindIndex(i => Equals(i.Value, value));
		void Changed() => CollectionChanged?.Invoke(this, EventArgs.Empty);
	}

	public class CheckedListBoxItem
	{
		public CheckedListBoxItem() { }
		public CheckedListBoxItem(object value) : this(value, false) { }
		public CheckedListBoxItem(object value, bool isChecked) { Value = value; CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked; }
		public CheckedListBoxItem(object value, string description) : this(value) { Description = description; }
		public CheckedListBoxItem(object value, string description, CheckState checkState) : this(value, description) { CheckState = checkState; }
		public CheckedListBoxItem(object value, string description, CheckState checkState, bool enabled) : this(value, description, checkState) { Enabled = enabled; }
		public object Value { get; set; }
		public string Description { get; set; }
		public CheckState CheckState { get; set; }
		public bool Enabled { get; set; } = true;
		public object Tag { get; set; }
		public override string ToString() => Description ?? Value?.ToString() ?? "";
	}

	public class CheckedListBoxItemCollection : List<CheckedListBoxItem>
	{
		public event EventHandler CollectionChanged;
		public CheckedListBoxItem this[object value] => Find(i => Equals(i.Value, value));
		public void Add(object value) => Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value));
		public void Add(object value, bool isChecked) => Add(new CheckedListBoxItem(value, isChecked));
		public void Add(object value, string description) => Add(new CheckedListBoxItem(value, description));
		public void Add(object value, string description, CheckState checkState, bool enabled) => Add(new CheckedListBoxItem(value, description, checkState, enabled));
		public new void Add(CheckedListBoxItem item) { base.Add(item); Changed(); }
		public void AddRange(CheckedListBoxItem[] items) { base.AddRange(items); Changed(); }
		public void AddRange(object[] items) { foreach (var i in items) base.Add(i as CheckedListBoxItem ?? new CheckedListBoxItem(i)); Changed(); }
		public new void Clear() { base.Clear(); Changed(); }
		public new bool Remove(CheckedListBoxItem item) { var r = base.Remove(item); Changed(); return r; }
		/// <summary>
		/// BeginUpdate does nothing in this stub, so each Add, AddRange, Remove or Clear raises
		/// CollectionChanged straight away and EndUpdate raises it again. DevExpress defers the
		/// notification until EndUpdate.
		/// </summary>
		public void BeginUpdate() { }
		public void EndUpdate() => Changed();
		internal void Changed() => CollectionChanged?.Invoke(this, EventArgs.Empty);
	}

	public class LookUpColumnInfo
	{
		public LookUpColumnInfo() { }
		public LookUpColumnInfo(string fieldName) : this(fieldName, fieldName) { }
		public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
		public LookUpColumnInfo(string fieldName, int width) : this(fieldName) { Width = width; }
		public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }
		public LookUpColumnInfo(string fieldName, int width, string caption) : this(fieldName, caption, width) { }
		public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
			: this(fieldName, caption, width) { FormatType = formatType; FormatString = formatString; Visible = visible; Alignment = alignment; }
		public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, DevExpress.Data.ColumnSortOrder sortOrder)
			: this(fieldName, caption, width, formatType, formatString, visible, alignment) { SortOrder = sortOrder; }
		public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, DevExpress.Data.ColumnSortOrder sortOrder, DefaultBoolean allowSort)
			: this(fieldName, caption, width, formatType, formatString, visible, alignment, sortOrder) { AllowSort = allowSort; }
		public string FieldName { get; set; }
		public string Caption { get; set; }
		public int Width { get; set; } = 20;
		public bool Visible { get; set; } = true;
		public FormatType FormatType { get; set; }
		public string FormatString { get; set; }
		public HorzAlignment Alignment { get; set; }
		public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
		public DefaultBoolean AllowSort { get; set; }
	}

	public class LookUpColumnInfoCollection : CollectionBase
	{
		public LookUpColumnInfo this[int index] => (LookUpColumnInfo)List[index];
		public LookUpColumnInfo this[string fieldName] { get { foreach (LookUpColumnInfo c in List) if (c.FieldName == fieldName) return c; return null; } }
		public int Add(LookUpColumnInfo column) => List.Add(column);
		public void AddRange(LookUpColumnInfo[] columns) { foreach (var c in columns) Add(c); }
		public void Remove(LookUpColumnInfo column) => List.Remove(column);
		public int VisibleCount { get { int n = 0; foreach (LookUpColumnInfo c in List) if (c.Visible) n++; return n; } }
	}
}

namespace DevExpress.XtraEditors.Mask
{
	public enum MaskType { None, DateTime, Numeric, RegEx }

	public class MaskProperties
	{
		public MaskType MaskType { get; set; }
		public string EditMask { get; set; } = "";
	}
}
