/*
 * Builds the DevExpress repository items that grid columns use as cell editors, and each call
 * returns a new item set up for one kind of value. The public methods are thin wrappers over three
 * helpers: picture check boxes go through CreateImageCheck, masked date and number cells through
 * CreateMasked, and button cells through CreateButtonEdit. A change to one helper therefore
 * changes every column type built on it. Nothing is cached or shared between calls, so one column
 * can change its item without touching another.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.ControlCenter.Client.Properties;

namespace Fentavex.TypicalManager.ControlCenter.Client.Utils
{
    /// <summary>
    /// The grid cell editors of the Control Center's grids, one kind per column type.
    /// </summary>
    internal static class ComponentCreator
    {
        /// <summary>
        /// A plain check box for true/false cells, drawn the library's default way.
        /// </summary>
        public static RepositoryItemCheckEdit CreateBooleanControl() => new RepositoryItemCheckEdit();

        /// <summary>A check cell that shows the user picture for true and nothing for false.</summary>
        public static RepositoryItemCheckEdit CreateBooleanUserImageControl() => CreateImageCheck(Resources.user_16);

        /// <summary>A check cell that shows the database picture for true and nothing for false.</summary>
        public static RepositoryItemCheckEdit CreateBooleanDatabaseImageControl() => CreateImageCheck(Resources.database_16);

        private static RepositoryItemCheckEdit CreateImageCheck(System.Drawing.Image image)
            => new RepositoryItemCheckEdit { CheckStyle = CheckStyles.UserDefined, PictureChecked = image, PictureUnchecked = null, PictureGrayed = null };

        /// <summary>
        /// The mask "g" is the .NET general date pattern with short time, so the cell shows and
        /// accepts a date with hours and minutes, without seconds, in the current culture.
        /// </summary>
        public static RepositoryItemTextEdit CreateDateTimeControl() => CreateMasked(MaskType.DateTime, "g");

        /// <summary>
        /// The numeric mask "n" shows numbers with group separators and decimals in the current
        /// culture's format.
        /// </summary>
        public static RepositoryItemTextEdit CreateDoubleControl() => CreateMasked(MaskType.Numeric, "n");

        /// <summary>
        /// The numeric mask "d" takes whole numbers only, so a typed decimal separator is refused.
        /// </summary>
        public static RepositoryItemTextEdit CreateIntegerControl() => CreateMasked(MaskType.Numeric, "d");

        /// <summary>
        /// The mask type decides how EditMask is read, so the same letter means different things
        /// under Numeric and under DateTime.
        /// </summary>
        private static RepositoryItemTextEdit CreateMasked(MaskType type, string mask)
        {
            var editor = new RepositoryItemTextEdit();
            editor.Mask.MaskType = type;
            editor.Mask.EditMask = mask;
            return editor;
        }

        /// <summary>
        /// An unmasked text cell that accepts any string.
        /// </summary>
        public static RepositoryItemTextEdit CreateTextEditControl() => new RepositoryItemTextEdit();

        /// <summary>
        /// The asterisk changes only what is shown; the cell's value stays the typed text.
        /// </summary>
        public static RepositoryItemTextEdit CreatePasswordControl() => new RepositoryItemTextEdit { PasswordChar = '*' };

        public static RepositoryItemMemoExEdit CreateMemoExControl() => new RepositoryItemMemoExEdit();

        public static RepositoryItemPictureEdit CreateImageControl() => new RepositoryItemPictureEdit();

        public static RepositoryItemRadioGroup CreateRadioEditControl() => new RepositoryItemRadioGroup();

        /// <summary>A cell with only a delete button; the text cannot be typed.</summary>
        public static RepositoryItemButtonEdit CreateDeleteButtonEditControl() => CreateButtonEdit(false, ButtonPredefines.Delete);

        /// <summary>A cell with an ellipsis and a delete button, typed into when editable.</summary>
        public static RepositoryItemButtonEdit CreateEllipsisDeleteEditControl(bool editable) => CreateButtonEdit(editable, ButtonPredefines.Ellipsis, ButtonPredefines.Delete);

        /// <summary>A cell whose ellipsis button opens a form.</summary>
        public static RepositoryItemButtonEdit CreatePopupForm() => CreateButtonEdit(false, ButtonPredefines.Ellipsis);

        /// <summary>
        /// The buttons are added in the order given in kinds; passing no kinds leaves the cell with
        /// no buttons at all.
        /// </summary>
        private static RepositoryItemButtonEdit CreateButtonEdit(bool editable, params ButtonPredefines[] kinds)
        {
            // With editable false nothing can be typed, so the cell's value changes only through
            // its buttons' handlers.
            var editor = new RepositoryItemButtonEdit { TextEditStyle = editable ? TextEditStyles.Standard : TextEditStyles.DisableTextEditor };
            // A new button editor comes with a default ellipsis button. Clearing it first leaves
            // exactly the buttons passed in, so the delete-only cell does not also show an
            // ellipsis.
            editor.Buttons.Clear();
            foreach (var kind in kinds)
                editor.Buttons.Add(new EditorButton(kind));
            return editor;
        }

        /// <summary>
        /// Lists every value of the enum type; Enum.GetValues throws ArgumentException when
        /// enumType is not an enum.
        /// </summary>
        public static RepositoryItemComboBox CreateEnumComboBox(Type enumType)
        {
            var editor = new RepositoryItemComboBox { TextEditStyle = TextEditStyles.DisableTextEditor };
            // The items are the boxed enum values, not their names, so the cell's value keeps the
            // enum type while the list shows each value's ToString.
            foreach (var value in Enum.GetValues(enumType))
                editor.Items.Add(value);
            return editor;
        }

        /// <summary>
        /// The cell stores the ValueMember of the chosen row and shows its DisplayField. An empty
        /// NullText makes a null value show as a blank cell, and ShowHeader false hides the column
        /// captions in the drop-down.
        /// </summary>
        public static RepositoryItemLookUpEdit CreateLookup(GridFieldLookupData lookUpData)
        {
            var editor = new RepositoryItemLookUpEdit
            {
                DataSource = lookUpData.DataSource,
                ValueMember = lookUpData.ValueMember,
                DisplayMember = lookUpData.DisplayField,
                NullText = string.Empty,
                ShowHeader = false
            };
            // The delete button is added next to the lookup's own drop-down button, so
            // EnableDelete gives the cell a second button rather than replacing the first.
            if (lookUpData.EnableDelete)
                editor.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
            return editor;
        }

        /// <summary>
        /// Adding popUpControl to the container makes the container its parent, so calling this
        /// again with the same control moves the control into the new container.
        /// </summary>
        public static RepositoryItemPopupContainerEdit CreatePopupControl(Control popUpControl)
        {
            // Sizing the container to the control makes the drop-down open at the control's own
            // size.
            var container = new PopupContainerControl { Size = popUpControl.Size };
            container.Controls.Add(popUpControl);
            return new RepositoryItemPopupContainerEdit { PopupControl = container };
        }
    }
}
