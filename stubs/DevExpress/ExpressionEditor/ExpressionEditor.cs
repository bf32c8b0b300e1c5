// Stand-in for DevExpress expression editor (DevExpress.DataAccess.UI.ExpressionEditor, DevExpress.Data.Controls.ExpressionEditor and related): a text box for the expression with the columns to insert.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Controls.ExpressionEditor;
using DevExpress.DataAccess.Native.ExpressionEditor;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace DevExpress.Data.Controls.ExpressionEditor
{
	public interface IExpressionEditorColorProvider { Color GetColor(string name); }

	public class ColumnInfo
	{
		public ColumnInfo() { }
		public ColumnInfo(string category) { Category = category; }
		public string Name { get; set; }
		public Type Type { get; set; }
		public string Description { get; set; }
		public string Category { get; set; }
	}

	public class FunctionInfo
	{
		public FunctionInfo(string name, string description) { Name = name; Description = description; }
		public string Name { get; }
		public string Description { get; }
	}

	public interface ICriteriaOperatorValidatorProvider
	{
		ErrorsEvaluatorCriteriaValidator GetCriteriaOperatorValidator(ExpressionEditorContext context);
	}

	public class ExpressionEditorContext
	{
		public List<ColumnInfo> Columns { get; } = new List<ColumnInfo>();
		public List<FunctionInfo> Functions { get; } = new List<FunctionInfo>();
		public IExpressionEditorColorProvider ColorProvider { get; set; }
		public ICriteriaOperatorValidatorProvider CriteriaOperatorValidatorProvider { get; set; }
	}

	// Names every [field] of an expression that is not a known property.
	public class ErrorsEvaluatorCriteriaValidator
	{
		public ErrorsEvaluatorCriteriaValidator(List<IBoundProperty> properties) { Properties = properties ?? new List<IBoundProperty>(); }
		public List<IBoundProperty> Properties { get; }
		public List<string> Errors { get; } = new List<string>();
		public virtual void Validate(string expression)
		{
			Errors.Clear();
			var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			foreach (var p in Properties) names.Add(p.Name);
			foreach (Match m in Regex.Matches(expression ?? "", @"\[([^\]]+)\](\.\[([^\]]+)\])?"))
			{
				var name = m.Groups[3].Success ? m.Groups[1].Value + "." + m.Groups[3].Value : m.Groups[1].Value;
				if (!names.Contains(name) && !names.Contains(m.Groups[1].Value)) Errors.Add("Unknown field: [" + name + "]");
			}
		}
	}
}

namespace DevExpress.DataAccess.ExpressionEditor
{
	public class CriteriaOperatorValidator : ErrorsEvaluatorCriteriaValidator
	{
		public CriteriaOperatorValidator(ExpressionEditorContext context, bool allowAggregates) : base(new List<IBoundProperty>())
		{
			foreach (var c in context.Columns) Properties.Add(new BoundProperty(c.Name, c.Type));
		}
	}
}

namespace DevExpress.DataAccess.Native.ExpressionEditor
{
	public class BoundProperty : IBoundProperty
	{
		public BoundProperty(string name, Type type) { Name = name; Type = type; }
		public string Name { get; }
		public string DisplayName => Name;
		public Type Type { get; }
		public bool IsAggregate => false;
		public bool IsList => false;
		public bool HasChildren => false;
		public List<IBoundProperty> Children => null;
		public IBoundProperty Parent => null;
	}
}

namespace DevExpress.DataAccess.UI.Native.ExpressionEditor
{
	public static class ExpressionEditorContextHelper
	{
		public static ExpressionEditorContext CreateContext(bool showColumns, bool showFunctions, IExpressionEditorColorProvider colorProvider)
			=> new ExpressionEditorContext { ColorProvider = colorProvider };
	}
}

namespace DevExpress.DataAccess.UI.ExpressionEditor
{
	public class ExpressionEditorColorProvider : IExpressionEditorColorProvider
	{
		public ExpressionEditorColorProvider(UserLookAndFeel lookAndFeel) { }
		/// <summary>
		/// Returns one fixed system color for every name, and the constructor ignores the look and
		/// feel. In DevExpress the provider takes its colors from the skin, so each kind of
		/// expression element gets its own color.
		/// </summary>
		public Color GetColor(string name) => SystemColors.ControlText;
	}

