// Stand-in for DevExpress popup editors (DevExpress.XtraEditors, .Popup): ComboBoxEdit, LookUpEdit, CheckedComboBoxEdit, … with a borderless form as drop-down.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils.Win
{
	public interface IPopupControl
	{
		Control PopupWindow { get; }
		void ClosePopup();
	}
}

namespace DevExpress.XtraEditors
{
	public abstract class PopupBaseEdit : ButtonEdit, DevExpress.Utils.Win.IPopupControl
	{
		PopupBaseForm fPopupForm;
		protected override RepositoryItem CreateDefaultProperties() => new RepositoryItemPopupBase();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;
		public event EventHandler Popup { add => Properties.Popup += value; remove => Properties.Popup -= value; }
		public event CancelEventHandler QueryPopUp { add => Properties.QueryPopUp += value; remove => Properties.QueryPopUp -= value; }
		public event CloseUpEventHandler CloseUp { add => Properties.CloseUp += value; remove => Properties.CloseUp -= value; }
		public event ClosedEventHandler Closed { add => Properties.Closed += value; remove => Properties.Closed -= value; }
		public bool IsPopupOpen => fPopupForm != null && fPopupForm.Visible;
		public PopupBaseForm PopupForm => fPopupForm;
		Control DevExpress.Utils.Win.IPopupControl.PopupWindow => fPopupForm;
		protected abstract PopupBaseForm CreatePopupForm();
		public virtual void ShowPopup()
		{
			if (IsPopupOpen) { fPopupForm.RefreshPopup(); return; }
			if (!Enabled || ReadOnly || !Properties.RaiseQueryPopUp(this)) return;
			if (fPopupForm == null || fPopupForm.IsDisposed) fPopupForm = CreatePopupForm();
			fPopupForm.ShowPopupForm();
			Properties.RaisePopup(this);
		}
		public virtual void ClosePopup() => ClosePopup(PopupCloseMode.Normal, true);
		protected internal void ClosePopup(PopupCloseMode mode, bool refocus)
		{
			if (!IsPopupOpen) return;
			bool accept = mode != PopupCloseMode.Cancel;
			var value = accept ? fPopupForm.ResultValue : EditValue;
			fPopupForm.Hide();
			var e = new CloseUpEventArgs(value, accept, mode);
			Properties.RaiseCloseUp(this, e);
			if (e.AcceptValue) AcceptPopupValue(e.Value);
			Properties.RaiseClosed(this, new ClosedEventArgs(mode));
			if (refocus && !IsDisposed && FindForm() != null) Focus();
		}
		protected virtual void AcceptPopupValue(object value) => SetEditValue(value, true);
		protected override void OnClickButton(EditorButton button)
		{
			if (button.Kind == ButtonPredefines.Combo || (button.Index == 0 && button.Kind != ButtonPredefines.Glyph && !(this is LookUpEditBase)))
			{ if (IsPopupOpen) ClosePopup(); else ShowPopup(); }
		}
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled) return;
			if (IsPopupOpen && fPopupForm.ProcessEditorKey(e.KeyCode)) e.Handled = e.SuppressKeyPress = true;
			else if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down)) { ShowPopup(); e.Handled = true; }
		}
		// Enter and Escape reach an open list that leaves the focus here before the form's accept and cancel buttons.
		protected override bool ProcessDialogKey(Keys keyData) => IsPopupOpen && fPopupForm.ProcessEditorKey(keyData) || base.ProcessDialogKey(keyData);
		protected override void OnLeave(EventArgs e) { base.OnLeave(e); if (IsPopupOpen && fPopupForm.KeepsEditorFocus) ClosePopup(PopupCloseMode.Cancel, false); }
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (IsTextReadOnly && Properties.ShowDropDown != ShowDropDown.Never && e.Button == MouseButtons.Left) ShowPopup();
		}
		protected override void Dispose(bool disposing) { if (disposing) fPopupForm?.Dispose(); base.Dispose(disposing); }
	}

	public class ComboBoxEdit : PopupBaseEdit
	{
		int fLastIndex = -1;
		protected override RepositoryItem CreateDefaultProperties() => new RepositoryItemComboBox();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;
		public event EventHandler SelectedIndexChanged;
		public event EventHandler SelectedValueChanged;
		/// <summary>
		/// DrawItem is kept with the properties but never raised. The drop-down here is a plain
		/// WinForms ListBox that draws its own items. DevExpress, by contrast, raises DrawItem for
		/// each list item so handlers can paint it.
		/// </summary>
		public event ListBoxDrawItemEventHandler DrawItem { add => Properties.DrawItem += value; remove => Properties.DrawItem -= value; }
		public int SelectedIndex { get => Properties.Items.IndexOf(EditValue); set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
		// A typed text that no item matches is the selected item too, as the code reads it.
		public object SelectedItem { get => EditValue; set => EditValue = value; }
		protected override PopupBaseForm CreatePopupForm() => new PopupListBoxForm(this);
		protected override void OnEditValueChanged()
		{
			base.OnEditValueChanged();
			int i = SelectedIndex;
			if (i == fLastIndex) return;
			fLastIndex = i;
			SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
			SelectedValueChanged?.Invoke(this, EventArgs.Empty);
		}
		protected override object ParseEditText(string text)
		{
			foreach (var item in Properties.Items) if (Convert.ToString(item) == text) return item;
			return base.ParseEditText(text);
		}
	}

	public class DateEdit : PopupBaseEdit
	{
		protected override RepositoryItem CreateDefaultProperties() => new RepositoryItemDateEdit();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
		public DateTime DateTime { get => EditValue is DateTime d ? d : DateTime.MinValue; set => EditValue = value; }
		protected override object ParseEditText(string text) => text.Length == 0 ? null : DateTime.TryParse(text, out var d) ? d : EditValue;
		protected override PopupBaseForm CreatePopupForm() => new PopupDateForm(this);
	}

	public class MemoExEdit : PopupBaseEdit
	{
		protected override RepositoryItem CreateDefaultProperties() => new RepositoryItemMemoExEdit();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemMemoExEdit Properties => (RepositoryItemMemoExEdit)base.Properties;
		protected override bool IsTextReadOnly => true;
		protected override string GetEditText() => base.GetEditText().Replace("\r", "").Replace('\n', ' ');
		protected override PopupBaseForm CreatePopupForm() => new PopupMemoForm(this);
	}

	public class PopupContainerEdit : PopupBaseEdit
	{
		protected override RepositoryItem CreateDefaultProperties() => new RepositoryItemPopupContainerEdit();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemPopupContainerEdit Properties => (RepositoryItemPopupContainerEdit)base.Properties;
		public event QueryResultValueEventHandler QueryResultValue { add => Properties.QueryResultValue += value; remove => Properties.QueryResultValue -= value; }
		protected override bool IsTextReadOnly => true;
		protected override PopupBaseForm CreatePopupForm() => new PopupContainerForm(this);
	}

	public class CheckedComboBoxEdit : PopupContainerEdit
	{
		CheckedListBoxControl fList;
		protected override RepositoryItem CreateDefaultProperties() => new RepositoryItemCheckedComboBoxEdit();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)base.Properties;
		// The list the popup shows; its items follow Properties (Items or DataSource) and the value.
		public CheckedListBoxControl InternalListBox
		{
			get
			{
				if (fList == null) { fList = new CheckedListBoxControl { CheckOnClick = true }; FillList(); }
				return fList;
			}
		}
		internal void FillList()
		{
			var list = InternalListBox;
			var values = new HashSet<string>(Convert.ToString(EditValue).Split(Properties.SeparatorChar).AsTrimmed());
			list.Items.Clear();
			foreach (var item in Properties.GetAllItems())
			{
				if (EditValue != null && !(EditValue is DBNull)) item.CheckState = values.Contains(Convert.ToString(item.Value)) ? CheckState.Checked : CheckState.Unchecked;
				list.Items.Add(item);
			}
			list.RefreshItems();
		}
		internal string GetCheckedValue()
		{
			var parts = new List<string>();
			foreach (var item in InternalListBox.Items) if (item.CheckState == CheckState.Checked) parts.Add(Convert.ToString(item.Value));
			return string.Join(Properties.SeparatorChar + " ", parts);
		}
		public void CheckAll() { foreach (var i in Properties.Items) i.CheckState = CheckState.Checked; FillList(); SetEditValue(GetCheckedValue(), false); }
		public void SetEditValue(object value) => EditValue = value;
		protected override void OnEditValueChanged()
		{
			var values = new HashSet<string>(Convert.ToString(EditValue).Split(Properties.SeparatorChar).AsTrimmed());
			foreach (var i in Properties.Items) i.CheckState = values.Contains(Convert.ToString(i.Value)) ? CheckState.Checked : CheckState.Unchecked;
			base.OnEditValueChanged();
		}
		protected override PopupBaseForm CreatePopupForm() => new CheckedPopupContainerForm(this);
	}

	static class SplitExtensions
	{
		internal static IEnumerable<string> AsTrimmed(this string[] parts) { foreach (var p in parts) if (p.Trim().Length > 0) yield return p.Trim(); }
	}

	public abstract class LookUpEditBase : PopupBaseEdit
	{
		protected override RepositoryItem CreateDefaultProperties() => new RepositoryItemLookUpEditBase();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemLookUpEditBase Properties => (RepositoryItemLookUpEditBase)base.Properties;
		public event ProcessNewValueEventHandler ProcessNewValue { add => Properties.ProcessNewValue += value; remove => Properties.ProcessNewValue -= value; }
		protected override bool IsTextReadOnly => true;
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled || ReadOnly) return;
			if ((e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back) && (Properties.AllowNullInput != DevExpress.Utils.DefaultBoolean.False)) { SetEditValue(null, true); e.Handled = true; }
			else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Enter && !IsPopupOpen) ShowPopup();
		}
		/// <summary>
		/// Typing a character only opens the list in this stub. A DevExpress LookUpEdit also
		/// searches the rows for the typed text and selects the match.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e) { base.OnKeyPress(e); if (!e.Handled && !char.IsControl(e.KeyChar)) ShowPopup(); }
	}

	public class LookUpEdit : LookUpEditBase
	{
		protected override RepositoryItem CreateDefaultProperties() => new RepositoryItemLookUpEdit();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
		protected override PopupBaseForm CreatePopupForm() => new PopupLookUpEditForm(this);
	}
}

