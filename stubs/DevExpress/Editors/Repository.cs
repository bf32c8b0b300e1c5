// Stand-in for DevExpress editor settings (DevExpress.XtraEditors.Repository, .Registrator): repository items shared by editors and grid columns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;

namespace DevExpress.XtraEditors.Repository
{
	[ToolboxItem(false)]
	public class RepositoryItem : Component, ISupportInitialize
	{
		public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
		int fLockUpdate;
		bool fReadOnly;
		public RepositoryItem() { }
		public virtual string EditorTypeName => EditorRegistrationInfo.Default.FindByProperties(GetType())?.Name ?? "";
		public string Name { get; set; } = "";
		public object Tag { get; set; }
		public bool ReadOnly { get => fReadOnly; set { fReadOnly = value; OnPropertiesChanged(); } }
		public bool Enabled { get; set; } = true;
		public bool AutoHeight { get; set; } = true;
		public bool AllowFocused { get; set; } = true;
		public bool AllowMouseWheel { get; set; } = true;
		public BorderStyles BorderStyle { get; set; }
		public ExportMode ExportMode { get; set; }
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		public FormatInfo EditFormat { get; } = new FormatInfo();
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
		public BaseEdit OwnerEdit { get; internal set; }
		public event EventHandler EditValueChanged;
		public event ChangingEventHandler EditValueChanging;
		public event CustomDisplayTextEventHandler CustomDisplayText;
		public event EventHandler PropertiesChanged;
		public event KeyEventHandler KeyDown;
		public event KeyEventHandler KeyUp;
		public event KeyPressEventHandler KeyPress;
		public event EventHandler Enter;
		public event EventHandler Leave;
		public event EventHandler Click;
		public event EventHandler DoubleClick;
		public event MouseEventHandler MouseDown;
		public event MouseEventHandler MouseUp;
		public event CancelEventHandler Validating;
		public virtual void BeginInit() => BeginUpdate();
		public virtual void EndInit() => EndUpdate();
		public virtual void BeginUpdate() => fLockUpdate++;
		public virtual void EndUpdate() { if (--fLockUpdate <= 0) { fLockUpdate = 0; OnPropertiesChanged(); } }
		public virtual void CancelUpdate() { if (fLockUpdate > 0) fLockUpdate--; }
		protected internal virtual void OnPropertiesChanged() { if (fLockUpdate == 0) PropertiesChanged?.Invoke(this, EventArgs.Empty); }
		public virtual void Assign(RepositoryItem item)
		{
			if (item == null) return;
			BeginUpdate();
			fReadOnly = item.ReadOnly; Enabled = item.Enabled; AutoHeight = item.AutoHeight; BorderStyle = item.BorderStyle;
			DisplayFormat.FormatType = item.DisplayFormat.FormatType; DisplayFormat.FormatString = item.DisplayFormat.FormatString;
			EditFormat.FormatType = item.EditFormat.FormatType; EditFormat.FormatString = item.EditFormat.FormatString;
			Appearance.Assign(item.Appearance);
			EditValueChanged = item.EditValueChanged; EditValueChanging = item.EditValueChanging; CustomDisplayText = item.CustomDisplayText;
			KeyDown = item.KeyDown; KeyUp = item.KeyUp; KeyPress = item.KeyPress; Enter = item.Enter; Leave = item.Leave;
			Click = item.Click; DoubleClick = item.DoubleClick; MouseDown = item.MouseDown; MouseUp = item.MouseUp; Validating = item.Validating;
			EndUpdate();
		}
		public virtual RepositoryItem Clone()
		{
			var clone = (RepositoryItem)Activator.CreateInstance(GetType());
			clone.Assign(this);
			clone.Name = Name;
			return clone;
		}
		// Makes a new editor of this item's kind with a copy of these settings (an in-place editor).
		public virtual BaseEdit CreateEditor()
		{
			var info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
			var edit = info?.EditorType != null ? (BaseEdit)Activator.CreateInstance(info.EditorType) : new TextEdit();
			edit.Properties.Assign(this);
			return edit;
		}
		public virtual string GetDisplayText(object editValue) => GetDisplayText(DisplayFormat, editValue);
		public virtual string GetDisplayText(FormatInfo format, object editValue) => RaiseCustomDisplayText(editValue, GetDisplayTextCore(format, editValue));
		protected virtual string GetDisplayTextCore(FormatInfo format, object editValue) => (format ?? DisplayFormat).GetDisplayText(editValue);
		protected string RaiseCustomDisplayText(object value, string text)
		{
			if (CustomDisplayText == null) return text;
			var e = new CustomDisplayTextEventArgs(value, text);
			CustomDisplayText(OwnerEdit ?? (object)this, e);
			return e.DisplayText;
		}
		protected internal virtual void RaiseEditValueChanged(object sender, EventArgs e) => EditValueChanged?.Invoke(sender, e);
		protected internal virtual void RaiseEditValueChanging(object sender, ChangingEventArgs e) => EditValueChanging?.Invoke(sender, e);
		protected internal virtual void RaiseKeyDown(object sender, KeyEventArgs e) => KeyDown?.Invoke(sender, e);
		protected internal virtual void RaiseKeyUp(object sender, KeyEventArgs e) => KeyUp?.Invoke(sender, e);
		protected internal virtual void RaiseKeyPress(object sender, KeyPressEventArgs e) => KeyPress?.Invoke(sender, e);
		protected internal virtual void RaiseEnter(object sender, EventArgs e) => Enter?.Invoke(sender, e);
		protected internal virtual void RaiseLeave(object sender, EventArgs e) => Leave?.Invoke(sender, e);
		protected internal virtual void RaiseClick(object sender, EventArgs e) => Click?.Invoke(sender, e);
		protected internal virtual void RaiseDoubleClick(object sender, EventArgs e) => DoubleClick?.Invoke(sender, e);
		protected internal virtual void RaiseMouseDown(object sender, MouseEventArgs e) => MouseDown?.Invoke(sender, e);
		protected internal virtual void RaiseMouseUp(object sender, MouseEventArgs e) => MouseUp?.Invoke(sender, e);
		protected internal virtual void RaiseValidating(object sender, CancelEventArgs e) => Validating?.Invoke(sender, e);
	}

