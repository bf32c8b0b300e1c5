// Stand-in for DevExpress editor bases (DevExpress.XtraEditors): XtraForm, XtraUserControl, BaseControl, BaseEdit and the editor registry.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Registrator;

namespace DevExpress.XtraEditors
{
	/// <summary>
	/// Provides the DevExpress form, user control and editor bases together with the registry that
	/// maps each editor name to its editor type and repository item type. A BaseEdit looks up its
	/// editor name in EditorRegistrationInfo.Default when it is built, creates the registered
	/// repository item type as its Properties, or falls back to CreateDefaultProperties.
	/// SetEditValue lets EditValueChanging cancel only user changes, then raises the changed events
	/// through Properties and through the editor itself. HostControl passes a hosted control's
	/// input events first to Properties and then to the editor. The registry list is built on first
	/// use of Default.
	/// </summary>
	public enum FormBorderEffect { Default, None, Shadow, Glow }
	public enum ImageLocation { Default, MiddleCenter }
	public enum ContextImageAlignment { Near, Far }
	public enum InplaceType { Standalone, Grid }

	public interface IStyleController { }

	public static class WindowsFormsSettings
	{
		public static DefaultBoolean AutoCorrectForeColor { get; set; }
		public static bool SmartMouseWheelProcessing { get; set; }
		public static Font DefaultFont { get; set; } = Control.DefaultFont;
	}

	public class IconOptions
	{
		readonly Form fForm;
		Icon fIcon;
		internal IconOptions(Form form) { fForm = form; }
		public Icon Icon { get => fIcon; set { fIcon = value; if (value != null && fForm != null) fForm.Icon = value; } }
		public Image Image { get; set; }
		public bool ShowIcon { get => fForm?.ShowIcon ?? true; set { if (fForm != null) fForm.ShowIcon = value; } }
	}

	public class XtraForm : Form, ISupportInitialize
	{
		System.Windows.Forms.AutoSizeMode fAutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
		public XtraForm() { IconOptions = new IconOptions(this); }
		// Mono leaves docked controls out of a form's preferred size, so a form that grows and shrinks to its content
		// would shrink to its borders, and it docks no control to fill an auto-sized form: an auto-sized form keeps its
		// designed size, widened by an auto-sized layout control or panel that needs more (LayoutControl, PanelControl).
		public new System.Windows.Forms.AutoSizeMode AutoSizeMode { get => fAutoSizeMode; set => fAutoSizeMode = value; }
		public new bool AutoSize { get; set; }
		// A form larger than a new maximum size shrinks to it, which Mono leaves out.
		public override Size MaximumSize { get => base.MaximumSize; set { base.MaximumSize = value; Size = new Size(value.Width > 0 ? Math.Min(Width, value.Width) : Width, value.Height > 0 ? Math.Min(Height, value.Height) : Height); } }
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
		public IconOptions IconOptions { get; }
		/// <summary>
		/// FormBorderEffect and AllowFormGlass are only stored in this stub, while DevExpress draws
		/// the shadow or glow that they select.
		/// </summary>
		public FormBorderEffect FormBorderEffect { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public DefaultBoolean AllowFormGlass { get; set; }
		protected virtual DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter() => new DevExpress.Skins.XtraForm.FormPainter(this, LookAndFeel);
		public virtual void BeginInit() { }
		public virtual void EndInit() { }
	}

	public class XtraUserControl : UserControl, ISupportInitialize
	{
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public virtual void BeginInit() { }
		public virtual void EndInit() { }
	}

	// A control on Control with the settings that DevExpress controls share (tool tips, style controller, look and feel).
	public class BaseControl : Control, ISupportInitialize
	{
		ToolTipController fToolTipController;
		string fToolTip = "";
		public BaseControl() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
		public IStyleController StyleController { get; set; }
		public string ToolTip { get => fToolTip; set { fToolTip = value ?? ""; (fToolTipController ?? ToolTipController.DefaultController).SetToolTip(this, fToolTip); } }
		public string ToolTipTitle { get; set; } = "";
		public ToolTipIconType ToolTipIconType { get; set; }
		public SuperToolTip SuperTip { get; set; }
		public ToolTipController ToolTipController { get => fToolTipController; set { fToolTipController = value; value?.Attach(this); } }
		public bool AutoSizeInLayoutControl { get; set; }
		public virtual void BeginInit() { }
		public virtual void EndInit() { }
	}

	public class BaseStyleControl : BaseControl
	{
		public BaseStyleControl()
		{
			Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
		}
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public BorderStyles BorderStyle { get; set; }
	}

