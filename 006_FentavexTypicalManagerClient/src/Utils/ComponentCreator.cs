using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using Fentavex.TypicalManager.Client.Components.FentavexCheckEdit;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Factory class to create common gui components.
    /// </summary>
    public class ComponentCreator : IComponentCreator
    {
        /// <summary>
        /// Create new text edit control.
        /// </summary>
        /// <returns>RepositoryItemTextEdit.</returns>
        RepositoryItemTextEdit IComponentCreator.CreateTextEditControl()
        {
            return CreateTextEditControl();
        }

        /// <summary>
        /// Creates the boolean control.
        /// </summary>
        /// <returns>An instance of the <see cref="RepositoryItemCheckEdit"/> class with preset properties to be used as boolean control.</returns>
        public static RepositoryItemFentavexCheckEdit CreateBooleanControl()
        {
            // The words True and False become both the grid text and, through
            // ExportMode.DisplayText, the exported value, in place of a check glyph.
            return new RepositoryItemFentavexCheckEdit { DisplayValueChecked = "True", DisplayValueUnchecked = "False", ExportMode = ExportMode.DisplayText };
        }

        /// <summary>
        /// Creates the boolean image control.
        /// </summary>
        /// <returns>An instance of the <see cref="RepositoryItemCheckEdit"/> class with preset properties to be used as boolean control showing images.</returns>
        public static RepositoryItemCheckEdit CreateBooleanImageControl()
        {
            var checkbox = new RepositoryItemCheckEdit { DisplayValueChecked = "True", DisplayValueUnchecked = "False", ExportMode = ExportMode.DisplayText };
            // UserDefined draws PictureChecked for the checked state. With the grayed and
            // unchecked pictures null, only checked cells show an image and other cells stay
            // blank.
            checkbox.CheckStyle = CheckStyles.UserDefined;

            checkbox.PictureChecked = GuiSupport.GetSelectSignBitmap();
            checkbox.PictureGrayed = null;
            checkbox.PictureUnchecked = null;
            return checkbox; 
        }

        /// <summary>
        /// Creates the radio edit control.
        /// </summary>
        /// <returns>RepositoryItemRadioGroup.</returns>
        public static RepositoryItemRadioGroup CreateRadioEditControl()
        {
            var radioEditControl = new RepositoryItemRadioGroup { ExportMode = ExportMode.DisplayText };
            radioEditControl.CreateGroupPainter();
            return radioEditControl;
        }

        /// <summary>
        /// Creates a new text edit control.
        /// </summary>
        /// <returns>An instance of the <see cref="RepositoryItemTextEdit"/> class with preset properties to be used as text control.</returns>
        public static RepositoryItemTextEdit CreateTextEditControl()
        {
            // Null values show as an empty cell rather than the editor's default null text.
            return new RepositoryItemTextEdit { NullText = string.Empty };
        }

        /// <summary>
        /// Creates a new image edit control
        /// </summary>
        /// <returns>An instance of the <see cref="RepositoryItemPictureEdit"/> class with preset properties to be used as image control.</returns>
        public static RepositoryItemPictureEdit CreateImageControl()
        {
            // A single space is shown for a null image. Display-text exports use the same text.
            return new RepositoryItemPictureEdit { ExportMode = ExportMode.DisplayText, NullText = " " };
        }

        /// <summary>
        /// Create a new text edit integer control.
        /// </summary>
        /// <returns>An instance of the <see cref="RepositoryItemTextEdit"/> class with preset properties to be used as integer control.</returns>
        public static RepositoryItemTextEdit CreateIntegerControl()
        {
            var integerControl = new RepositoryItemTextEdit();
            integerControl.EditFormat.FormatType = FormatType.Numeric;
            integerControl.Mask.MaskType = MaskType.Numeric;
            // The numeric mask "n0" allows no fractional digits, so only whole numbers can be
            // typed.
            integerControl.Mask.EditMask = "n0";

            return integerControl;
        }

        /// <summary>
        /// Create a new text edit dateTime control.
        /// </summary>
        /// <returns>An instance of the <see cref="RepositoryItemTextEdit"/> class with preset properties to be used as dateTime control.</returns>
        public static RepositoryItemTextEdit CreateDateTimeControl()
        {
            var dateTimeControl = new RepositoryItemTextEdit();
            dateTimeControl.EditFormat.FormatType = FormatType.DateTime;
            // Editing follows the DateTime mask. Display uses Config.MaterialDateTimeFormat, so a
            // cell can read differently while it is being edited.
            dateTimeControl.Mask.MaskType = MaskType.DateTime;
            dateTimeControl.DisplayFormat.FormatType = FormatType.DateTime;
            dateTimeControl.DisplayFormat.FormatString = Config.MaterialDateTimeFormat;

            return dateTimeControl;
        }

        /// <summary>
        /// Create a new date edit control.
        /// </summary>
        /// <returns>An instance of the <see cref="RepositoryItemDateEdit"/> class with preset properties to be used as date control.</returns>
        public static RepositoryItemDateEdit CreateDateControl()
        {
            // The calendar opens on the first click. No Today button is shown, and the Clear
            // button lets the user empty the date.
            var dateControl = new RepositoryItemDateEdit { ShowDropDown = ShowDropDown.SingleClick, ShowToday = false, ShowClear = true };
            dateControl.Mask.MaskType = MaskType.DateTime;
            return dateControl;
        }

        /// <summary>
        /// Creates the double control.
        /// </summary>
        /// <param name="decimals">The decimals.</param>
        /// <returns>An instance of the <see cref="RepositoryItemTextEdit"/> class with preset properties to be used as double control.</returns>
        public static RepositoryItemTextEdit CreateDoubleControl(int decimals)
        {
            var doubleControl = new RepositoryItemTextEdit();
            doubleControl.Mask.MaskType = MaskType.RegEx;
            // Any of the culture separator, ',' or '.' may start the fraction. With decimals 2
            // this accepts "7", "-12,5" and "3.14" but not "3.145". With decimals 0 a separator
            // may be typed but no digits after it.
            var doubleMask = @"-?\d+(" + System.Text.RegularExpressions.Regex.Escape(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator) + @"\d{0," + decimals + @"}|[,]\d{0," + decimals + @"}|[.]\d{0," + decimals + "})?";
            doubleControl.Mask.EditMask = doubleMask;
            // The handler is attached per repository item, so every editor created here shares it.
            doubleControl.KeyPress += DoubleTextEdit_KeyPress;

            return doubleControl;
        }

        /// <summary>
        /// Handles the KeyPress event of the DoubleTextEdit repositoryItem.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private static void DoubleTextEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Either key is turned into the current culture's separator. Under a culture whose
            // separator is ',', pressing '.' enters ','.
            if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                if (e.KeyChar.ToString() != System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                {
                    // Only the first character of the separator is used, because KeyChar holds a
                    // single char.
                    e.KeyChar = Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.Substring(0, 1));
                }
            }
        }

        /// <summary>
        /// Create a new look up edit for look up.
        /// </summary>
        /// <param name="lookUpData">The data for the lookup.</param>
        /// <returns>RepositoryItemLookUpEdit.</returns>
        public static RepositoryItemLookUpEdit CreateLookUp(GridFieldLookupData lookUpData)
        {
            var editor = new RepositoryItemLookUpEdit();
            CreateLookUp(lookUpData, editor);
            return editor;
        }

        /// <summary>
        /// Create a new look up edit for look up.
        /// </summary>
        /// <param name="lookUpData">The data for the lookup.</param>
        /// <param name="lookUpEdit">The look up repository item to fill it with lookupdata settings.</param>
        public static void CreateLookUp(GridFieldLookupData lookUpData, RepositoryItemLookUpEdit lookUpEdit)
        {
            // A null lookUpData leaves the editor untouched. lookUpEdit itself must be non-null,
            // because it is dereferenced below.
            if (lookUpData == null)
            {
                return;
            }

            // Buttons are only ever added here. Running this twice on the same editor adds the
            // ellipsis and delete buttons twice.
            if (lookUpData.EnableEllipsis)
            {
                lookUpEdit.Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
            }

            if (lookUpData.EnableDelete)
            {
                lookUpEdit.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
            }

            lookUpEdit.DisplayMember = lookUpData.DisplayField;
            lookUpEdit.ValueMember = lookUpData.ValueMember;
            lookUpEdit.DataSource = lookUpData.DataSource;
            lookUpEdit.AllowNullInput = DefaultBoolean.False;
            lookUpEdit.NullText = string.Empty;
            lookUpEdit.ShowHeader = false;

            // Zero or a negative count keeps the editor's default number of drop-down rows.
            if (lookUpData.VisibleRowCount > 0)
            {
                lookUpEdit.DropDownRows = lookUpData.VisibleRowCount;
            }

            // This finds the first delete button whether it was added above or was already on the
            // editor. ShowDeleteButton then decides whether it is visible.
            var deleteButton = lookUpEdit.Buttons.FirstOrDefault(x => x.Kind == ButtonPredefines.Delete);
            if (deleteButton != null)
            {
                deleteButton.Visible = lookUpData.ShowDeleteButton;
            }

            lookUpEdit.TextEditStyle = lookUpData.TextEditStyle;

            lookUpEdit.ImmediatePopup = true;

            // GridFields must be non-null, because Any throws on null. When it has entries,
            // ListMembers is ignored.
            var columnsHandledByGridField = lookUpData.GridFields.Any();

            if (columnsHandledByGridField)
            {
                foreach (var gridField in lookUpData.GridFields)
                {
                    lookUpEdit.Columns.Add(CreateLookUpColumnInfo(gridField));
                }
            }
            else
            {
                // Each list member becomes a column. Only the display field gets ascending order,
                // and only when SortOnDisplayField is set.
                lookUpEdit.Columns.AddRange(lookUpData.ListMembers.Select(fieldName => new LookUpColumnInfo(fieldName) { SortOrder = GetLookupColumnSortOrder(lookUpData, fieldName) }).ToArray());
            }

            // The header was turned off above and comes back only when more than one column is
            // visible. A single-column list shows no header.
            if (lookUpEdit.Columns.VisibleCount > 1)
            {
                lookUpEdit.ShowHeader = true;
            }

            lookUpEdit.BestFitMode = BestFitMode.BestFitResizePopup;

            // This must run after the columns are added. It sorts the display column only on the
            // GridFields path.
            SetLookupSortOnDisplayFieldOrder(columnsHandledByGridField, lookUpData, lookUpEdit);

            lookUpEdit.NullText = string.Empty;
        }

        /// <summary>
        /// Gets the lookup column sort order.
        /// </summary>
        /// <param name="lookUpData">The data used for initializing the grid field look up.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <returns>The order of the column used for sorting.</returns>
        private static DevExpress.Data.ColumnSortOrder GetLookupColumnSortOrder(GridFieldLookupData lookUpData, string fieldName)
        {
            // string.Equals is an ordinal, case-sensitive comparison, so the field name must match
            // DisplayField exactly.
            if (!lookUpData.SortOnDisplayField || !string.Equals(fieldName, lookUpData.DisplayField))
            {
                return ColumnSortOrder.None;
            }

            return ColumnSortOrder.Ascending;
        }

        /// <summary>
        /// Sets the lookup to be sorted on some column by setting the order. 
        /// </summary>
        /// <param name="columnsHandledByGridField">true if grid columns needs to be set.</param>
        /// <param name="lookUpData">The data used for initializing the grid field look up.</param>
        /// <param name="lookUpEdit">The repository item look up.</param>
        private static void SetLookupSortOnDisplayFieldOrder(bool columnsHandledByGridField, GridFieldLookupData lookUpData, RepositoryItemLookUpEdit lookUpEdit)
        {
            if (columnsHandledByGridField && lookUpData.SortOnDisplayField)
            {
                // Nothing changes when no column has the DisplayField name.
                if (lookUpEdit.Columns?[lookUpData.DisplayField] != null)
                {
                    lookUpEdit.Columns[lookUpData.DisplayField].SortOrder = ColumnSortOrder.Ascending;
                }
            }
        }

        /// <summary>
        /// Creates the look up column information.
        /// Used to define look up columns for repository item.
        /// </summary>
        /// <param name="gridField">A grid field for defining look up data.</param>
        private static LookUpColumnInfo CreateLookUpColumnInfo(GridField gridField)
        {
            // The bool AllowSort is mapped to DefaultBoolean.True or False, never Default.
            var column = new LookUpColumnInfo
            {
                Caption = gridField.ColumnHeader,
                FieldName = gridField.Name,
                Visible = gridField.Visible,
                SortOrder = gridField.SortOrder,
                AllowSort = gridField.AllowSort ? DefaultBoolean.True : DefaultBoolean.False,
            };
            return column;
        }

        /// <summary>
        /// Creates the grid look up.
        /// </summary>
        /// <param name="lookUpData">The look up data.</param>
        /// <returns>Repository item for grid look up.</returns>
        public static RepositoryItemGridLookUpEdit CreateGridLookup(GridFieldLookupData lookUpData)
        {
            var editor = new RepositoryItemGridLookUpEdit();
            CreateGridLookup(lookUpData, editor);
            return editor;
        }

        /// <summary>
        /// Creates the grid look up.
        /// </summary>
        /// <param name="lookUpData">The look up data.</param>
        /// <param name="lookUp">The repository item with grid look up setup.</param>
        public static void CreateGridLookup(GridFieldLookupData lookUpData, RepositoryItemGridLookUpEdit lookUp)
        {
            // Either argument being null leaves the editor as it is.
            if (lookUpData == null || lookUp == null)
            {
                return;
            }

            if (lookUpData.EnableDelete)
            {
                lookUp.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
            }

            lookUp.AutoHeight = false;
            lookUp.DataSource = lookUpData.DataSource;
            lookUp.DisplayMember = lookUpData.DisplayField;
            lookUp.ValueMember = lookUpData.ValueMember;
            // The grid view comes from lookUpData and is dereferenced on the next lines, so
            // GridView must be non-null.
            lookUp.View = lookUpData.GridView;
            lookUp.PopupSizeable = true;

            // Unlike CreateLookUp, which sets AllowNullInput to False, this editor lets the user
            // clear the value.
            lookUp.AllowNullInput = DefaultBoolean.True;

            lookUp.View.OptionsView.ShowIndicator = false;

            lookUp.NullText = string.Empty;
            lookUp.BestFitMode = BestFitMode.None;

            lookUp.TextEditStyle = lookUpData.TextEditStyle;

            // With auto-complete off and ImmediatePopup on, typing opens the popup without
            // completing the text in the box.
            lookUp.AutoComplete = false;
            lookUp.ImmediatePopup = true;
        }

        /// <summary>
        /// Creates a repository item token edit.
        /// </summary>
        /// <returns>Repository item for web link replace tag names.</returns>
        public static RepositoryItemTokenEdit CreateTokenEdit()
        {
            // Typed text is split into tokens at each ','. No drop-down list is offered.
            return new RepositoryItemTokenEdit
            {
                EditValueType = TokenEditValueType.Default,
                ShowDropDown = false,
                Separators = { "," }
            };
        }

        /// <summary>
        /// Creates a repository item checked combo box edit.
        /// </summary>
        /// <param name="lookUpData">The look up data.</param>
        /// <returns>Repository item for checked combo box edit.</returns>
        internal static RepositoryItemCheckedComboBoxEdit CreateCheckedComboBox(GridFieldLookupData lookUpData)
        {
            var editor = new RepositoryItemCheckedComboBoxEdit();
            CreateCheckedComboBox(lookUpData, editor);
            return editor;
        }

        /// <summary>
        /// Creates a repository item checked combo box edit.
        /// </summary>
        /// <param name="lookUpData">The look up data.</param>
        /// <param name="editor">The checked combo box edit item.</param>
        internal static void CreateCheckedComboBox(GridFieldLookupData lookUpData, RepositoryItemCheckedComboBoxEdit editor)
        {
            // A null lookUpData leaves the editor unconfigured.
            if (lookUpData == null)
            {
                return;
            }

            editor.AllowNullInput = DefaultBoolean.Default;
            // The edit value lists the checked items separated by ';'.
            editor.SeparatorChar = ';';
            editor.SelectAllItemVisible = lookUpData.SelectAllItemVisible;
            editor.NullText = string.Empty;
            editor.DataSource = lookUpData.DataSource;
            editor.DisplayMember = lookUpData.DisplayField;
            editor.ValueMember = lookUpData.ValueMember;
            editor.PopupWidthMode = PopupWidthMode.ContentWidth;

            // Zero or a negative count keeps the default number of drop-down rows.
            if (lookUpData.VisibleRowCount > 0)
            {
                editor.DropDownRows = lookUpData.VisibleRowCount;
            }
        }

        /// <summary>
        /// Create a new memoEx edit control, opens up a panel beneath control for big text strings.
        /// </summary>
        /// <returns>An instance of the <see cref="RepositoryItemMemoExEdit"/> class with preset properties to be used as MemoEx control.</returns>
        public static RepositoryItemMemoExEdit CreateMemoExControl()
        {
            // The Enter handler opens the text panel as soon as the editor gets focus.
            // Double-click also opens it.
            var memoControl = new RepositoryItemMemoExEdit { ShowIcon = false, ShowDropDown = ShowDropDown.DoubleClick };
            memoControl.Enter += DoMemoExControlEnter;
            return memoControl;
        }

        /// <summary>
        /// Create a new dropdown memoEx edit control.
        /// </summary>
        /// <returns>An instance of the <see cref="RepositoryItemMemoExEdit"/> class with preset properties to be used as MemoEx control.</returns>
        public static RepositoryItemMemoExEdit CreateMemoExDropDownControl()
        {
            // This has the same Enter behaviour as CreateMemoExControl, plus word wrap, a vertical
            // scroll bar and a resizable popup.
            var memoControl = new RepositoryItemMemoExEdit { ShowIcon = false, WordWrap = true, PopupResizeMode = ResizeMode.Default, ShowDropDown = ShowDropDown.DoubleClick, ScrollBars = ScrollBars.Vertical };
            memoControl.Enter += DoMemoExControlEnter;
            return memoControl;
        }

        /// <summary>
        /// Create a new password control.
        /// </summary>
        /// <returns>An instance of the <see cref="RepositoryItemTextEdit"/> class with preset properties to be used as password control.</returns>
        public static RepositoryItemTextEdit CreatePasswordControl()
        {
            // The asterisk masks only the characters that are displayed.
            return new RepositoryItemTextEdit { PasswordChar = '*' };
        }

        /// <summary>
        /// Creates the enum combo box.
        /// </summary>
        /// <param name="enumType">The type of the enum.</param>
        /// <returns>A enum combo box repository item.</returns>
        /// <exception cref="ArgumentNullException">enumType</exception>
        public static RepositoryItemComboBox CreateEnumComboBox(Type enumType)
        {
            var editor = new RepositoryItemComboBox();

            // Enum.GetValues throws ArgumentNullException for null and ArgumentException for a
            // type that is not an enum.
            Array arr = Enum.GetValues(enumType);
            for (int i = 0; i < arr.Length; i++)
            {
                editor.Items.Add(arr.GetValue(i));
            }

            editor.TextEditStyle = TextEditStyles.Standard;
            // Sorted orders the items by their text, not by the enum's numeric order.
            editor.Sorted = true;

            return editor;
        }

        /// <summary>
        /// Creates a popup form in a repository item.
        /// </summary>
        /// <param name="popUpControl">The pop up control.</param>
        /// <returns>A repository item button edit with a popup control.</returns>
        public static RepositoryItemPopupContainerEdit CreatePopupControl(Control popUpControl)
        {
            var control = new PopupContainerControl();
            // A WinForms control has one parent, so adding popUpControl here removes it from any
            // container it was in before.
            control.Controls.Add(popUpControl);

            var containerEdit = new RepositoryItemPopupContainerEdit();

            if (containerEdit.Buttons[0] != null)
            {
                // The first button shows an ellipsis in place of its default drop-down glyph.
                containerEdit.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis;
            }

            containerEdit.PopupControl = control;
            containerEdit.ShowPopupCloseButton = false;
            containerEdit.ShowPopupShadow = true;
            // The height is copied once, so later size changes of popUpControl do not resize the
            // popup.
            control.Height = popUpControl.Height;
            // The popup stays open when focus leaves or the user clicks outside it. The close
            // button is also hidden, so closing comes from the editor or the hosted control.
            containerEdit.CloseOnLostFocus = false;
            containerEdit.CloseOnOuterMouseClick = false;
            containerEdit.NullText = string.Empty;

            return containerEdit;
        }

        /// <summary>
        /// Creates a repository item button edit.
        /// </summary>
        /// <returns>An instance of the <see cref="RepositoryItemButtonEdit"/> class.</returns>
        private static RepositoryItemButtonEdit CreateButtonEdit()
        {
            // Standard style lets text be typed as well as chosen through the buttons.
            return new RepositoryItemButtonEdit { AutoHeight = true, TextEditStyle = TextEditStyles.Standard };
        }

        /// <summary>
        /// Creates a repository item button edit.
        /// </summary>
        /// <returns>An instance of the <see cref="RepositoryItemButtonEdit"/> class.</returns>
        public static RepositoryItemButtonEdit CreatePopupForm()
        {
            return CreateButtonEdit();
        }

        /// <summary>
        /// Creates a repository item button edit with ellipsis and delete button.
        /// </summary>
        /// <returns>An instance of the <see cref="RepositoryItemButtonEdit"/> class.</returns>
        public static RepositoryItemButtonEdit CreateEllipsisDeleteEditControl()
        {
            var buttonEdit = CreateButtonEdit();
            // The count checks cover editors created with or without default buttons. Either way
            // the result is an ellipsis at index 0 and a delete button at index 1.
            if (buttonEdit.Buttons.Count > 0)
            {
                buttonEdit.Buttons[0].Kind = ButtonPredefines.Ellipsis;
            }
            else
            {
                buttonEdit.Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
            }

            if (buttonEdit.Buttons.Count > 1)
            {
                buttonEdit.Buttons[1].Kind = ButtonPredefines.Delete;
            }
            else
            {
                buttonEdit.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
            }

            return buttonEdit;
        }

        /// <summary>
        /// Creates a repository item button edit with delete button.
        /// </summary>
        /// <returns>An instance of the <see cref="RepositoryItemButtonEdit"/> class.</returns>
        public static RepositoryItemButtonEdit CreateDeleteButtonEditControl()
        {
            var buttonEdit = CreateButtonEdit();
            // The first existing button is reused as the delete button. One is added only when
            // there is none.
            if (buttonEdit.Buttons.Count > 0)
            {
                buttonEdit.Buttons[0].Kind = ButtonPredefines.Delete;
            }
            else
            {
                buttonEdit.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
            }

            return buttonEdit;
        }

        /// <summary>
        /// Called when user enters memoex control, open dropdown region by emulating alt down key press.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">On enter event args.</param>
        private static void DoMemoExControlEnter(object sender, EventArgs e)
        {
            // Send ALT+DOWN.
            SendKeys.Send("%{DOWN}");
        }
    }
}
