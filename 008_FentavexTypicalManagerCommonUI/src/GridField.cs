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

        /// <summary>
        /// The named arguments after handleEditControlManually are the other names callers give the same settings;
        /// a given one wins over its plain counterpart. Hints that nothing reads (lookupParseOrder, resetSettings,
        /// isKeyColumn, isBold …) are accepted and not kept.
        /// </summary>
        public GridField(Type type, string propName, string caption, bool readOnly = false, ColumnSortOrder sortOrder = ColumnSortOrder.None,
            GridFieldDisplayFieldType displayFieldType = GridFieldDisplayFieldType.String, bool handleEditControlManually = false,
            GridFieldDisplayFieldType? fieldType = null, GridFieldDisplayFieldType? lookupType = null, GridFieldDisplayFieldType? itemEditType = null,
            GridFieldDisplayFieldType? displayType = null, GridFieldDisplayFieldType? propType = null, GridFieldDisplayFieldType? gridFieldDisplayFieldType = null,
            GridFieldDisplayFieldType? buttonType = null, ColumnSortOrder? columnSortOrder = null, ColumnSortOrder? defaultSort = null,
            ColumnSortOrder? defaultSortOrder = null, ColumnSortOrder? sortingType = null, bool sortDescending = false,
            bool? sortable = null, bool? isCanSort = null, bool? sorting = null, bool? isCanFilter = null, bool? allowFilter = null,
            bool? allowEdit = null, bool? editable = null, bool? isEnable = null, bool? visible = null, bool? visibility = null, bool? colVisible = null, bool fixedWidth = false,
            bool isKeyColumn = false, bool lookupParseOrder = false, bool resetSettings = false, bool handleRelationManually = false,
            bool unboundField = false, bool unbound = false, bool unboundColumn = false, bool isBold = false, bool isDetail = false,
            bool drawNullDisabled = false, bool displayInMemoTooltip = false, bool lookuponEntity = false, bool showEditorHelpText = true,
            bool defaultAdd = false, bool showInSearchFilter = false, bool shouldRowSettingsColumnBeAttached = false, bool imageFieldName = false)
        {
            FieldType = type;
            Name = propName;
            ColumnHeader = caption;
            ReadOnly = !(allowEdit ?? editable ?? isEnable ?? !readOnly);
            SortOrder = sortDescending ? ColumnSortOrder.Descending : columnSortOrder ?? defaultSort ?? defaultSortOrder ?? sortingType ?? sortOrder;
            DisplayType = fieldType ?? lookupType ?? itemEditType ?? displayType ?? propType ?? gridFieldDisplayFieldType ?? buttonType ?? displayFieldType;
            HandleEditControlManually = handleEditControlManually;
            AllowSort = sortable ?? isCanSort ?? sorting ?? true;
            AllowFilter = isCanFilter ?? allowFilter ?? true;
            Visible = visible ?? visibility ?? colVisible ?? true;
            FixedWidth = fixedWidth;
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

        /// <summary>
        /// The display kind is given by position; a call naming displayFieldType takes the constructor above.
        /// </summary>
        public GridField(Type fieldType, string name, string columnHeader, bool readOnly, GridFieldDisplayFieldType displayKind, bool handleEditControlManually = false)
            : this(fieldType, name, columnHeader, readOnly, ColumnSortOrder.None, displayKind, handleEditControlManually)
        {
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
        public GridFieldDoubleProperties Double { get; set; }

        /// <summary>
        /// The items a combo-box column offers.
        /// </summary>
        public System.Collections.IEnumerable customIEnum { get; set; }

        /// <summary>
        /// Whether the field is one of the displayable properties of the XPO collection the grid shows.
        /// </summary>
        public bool IncludeInDisplayableProperties { get; set; } = true;

        /// <summary>
        /// The dotted property path of a member expression, such as "Product.Panel.Name".
        /// </summary>
        public static string GetMemberPath(Expression expression)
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