	public class RepositoryItemTextEdit : RepositoryItem
	{
		public MaskProperties Mask { get; } = new MaskProperties();
		char fPasswordChar;
		bool fUseSystemPasswordChar;
		string fNullText = "";
		public char PasswordChar { get => fPasswordChar; set { fPasswordChar = value; OnPropertiesChanged(); } }
		public bool UseSystemPasswordChar { get => fUseSystemPasswordChar; set { fUseSystemPasswordChar = value; OnPropertiesChanged(); } }
		public string NullText { get => fNullText; set { fNullText = value ?? ""; OnPropertiesChanged(); } }
		public int EditValueChangedDelay { get; set; }
		public DefaultBoolean AllowNullInput { get; set; }
		public bool UseReadOnlyAppearance { get; set; } = true;
		public bool ValidateOnEnterKey { get; set; }
		public Image ContextImage { get; set; }
		public ContextImageAlignment ContextImageAlignment { get; set; }
		protected override string GetDisplayTextCore(FormatInfo format, object editValue)
		{
			if (editValue == null || editValue is DBNull) return NullText;
			return base.GetDisplayTextCore(format, editValue);
		}
		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			base.Assign(item);
			if (item is RepositoryItemTextEdit t)
			{
				PasswordChar = t.PasswordChar; UseSystemPasswordChar = t.UseSystemPasswordChar;
				NullText = t.NullText; AllowNullInput = t.AllowNullInput; Mask.MaskType = t.Mask.MaskType; Mask.EditMask = t.Mask.EditMask;
				ContextImage = t.ContextImage; ContextImageAlignment = t.ContextImageAlignment; EditValueChangedFiringMode = t.EditValueChangedFiringMode;
			}
			EndUpdate();
		}
	}

	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		public RepositoryItemButtonEdit() { Buttons.Add(new EditorButton()); Buttons.CollectionChanged += (s, e) => OnPropertiesChanged(); }
		public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
		// The designer lists all of an editor's buttons, its default one included: buttons it adds replace the defaults.
		List<EditorButton> fDefaultButtons;
		public override void BeginInit() { base.BeginInit(); fDefaultButtons = new List<EditorButton>(Buttons.Cast()); }
		public override void EndInit()
		{
			if (fDefaultButtons != null && Buttons.Count > fDefaultButtons.Count) fDefaultButtons.ForEach(Buttons.Remove);
			fDefaultButtons = null;
			base.EndInit();
		}
		TextEditStyles fTextEditStyle;
		public TextEditStyles TextEditStyle { get => fTextEditStyle; set { fTextEditStyle = value; OnPropertiesChanged(); } }
		public event ButtonPressedEventHandler ButtonClick;
		public event ButtonPressedEventHandler ButtonPressed;
		protected internal virtual void RaiseButtonClick(object sender, ButtonPressedEventArgs e) => ButtonClick?.Invoke(sender, e);
		protected internal virtual void RaiseButtonPressed(object sender, ButtonPressedEventArgs e) => ButtonPressed?.Invoke(sender, e);
		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			base.Assign(item);
			if (item is RepositoryItemButtonEdit b)
			{
				TextEditStyle = b.TextEditStyle; ButtonClick = b.ButtonClick; ButtonPressed = b.ButtonPressed;
				Buttons.Clear();
				foreach (EditorButton eb in b.Buttons) Buttons.Add(eb);
			}
			EndUpdate();
		}
	}

	public class RepositoryItemPopupBase : RepositoryItemButtonEdit
	{
		public RepositoryItemPopupBase() { Buttons[0].Kind = ButtonPredefines.Combo; }
		public ShowDropDown ShowDropDown { get; set; } = ShowDropDown.SingleClick;
		/// <summary>
		/// PopupSizeable and ShowPopupShadow are only stored. The drop-down of this stub has no
		/// size grip and no shadow. DevExpress shows a grip the user can drag when PopupSizeable is
		/// true, and casts a shadow when ShowPopupShadow is true.
		/// </summary>
		public bool PopupSizeable { get; set; } = true;
		public Size PopupFormMinSize { get; set; }
		public Size PopupFormSize { get; set; }
		public bool ShowPopupShadow { get; set; } = true;
		public bool CloseOnLostFocus { get; set; } = true;
		public bool CloseOnOuterMouseClick { get; set; } = true;
		public bool ShowPopupCloseButton { get; set; } = true;
		public bool ShowFooter { get; set; }
		public event EventHandler Popup;
		public event CancelEventHandler QueryPopUp;
		public event EventHandler BeforePopup;
		public event CloseUpEventHandler CloseUp;
		public event ClosedEventHandler Closed;
		protected internal bool RaiseQueryPopUp(object sender) { var e = new CancelEventArgs(); BeforePopup?.Invoke(sender, EventArgs.Empty); QueryPopUp?.Invoke(sender, e); return !e.Cancel; }
		protected internal void RaisePopup(object sender) => Popup?.Invoke(sender, EventArgs.Empty);
		protected internal void RaiseCloseUp(object sender, CloseUpEventArgs e) => CloseUp?.Invoke(sender, e);
		protected internal void RaiseClosed(object sender, ClosedEventArgs e) => Closed?.Invoke(sender, e);
		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			base.Assign(item);
			if (item is RepositoryItemPopupBase p) { Popup = p.Popup; QueryPopUp = p.QueryPopUp; BeforePopup = p.BeforePopup; CloseUp = p.CloseUp; Closed = p.Closed; ShowDropDown = p.ShowDropDown; }
			EndUpdate();
		}
	}

	public class RepositoryItemComboBox : RepositoryItemPopupBase
	{
		public RepositoryItemComboBox() { Items.CollectionChanged += (s, e) => OnPropertiesChanged(); }
		public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
		public bool Sorted { get; set; }
		public int DropDownRows { get; set; } = 7;
		public bool AutoComplete { get; set; } = true;
		public bool ImmediatePopup { get; set; }
		public event ListBoxDrawItemEventHandler DrawItem;
		public event MeasureItemEventHandler MeasureItem;
		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			base.Assign(item);
			if (item is RepositoryItemComboBox c) { Items.Clear(); foreach (var o in c.Items) Items.Add(o); Sorted = c.Sorted; DropDownRows = c.DropDownRows; }
			EndUpdate();
		}
	}

	public class RepositoryItemDateEdit : RepositoryItemPopupBase
	{
		public bool ShowClear { get; set; } = true;
		public bool ShowToday { get; set; } = true;
		public DateTime MinValue { get; set; }
		public DateTime MaxValue { get; set; }
	}

	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		public RepositoryItemSpinEdit() { Buttons[0].Kind = ButtonPredefines.SpinDown; Buttons.Add(new EditorButton(ButtonPredefines.SpinUp)); }
		public decimal MinValue { get; set; }
		public decimal MaxValue { get; set; }
		public decimal Increment { get; set; } = 1;
		public bool IsFloatValue { get; set; } = true;
		public string EditMask { get => Mask.EditMask; set => Mask.EditMask = value; }
		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			base.Assign(item);
			if (item is RepositoryItemSpinEdit s) { MinValue = s.MinValue; MaxValue = s.MaxValue; Increment = s.Increment; IsFloatValue = s.IsFloatValue; }
			EndUpdate();
		}
	}

	public class RepositoryItemMemoEdit : RepositoryItemTextEdit
	{
		public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
		public bool WordWrap { get; set; } = true;
	}

	public class RepositoryItemMemoExEdit : RepositoryItemPopupBase
	{
		public RepositoryItemMemoExEdit() { Buttons[0].Kind = ButtonPredefines.Ellipsis; }
		public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
		public bool WordWrap { get; set; } = true;
		public bool ShowIcon { get; set; } = true;
		public ResizeMode PopupResizeMode { get; set; }
	}

	public class RepositoryItemCheckEdit : RepositoryItem
	{
		string fCaption = "";
		public string Caption { get => fCaption; set { fCaption = value ?? ""; OnPropertiesChanged(); } }
		public CheckStyles CheckStyle { get; set; }
		public CheckBoxStyle CheckBoxStyle { get; set; }
		public object ValueChecked { get; set; } = true;
		public object ValueUnchecked { get; set; } = false;
		public object ValueGrayed { get; set; }
		public bool AllowGrayed { get; set; }
		public HorzAlignment GlyphAlignment { get; set; }
		public string DisplayValueChecked { get; set; }
		public string DisplayValueUnchecked { get; set; }
		public string DisplayValueGrayed { get; set; }
		public Image PictureChecked { get; set; }
		public Image PictureUnchecked { get; set; }
		public Image PictureGrayed { get; set; }
		public int RadioGroupIndex { get; set; } = -1;
		public CheckBoxOptions CheckBoxOptions { get; } = new CheckBoxOptions();
		public CheckEditImageOptions ImageOptions { get; } = new CheckEditImageOptions();
		public event EventHandler CheckedChanged;
		protected internal void RaiseCheckedChanged(object sender) => CheckedChanged?.Invoke(sender, EventArgs.Empty);
		// The image a user-defined check shows for a state, or null for a plain check box.
		internal Image GetStateImage(CheckState state)
		{
			if (CheckStyle != CheckStyles.UserDefined && CheckBoxOptions.Style != CheckBoxStyle.Custom) return null;
			return state == CheckState.Checked ? ImageOptions.ImageChecked ?? PictureChecked : state == CheckState.Unchecked ? ImageOptions.ImageUnchecked ?? PictureUnchecked : ImageOptions.ImageGrayed ?? PictureGrayed;
		}
		public CheckState GetCheckState(object value)
		{
			if (Equals(value, ValueChecked) || value is true) return CheckState.Checked;
			if (Equals(value, ValueUnchecked) || value is false) return CheckState.Unchecked;
			return AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
		}
		public object GetValueByState(CheckState state) => state == CheckState.Checked ? ValueChecked : state == CheckState.Unchecked ? ValueUnchecked : ValueGrayed;
		protected override string GetDisplayTextCore(FormatInfo format, object editValue)
		{
			var state = GetCheckState(editValue);
			var text = state == CheckState.Checked ? DisplayValueChecked : state == CheckState.Unchecked ? DisplayValueUnchecked : DisplayValueGrayed;
			return text ?? (state == CheckState.Checked ? "Checked" : state == CheckState.Unchecked ? "Unchecked" : "");
		}
		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			base.Assign(item);
			if (item is RepositoryItemCheckEdit c)
			{
				Caption = c.Caption; CheckStyle = c.CheckStyle; ValueChecked = c.ValueChecked; ValueUnchecked = c.ValueUnchecked; ValueGrayed = c.ValueGrayed;
				AllowGrayed = c.AllowGrayed; GlyphAlignment = c.GlyphAlignment; DisplayValueChecked = c.DisplayValueChecked; DisplayValueUnchecked = c.DisplayValueUnchecked;
				PictureChecked = c.PictureChecked; PictureUnchecked = c.PictureUnchecked; PictureGrayed = c.PictureGrayed; RadioGroupIndex = c.RadioGroupIndex;
				CheckBoxOptions.Style = c.CheckBoxOptions.Style; ImageOptions.ImageChecked = c.ImageOptions.ImageChecked; ImageOptions.ImageUnchecked = c.ImageOptions.ImageUnchecked; ImageOptions.ImageGrayed = c.ImageOptions.ImageGrayed;
				CheckedChanged = c.CheckedChanged;
			}
			EndUpdate();
		}
	}

	public class CheckBoxOptions
	{
		public CheckBoxStyle Style { get; set; }
	}

	public class CheckEditImageOptions
	{
		public Image ImageChecked { get; set; }
		public Image ImageUnchecked { get; set; }
		public Image ImageGrayed { get; set; }
	}

	public class RepositoryItemRadioGroup : RepositoryItem
	{
		public RepositoryItemRadioGroup() { Items.CollectionChanged += (s, e) => OnPropertiesChanged(); }
		public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
		public int Columns { get; set; }
		public HorzAlignment GlyphAlignment { get; set; }
		public virtual object CreateGroupPainter() => null;
		protected override string GetDisplayTextCore(FormatInfo format, object editValue) => Items.Find(i => Equals(i.Value, editValue))?.Description ?? base.GetDisplayTextCore(format, editValue);
		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			base.Assign(item);
			if (item is RepositoryItemRadioGroup r) { Items.Clear(); Items.AddRange(r.Items); Columns = r.Columns; }
			EndUpdate();
		}
	}

	public class RepositoryItemPictureEdit : RepositoryItem
	{
		public PictureSizeMode SizeMode { get; set; }
		public string NullText { get; set; } = "";
		public bool ShowMenu { get; set; } = true;
	}

	/// <summary>
	/// This item carries no settings of its own in this stub. The DevExpress progress bar item
	/// holds Minimum, Maximum, Step and related options.
	/// </summary>
	public class RepositoryItemProgressBar : RepositoryItem { }

	public class RepositoryItemMarqueeProgressBar : RepositoryItem
	{
		public int MarqueeAnimationSpeed { get; set; } = 100;
		public bool Stopped { get; set; }
		public bool ShowTitle { get; set; }
		public DevExpress.Utils.Drawing.ProgressAnimationMode ProgressAnimationMode { get; set; }
		public ProgressKind ProgressKind { get; set; }
		public ProgressViewStyle ProgressViewStyle { get; set; }
	}

	public class RepositoryItemCollection : CollectionBase
	{
		public RepositoryItem this[int index] => (RepositoryItem)List[index];
		public int Add(RepositoryItem item) => List.Contains(item) ? List.IndexOf(item) : List.Add(item);
		public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
		public void Remove(RepositoryItem item) => List.Remove(item);
		public bool Contains(RepositoryItem item) => List.Contains(item);
	}
}
