using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;

namespace Fentavex.TypicalManager.Common.UI
{
    /// <summary>
    /// The rows and members of a lookup editor that a <see cref="GridField"/> opens.
    /// </summary>
    public class GridFieldLookupData
    {
        /// <summary>
        /// The named arguments after sortOnDisplayField are the other names callers give the value member, display
        /// field, listed members and columns; search and blank-row hints that nothing reads are accepted and not kept.
        /// </summary>
        public GridFieldLookupData(object data, string valueMember = null, string displayField = null, List<string> lookupMembers = null,
            bool enableEllipsis = false, bool sortOnDisplayField = false, string valueSetter = null, string propValue = null, string orderByField = null,
            string displayColumnName = null, string displayMember = null, string propOutValue = null, List<string> columnsForSearch = null,
            List<GridField> columns = null, List<string> orderColumns = null, bool showSearchForAll = false, bool searchOnAllNotHiddenFields = false,
            bool allowSearch = false, bool hasBlankRow = false)
        {
            DataSource = data;
            ValueMember = valueMember ?? valueSetter ?? propValue ?? orderByField;
            DisplayField = displayField ?? displayColumnName ?? displayMember ?? propOutValue;
            ListMembers = lookupMembers ?? columnsForSearch ?? orderColumns ?? new List<string>();
            if (columns != null)
                GridFields.AddRange(columns);
            EnableEllipsis = enableEllipsis;
            SortOnDisplayField = sortOnDisplayField;
        }

        /// <summary>
        /// A grid lookup shows its rows in the given view.
        /// </summary>
        /// <summary>
        /// The lookup shows the given grid fields as its columns.
        /// </summary>
        public GridFieldLookupData(object data, string valueMember, string displayField, List<GridField> columns, bool showSearchForAll = false)
            : this(data, valueMember, displayField, (List<string>)null, columns: columns)
        {
        }

        public GridFieldLookupData(GridView gridView, object dataSource, string valueMember = null, string displayMember = null, string valueSetter = null)
            : this(dataSource, valueMember ?? valueSetter, displayMember)
        {
            GridView = gridView;
        }

        public object DataSource { get; }
        public string ValueMember { get; }
        public string DisplayField { get; }
        public List<string> ListMembers { get; }
        public List<string> FilterProperties { get; set; }
        public List<GridField> GridFields { get; } = new List<GridField>();
        public GridView GridView { get; }
        public bool EnableEllipsis { get; set; }
        public bool EnableDelete { get; set; }
        public bool ShowDeleteButton { get; set; } = true;
        public bool SortOnDisplayField { get; set; }
        public bool SelectAllItemVisible { get; set; }
        public int VisibleRowCount { get; set; }
        public TextEditStyles TextEditStyle { get; set; } = TextEditStyles.Standard;
    }
}