	// The editor base: an outer control that hosts a WinForms control (text box, check box, …) and keeps EditValue.
	public abstract class BaseEdit : BaseControl
	{
		readonly RepositoryItem fProperties;
		object fEditValue;
		string fErrorText = "";
		ErrorProvider fErrorProvider;
		protected BaseEdit()
		{
			var info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
			fProperties = info != null && info.PropertiesType != null && (info.EditorType == null || info.EditorType.IsAssignableFrom(GetType()))
				? (RepositoryItem)Activator.CreateInstance(info.PropertiesType) : CreateDefaultProperties();
			fProperties.OwnerEdit = this;
			fProperties.PropertiesChanged += (s, e) => OnPropertiesChanged();
			Size = new Size(100, 20);
		}
		public virtual string EditorTypeName => EditorRegistrationInfo.Default.FindByEditor(GetType())?.Name ?? "";
		protected virtual RepositoryItem CreateDefaultProperties() => new RepositoryItem();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItem Properties => fProperties;
		public IDXMenuManager MenuManager { get; set; }
		public InplaceType InplaceType { get; set; }
		public virtual object EditValue { get => fEditValue; set => SetEditValue(value, false); }
		public object OldEditValue { get; private set; }
		public bool IsModified { get; set; }
		public virtual bool ReadOnly { get => Properties.ReadOnly; set => Properties.ReadOnly = value; }
		public virtual bool EditorContainsFocus => ContainsFocus;
		public event EventHandler EditValueChanged;
		public event ChangingEventHandler EditValueChanging;
		public override string Text { get => Properties.GetDisplayText(fEditValue); set => EditValue = value; }
		public string ErrorText
		{
			get => fErrorText;
			set
			{
				fErrorText = value ?? "";
				if (fErrorText.Length == 0 && fErrorProvider == null) return;
				(fErrorProvider ??= new ErrorProvider()).SetError(this, fErrorText);
			}
		}
		// Sets the value; a user's change (fromUser) may be cancelled by EditValueChanging. Returns false when cancelled.
		protected internal bool SetEditValue(object value, bool fromUser)
		{
			// Mono's binding hands a null member to the editor as DBNull and (unlike .NET's) writes the editor's value
			// straight back on its change: DBNull in an empty editor is no change.
			if (Equals(value, fEditValue) || value is DBNull && string.IsNullOrEmpty(fEditValue as string)) return true;
			if (fromUser)
			{
				var args = new ChangingEventArgs(fEditValue, value);
				OnEditValueChanging(args);
				if (args.Cancel) { UpdateDisplay(); return false; }
				value = args.NewValue;
				IsModified = true;
			}
			OldEditValue = fEditValue;
			fEditValue = value;
			UpdateDisplay();
			OnEditValueChanged();
			return true;
		}
		protected virtual void OnEditValueChanging(ChangingEventArgs e)
		{
			Properties.RaiseEditValueChanging(this, e);
			EditValueChanging?.Invoke(this, e);
		}
		protected virtual void OnEditValueChanged()
		{
			// The handlers get the old and the new value, as the program's handlers read them.
			var e = new ChangingEventArgs(OldEditValue, fEditValue);
			Properties.RaiseEditValueChanged(this, e);
			EditValueChanged?.Invoke(this, e);
			OnTextChanged(EventArgs.Empty);
		}
		// Shows the current value in the hosted control.
		protected virtual void UpdateDisplay() => Invalidate();
		protected virtual void OnPropertiesChanged() => UpdateDisplay();
		public virtual void Reset() => EditValue = null;
		public virtual bool DoValidate()
		{
			var e = new CancelEventArgs();
			OnValidating(e);
			if (e.Cancel) return false;
			OnValidated(EventArgs.Empty);
			return true;
		}
		protected override void OnValidating(CancelEventArgs e) { Properties.RaiseValidating(this, e); base.OnValidating(e); }
		public virtual void SelectAll() { }
		public void SetError(string errorText) => ErrorText = errorText;
		// Hooks a hosted WinForms control so that its input events reach this editor and its Properties.
		protected void HostControl(Control inner)
		{
			inner.Dock = DockStyle.Fill;
			Controls.Add(inner);
			inner.KeyDown += (s, e) => { Properties.RaiseKeyDown(this, e); if (!e.Handled) OnKeyDown(e); };
			inner.KeyUp += (s, e) => { Properties.RaiseKeyUp(this, e); OnKeyUp(e); };
			inner.KeyPress += (s, e) => { Properties.RaiseKeyPress(this, e); if (!e.Handled) OnKeyPress(e); };
			inner.Click += (s, e) => { Properties.RaiseClick(this, e); OnClick(e); };
			inner.DoubleClick += (s, e) => { Properties.RaiseDoubleClick(this, e); OnDoubleClick(e); };
			inner.MouseDown += (s, e) => { Properties.RaiseMouseDown(this, e); OnMouseDown(e); };
			inner.MouseUp += (s, e) => { Properties.RaiseMouseUp(this, e); OnMouseUp(e); };
			inner.MouseMove += (s, e) => OnMouseMove(e);
			inner.MouseEnter += (s, e) => OnMouseEnter(e);
			inner.MouseLeave += (s, e) => OnMouseLeave(e);
			inner.MouseWheel += (s, e) => OnMouseWheel(e);
		}
		protected override void OnEnter(EventArgs e) { Properties.RaiseEnter(this, e); base.OnEnter(e); }
		protected override void OnLeave(EventArgs e) { Properties.RaiseLeave(this, e); base.OnLeave(e); }
		protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); if (Controls.Count > 0 && Controls[0].CanFocus) Controls[0].Focus(); }
		protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); UpdateDisplay(); }
		protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); OnPropertiesChanged(); }
		protected override void Dispose(bool disposing) { if (disposing) fErrorProvider?.Dispose(); base.Dispose(disposing); }
	}
}