	// The columns of the context; a double-click inserts one into the expression.
	public partial class ExpressionDocumentationControl : XtraUserControl
	{
		readonly ListBox fList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
		protected DevExpress.XtraTreeList.TreeList treeListCategories = new DevExpress.XtraTreeList.TreeList();
		public ExpressionDocumentationControl(IExpressionEditorColorProvider colorProvider) { Controls.Add(fList); fList.DoubleClick += (s, e) => { if (fList.SelectedItem is string name) ItemInserting?.Invoke(this, name); }; }
		internal event EventHandler<string> ItemInserting;
		internal void ShowColumns(ExpressionEditorContext context)
		{
			fList.Items.Clear();
			foreach (var c in context.Columns) fList.Items.Add("[" + c.Name + "]");
		}
	}

	public class ExpressionEditorRichEdit : TextBox
	{
		public ExpressionEditorRichEditView ActiveView { get; } = new ExpressionEditorRichEditView();
	}
	public class ExpressionEditorRichEditView { public float ZoomFactor { get; set; } = 1f; }

	public class ExpressionEditorControl : XtraUserControl
	{
		ExpressionDocumentationControl fDocumentation;
		public ExpressionEditorControl()
		{
			RichEdit.Dock = DockStyle.Fill;
			SplitContainer.Dock = DockStyle.Fill;
			SplitContainer.Horizontal = false;
			SplitContainer.Panel1.Controls.Add(RichEdit);
			Controls.Add(SplitContainer);
			Size = new Size(600, 400);
			SplitContainer.SplitterPosition = 200;
		}
		public ExpressionEditorContext Context { get; set; } = new ExpressionEditorContext();
		protected SplitContainerControl SplitContainer { get; } = new SplitContainerControl();
		protected ExpressionEditorRichEdit RichEdit { get; } = new ExpressionEditorRichEdit { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };
		public string Expression { get => RichEdit.Text; set => RichEdit.Text = value ?? ""; }
		protected virtual ExpressionDocumentationControl CreateDocumentationControl() => new ExpressionDocumentationControl(Context.ColorProvider);
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (fDocumentation != null) return;
			fDocumentation = CreateDocumentationControl();
			fDocumentation.Dock = DockStyle.Fill;
			fDocumentation.ItemInserting += (s, text) => { RichEdit.SelectedText = text; RichEdit.Focus(); };
			SplitContainer.Panel2.Controls.Add(fDocumentation);
			fDocumentation.ShowColumns(Context);
		}
		// The validator's errors for the current expression (none when no validator is set).
		internal List<string> Validate()
		{
			var validator = Context.CriteriaOperatorValidatorProvider?.GetCriteriaOperatorValidator(Context);
			if (validator == null) return new List<string>();
			validator.Validate(Expression);
			return validator.Errors;
		}
	}

	public class ExpressionEditorView : XtraForm
	{
		readonly Label fErrors = new Label { Dock = DockStyle.Bottom, Height = 36, ForeColor = Color.Firebrick };
		protected readonly ExpressionEditorControl expressionEditor;
		public ExpressionEditorView(UserLookAndFeel lookAndFeel, ExpressionEditorControl editorControl)
		{
			expressionEditor = editorControl;
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 32 };
			var cancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
			var ok = new SimpleButton { Text = "OK" };
			ok.Click += (s, e) => OnOk();
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			editorControl.Dock = DockStyle.Fill;
			Controls.Add(editorControl);
			Controls.Add(fErrors);
			Controls.Add(buttons);
			CancelButton = cancel;
			ClientSize = new Size(640, 460);
			StartPosition = FormStartPosition.CenterParent;
		}
		public string ExpressionString { get => expressionEditor.Expression; set => expressionEditor.Expression = value; }
		public event EventHandler Ok;
		void OnOk()
		{
			var errors = expressionEditor.Validate();
			fErrors.Text = string.Join(Environment.NewLine, errors);
			if (errors.Count == 0) Ok?.Invoke(this, EventArgs.Empty);
		}
	}
}
