// Stand-in for DevExpress filter editor (DevExpress.XtraEditors.Filtering): the members that carry criteria objects.
using System;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public partial class FilterControl
	{
		public CriteriaOperator FilterCriteria { get => CriteriaOperator.Parse(FilterString); set => FilterString = value?.ToString() ?? ""; }
	}
}

namespace DevExpress.XtraEditors.Filtering
{
	public class UnboundFilterColumn : FilterColumn
	{
		/// <summary>
		/// The editor and clauseClass arguments are ignored, while DevExpress uses them for the
		/// value editor and the operator list.
		/// </summary>
		public UnboundFilterColumn(string caption, string fieldName, Type type, RepositoryItem editor, FilterColumnClauseClass clauseClass) { ColumnCaption = caption; FieldName = fieldName; ColumnType = type; }
	}

	public partial class ShowValueEditorEventArgs
	{
		public OperandValue OperandValue { get; set; }
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public partial class PopupFilterEventArgs
	{
		public CriteriaOperator Criteria { get; set; }
	}
}
