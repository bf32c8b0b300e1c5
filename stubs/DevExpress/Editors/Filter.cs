// Stand-in for DevExpress filter editor (DevExpress.XtraFilterEditor, DevExpress.XtraEditors.Filtering): the filter kept as text a user edits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Filtering
{
	public enum FilterControlAllowAggregateEditing { No, Aggregate, AggregateWithCondition }

	public class FilterColumn : IBoundProperty
	{
		public virtual string ColumnCaption { get; protected set; }
		public virtual string FieldName { get; protected set; }
		public virtual Type ColumnType { get; protected set; }
		public virtual List<IBoundProperty> Children => null;
		public virtual bool IsList => false;
		public virtual bool IsAggregate => false;
		public virtual IBoundProperty Parent { get; set; }
		string IBoundProperty.Name => FieldName;
		string IBoundProperty.DisplayName => ColumnCaption;
		Type IBoundProperty.Type => ColumnType;
		bool IBoundProperty.HasChildren => Children != null && Children.Count > 0;
	}

	public class FilterColumnCollection : List<FilterColumn>
	{
		public FilterColumn this[string fieldName] => Find(c => c.FieldName == fieldName);
	}

	public class PopupMenuShowingEventArgs : EventArgs
	{
		public PopupMenuShowingEventArgs(DXPopupMenu menu, Point point) { Menu = menu; Point = point; }
		public DXPopupMenu Menu { get; }
		public Point Point { get; }
		public bool Cancel { get; set; }
	}
	public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

	public class FilterTextChangedEventArgs : EventArgs
	{
		public FilterTextChangedEventArgs(string text, bool isValid) { Text = text; IsValid = isValid; }
		public string Text { get; }
		public bool IsValid { get; }
	}
	public delegate void FilterTextChangedEventHandler(object sender, FilterTextChangedEventArgs e);

	public class FilterChangedEventArgs : EventArgs
	{
	}
	public delegate void FilterChangedEventHandler(object sender, FilterChangedEventArgs e);

	public class ClauseNode
	{
		public IBoundProperty Property { get; set; }
	}

	public partial class ShowValueEditorEventArgs : EventArgs
	{
		public ShowValueEditorEventArgs(ClauseNode node) { CurrentNode = node; }
		public ClauseNode CurrentNode { get; }
		public RepositoryItem CustomRepositoryItem { get; set; }
	}
	public delegate void ShowValueEditorEventHandler(object sender, ShowValueEditorEventArgs e);
}

namespace DevExpress.XtraEditors
{
	// The filter as text, with the fields a user can insert from a menu; the menu is offered to PopupMenuShowing first.
	public partial class FilterControl : BaseControl
	{
		/// <summary>
		/// A plain text box stands in for the DevExpress tree of condition nodes.
		/// </summary>
		readonly TextBox fBox = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
		readonly Button fAdd = new Button { Text = "+", Dock = DockStyle.Top, Height = 22 };
		public FilterControl()
		{
			Controls.Add(fBox);
			Controls.Add(fAdd);
			fBox.TextChanged += (s, e) => { FilterChanged?.Invoke(this, new FilterChangedEventArgs()); FilterTextChanged?.Invoke(this, new FilterTextChangedEventArgs(fBox.Text, IsFilterCriteriaValid)); };
			fAdd.Click += (s, e) => ShowFieldMenu();
		}
		public FilterColumnCollection FilterColumns { get; private set; } = new FilterColumnCollection();
		public string FilterString { get => fBox.Text; set => fBox.Text = value ?? ""; }
		/// <summary>
		/// Only the balance of brackets and quotes is checked here, unlike DevExpress, which checks
		/// the criteria themselves.
		/// </summary>
		public bool IsFilterCriteriaValid => Balanced(fBox.Text);
		/// <summary>
		/// This value is stored only. The text box accepts any text, so the setting changes nothing
		/// here.
		/// </summary>
		public FilterControlAllowAggregateEditing AllowAggregateEditing { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public event PopupMenuShowingEventHandler PopupMenuShowing;
		public event FilterChangedEventHandler FilterChanged;
		public event FilterTextChangedEventHandler FilterTextChanged;
		public void SetFilterColumnsCollection(FilterColumnCollection columns) => FilterColumns = columns ?? new FilterColumnCollection();
		static bool Balanced(string text)
		{
			int depth = 0, brackets = 0; bool quote = false;
			foreach (var c in text)
			{
				if (c == '\'') quote = !quote;
				if (quote) continue;
				if (c == '(') depth++; else if (c == ')' && --depth < 0) return false;
				if (c == '[') brackets++; else if (c == ']' && --brackets < 0) return false;
			}
			return depth == 0 && brackets == 0 && !quote;
		}
		void ShowFieldMenu()
		{
			var menu = new DXPopupMenu();
			AddFields(menu, FilterColumns, "");
			var args = new PopupMenuShowingEventArgs(menu, new Point(0, fAdd.Height));
			PopupMenuShowing?.Invoke(this, args);
			if (!args.Cancel) menu.ShowPopup(this, args.Point);
		}
		void AddFields(DXSubMenuItem menu, IEnumerable columns, string prefix)
		{
			foreach (IBoundProperty c in columns)
			{
				var path = prefix + c.Name;
				if (c.HasChildren) { var sub = new DXSubMenuItem(c.DisplayName); menu.Items.Add(sub); AddFields(sub, c.Children, path + "."); }
				else menu.Items.Add(new DXMenuItem(c.DisplayName, (s, e) => InsertField(path)));
			}
		}
		void InsertField(string path)
		{
			var text = fBox.Text.TrimEnd();
			fBox.Text = (text.Length > 0 ? text + " And " : "") + "[" + path + "] = ''";
		}
	}
}

namespace DevExpress.XtraFilterEditor
{
	public class FilterEditorControl : BaseControl
	{
		public FilterEditorControl()
		{
			FilterControl.Dock = DockStyle.Fill;
			Controls.Add(FilterControl);
			FilterControl.FilterChanged += (s, e) => FilterChanged?.Invoke(FilterControl, e);
			FilterControl.FilterTextChanged += (s, e) => FilterTextChanged?.Invoke(this, e);
			Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
		}
		public FilterControl FilterControl { get; } = new FilterControl();
		public string FilterString { get => FilterControl.FilterString; set => FilterControl.FilterString = value; }
		public bool IsFilterCriteriaValid => FilterControl.IsFilterCriteriaValid;
		public FilterControlAllowAggregateEditing AllowAggregateEditing { get => FilterControl.AllowAggregateEditing; set => FilterControl.AllowAggregateEditing = value; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public event FilterChangedEventHandler FilterChanged;
		public event FilterTextChangedEventHandler FilterTextChanged;
		/// <summary>
		/// This stub never raises this event, since it shows no value editors. DevExpress raises it
		/// before it shows a condition's value editor.
		/// </summary>
		public event ShowValueEditorEventHandler BeforeShowValueEditor;
		public void SetFilterColumnsCollection(FilterColumnCollection columns) => FilterControl.SetFilterColumnsCollection(columns);
	}
}
