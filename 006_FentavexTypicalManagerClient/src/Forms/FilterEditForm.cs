/*
 * Hosts a DevExpress filter editor in an OK/Cancel dialog that edits a filter string over string
 * columns, built either from a name-to-values dictionary or from a tree of IFilterProperty items.
 * Both constructors first build the column collection, which also fills fValueEditorDict with
 * dropdown editors keyed by caption, then wire the editor's events and set the starting filter
 * string. When a value editor opens, the matching dropdown replaces the default text editor, and
 * values the user types are appended to its list. Validity changes go out through
 * OnFilterStringChanged, and OK consults OnValidateFilterString subscribers before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils.Menu;

using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Events;

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public partial class FilterEditForm : BaseOKCancelForm
    {
        public delegate void ValidateFilter(bool isValid);

        /// <summary>
        /// Keyed by column caption (the dictionary key or IFilterProperty.Caption), because
        /// FilterControl_BeforeShowValueEditor looks editors up by the node's DisplayName. In the
        /// dictionary path a key with an empty value list is stored with a null editor.
        /// </summary>
        private readonly Dictionary<string, RepositoryItemLookUpEdit> fValueEditorDict = new Dictionary<string, RepositoryItemLookUpEdit>();
        public event ValidateFilterString OnValidateFilterString;
        public event ValidateFilter OnFilterStringChanged;

        /// <summary>
        /// InitializeComponent must run first so filterControl1 exists, and the columns are built
        /// before InitializeFilterEditor so the editor can resolve the properties named in
        /// filterString.
        /// </summary>
        public FilterEditForm(Dictionary<string, List<string>> filterProperties, string filterString) : base(TmForms.FilterEditForm)
        {
            InitializeComponent();
            var propertyCollection = CreateFilterCollection(filterProperties);
            InitializeFilterEditor(propertyCollection, filterString);
            InitializeForm();
        }

        public FilterEditForm(IEnumerable<IFilterProperty> filterProperties, string filterString) : base(TmForms.FilterEditForm)
        {
            InitializeComponent();
            var propertyCollection = CreateFilterCollection(filterProperties);
            InitializeFilterEditor(propertyCollection, filterString);
            InitializeForm();
        }

        /// <summary>
        /// Public so a handler of OnFilterStringChanged can pass the validity flag straight through
        /// to the OK button.
        /// </summary>
        public void SetSimpleButtonOkEnabledState(bool isValid)
        {
            simpleButtonOK.Enabled = isValid;
        }

        /// <summary>
        /// Each key becomes both caption and field name of a string column, and its list becomes a
        /// dropdown; e.g. {"Status": ["Open", "Closed"]} gives a Status column with a two-item
        /// dropdown.
        /// </summary>
        private FilterColumnCollection CreateFilterCollection(Dictionary<string, List<string>> filterProperties)
        {
            var filterColumnCollection = new FilterColumnCollection();
            foreach (var iterator in filterProperties)
            {
                fValueEditorDict[iterator.Key] = CreateLookUpEdit(iterator.Value.Select(v => new FilterParameterValues(v)).ToList());
                var filterParameter = new FilterParameters(iterator.Key, iterator.Key, new RepositoryItemTextEdit { Name = iterator.Key });
                filterColumnCollection.Add(filterParameter);
            }
            return filterColumnCollection;
        }

        private FilterColumnCollection CreateFilterCollection(IEnumerable<IFilterProperty> filterProperties)
        {
            var filterColumnCollection = new FilterColumnCollection();
            foreach (IFilterProperty iterator in filterProperties)
                filterColumnCollection.Add(CreateFilterParameter(iterator));

            return filterColumnCollection;
        }

        /// <summary>
        /// Recursive: children go through this same method and are attached, so nested properties
        /// become list columns. Only the value captions are kept, so each dropdown item's stored
        /// value equals its shown text.
        /// </summary>
        private FilterParameters CreateFilterParameter(IFilterProperty filterValue)
        {
            if (filterValue.FilterValues != null && filterValue.FilterValues.Any())
            {
                fValueEditorDict[filterValue.Caption] = CreateLookUpEdit(filterValue.FilterValues.Select(x => x.Caption).Select(v => new FilterParameterValues(v)).ToList());
            }

            var parameter = new RepositoryItemTextEdit { Name = filterValue.FieldName };
            var filterParameters = new FilterParameters(filterValue.Caption, filterValue.FieldName, parameter);
            if (filterValue.HasChildren())
            {
                var filteredParameters = new List<FilterParameters>();
                filteredParameters.AddRange(filterValue.Children.Select(CreateFilterParameter));
                filterParameters.AddChildren(filteredParameters);
            }
            return filterParameters;
        }

        /// <summary>
        /// Collapses the ribbon so only the filter editor and the buttons remain visible.
        /// </summary>
        private void InitializeForm()
        {
            Ribbon.Height = 0;
        }

        private void InitializeFilterEditor(FilterColumnCollection filterPropertiesCollection, string filterString)
        {
            // FilterString is assigned last, after the columns and all handlers are in place.
            filterControl1.SetFilterColumnsCollection(filterPropertiesCollection);
            filterControl1.FilterControl.PopupMenuShowing += FilterControl_PopupMenuShowing;
            filterControl1.BeforeShowValueEditor += FilterControl_BeforeShowValueEditor;
            filterControl1.VisibleChanged += FilterControl1_VisibleChanged;
            filterControl1.FilterChanged += FilterControl1_FilterChanged;
            filterControl1.FilterTextChanged += FilterControl1_FilterTextChanged;
            // Allows conditions on aggregate columns, which is how the list columns built from
            // children are filtered.
            filterControl1.AllowAggregateEditing = FilterControlAllowAggregateEditing.AggregateWithCondition;
            filterControl1.FilterString = filterString;
        }

        private void FilterControl1_FilterChanged(object sender, FilterChangedEventArgs e)
        {
            // ArrangeValueFilter needs the inner FilterControl, so other senders are ignored;
            // validity is read from filterControl1.
            var filterControl = sender as FilterControl;
            if (filterControl == null)
                return;
            FilterEditorHelper.ArrangeValueFilter(filterControl);
            EnableButtonsOnValidation(filterControl1.IsFilterCriteriaValid);
        }

        private void FilterControl1_VisibleChanged(object sender, System.EventArgs e)
        {
            EnableButtonsOnValidation(filterControl1.IsFilterCriteriaValid);
        }

        private void FilterControl1_FilterTextChanged(object sender, FilterTextChangedEventArgs e)
        {
            // Uses the validity carried by the text event rather than re-reading
            // IsFilterCriteriaValid.
            EnableButtonsOnValidation(e.IsValid);
        }

        /// <summary>
        /// Only raises the event; the OK button changes only if a subscriber calls
        /// SetSimpleButtonOkEnabledState.
        /// </summary>
        private void EnableButtonsOnValidation(bool isValid)
        {
            OnFilterStringChanged?.Invoke(isValid);
        }

        /// <summary>
        /// Returns null for an empty list. The passed list itself is the data source, so later Add
        /// calls from LookUp_ProcessNewValue and FilterControl_BeforeShowValueEditor grow the same
        /// dropdown. The FieldName column is hidden and the header turned off, and the standard
        /// text style lets the user type values that are not in the list.
        /// </summary>
        private RepositoryItemLookUpEdit CreateLookUpEdit(IList<FilterParameterValues> paramCollection)
        {
            if (!paramCollection.Any()) return null;
            var lookUpEdit = new RepositoryItemLookUpEdit()
            {
                DataSource = paramCollection,
                ValueMember = nameof(IFilterValue.FieldName),
                DisplayMember = nameof(IFilterValue.Caption),
                BestFitMode = BestFitMode.BestFitResizePopup,
                DropDownRows = 15,
                SearchMode = SearchMode.AutoFilter,
                AutoSearchColumnIndex = 1,
                PopupFilterMode = PopupFilterMode.StartsWith,
            };

            lookUpEdit.PopulateColumns();
            lookUpEdit.Columns[nameof(IFilterValue.FieldName)].Visible = false;
            lookUpEdit.ShowHeader = false;
            lookUpEdit.TextEditStyle = TextEditStyles.Standard;
            lookUpEdit.ProcessNewValue += LookUp_ProcessNewValue;
            lookUpEdit.BestFitMode = BestFitMode.BestFitResizePopup;
            lookUpEdit.NullText = string.Empty;
            return lookUpEdit;
        }

        /// <summary>
        /// Accepts a typed value that is not yet in the list by appending it and marking the event
        /// handled, so the editor keeps it instead of rejecting it. Null, the NullText and empty
        /// strings are ignored.
        /// </summary>
        private void LookUp_ProcessNewValue(object sender, ProcessNewValueEventArgs e)
        {
            var lookUp = ((LookUpEdit)sender).Properties;
            if (e.DisplayValue == null || lookUp.NullText.Equals(e.DisplayValue) || string.Empty.Equals(e.DisplayValue))
                return;
            ((IList<FilterParameterValues>)lookUp.DataSource).Add(new FilterParameterValues(e.DisplayValue.ToString()));
            e.Handled = true;
        }

        private void FilterControl_BeforeShowValueEditor(object sender, ShowValueEditorEventArgs e)
        {
            // A missing node, an unknown caption or a null editor leaves the default text editor
            // in place.
            string fieldName = e.CurrentNode?.Property?.DisplayName ?? string.Empty;
            if (string.IsNullOrEmpty(fieldName) || !fValueEditorDict.TryGetValue(fieldName, out RepositoryItemLookUpEdit editor) || editor == null)
                return;

            if (editor.DataSource is IList<FilterParameterValues> parameterList)
            {
                // The operand already in the condition is added when missing, so a loaded filter
                // with Status = 'Pending' still shows 'Pending' in a dropdown that only held Open
                // and Closed.
                var possibleParameterChanges = e.OperandValue.Value.GuardedToString();
                if (parameterList.All(x => x.FieldName != possibleParameterChanges))
                {
                    parameterList.Add(new FilterParameterValues(possibleParameterChanges));
                }
            }
            e.CustomRepositoryItem = editor;
        }

        private void FilterControl_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Walks backwards so RemoveAt does not shift the indexes still to be visited.
            for (int i = e.Menu.Items.Count - 1; i >= 0; i--)
            {
                if (!IsCorrectMenuItem((e.Menu as DXSubMenuItem).Items[i].Caption))
                    (e.Menu as DXSubMenuItem).Items.RemoveAt(i);
            }
        }

        private bool IsCorrectMenuItem(string caption)
        {
            // Case-insensitive prefix match: "Is greater than or equal to" is removed, while
            // "Equals" is kept.
            List<string> filter = new List<string>() {"is greater", "is less", "is between", "is not between"};
            return filter.All(x => !caption.StartsWith(x, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Caption and field name hold the same string, so the dropdown stores exactly what it
        /// shows.
        /// </summary>
        private class FilterParameterValues: IFilterValue
        {
            internal FilterParameterValues(string value)
            {
                Caption = value;
                FieldName = value;
            }

            public string Caption { get; }
            public string FieldName { get; }
        }

        /// <summary>
        /// Every column is typed string with the String clause class, so only string operators
        /// apply. IsList is true only after AddChildren received at least one child.
        /// </summary>
        private class FilterParameters : UnboundFilterColumn
        {
            private List<IBoundProperty> fChildren;

            public FilterParameters(string columnCaption, string fieldName, RepositoryItem repository) : 
                base(columnCaption, fieldName, typeof(string), repository, DevExpress.Data.Filtering.Helpers.FilterColumnClauseClass.String)
            {
            }

            public override List<IBoundProperty> Children => fChildren;
            public override bool IsList => fChildren?.Any() == true;

            public void AddChildren(IEnumerable<FilterParameters> children)
            {
                fChildren = children.Cast<IBoundProperty>().ToList();
            }
        }

        /// <summary>
        /// Reflects the editor's current text, read by callers after the dialog closes.
        /// </summary>
        public string FilterString => filterControl1.FilterString;

        protected override void ButtonOKClick()
        {
            // On failure, DialogResult None keeps the dialog open and the subscriber's message is
            // shown as a warning.
            if (!IsFilterStringValid(out var message))
            {
                FormDialog.ShowWarningDialog(message);
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private bool IsFilterStringValid(out string message)
        {
            // With no subscriber any filter string is accepted; otherwise the subscriber sets
            // IsValid and Message on the shared args object.
            if (OnValidateFilterString == null)
            {
                message = string.Empty;
                return true;
            }
            ValidateFilterStringEventArgs eventArgs = new ValidateFilterStringEventArgs(FilterString);
            OnValidateFilterString(this, eventArgs);
            message = eventArgs.Message;
            return eventArgs.IsValid;
        }
    }
}
