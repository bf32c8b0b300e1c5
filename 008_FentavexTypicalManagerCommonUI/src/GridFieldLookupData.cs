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
        public GridFieldLookupData(object dataSource, string valueMember = null, string displayField = null, List<string> lookupMembers = null,
            bool enableEllipsis = false, bool sortOnDisplayField = false)
        {
            DataSource = dataSource;
            ValueMember = valueMember;
            DisplayField = displayField;
            ListMembers = lookupMembers ?? new List<string>();
            EnableEllipsis = enableEllipsis;
            SortOnDisplayField = sortOnDisplayField;
        }

        /// <summary>
        /// A grid lookup shows its rows in the given view.
        /// </summary>
        public GridFieldLookupData(GridView gridView, object dataSource, string valueMember = null, string displayMember = null)
            : this(dataSource, valueMember, displayMember)
        {
            GridView = gridView;
        }

        public object DataSource { get; }
        public string ValueMember { get; }
        public string DisplayField { get; }
        public List<string> ListMembers { get; }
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
