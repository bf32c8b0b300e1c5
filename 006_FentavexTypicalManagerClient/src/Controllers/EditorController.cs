/*
 * Builds DevExpress repository items (grid cell editors) for a BaseUC through ComponentCreator,
 * hooks their events to its own handlers, and re-raises most of those events as public or internal
 * events so the owning control can react. Lookup and grid-lookup editors get extra behavior: a
 * multi-column contains-filter for the popup, delete and ellipsis button handling, saving and
 * restoring the grid lookup popup's column layout through BaseUC form layout settings, and an
 * Enter key replayed after the popup closes. Lookups and checked combo boxes can show per-item
 * tooltips while the mouse moves over the popup list; fIndex keeps the same item from being
 * handled twice, and a DispatcherTimer delays the hint. Derived classes supply
 * PostEditorAndValidateChanges, which is called after a popup closes or a delete button clears a
 * value. Dispose releases the grid views added to components and drops the BaseUC reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Threading;
using DevExpress.Data.Filtering;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Client.Components.FentavexCheckEdit;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Extensions;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Utils.Extensions;

namespace Fentavex.TypicalManager.Client.Controllers
{
    public abstract class EditorController : IEditorController
    {
        /// <summary>
        /// Owns the grid views of grid lookups created by CreateGridLookup, so Dispose releases
        /// them together.
        /// </summary>
        private readonly System.ComponentModel.IContainer components = new System.ComponentModel.Container();
        /// <summary>
        /// List-source index of the item whose tooltip MouseMove handled last; -1 means none. It is
        /// reset to -1 when a popup opens with a tooltip subscriber, so the first hovered item
        /// always raises OnShowToolTipPopUpValue.
        /// </summary>
        private int fIndex = -1;
        /// <summary>
        /// Set by LookUpEdit_KeyDown when Return is pressed inside a grid lookup popup; read and
        /// cleared in OnEditorCloseUp.
        /// </summary>
        private bool IsEnterPressedInPopupGridLookUpEdit;
        /// <summary>
        /// Timer of the most recent delayed tooltip. MouseMove stops it when the hovered item
        /// changes, so a hint for the previous item is not shown; DelayToolTipAction replaces it.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer fTimer;

        /// <summary>
        /// BaseUC is used for column error checks and as the store for lookup popup layouts.
        /// </summary>
        protected EditorController(BaseUC baseUC)
        {
            BaseUC = baseUC;
        }

        /// <summary>
        /// Called after a lookup or checked combo popup closes and after a delete button clears an
        /// editor's value; derived classes decide how the edit is posted and validated.
        /// </summary>
        protected abstract void PostEditorAndValidateChanges();

        /// <summary>
        /// Triggered when the delete button of a given BaseUC's GridColumn has been clicked.
        /// Inputs:  Sender - The EditorControl on which the button was clicked
        ///          ButtonPressedEventArgs -  Contains information about the button that was clicked
        /// </summary>
        public event ButtonPressedEventHandler DoButtonEditOnClickEvent;

        /// <summary>
        /// The event is triggered when the customer wants to display the tool tip with his own content within the Repository Item.
        /// Inputs:  Sender - e.g everything that has an EditValue-field like LookUpEditor.Properties
        ///          ComponentEditorToolTipEventArgs - With the ToolTipHeader and the ToolTipContext
        /// </summary>
        public event ComponentEditorToolTipEventHandler OnShowToolTipPopUpValue;

        /// <summary>
        /// Raised from the checked combo box's EditValueChanging; subscribers can set e.Cancel to
        /// reject the change.
        /// </summary>
        public event ChangingEventHandler OnComboBoxEditValueChanging;

        public event EventHandler OnComboBoxEditValueChanged;

        public event CustomDisplayTextEventHandler OnCustomDisplayTextEvent;

        /// <summary>
        /// Raised when a token is removed from an editor built by CreateTokenEdit, with the
        /// TokenEdit as sender.
        /// </summary>
        public event ConfigurationEditorConfigurationRemovedEventHandler ConfigurationRemoved;

        /// <summary>
        /// Raised while each token background is drawn; subscribers may change the color in the
        /// args, and that color is then filled.
        /// </summary>
        public event TokenEditorCustomBackGroundEventHandler OnCustomTokenBackGroundColor;

        /// <summary>
        /// Delete button handler for grid lookups; CreateGridLookup sets it to EditorButtonClick if
        /// nothing was assigned before.
        /// </summary>
        public event ButtonPressedEventHandler OnEditorDeleteButtonClick;

        public event EventHandler OnBeforeComboBoxPopup;
        public event EventHandler OnLookUpBeforePopup;

        /// <summary>
        /// Raised with empty args when the ellipsis button of a lookup is clicked.
        /// </summary>
        public event EventHandler OnLookUpEllipsisClicked;

        protected BaseUC BaseUC { get; private set; }

        /// <summary>
        /// Forwarded from QueryResultValue of the popup container editors made by
        /// CreatePopupControl.
        /// </summary>
        internal event QueryResultValueEventHandler DoPopupEditorQueryResultValue;
        /// <summary>
        /// Raised with the grid lookup editor each time its popup opens.
        /// </summary>
        internal event ManuallySelectRow OnManuallySelectRow;
        /// <summary>
        /// Forwarded from CloseUp of plain lookup editors built by CreateLookup.
        /// </summary>
        internal event CloseUpEventHandler OnCloseUpLookUpEditor;

        /// <summary>
        /// Hooks the field's own CheckedChanged handler when it has one, and copies the context
        /// image and its alignment only when an image is set.
        /// </summary>
        internal RepositoryItemFentavexCheckEdit CreateBooleanControl(GridField field)
        {
            var check = ComponentCreator.CreateBooleanControl();
            if (field.CustomCheckedChangedEventHandler != null)
            {
                check.CheckedChanged += field.CustomCheckedChangedEventHandler;
            }

            if (field.ContextImage != null)
            {
                check.ContextImage = field.ContextImage;
                check.ContextImageAlignment = field.ContextImageAlignment;
            }

            return check;
        }

        /// <summary>
        /// This and the following Create methods only delegate to ComponentCreator and attach no
        /// handlers.
        /// </summary>
        internal RepositoryItemMemoExEdit CreateMemoExControl()
        {
            return ComponentCreator.CreateMemoExControl();
        }

        internal RepositoryItemMemoExEdit CreateMemoExDropDownControl()
        {
            return ComponentCreator.CreateMemoExDropDownControl();
        }

        internal RepositoryItemTextEdit CreatePasswordControl()
        {
            return ComponentCreator.CreatePasswordControl();
        }

        internal RepositoryItemComboBox CreateEnumComboBox(Type enumType)
        {
            return ComponentCreator.CreateEnumComboBox(enumType);
        }

        internal RepositoryItemRadioGroup CreateRadioEditControl()
        {
            return ComponentCreator.CreateRadioEditControl();
        }

        internal RepositoryItemFentavexCheckEdit CreateBooleanControl()
        {
            return ComponentCreator.CreateBooleanControl();
        }

        internal RepositoryItemPictureEdit CreateImageControl()
        {
            return ComponentCreator.CreateImageControl();
        }

        internal RepositoryItem CreateBooleanImageControl()
        {
            return ComponentCreator.CreateBooleanImageControl();
        }

        internal RepositoryItemTextEdit CreateIntegerControl()
        {
            return ComponentCreator.CreateIntegerControl();
        }

        internal RepositoryItemTextEdit CreateDateTimeControl()
        {
            return ComponentCreator.CreateDateTimeControl();
        }

        internal RepositoryItemTextEdit CreateDateControl()
        {
            return ComponentCreator.CreateDateControl();
        }

        internal RepositoryItemTextEdit CreateDoubleControl(GridFieldDoubleProperties doubleProp)
        {
            // A null doubleProp gives an editor with zero decimals.
            return ComponentCreator.CreateDoubleControl(doubleProp?.NumberOfDecimals ?? 0);
        }

        internal RepositoryItemTextEdit CreateTextEditControl()
        {
            return ComponentCreator.CreateTextEditControl();
        }

        /// <summary>
        /// Adds additional features to the lookup like delete-button, filtering and a custom display text.
        /// </summary>
        internal RepositoryItemLookUpEdit CreateLookup(GridFieldLookupData lookUpData)
        {
            // lookUpData may be null here; it is passed to ComponentCreator as is and only the
            // button wiring is skipped.
            var lookUpEdit = ComponentCreator.CreateLookUp(lookUpData);

            if (lookUpData != null)
            {
                // The shared button handler and the ReadOnly-to-buttons sync are attached only
                // when a delete or ellipsis button is wanted.
                if (lookUpData.EnableDelete || lookUpData.EnableEllipsis)
                {
                    lookUpEdit.ButtonClick += EditorButtonClick;
                    lookUpEdit.PropertiesChanged += OnPropertiesChanged;
                }
            }

            lookUpEdit.CustomDisplayText += OnEditorCustomDisplayText;
            lookUpEdit.Popup += Editor_Popup;
            lookUpEdit.Closed += OnEditorClosed;
            // Filter properties are captured per editor; a null lookUpData passes null, which
            // means every item property is searched.
            lookUpEdit.PopupFilter +=
                (s, e) => Lookup_PopupFilter(s, e, lookUpData?.FilterProperties);
            lookUpEdit.CloseUp += LookupCloseUp;
            lookUpEdit.BeforePopup += LookupBeforePopup;

            return lookUpEdit;
        }

        private void LookupBeforePopup(object sender, EventArgs e)
        {
            OnLookUpBeforePopup?.Invoke(sender, e);
        }

        private void LookupCloseUp(object sender, CloseUpEventArgs e)
        {
            OnCloseUpLookUpEditor?.Invoke(sender, e);
        }

        /// <summary>
        /// Replaces the editor's built-in search with an OR of Contains conditions, one per item
        /// property, limited to filterProperties when that list is non-empty. Example: search text
        /// "ab" with filterProperties {Name, Code} gives Contains([Name], 'ab') Or Contains([Code],
        /// 'ab'). Nothing is changed when the search text is empty, the sender is no LookUpEdit, or
        /// the data source is not enumerable.
        /// </summary>
        private void Lookup_PopupFilter(object sender, PopupFilterEventArgs e, List<string> filterProperties)
        {
            LookUpEdit editor = sender as LookUpEdit;
            if (e.SearchText.IsNullOrEmpty() || editor == null ||
                !(((RepositoryItemLookUpEditBase)editor.Properties).DataSource is IEnumerable coll)) return;

            // Entity collections go to ListBindingHelper directly; any other enumerable is first
            // copied into a List<object> before its item properties are read.
            var entities = coll as IEntityCollection;
            IEnumerable<FunctionOperator> fo = (entities != null
                    ? ListBindingHelper.GetListItemProperties(entities)
                    : ListBindingHelper.GetListItemProperties(coll.OfType<object>().ToList()))
                .OfType<PropertyDescriptor>()
                .Where(p => filterProperties.IsNullOrEmpty() || filterProperties.Any(f => f.Equals(p.Name)))
                .Select(t => new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty(t.Name),
                    new OperandValue(e.SearchText)));

            e.Criteria = new GroupOperator(GroupOperatorType.Or, fo);

            // Turns off the default search criteria so only the custom group above filters the
            // popup.
            e.SuppressSearchCriteria = true;
        }

        /// <summary>
        /// Posts and validates after a lookup or checked combo popup closes.
        /// </summary>
        private void OnEditorClosed(object sender, ClosedEventArgs e)
        {
            PostEditorAndValidateChanges();
        }

        /// <summary>
        /// Keeps every button's Enabled in step with ReadOnly: true disables all buttons, false
        /// enables them again. Other property changes and senders that are not button edits are
        /// ignored.
        /// </summary>
        private void OnPropertiesChanged(object sender, EventArgs e)
        {
            PropertyChangedEventArgs eventArgs = e as PropertyChangedEventArgs;
            if (!(sender is RepositoryItemButtonEdit properties) || eventArgs == null)
                return;

            if (eventArgs.PropertyName.Equals(nameof(properties.ReadOnly)))
            {
                properties.Buttons?.ForEach(button => button.Enabled = !properties.ReadOnly);
            }
        }

        /// <summary>
        /// A change to a non-null value is cancelled, so only a change to null passes through this
        /// handler.
        /// </summary>
        private void OnButtonEditValueChanging(object sender, ChangingEventArgs e)
        {
            if (e.NewValue == null) return;
            e.Cancel = true;
        }

        /// <summary>
        /// Adds additional features to the grid lookup control like delete button, link to color picker
        /// </summary>
        public RepositoryItemGridLookUpEdit CreateGridLookup(GridFieldLookupData lookupData)
        {
            // lookupData must not be null here: EnableDelete and GridView are read from it below
            // without a guard.
            lookupData.CheckArgument(nameof(GridFieldLookupData));
            // Only fills in a default; a handler assigned earlier, by a subscriber or by a
            // previous call, is kept.
            if (OnEditorDeleteButtonClick == null)
            {
                OnEditorDeleteButtonClick = EditorButtonClick;
            }

            var lookUpEdit = ComponentCreator.CreateGridLookup(lookupData);
            if (lookupData.EnableDelete)
            {
                lookUpEdit.ButtonClick += OnEditorDeleteButtonClick;
                lookUpEdit.PropertiesChanged += OnPropertiesChanged;
            }

            lookUpEdit.CustomDisplayText += OnEditorCustomDisplayText;
            lookUpEdit.Popup += Editor_Popup;
            // CloseUp saves the popup's column layout and QueryPopUp restores it before the next
            // opening; RowClick sets the value on a single left click.
            lookUpEdit.CloseUp += OnEditorCloseUp;
            lookUpEdit.QueryPopUp += OnEditorQueryPopUp;
            lookUpEdit.View.RowClick += GridLookup_RowClick;
            // The lookup's grid view is added to components so it is disposed with this
            // controller.
            components.Add(lookupData.GridView);

            GridViewStoreLayoutHelper.SetGridViewLayoutStoreOptions(lookUpEdit.View);

            return lookUpEdit;
        }

        /// <summary>
        /// Typing into the token editor is swallowed by the KeyPress handler; removing a token
        /// raises ConfigurationRemoved.
        /// </summary>
        public RepositoryItemTokenEdit CreateTokenEdit()
        {
            var tokenEdit = ComponentCreator.CreateTokenEdit();
            tokenEdit.TokenRemoved += RepositoryItemConfigurationEditConfigurationRemoved;
            tokenEdit.CustomDrawTokenBackground += RepositoryItemConfigurationEdit_CustomDrawConfigurationBackground;
            tokenEdit.KeyPress += RepositoryItemTokenEdit_KeyPress;
            return tokenEdit;
        }

        private static void RepositoryItemTokenEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Builds args holding the default highlight color, lets OnCustomTokenBackGroundColor
        /// subscribers change it, then fills the token bounds with the resulting color and marks
        /// drawing as handled so the default background is not painted.
        /// </summary>
        private void RepositoryItemConfigurationEdit_CustomDrawConfigurationBackground(object sender,
            TokenEditCustomDrawTokenBackgroundEventArgs e)
        {
            TokenEditorCustomBackGroundEventArgs eventArgs =
                new TokenEditorCustomBackGroundEventArgs(e.Value, Fentavex.TypicalManager.Common.UI.GuiSupport.Appearance.ProductConfigurationHighlightedTokenColor);
            OnCustomTokenBackGroundColor?.Invoke(this, eventArgs);

            e.Graphics.FillRectangle(new SolidBrush(eventArgs.TokenColor), e.Bounds);
            e.Handled = true;
        }

        /// <summary>
        /// The event is raised only when the sender is a TokenEdit.
        /// </summary>
        private void RepositoryItemConfigurationEditConfigurationRemoved(object sender, TokenEditTokenRemovedEventArgs e)
        {
            ConfigurationEditConfigurationRemovedEventArgs eventArgs =
                new ConfigurationEditConfigurationRemovedEventArgs(e.Token);
            if (sender is TokenEdit tokenEdit)
            {
                ConfigurationRemoved?.Invoke(tokenEdit, eventArgs);
            }
        }

        /// <summary>
        /// Display text, popup tooltips, value-changing, value-changed and before-popup
        /// notifications are passed to this controller's events; closing posts and validates.
        /// </summary>
        internal RepositoryItemCheckedComboBoxEdit CreateCheckedComboBox(GridFieldLookupData lookUpData)
        {
            var cbEdit = ComponentCreator.CreateCheckedComboBox(lookUpData);

            cbEdit.CustomDisplayText += OnEditorCustomDisplayText;
            cbEdit.Popup += Editor_Popup;
            cbEdit.EditValueChanging += ComboBox_EditValueChanging;
            cbEdit.EditValueChanged += ComboBox_EditValueChanged;
            cbEdit.Closed += OnEditorClosed;
            cbEdit.BeforePopup += ComboBox_BeforePopup;
            return cbEdit;
        }

        private void ComboBox_BeforePopup(object sender, EventArgs e)
        {
            OnBeforeComboBoxPopup?.Invoke(sender, e);
        }

        private void ComboBox_EditValueChanged(object sender, EventArgs e)
        {
            OnComboBoxEditValueChanged?.Invoke(sender, e);
        }

        internal void ComboBox_EditValueChanging(object sender, ChangingEventArgs e)
        {
            OnComboBoxEditValueChanging?.Invoke(sender, e);
        }

        /// <summary>
        /// Creates a Popup-Editor which sets the values for key fields.
        /// This editor can only be used by key fields because the Fields are not writable.
        /// </summary>
        internal RepositoryItemPopupContainerEdit CreatePopupControl(System.Windows.Forms.Control popUpControl)
        {
            var popUp = ComponentCreator.CreatePopupControl(popUpControl);
            // The popup's result value is passed on through DoPopupEditorQueryResultValue.
            popUp.QueryResultValue += OnPopupEditorQueryResultValue;

            return popUp;
        }

        /// <summary>
        /// Adds an Ellipsis button to the RepositoryItemButtonEdit, which is triggered when the Ellipsis button is clicked
        /// </summary>
        internal RepositoryItemButtonEdit CreatePopupForm(ButtonPressedEventHandler customMethod)
        {
            // The click goes to customMethod when one is given, otherwise to
            // DoButtonEditOnClickEvent; either way nothing happens while BaseUC has column errors.
            var  buttonEdit = ComponentCreator.CreatePopupForm();
            buttonEdit.ButtonClick += (s, e) => buttonEdit_ButtonClick(s, e, customMethod);
            buttonEdit.PropertiesChanged += OnPropertiesChanged;
            buttonEdit.EditValueChanging += OnButtonEditValueChanging;
            return buttonEdit;
        }

        internal RepositoryItemButtonEdit CreateDeleteButtonEditControl(ButtonPressedEventHandler customMethod)
        {
            var buttonEdit = ComponentCreator.CreateDeleteButtonEditControl();
            buttonEdit.ButtonClick += (s, e) => buttonEdit_ButtonClick(s, e, customMethod);
            buttonEdit.PropertiesChanged += OnPropertiesChanged;
            buttonEdit.EditValueChanging += OnButtonEditValueChanging;

            return buttonEdit;
        }

        /// <summary>
        /// Same wiring as CreatePopupForm, over the editor returned by
        /// ComponentCreator.CreateEllipsisDeleteEditControl.
        /// </summary>
        internal RepositoryItemButtonEdit CreateEllipsisDeleteEditControl(ButtonPressedEventHandler customMethod)
        {
            var buttonEdit = ComponentCreator.CreateEllipsisDeleteEditControl();
            buttonEdit.ButtonClick += (s, e) => buttonEdit_ButtonClick(s, e, customMethod);
            buttonEdit.PropertiesChanged += OnPropertiesChanged;
            buttonEdit.EditValueChanging += OnButtonEditValueChanging;
            return buttonEdit;
        }

        /// <summary>
        /// The text editor is hidden and the display text forced empty, so only the buttons show;
        /// clicks always go to DoButtonEditOnClickEvent because no custom method is passed. The
        /// ReadOnly sync and value-change cancelling used by the other button edits are not
        /// attached here.
        /// </summary>
        internal RepositoryItemButtonEdit CreateValueSetKeyLookUpEllipsisDeleteEditControl()
        {
            RepositoryItemButtonEdit buttonEdit = ComponentCreator.CreateEllipsisDeleteEditControl();
            buttonEdit.ButtonClick += (s, e) => buttonEdit_ButtonClick(s, e, null);
            buttonEdit.TextEditStyle = TextEditStyles.HideTextEditor;
            buttonEdit.CustomDisplayText += ButtonEditCustomDisplayText;
            return buttonEdit;
        }

        private void ButtonEditCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            e.DisplayText = string.Empty;
        }

        /// <summary>
        /// Overload whose clicks fall back to DoButtonEditOnClickEvent.
        /// </summary>
        internal RepositoryItemButtonEdit CreateEllipsisDeleteEditControl()
        {
            return CreateEllipsisDeleteEditControl(null);
        }

        /// <summary>
        /// Persists the grid lookup popup layout after it closes and replays an Enter key if Return
        /// was pressed inside the popup.
        /// </summary>
        private void OnEditorCloseUp(object sender, CloseUpEventArgs e)
        {
            if (!(sender is GridLookUpEdit looked))
                return;

            //set Columns widths. If the Columns were reordered manually, it will consider the new width in the Popup
            //otherwise it uses the columns order by index order, while displaying the popup.
            for (int i = 0; i < looked.Properties.View.VisibleColumns.Count; i++)
            {
                looked.Properties.View.VisibleColumns[i].Width = looked.Properties.View.VisibleColumns[i].VisibleWidth;
            }

            // The layout is stored under the editor type name, an underscore and the repository
            // item name, the same key OnEditorQueryPopUp reads back.
            using (MemoryStream streamLayoutData = new MemoryStream())
            {
                looked.Properties.View.SaveLayoutToStream(streamLayoutData);

                //width of popup correspons to the width of columns
                string fullLookUpName = looked.EditorTypeName + "_" + looked.Properties.Name;
                BaseUC.StoreFormLayoutSetting(fullLookUpName, streamLayoutData.ToArray());
            }

            if (looked is IPopupControl popupedit)
            {
                if (popupedit.PopupWindow is DevExpress.XtraEditors.Popup.PopupGridLookUpEditForm edit)
                {
                    // Removes the KeyDown handler added in Editor_Popup, so each opening leaves a
                    // single subscription.
                    edit.KeyDown -= LookUpEdit_KeyDown;

                    if (IsEnterPressedInPopupGridLookUpEdit)
                    {
                        // nameof(Keys.Enter).ToUpper() builds the SendKeys code {ENTER}, sent
                        // after the popup has closed.
                        SendKeys.Send("{" + nameof(Keys.Enter).ToUpper() + "}");
                    }
                }
            }

            // Cleared on every close, whether or not the popup window was a grid lookup form.
            IsEnterPressedInPopupGridLookUpEdit = false;
        }

        /// <summary>
        /// For grid lookups, raises OnManuallySelectRow, listens for Return in the popup and
        /// rebuilds the auto filter row values from the filter. For plain lookups and checked combo
        /// boxes, mouse-move tooltips are hooked only when OnShowToolTipPopUpValue has subscribers.
        /// </summary>
        internal void Editor_Popup(object sender, EventArgs e)
        {
            if (sender is GridLookUpEdit lookUpEdit)
            {
                OnManuallySelectRow?.Invoke(lookUpEdit);
                if (lookUpEdit is IPopupControl popupEdit)
                {
                    if (popupEdit.PopupWindow is PopupGridLookUpEditForm glupEditForm)
                    {
                        glupEditForm.KeyDown += LookUpEdit_KeyDown;
                    }
                }

                ///https://supportcenter.devexpress.com/ticket/details/q448454/why-does-autofiltrutrowvalues-get-reset-after-using-columnfilterchanged-event
                ///https://docs.devexpress.com/WindowsForms/DevExpress.XtraGrid.Views.Base.ColumnViewOptionsBehavior.ResetAutoFilterValue#DevExpress_XtraGrid_Views_Base_ColumnViewOptionsBehavior_ResetAutoFilterValue
                var grid = lookUpEdit.Properties.View;
                // Saved before and written back after the call, so the call leaves
                // ActiveFilterEnabled as it was.
                var filterEnabled = grid.ActiveFilterEnabled;
                grid.GuessAutoFilterRowValuesFromFilter();
                grid.ActiveFilterEnabled = filterEnabled;
            }
            else
            {
                if (OnShowToolTipPopUpValue != null) //tooltip only if someone have subscribed
                {
                    // Reset so the first item hovered during this opening always raises the
                    // tooltip event.
                    fIndex = -1;
                    if (!(sender is LookUpEdit editor))
                    {
                        if (!(sender is CheckedComboBoxEdit comboBoxEdit)) return;
                        var popupForm = (PopupContainerForm)((IPopupControl)sender).PopupWindow;
                        // Mouse moves are taken from the first child of the popup's control at
                        // position 3, and only when that control and child exist.
                        if (popupForm.Controls.Count > 3 &&
                            popupForm.Controls[3].Controls.Count > 0)
                        {
                            popupForm.Controls[3].Controls[0].MouseMove += (s, args) => MouseMove(s, args, comboBoxEdit);
                            comboBoxEdit.ToolTipController.SetToolTipDuration(15);
                            comboBoxEdit.ToolTipController.SuperTipMaxWidth = 400;
                        }

                        return;
                    }

                    ((PopupLookUpEditForm)((IPopupControl)sender).PopupWindow).MouseMove +=
                        (s, args) => MouseMove(s, args, editor);
                    editor.ToolTipController.SetToolTipDuration(15);
                    editor.ToolTipController.SuperTipMaxWidth = 400;
                }
            }
        }

        /// <summary>
        /// Sets the owning editor's value to the clicked row object on a left click over a valid
        /// data row, so one click selects; other buttons and non-data rows are ignored.
        /// </summary>
        private void GridLookup_RowClick(object sender, RowClickEventArgs e)
        {
            if (sender is GridView view)
            {
                if (e.Button != MouseButtons.Left || !view.IsValidRowHandle(e.RowHandle) || !view.IsDataRow(e.RowHandle))
                    return;

                if (view.GridControl.Parent is PopupGridLookUpEditForm popupGridLookup)
                {
                    popupGridLookup.OwnerEdit.EditValue = view.GetRow(e.RowHandle);
                }
            }
        }

        /// <summary>
        /// Only records the Return key; OnEditorCloseUp acts on it.
        /// </summary>
        private void LookUpEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return &&
                sender is PopupGridLookUpEditForm)
            {
                IsEnterPressedInPopupGridLookUpEdit = true;
            }
        }

        /// <summary>
        /// When the selected popup item changes, hides the current hint, stops any pending timer
        /// and asks OnShowToolTipPopUpValue for content for that data item; if the args have
        /// context, the hint is shown 500 ms later at the mouse point in screen coordinates.
        /// </summary>
        private void MouseMove(object sender, MouseEventArgs e, LookUpEdit editor)
        {
            // While the editor shows an error, its hint is hidden and no item tooltip appears.
            if (editor.ErrorText.IsNotNullOrEmpty())
            {
                editor.ToolTipController.HideHint();
                return;
            }

            if (!(sender is PopupLookUpEditForm control) ||
                !(((RepositoryItemLookUpEditBase)editor.Properties).DataSource is IEnumerable coll))
                return;

            // GetListSourceIndex maps the popup's selected row to its position in the data source,
            // which is what indexes coll below.
            int index = control.Properties.GetListSourceIndex(control.SelectedIndex);
            if (index == fIndex) return;

            editor.ToolTipController.HideHint();
            fTimer?.Stop();

            fIndex = index;
            // A negative index still updates fIndex, so moving back onto an item raises the event
            // again.
            if (index < 0)
                return;

            // The data source is copied into a list each time the item changes, only to read one
            // element.
            var args = new ComponentEditorToolTipEventArgs(coll.OfType<object>().ToList()[index]);
            OnShowToolTipPopUpValue?.Invoke(editor.Properties, args);

            if (args.HasContext)
            {
                var currentPoint = new Point(e.X, e.Y);
                // The callback checks the editor is still alive when the timer fires, because the
                // editor may be disposed within the delay.
                DelayToolTipAction(500, () =>
                {
                    if (editor.ToolTipController == null || editor.IsDisposed)
                        return;
                    editor.ToolTipController.SetToolTipDuration(15);
                    editor.ToolTipController.ShowHint(args.ToolTipContext, args.ToolTipHeader,
                        control.PointToScreen(currentPoint));
                });
            }
        }

        /// <summary>
        /// Returns the data source itself when it is an IList, a copied list when it is only
        /// IEnumerable, and an empty ArrayList when properties or its data source is null or of
        /// another type, so the caller never gets null.
        /// </summary>
        private IList GetCheckedComboBoxDataSource(RepositoryItemCheckedComboBoxEdit properties)
        {
            if (properties != null)
            {
                IList dataSource;
                if ((dataSource = properties.DataSource as IList) != null)
                    return dataSource;
                else if (properties.DataSource is IEnumerable enumerable)
                    return enumerable.OfType<object>().ToList();
            }

            return new ArrayList();
        }

        private void MouseMove(object sender, MouseEventArgs e, CheckedComboBoxEdit editor)
        {
            if (editor.ErrorText.IsNotNullOrEmpty())
            {
                editor.ToolTipController.HideHint();
                return;
            }

            var dataSource = GetCheckedComboBoxDataSource(editor.Properties);

            if (!(sender is CheckedListBoxControl control) || dataSource == null)
                return;

            // The hovered item becomes the selected item, so the highlight follows the mouse.
            control.SelectedIndex = control.IndexFromPoint(new Point(e.X, e.Y));
            // When the Select All item is visible it takes position 0 and every data item moves
            // down by one: position 3 is data item 2, and hovering Select All gives -1, which
            // hides the hint.
            int index = control.SelectedIndex - (editor.Properties.SelectAllItemVisible ? 1 : 0);

            // Indexes past the end of the data source are ignored without changing fIndex or the
            // hint.
            if (index == fIndex || index >= dataSource.Count) return;

            editor.ToolTipController.HideHint();
            fTimer?.Stop();
            fIndex = index;
            if (index < 0)
                return;

            var args = new ComponentEditorToolTipEventArgs(dataSource[index]);
            // Called without a null check; Editor_Popup attaches this handler only when
            // OnShowToolTipPopUpValue had subscribers. The sender is the list control, where the
            // lookup overload passes editor.Properties.
            OnShowToolTipPopUpValue.Invoke(sender, args);

            if (args.HasContext)
            {
                var currentPoint = new Point(e.X, e.Y);
                DelayToolTipAction(500, () =>
                {
                    if (editor?.ToolTipController == null || editor.IsDisposed)
                        return;
                    editor.ToolTipController.SetToolTipDuration(15);
                    editor.ToolTipController.ShowHint(args.ToolTipContext, args.ToolTipHeader,
                        control.PointToScreen(currentPoint));
                });
            }
        }

        /// <summary>
        /// Runs action once after the delay on the dispatcher: the Tick handler runs it and then
        /// stops the timer. fTimer is replaced with the new timer so the next item change can stop
        /// it.
        /// </summary>
        private void DelayToolTipAction(int miliseconds, Action action)
        {
            fTimer = new DispatcherTimer();
            fTimer.Tick += (s, t) =>
            {
                action();
                fTimer.Stop();
            };
            fTimer.Interval = TimeSpan.FromMilliseconds(miliseconds);
            fTimer.Start();
        }

        private void OnPopupEditorQueryResultValue(object sender, QueryResultValueEventArgs e)
        {
            DoPopupEditorQueryResultValue?.Invoke(sender, e);
        }

        private void OnEditorCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            OnCustomDisplayTextEvent?.Invoke(sender, e);
        }

        /// <summary>
        /// Column errors in BaseUC block every click; otherwise customMethod takes precedence over
        /// DoButtonEditOnClickEvent.
        /// </summary>
        private void buttonEdit_ButtonClick(object sender, ButtonPressedEventArgs e,
            ButtonPressedEventHandler customMethod)
        {
            if (((IBaseColumnUC)BaseUC).HasColumnErrors())
            {
                return;
            }

            if (customMethod != null)
                customMethod.Invoke(sender, e);
            else
                DoButtonEditOnClickEvent?.Invoke(sender, e);
        }

        /// <summary>
        /// Clicks are blocked only when BaseUC has column errors and this editor itself shows an
        /// error. Delete clears the value to null and posts it; Ellipsis raises
        /// OnLookUpEllipsisClicked; other button kinds do nothing.
        /// </summary>
        private void EditorButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (((IBaseColumnUC)BaseUC).HasColumnErrors() && ((BaseEdit)sender).ErrorText.IsNotNullOrEmpty())
            {
                return;
            }

            if (e.Button.Kind == ButtonPredefines.Delete)
            {
                ((BaseEdit)sender).EditValue = null;
                PostEditorAndValidateChanges();
            }

            if (e.Button.Kind == ButtonPredefines.Ellipsis)
            {
                OnLookUpEllipsisClicked?.Invoke(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Before the popup opens, restores the layout OnEditorCloseUp saved under the same key and
        /// sets the popup width to the sum of the visible column widths, keeping its height.
        /// Example: widths 120, 80 and 200 give a popup 400 wide. Nothing changes when no layout
        /// was stored.
        /// </summary>
        private void OnEditorQueryPopUp(object sender, CancelEventArgs e)
        {
            if (!(sender is DevExpress.XtraEditors.GridLookUpEdit looked))
                return;

            string fullLookUpName = looked.EditorTypeName + "_" + looked.Properties.Name;
            byte[] layoutData = BaseUC.GetFormLayoutSetting(fullLookUpName);
            if (layoutData != null)
            {
                var properties = looked.Properties;
                using (MemoryStream streamLayout = new MemoryStream(layoutData))
                {
                    GridViewStoreLayoutHelper.RestoreLayoutFromStream(properties.View, streamLayout);
                }

                int width = properties.View.VisibleColumns.Sum(x => x.Width);
                properties.PopupFormSize = new Size(width, properties.PopupFormSize.Height);
            }
        }

        /// <summary>
        /// Null fields and fields displayed as buttons are never sortable; otherwise the field's
        /// AllowSort decides.
        /// </summary>
        protected internal bool IsFieldAllowedToSort(GridField field)
        {
            if (field == null)
            {
                return false;
            }

            // Sort Button and Delete button is not allowed for sorting
            if (field.DisplayType == GridFieldDisplayFieldType.Button)
            {
                return false;
            }

            return field.AllowSort;
        }

        #region IDisposable Support

        /// <summary>
        /// Guards Dispose so its work runs only once.
        /// </summary>
        private bool fDisposedValue;

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Only the disposing path releases BaseUC and the components container, which disposes the
        /// grid lookup views added in CreateGridLookup.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!fDisposedValue)
            {
                if (disposing)
                {
                    BaseUC = null;
                    components?.Dispose();
                }

                fDisposedValue = true;
            }
        }

        #endregion
    }
}