namespace DevExpress.XtraEditors.Popup
{
	// The drop-down of a popup editor: a borderless form under the editor that closes when it loses focus.
	public class PopupBaseForm : Form
	{
		bool fClosing;
		public PopupBaseForm(PopupBaseEdit ownerEdit)
		{
			OwnerEdit = ownerEdit;
			FormBorderStyle = FormBorderStyle.None;
			Padding = new Padding(1);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			KeyPreview = true;
		}
		public PopupBaseEdit OwnerEdit { get; }
		public virtual object ResultValue => OwnerEdit.EditValue;
		public virtual void ShowPopupForm()
		{
			var p = OwnerEdit.Properties;
			var size = p.PopupFormSize.IsEmpty ? DefaultPopupSize : p.PopupFormSize;
			Size = new Size(Math.Max(Math.Max(size.Width, OwnerEdit.Width), p.PopupFormMinSize.Width), Math.Max(size.Height, p.PopupFormMinSize.Height));
			Location = OwnerEdit.PointToScreen(new Point(0, OwnerEdit.Height));
			fClosing = false;
			var owner = OwnerEdit.FindForm();
			if (owner != null) Show(owner); else Show();
			if (KeepsEditorFocus) OwnerEdit.Focus(); else Activate();
		}
		// A list that leaves the keyboard focus in its editor while the user types; the editor hands it Up, Down, Enter and Escape.
		protected internal virtual bool KeepsEditorFocus => false;
		protected override bool ShowWithoutActivation => KeepsEditorFocus;
		protected internal virtual bool ProcessEditorKey(Keys key) => false;
		protected internal virtual void RefreshPopup() { }
		protected virtual Size DefaultPopupSize => new Size(200, 160);
		protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1); }
		protected void ClosePopup(PopupCloseMode mode, bool refocus = true) { if (fClosing) return; fClosing = true; OwnerEdit.ClosePopup(mode, refocus); }
		// Closing by a click elsewhere keeps the value, except where the popup holds edits (checks, a container).
		protected virtual PopupCloseMode LostFocusCloseMode => PopupCloseMode.Cancel;
		protected override void OnDeactivate(EventArgs e) { base.OnDeactivate(e); if (Visible && OwnerEdit.Properties.CloseOnLostFocus && !(KeepsEditorFocus && OwnerEdit.ContainsFocus)) ClosePopup(LostFocusCloseMode, false); }
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Escape) { ClosePopup(PopupCloseMode.Cancel); e.Handled = true; }
			else if (e.KeyCode == Keys.Enter && AcceptsEnter) { ClosePopup(PopupCloseMode.Normal); e.Handled = true; }
		}
		protected virtual bool AcceptsEnter => true;
		protected override void OnFormClosing(FormClosingEventArgs e) { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; ClosePopup(PopupCloseMode.Cancel); } base.OnFormClosing(e); }
	}

	class PopupListBoxForm : PopupBaseForm
	{
		readonly ListBox fList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
		public PopupListBoxForm(ComboBoxEdit owner) : base(owner)
		{
			Controls.Add(fList);
			fList.MouseClick += (s, e) => { if (fList.IndexFromPoint(e.Location) >= 0) ClosePopup(PopupCloseMode.Normal); };
		}
		public override object ResultValue => fList.SelectedItem ?? OwnerEdit.EditValue;
		public override void ShowPopupForm()
		{
			RefreshPopup();
			base.ShowPopupForm();
		}
		protected internal override void RefreshPopup()
		{
			var p = ((ComboBoxEdit)OwnerEdit).Properties;
			fList.Items.Clear();
			foreach (var i in p.Items) fList.Items.Add(i);
			fList.Sorted = p.Sorted;
			fList.SelectedItem = OwnerEdit.EditValue;
		}
		protected internal override bool KeepsEditorFocus => true;
		protected internal override bool ProcessEditorKey(Keys key)
		{
			if (key == Keys.Up || key == Keys.Down)
			{
				int i = fList.SelectedIndex + (key == Keys.Down ? 1 : -1);
				if (i >= 0 && i < fList.Items.Count) fList.SelectedIndex = i;
				return true;
			}
			if (key == Keys.Enter || key == Keys.Escape) { ClosePopup(key == Keys.Enter ? PopupCloseMode.Normal : PopupCloseMode.Cancel); return true; }
			return false;
		}
		protected override Size DefaultPopupSize => new Size(150, Math.Max(1, Math.Min(((ComboBoxEdit)OwnerEdit).Properties.DropDownRows, fList.Items.Count)) * fList.ItemHeight + 8);
	}

	class PopupDateForm : PopupBaseForm
	{
		/// <summary>
		/// The drop-down is a WinForms MonthCalendar, not the DevExpress calendar. It shows no
		/// Clear button and takes neither MinValue nor MaxValue from the properties. DevExpress
		/// offers a Clear button when ShowClear is set and keeps the picked date within those
		/// limits.
		/// </summary>
		readonly MonthCalendar fCalendar = new MonthCalendar { MaxSelectionCount = 1 };
		public PopupDateForm(DateEdit owner) : base(owner)
		{
			Controls.Add(fCalendar);
			fCalendar.DateSelected += (s, e) => ClosePopup(PopupCloseMode.Normal);
		}
		public override object ResultValue => fCalendar.SelectionStart;
		public override void ShowPopupForm()
		{
			if (OwnerEdit.EditValue is DateTime d) fCalendar.SetDate(d);
			base.ShowPopupForm();
			ClientSize = fCalendar.Size;
		}
	}

	class PopupMemoForm : PopupBaseForm
	{
		readonly TextBox fBox = new TextBox { Multiline = true, AcceptsReturn = true, Dock = DockStyle.Fill };
		public PopupMemoForm(MemoExEdit owner) : base(owner)
		{
			var ok = new Button { Text = "OK", Dock = DockStyle.Right };
			var cancel = new Button { Text = "Cancel", Dock = DockStyle.Right };
			var bar = new Panel { Dock = DockStyle.Bottom, Height = 26 };
			bar.Controls.Add(ok); bar.Controls.Add(cancel);
			Controls.Add(fBox); Controls.Add(bar);
			ok.Click += (s, e) => ClosePopup(PopupCloseMode.Normal);
			cancel.Click += (s, e) => ClosePopup(PopupCloseMode.Cancel);
		}
		protected override bool AcceptsEnter => false;
		public override object ResultValue => fBox.Text;
		public override void ShowPopupForm()
		{
			var p = ((MemoExEdit)OwnerEdit).Properties;
			fBox.ReadOnly = p.ReadOnly;
			fBox.ScrollBars = p.ScrollBars;
			fBox.WordWrap = p.WordWrap;
			fBox.Text = Convert.ToString(OwnerEdit.EditValue);
			base.ShowPopupForm();
			fBox.Focus();
		}
		protected override Size DefaultPopupSize => new Size(300, 180);
	}

	public class PopupContainerForm : PopupBaseForm
	{
		public PopupContainerForm(PopupContainerEdit ownerEdit) : base(ownerEdit) { }
		public new PopupContainerEdit OwnerEdit => (PopupContainerEdit)base.OwnerEdit;
		public override object ResultValue => OwnerEdit.Properties.RaiseQueryResultValue(OwnerEdit, OwnerEdit.EditValue);
		public override void ShowPopupForm()
		{
			var control = OwnerEdit.Properties.PopupControl;
			if (control != null && control.Parent != this)
			{
				control.Parent?.Controls.Remove(control);
				control.Dock = DockStyle.Fill;
				Controls.Add(control);
			}
			if (control != null) control.Visible = true;
			base.ShowPopupForm();
		}
		protected override Size DefaultPopupSize => OwnerEdit.Properties.PopupControl?.Size ?? base.DefaultPopupSize;
		protected override PopupCloseMode LostFocusCloseMode => PopupCloseMode.Normal;
	}

	// The checked list of a CheckedComboBoxEdit; the list is the active control.
	public class CheckedPopupContainerForm : PopupContainerForm
	{
		readonly CheckBox fSelectAll = new CheckBox { Dock = DockStyle.Top, Height = 22, Text = "(Select All)" };
		public CheckedPopupContainerForm(CheckedComboBoxEdit ownerEdit) : base(ownerEdit)
		{
			var list = ownerEdit.InternalListBox;
			list.Dock = DockStyle.Fill;
			Controls.Add(list);
			Controls.Add(fSelectAll);
			fSelectAll.CheckedChanged += (s, e) => { if (fSelectAll.Focused) { if (fSelectAll.Checked) list.CheckAll(); else list.UnCheckAll(); } };
		}
		public new CheckedComboBoxEdit OwnerEdit => (CheckedComboBoxEdit)base.OwnerEdit;
		public override object ResultValue => OwnerEdit.Properties.RaiseQueryResultValue(OwnerEdit, OwnerEdit.GetCheckedValue());
		public override void ShowPopupForm()
		{
			var p = OwnerEdit.Properties;
			OwnerEdit.FillList();
			fSelectAll.Visible = p.SelectAllItemVisible;
			base.ShowPopupForm();
			ActiveControl = OwnerEdit.InternalListBox;
		}
		protected override bool AcceptsEnter => true;
		protected override Size DefaultPopupSize => new Size(200, Math.Min(Math.Max(OwnerEdit.InternalListBox.Items.Count, 1), OwnerEdit.Properties.DropDownRows) * 18 + 34);
	}

	public enum LookUpPopupHitType { None, Data, Header, Footer }

	public class LookUpPopupHitTest
	{
		public LookUpPopupHitTest(Point point, LookUpPopupHitType hitType, int index) { Point = point; HitType = hitType; Index = index; }
		public Point Point { get; }
		public LookUpPopupHitType HitType { get; }
		public int Index { get; }
	}

	// The rows of a LookUpEdit's data source in a list view; a click picks the row's ValueMember value.
	/// <summary>The button of a popup's footer that closes the popup.</summary>
	public class CloseButton : Button { }

	public class PopupLookUpEditForm : PopupBaseForm
	{
		readonly ListView fView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
		IList fRows = new ArrayList();
		public PopupLookUpEditForm(LookUpEdit ownerEdit) : base(ownerEdit)
		{
			// The footer's close button, at the bottom left below the list.
			Padding = new Padding(1, 1, 1, 28);
			var closeButton = new CloseButton { Text = "X", Size = new Size(24, 22), Location = new Point(4, ClientSize.Height - 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
			closeButton.Click += (s, e) => ClosePopup(PopupCloseMode.Cancel);
			Controls.Add(closeButton);
			Controls.Add(fView);
			fView.MouseClick += (s, e) => { if (fView.GetItemAt(e.X, e.Y) != null) ClosePopup(PopupCloseMode.Normal); };
			fView.MouseMove += (s, e) =>
			{
				var item = fView.GetItemAt(e.X, e.Y);
				CheckMouseCursor(new LookUpPopupHitTest(e.Location, item != null ? LookUpPopupHitType.Data : LookUpPopupHitType.None, item?.Index ?? -1));
				OnMouseMove(e);
			};
		}
		public new LookUpEdit OwnerEdit => (LookUpEdit)base.OwnerEdit;
		public RepositoryItemLookUpEdit Properties => OwnerEdit.Properties;
		public int SelectedIndex => fView.SelectedIndices.Count > 0 ? fView.SelectedIndices[0] : -1;
		public override object ResultValue
		{
			get
			{
				int i = SelectedIndex;
				return i < 0 || i >= fRows.Count ? OwnerEdit.EditValue : RepositoryItemLookUpEditBase.GetMemberValue(fRows[i], Properties.ValueMember);
			}
		}
		protected virtual void CheckMouseCursor(LookUpPopupHitTest ht) { }
		public override void ShowPopupForm()
		{
			var p = Properties;
			fRows = p.GetRows();
			fView.BeginUpdate();
			fView.Columns.Clear();
			fView.Items.Clear();
			var members = new List<string>();
			foreach (LookUpColumnInfo c in p.Columns)
				if (c.Visible) { members.Add(c.FieldName); fView.Columns.Add(c.Caption ?? c.FieldName, Math.Max(60, c.Width)); }
			if (members.Count == 0) { members.Add(p.DisplayMember); fView.Columns.Add(p.DisplayMember, 180); }
			// The header cannot be clicked, so rows stay in data-source order. In DevExpress,
			// clicking a lookup column's header sorts the popup's rows.
			fView.HeaderStyle = p.ShowHeader ? ColumnHeaderStyle.Nonclickable : ColumnHeaderStyle.None;
			int current = p.GetDataSourceRowIndex(OwnerEdit.EditValue);
			for (int r = 0; r < fRows.Count; r++)
			{
				var cells = members.ConvertAll(m => Convert.ToString(RepositoryItemLookUpEditBase.GetMemberValue(fRows[r], m)));
				var item = new ListViewItem(cells.ToArray());
				fView.Items.Add(item);
				if (r == current) item.Selected = true;
			}
			// Best fit widens each column to its widest text (and the popup to its columns, DefaultPopupSize).
			if (p.BestFitMode == BestFitMode.BestFitResizePopup)
				foreach (ColumnHeader c in fView.Columns) c.Width = Math.Max(c.Width, fView.Items.Cast<ListViewItem>().Select(i => TextRenderer.MeasureText(i.SubItems[c.Index].Text, fView.Font).Width + 12).DefaultIfEmpty(0).Max());
			fView.EndUpdate();
			base.ShowPopupForm();
			fView.Focus();
			if (current >= 0) fView.EnsureVisible(current);
		}
		protected override Size DefaultPopupSize => new Size(Math.Max(200, Math.Max(fView.Columns.Count * 120, fView.Columns.Cast<ColumnHeader>().Sum(c => c.Width) + 24)), Math.Min(Math.Max(fRows.Count, 1), Properties.DropDownRows) * 18 + (Properties.ShowHeader ? 30 : 10) + Padding.Vertical);
	}
}
