// Stand-in for DevExpress text editors (DevExpress.XtraEditors): TextEdit, ButtonEdit, MemoEdit, SpinEdit, TokenEdit on a WinForms text box.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class TextEdit : BaseEdit
	{
		protected readonly TextBox fBox = new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
		bool fTyping;
		public TextEdit()
		{
			HostControl(fBox);
			fBox.TextChanged += (s, e) => OnBoxTextChanged();
			UpdateDisplay();
		}
		protected override RepositoryItem CreateDefaultProperties() => new RepositoryItemTextEdit();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
		public int SelectionStart { get => fBox.SelectionStart; set => fBox.SelectionStart = value; }
		public int SelectionLength { get => fBox.SelectionLength; set => fBox.SelectionLength = value; }
		public string SelectedText { get => fBox.SelectedText; set => fBox.SelectedText = value; }
		public override void SelectAll() => fBox.SelectAll();
		public void Select(int start, int length) => fBox.Select(start, length);
		void OnBoxTextChanged()
		{
			if (fUpdating) return;
			fTyping = true;
			try
			{
				if (!SetEditValue(ParseEditText(fBox.Text), true)) ShowText();
			}
			finally { fTyping = false; }
		}
		bool fUpdating;
		// The value for a text a user typed: the text, or a number/date when the value was one.
		protected virtual object ParseEditText(string text)
		{
			var old = EditValue;
			if (text.Length == 0 && (old == null || old is DBNull || !(old is string))) return old is string ? "" : null;
			if (old == null || old is string || old is DBNull) return text;
			try { return Convert.ChangeType(text, old.GetType(), CultureInfo.CurrentCulture); } catch { return text; }
		}
		protected virtual string GetEditText() => EditValue == null || EditValue is DBNull ? "" : Properties.GetDisplayText(Properties.EditFormat, EditValue);
		protected void ShowText()
		{
			fUpdating = true;
			try { fBox.Text = GetEditText(); }
			finally { fUpdating = false; }
		}
		protected override void UpdateDisplay()
		{
			var p = Properties;
			fBox.ReadOnly = p.ReadOnly || IsTextReadOnly;
			fBox.UseSystemPasswordChar = p.UseSystemPasswordChar;
			fBox.PasswordChar = p.PasswordChar;
			p.Appearance.ApplyTo(fBox);
			if (!fTyping) ShowText();
		}
		protected virtual bool IsTextReadOnly => false;
		public override string Text { get => EditValue == null || EditValue is DBNull ? "" : Properties.GetDisplayText(EditValue); set => SetEditValue(value, false); }
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Enter && Properties.ValidateOnEnterKey) DoValidate();
		}
	}

	public class ButtonEdit : TextEdit
	{
		readonly FlowLayoutPanel fButtons = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
		public ButtonEdit()
		{
			Controls.Add(fButtons);
			fButtons.SendToBack();
			fBox.BringToFront();
			UpdateButtons();
		}
		protected override RepositoryItem CreateDefaultProperties() => new RepositoryItemButtonEdit();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
		public event ButtonPressedEventHandler ButtonClick { add => Properties.ButtonClick += value; remove => Properties.ButtonClick -= value; }
		public event ButtonPressedEventHandler ButtonPressed { add => Properties.ButtonPressed += value; remove => Properties.ButtonPressed -= value; }
		protected override bool IsTextReadOnly => Properties.TextEditStyle != TextEditStyles.Standard;
		protected override void OnPropertiesChanged() { base.OnPropertiesChanged(); UpdateButtons(); }
		protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); UpdateButtons(); }
		List<object> fShown;
		// Rebuilds the buttons only when what they show changes: a button rebuilt under the pointer while the user types (a
		// list the editor refills on each key) loses the keys.
		void UpdateButtons()
		{
			var shown = new List<object> { Height };
			foreach (EditorButton b in Properties.Buttons) if (b.Visible) shown.Add((b, b.DisplayCaption, b.ImageOptions.Image, b.Width, b.Enabled && Enabled, b.ToolTip));
			if (fShown != null && shown.SequenceEqual(fShown)) return;
			fShown = shown;
			fButtons.SuspendLayout();
			foreach (Control c in fButtons.Controls) c.Dispose();
			fButtons.Controls.Clear();
			foreach (EditorButton b in Properties.Buttons)
			{
				if (!b.Visible) continue;
				var button = new CaptionButton { Image = b.ImageOptions.Image, Enabled = b.Enabled && Enabled, Tag = b, Margin = Padding.Empty, Padding = Padding.Empty, TabStop = false };
				button.Size = new Size(b.Width > 0 ? b.Width : Math.Max(22, TextRenderer.MeasureText(b.DisplayCaption, button.Font).Width + 10), Math.Max(20, Height));
				if (!string.IsNullOrEmpty(b.ToolTip)) ToolTipController.DefaultController.SetToolTip(button, b.ToolTip);
				button.Click += (s, e) => PerformClick(b);
				fButtons.Controls.Add(button);
			}
			fButtons.ResumeLayout();
		}
		public void PerformClick(EditorButton button)
		{
			if (button == null || !Enabled) return;
			var args = new ButtonPressedEventArgs(button);
			// Both events are raised here together on a single click. In DevExpress, ButtonPressed
			// fires when the button is pushed down and ButtonClick fires once it is released.
			Properties.RaiseButtonPressed(this, args);
			Properties.RaiseButtonClick(this, args);
			OnClickButton(button);
		}
		protected virtual void OnClickButton(EditorButton button) { }
		// Mono's Button lays its text out 4 px inside its border and leaves out a line that does not fit whole, so an
		// editor's button (less than 22 px high) showed no caption: the button draws its caption (the kind's glyph) itself.
		sealed class CaptionButton : Button
		{
			protected override void OnPaint(PaintEventArgs e)
			{
				base.OnPaint(e);
				var flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding;
				TextRenderer.DrawText(e.Graphics, ((EditorButton)Tag).DisplayCaption, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, flags);
			}
		}
	}

	public class MemoEdit : TextEdit
	{
		public MemoEdit() { fBox.Multiline = true; fBox.AcceptsReturn = true; UpdateDisplay(); }
		protected override RepositoryItem CreateDefaultProperties() => new RepositoryItemMemoEdit();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
		public string[] Lines { get => fBox.Lines; set => EditValue = string.Join(Environment.NewLine, value); }
		protected override void UpdateDisplay()
		{
			base.UpdateDisplay();
			if (fBox.Multiline) { fBox.ScrollBars = Properties.ScrollBars; fBox.WordWrap = Properties.WordWrap; }
		}
	}

	public class SpinEdit : ButtonEdit
	{
		public SpinEdit() { EditValue = 0m; }
		protected override RepositoryItem CreateDefaultProperties() => new RepositoryItemSpinEdit();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;
		public decimal Value { get => ToDecimal(EditValue); set => EditValue = Clamp(value); }
		public event EventHandler ValueChanged { add => EditValueChanged += value; remove => EditValueChanged -= value; }
		static decimal ToDecimal(object v) { try { return v == null || v is DBNull ? 0m : Convert.ToDecimal(v, CultureInfo.CurrentCulture); } catch { return 0m; } }
		decimal Clamp(decimal v)
		{
			var p = Properties;
			if (p.MaxValue > p.MinValue) v = Math.Max(p.MinValue, Math.Min(p.MaxValue, v));
			return p.IsFloatValue ? v : Math.Round(v);
		}
		protected override object ParseEditText(string text) => decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out var d) ? Clamp(d) : EditValue;
		protected override void OnClickButton(EditorButton button)
		{
			var k = button.Kind;
			if (k == ButtonPredefines.SpinUp || k == ButtonPredefines.Plus) SetEditValue(Clamp(Value + Properties.Increment), true);
			else if (k == ButtonPredefines.SpinDown) SetEditValue(Clamp(Value - Properties.Increment), true);
		}
		protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); if (!ReadOnly) SetEditValue(Clamp(Value + Math.Sign(e.Delta) * Properties.Increment), true); }
	}

	public class TokenEditToken
	{
		public TokenEditToken() { }
		public TokenEditToken(string description, object value) { Description = description; Value = value; }
		public string Description { get; set; }
		public object Value { get; set; }
		public override string ToString() => Description;
	}

	public class TokenEditTokenCollection : List<TokenEditToken>
	{
		public void AddToken(string description, object value) => Add(new TokenEditToken(description, value));
		/// <summary>
		/// BeginUpdate and EndUpdate do nothing in this stub, and this list raises no change
		/// notifications at all. In DevExpress these calls hold back the token collection's updates
		/// until EndUpdate.
		/// </summary>
		public void BeginUpdate() { }
		public void EndUpdate() { }
	}

	public enum TokenEditValueType { Default, String, List, Enum }

	public class TokenEditTokenRemovedEventArgs : EventArgs
	{
		public TokenEditTokenRemovedEventArgs(TokenEditToken token) { Token = token; }
		public TokenEditToken Token { get; }
	}
	public delegate void TokenEditTokenRemovedEventHandler(object sender, TokenEditTokenRemovedEventArgs e);

	public class TokenEditCustomDrawTokenBackgroundEventArgs : EventArgs
	{
		public TokenEditCustomDrawTokenBackgroundEventArgs(Graphics graphics, Rectangle bounds, object value, string description) { Graphics = graphics; Bounds = bounds; Value = value; Description = description; }
		public Graphics Graphics { get; }
		public DevExpress.Utils.Drawing.GraphicsCache Cache => new DevExpress.Utils.Drawing.GraphicsCache(Graphics);
		public Rectangle Bounds { get; }
		public object Value { get; }
		public string Description { get; }
		public bool Handled { get; set; }
	}
	public delegate void TokenEditCustomDrawTokenBackgroundEventHandler(object sender, TokenEditCustomDrawTokenBackgroundEventArgs e);

	// Tokens typed as text: token descriptions joined by the first separator; the value joins the token values.
	public class TokenEdit : TextEdit
	{
		protected override RepositoryItem CreateDefaultProperties() => new RepositoryItemTokenEdit();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemTokenEdit Properties => (RepositoryItemTokenEdit)base.Properties;
		public event TokenEditTokenRemovedEventHandler TokenRemoved { add => Properties.TokenRemoved += value; remove => Properties.TokenRemoved -= value; }
		string Separator => Properties.Separators.Count > 0 ? Properties.Separators[0] : ",";
		public List<TokenEditToken> SelectedItems
		{
			get
			{
				var l = new List<TokenEditToken>();
				foreach (var v in Convert.ToString(EditValue).Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
					l.Add(Properties.Tokens.Find(t => Convert.ToString(t.Value) == v.Trim()) ?? new TokenEditToken(v.Trim(), v.Trim()));
				return l;
			}
		}
		protected override string GetEditText() => string.Join(Separator + " ", SelectedItems.ConvertAll(t => t.Description));
		protected override object ParseEditText(string text)
		{
			var before = SelectedItems;
			var values = new List<string>();
			foreach (var part in text.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
			{
				var d = part.Trim();
				var token = Properties.Tokens.Find(t => string.Equals(t.Description, d, StringComparison.CurrentCultureIgnoreCase));
				values.Add(Convert.ToString(token != null ? token.Value : d));
			}
			foreach (var t in before)
				if (!values.Contains(Convert.ToString(t.Value))) Properties.RaiseTokenRemoved(this, new TokenEditTokenRemovedEventArgs(t));
			return string.Join(Separator, values);
		}
	}
}
