using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Fentavex.TypicalManager.Common.UI
{
    /// <summary>
    /// Describes one grid or tree column: the bound property, its header, and how it is shown and
    /// edited.
    /// </summary>
    public class GridField
    {
        public GridField()
        {
        }

        public GridField(Type fieldType, string name, string columnHeader, bool readOnly = false, ColumnSortOrder sortOrder = ColumnSortOrder.None,
            GridFieldDisplayFieldType displayFieldType = GridFieldDisplayFieldType.String, bool handleEditControlManually = false)
        {
            FieldType = fieldType;
            Name = name;
            ColumnHeader = columnHeader;
            ReadOnly = readOnly;
            SortOrder = sortOrder;
            DisplayType = displayFieldType;
            HandleEditControlManually = handleEditControlManually;
        }

        /// <summary>
        /// allowSort false keeps the column out of sorting; allowRemove false keeps it in the grid.
        /// </summary>
        public GridField(Type fieldType, string name, string columnHeader, bool readOnly, ColumnSortOrder sortOrder, bool allowSort, bool allowRemove = true)
            : this(fieldType, name, columnHeader, readOnly, sortOrder)
        {
            AllowSort = allowSort;
            AllowRemove = allowRemove;
        }

        public GridField(Type fieldType, string name, string columnHeader, bool readOnly, bool allowSort)
            : this(fieldType, name, columnHeader, readOnly, ColumnSortOrder.None, allowSort)
        {
        }

        /// <summary>
        /// The name is the member path of the lambda, e.g. (IProduct p) => p.Tag.Id gives "Tag.Id".
        /// </summary>
        public GridField(Type fieldType, LambdaExpression member, string columnHeader, bool readOnly = false, ColumnSortOrder sortOrder = ColumnSortOrder.None,
            GridFieldDisplayFieldType displayFieldType = GridFieldDisplayFieldType.String)
            : this(fieldType, GetMemberPath(member.Body), columnHeader, readOnly, sortOrder, displayFieldType)
        {
        }

        public Type FieldType { get; set; }
        public string Name { get; set; }
        public string ColumnHeader { get; set; }
        public bool ReadOnly { get; set; }
        public ColumnSortOrder SortOrder { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public GridFieldDisplayFieldType DisplayType { get; set; }
        public bool HandleEditControlManually { get; set; }
        public bool Visible { get; set; } = true;
        public bool BestFit { get; set; }
        public bool FixedWidth { get; set; }
        public bool AllowSort { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowRemove { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool Group { get; set; }
        public string CustomDisplayFormatString { get; set; }
        public string Manufacturer { get; set; }
        public string Band { get; set; }
        public object Tag { get; set; }
        public GridFieldLookupData Lookup { get; set; }
        public Control PopupControl { get; set; }
        public Image ContextImage { get; set; }
        public ContextImageAlignment ContextImageAlignment { get; set; }
        public ButtonPressedEventHandler CustomButtonEditClickEventHandler { get; set; }
        public EventHandler CustomCheckedChangedEventHandler { get; set; }

        private static string GetMemberPath(Expression expression)
        {
            var names = new List<string>();
            while (expression is UnaryExpression unary)
                expression = unary.Operand;
            for (var member = expression as MemberExpression; member != null; member = member.Expression as MemberExpression)
                names.Insert(0, member.Member.Name);
            return string.Join(".", names);
        }
    }
}