namespace DevExpress.XtraEditors.Registrator
{
	[AttributeUsage(AttributeTargets.Class)]
	public class UserRepositoryItemAttribute : Attribute
	{
		public UserRepositoryItemAttribute(string registerMethodName) { RegisterMethodName = registerMethodName; }
		public string RegisterMethodName { get; }
	}

	public class EditorClassInfo
	{
		public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, DevExpress.XtraEditors.Drawing.BaseEditPainter painter, bool designTimeVisible)
		{ Name = name; EditorType = editorType; PropertiesType = propertiesType; }
		public string Name { get; }
		public Type EditorType { get; }
		public Type PropertiesType { get; }
	}

	public class EditorInfoCollection : List<EditorClassInfo>
	{
		public EditorClassInfo this[string name] => FindLast(i => i.Name == name);
		public bool Contains(string name) => this[name] != null;
	}

	// The editors by name: each names its editor type and its repository item type.
	public class EditorRegistrationInfo
	{
		static EditorRegistrationInfo fDefault;
		public static EditorRegistrationInfo Default
		{
			get
			{
				if (fDefault != null) return fDefault;
				fDefault = new EditorRegistrationInfo();
				// Only the editors listed below are registered here, while DevExpress registers
				// all of its built-in editors, CalcEdit and TimeEdit among them. An editor type
				// found by neither its own type nor a base type gets an empty name, so BaseEdit's
				// constructor falls back to CreateDefaultProperties.
				void Add(string name, Type edit, Type item) => fDefault.Editors.Add(new EditorClassInfo(name, edit, item, null, null, true));
				Add("TextEdit", typeof(TextEdit), typeof(RepositoryItemTextEdit));
				Add("ButtonEdit", typeof(ButtonEdit), typeof(RepositoryItemButtonEdit));
				Add("MemoEdit", typeof(MemoEdit), typeof(RepositoryItemMemoEdit));
				Add("MemoExEdit", typeof(MemoExEdit), typeof(RepositoryItemMemoExEdit));
				Add("SpinEdit", typeof(SpinEdit), typeof(RepositoryItemSpinEdit));
				Add("CheckEdit", typeof(CheckEdit), typeof(RepositoryItemCheckEdit));
				Add("ComboBoxEdit", typeof(ComboBoxEdit), typeof(RepositoryItemComboBox));
				Add("DateEdit", typeof(DateEdit), typeof(RepositoryItemDateEdit));
				Add("LookUpEdit", typeof(LookUpEdit), typeof(RepositoryItemLookUpEdit));
				Add("PopupContainerEdit", typeof(PopupContainerEdit), typeof(RepositoryItemPopupContainerEdit));
				Add("CheckedComboBoxEdit", typeof(CheckedComboBoxEdit), typeof(RepositoryItemCheckedComboBoxEdit));
				Add("RadioGroup", typeof(RadioGroup), typeof(RepositoryItemRadioGroup));
				Add("PictureEdit", typeof(PictureEdit), typeof(RepositoryItemPictureEdit));
				Add("TokenEdit", typeof(TokenEdit), typeof(RepositoryItemTokenEdit));
				Add("MarqueeProgressBarControl", typeof(MarqueeProgressBarControl), typeof(RepositoryItemMarqueeProgressBar));
				return fDefault;
			}
		}
		public EditorInfoCollection Editors { get; } = new EditorInfoCollection();
		internal EditorClassInfo FindByEditor(Type editorType)
		{
			for (var t = editorType; t != null; t = t.BaseType) { var i = Editors.FindLast(e => e.EditorType == t); if (i != null) return i; }
			return null;
		}
		internal EditorClassInfo FindByProperties(Type itemType)
		{
			for (var t = itemType; t != null; t = t.BaseType) { var i = Editors.FindLast(e => e.PropertiesType == t); if (i != null) return i; }
			return null;
		}
	}
}
