/*
 * Builds and keeps in step three lookup editors for a count attribute subtype (count type, scope,
 * value type), plus a filter button and a help button. CreateLayout seeds each editor from
 * SubtypeDto and writes the resolved key back, in the order count type, scope, value type, because
 * each later editor reads the earlier ones. SetEvents then wires the change handlers. A new count
 * type rebuilds the scope and value lists and clears the filter string, and a scope of None or IO
 * locks the value type to Sum. A changing handler on the value type asks the user before a change
 * that would reset an existing filter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Forms;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Enums;
using Property = Fentavex.TypicalManager.Client.Interfaces.EnumType;
using ResourceHandler = Fentavex.TypicalManager.Client.Properties.Resources;
using CollectionHelper = Fentavex.TypicalManager.Utils.Extensions.Extensions;

namespace Fentavex.TypicalManager.Client.Controllers.AttributeDefinition
{
    public class AttributeDefinitionSubtypeCountController : AttributeDefinitionSubtypeBaseController, IAttributeDefinitionSubtypeCountController
    {
        /// <summary>
        /// Resolved from the ServiceLocator on first use through DataSourceHelper and cached
        /// afterwards.
        /// </summary>
        private IAttributeDefinitionDataSourceHelper fDataSourceHelper;
        private LookUpEdit fSelectionListSubtypeLookUpEdit;

        private LookUpEdit fSelectionListScopeLookUpEdit;

        private LookUpEdit fSelectionListValueLookUpEdit;

        private IAnalyticsManager AnalyticsManager => BusinessServices.AnalyticsManager;

        private ISupportService SupportService => BusinessServices.SupportService;

        private IAttributeDefinitionDataSourceHelper DataSourceHelper
        {
            get { return fDataSourceHelper ?? (fDataSourceHelper = ServiceLocator.Get<IAttributeDefinitionDataSourceHelper>());}
        }

        /// <summary>
        /// Labels go in the first column and editors in the second, one row each for type, scope
        /// and value.
        /// </summary>
        internal override void CreateLayout(IAttributeDefinitionSubtypeUC subtypeUC)
        {
            var countLabelControl = new LabelControl();
            countLabelControl.Text = ResourceHandler.Value("Caption_AttributeDefinitionSubtype");
            countLabelControl.Location = new Point(X_LOCATION_FIRST_ROW, Y_LOCATION_FIRST_ROW);

            var scopeLabelControl = new LabelControl();
            scopeLabelControl.Text = ResourceHandler.Value("Caption_AttributeDefinitionScope");
            scopeLabelControl.Location = new Point(X_LOCATION_FIRST_ROW, Y_LOCATION_SECOND_ROW);

            var countValueTypeLabelControl = new LabelControl();
            countValueTypeLabelControl.Text = ResourceHandler.Value("Caption_AttributeDefinitionValue");
            countValueTypeLabelControl.Location = new Point(X_LOCATION_FIRST_ROW, Y_LOCATION_THIRD_ROW);
            
            // Order matters: the scope list is built from the selected count type, and the value
            // editor's read-only state reads the selected scope.
            CreateSubtypeLookupEdit(SubtypeDto.CountType);
            CreateScopeLookupEdit(SubtypeDto.CountScope);
            // SubtypeDto.CountType was already rewritten by CreateSubtypeLookupEdit, so a None in
            // the DTO arrives here as the first listed type's key.
            CreateValueLookUpEdit(SubtypeDto.CountValueType, SubtypeDto.CountType);
            var filterButton = CreateFilterButton();
            var helpButton = CreateHelpButton();

            subtypeUC.AddControl(countLabelControl);
            subtypeUC.AddControl(scopeLabelControl);
            subtypeUC.AddControl(countValueTypeLabelControl);
            subtypeUC.AddControl(fSelectionListSubtypeLookUpEdit);
            subtypeUC.AddControl(fSelectionListScopeLookUpEdit);
            subtypeUC.AddControl(fSelectionListValueLookUpEdit);
            subtypeUC.AddControl(filterButton);
            subtypeUC.AddControl(helpButton);
            // Handlers are attached only after the initial values are set, so seeding the editors
            // fires none of them.
            SetEvents();
        }

        private void CreateSubtypeLookupEdit(AttributeCountMainType countType)
        {
            fSelectionListSubtypeLookUpEdit = CreateEnumLookupEdit(new Point(X_LOCATION_SECOND_ROW, Y_LOCATION_FIRST_ROW), DataSourceHelper.CreateCountSubtypeDataSource(), ColumnSortOrder.None);
            // None selects the first entry. Any other type must have a matching
            // Key in the data source, or First throws InvalidOperationException.
            fSelectionListSubtypeLookUpEdit.EditValue = countType == AttributeCountMainType.None ? ((List<Property>)fSelectionListSubtypeLookUpEdit.Properties.DataSource).First() : ((List<Property>)fSelectionListSubtypeLookUpEdit.Properties.DataSource).First(value => value.Key == (int)countType);
            // Writing back the resolved key replaces a None in the DTO with the key of the first
            // entry.
            SubtypeDto.CountType = GetCountType();
        }

        private void CreateScopeLookupEdit(AttributeCountScope scope)
        { 
            // The scope choices depend on the count type, so the subtype editor must already hold
            // a Property.
            fSelectionListScopeLookUpEdit = CreateEnumLookupEdit(new Point(X_LOCATION_SECOND_ROW, Y_LOCATION_SECOND_ROW), DataSourceHelper.CreateCountScopeTypeDataSource(GetCountType()), ColumnSortOrder.None);
            fSelectionListScopeLookUpEdit.EditValue = scope == AttributeCountScope.None ? ((List<Property>)fSelectionListScopeLookUpEdit.Properties.DataSource).First() : ((List<Property>)fSelectionListScopeLookUpEdit.Properties.DataSource).First(value => value.Key == (int)scope);
            SubtypeDto.CountScope = GetScope();
        }

        private void CreateValueLookUpEdit(AttributeCountValueType valueType, AttributeCountMainType countType)
        { 
            fSelectionListValueLookUpEdit = CreateEnumLookupEdit(new Point(X_LOCATION_SECOND_ROW, Y_LOCATION_THIRD_ROW), DataSourceHelper.CreateCountValueTypeDataSource(countType), ColumnSortOrder.None);
            fSelectionListValueLookUpEdit.Properties.KeyMember = "Key";
            // Reads the scope editor, so this needs CreateScopeLookupEdit to have run first.
            fSelectionListValueLookUpEdit.ReadOnly = !IsAttributeCountTypeWithSelectableValueType();
            fSelectionListValueLookUpEdit.EditValue = valueType == AttributeCountValueType.None ? ((List<Property>)fSelectionListValueLookUpEdit.Properties.DataSource).First() : ((List<Property>)fSelectionListValueLookUpEdit.Properties.DataSource).First(value => value.Key == (int)valueType);
            SubtypeDto.CountValueType = GetValueType();
        }

        private SimpleButton CreateFilterButton()
        {
            var button = new SimpleButton();
            button.Location = new Point(X_LOCATION_FIRST_ROW, Y_LOCATION_FOURTH_ROW);
            button.Text = ResourceHandler.Value("Caption_AttributeDefinitionCountFilter");
            button.Click += FilterButtonClick;
            return button;
        }

        private SimpleButton CreateHelpButton()
        {
            SimpleButton helpButton = new SimpleButton();
            helpButton.Location = new Point(X_LOCATION_THIRD_ROW,Y_LOCATION_SECOND_ROW);
            helpButton.Image = ImageService.GetImageByTypeDisplayString("Help");
            helpButton.BorderStyle = BorderStyles.NoBorder;
            helpButton.Width = 20;
            helpButton.Click += HelpButtonClick;
            return helpButton;
        }

        /// <summary>
        /// Records an analytics event, then opens the knowledge base article for count attributes.
        /// </summary>
        private void HelpButtonClick(object sender, EventArgs e)
        {
            AnalyticsManager.StartNewAnalyticsEvent("Count", "Count help");
            SupportService.OpenKnowledgeBaseArticle(SolutionArticle.ACount_attribute);
        }

        /// <summary>
        /// Wraps the live SubtypeDto in a count type DTO for the filter editor, then copies the
        /// DTO's FilterString back once DoOnEditFilter returns.
        /// </summary>
        private void FilterButtonClick(object sender, EventArgs e)
        {

            var countType = new AttributeDefinitionCountTypeDto
            {
                SubtypeDto = SubtypeDto,
            };

            var filterController = ServiceLocator.Get<IFilterController>();
            filterController.DoOnEditFilter(countType,null);
            SubtypeDto.FilterString = countType.FilterString;
        }

        /// <summary>
        /// Runs when the count type changes. Both dependent lists are rebuilt for the new type and
        /// reset to their first entries.
        /// </summary>
        private void SubtypeChanged(Object sender, EventArgs e)
        {
            // A null or non-Property value leaves the dependent editors untouched.
            if (!(fSelectionListSubtypeLookUpEdit.EditValue is Property))
            {
                return;
            }
            var dataSource = DataSourceHelper.CreateCountScopeTypeDataSource(GetCountType());
            fSelectionListScopeLookUpEdit.Properties.DataSource = dataSource;
            // DropDownRows equals the entry count, so the whole list shows without scrolling.
            fSelectionListScopeLookUpEdit.Properties.DropDownRows = dataSource.Count;
            // First requires the helper to return at least one scope. Setting EditValue raises
            // ScopeChanged, which stores the new scope in SubtypeDto.
            fSelectionListScopeLookUpEdit.EditValue =dataSource.First();

            var dataSourceValueType = DataSourceHelper.CreateCountValueTypeDataSource(GetCountType());
            fSelectionListValueLookUpEdit.Properties.DataSource = dataSourceValueType;
            fSelectionListValueLookUpEdit.Properties.DropDownRows = dataSourceValueType.Count;
            fSelectionListValueLookUpEdit.EditValue = dataSourceValueType.First();
            // Any filter built for the previous count type is discarded.
            SubtypeDto.FilterString = String.Empty;
            SubtypeDto.CountType = GetCountType();
        }

        private void SetEvents()
        {
            fSelectionListSubtypeLookUpEdit.EditValueChanged += SubtypeChanged;
            fSelectionListScopeLookUpEdit.EditValueChanged += ScopeChanged;
            fSelectionListValueLookUpEdit.EditValueChanged += ValueTypedChanged;
            // The Changing event runs before the value is committed, so ValueTypeChanging can veto
            // the change.
            fSelectionListValueLookUpEdit.EditValueChanging += ValueTypeChanging;
        }

        /// <summary>
        /// The change goes through silently unless it crosses the IO-channel boundary while a
        /// filter exists. Yes clears the filter and allows the change; No sets Cancel and keeps the
        /// old value.
        /// </summary>
        private void ValueTypeChanging(Object sender, ChangingEventArgs e)
        {
            if (!AreFilterItemsChanged(e) || CollectionHelper.IsNullOrEmpty(SubtypeDto.FilterString))
            {
                return;
            }

            if (FormDialog.ShowWarningYesNoDialog(null, ResourceHandler.Value("Warning_Value_Change_Will_Reset_Count_Filter")) == System.Windows.Forms.DialogResult.Yes)
            {
                SubtypeDto.FilterString = String.Empty;
                return;
            }
            e.Cancel = true;
        }
        private void ScopeChanged(Object sender, EventArgs e)
        {
            if (!(fSelectionListScopeLookUpEdit.EditValue is Property))
            {
                return;
            }
            // Scope None or IO leaves no value type to choose, so the value is forced to Sum and
            // locked.
            if (!IsAttributeCountTypeWithSelectableValueType())
            {
                // A new Property carrying the Sum key; GetValueType reads only its Key.
                fSelectionListValueLookUpEdit.EditValue = new Property(((int)AttributeCountValueType.Sum), ResourceHandler.Value("AttributeCountValue_Sum"));
                fSelectionListValueLookUpEdit.ReadOnly = true;
            }
            else
            {
                fSelectionListValueLookUpEdit.ReadOnly = false;
            }
            SubtypeDto.CountScope = GetScope();
        }

        private void ValueTypedChanged(Object sender, EventArgs e)
        {
            if (!(fSelectionListValueLookUpEdit.EditValue is Property))
            {
                return;
            }
            SubtypeDto.CountValueType = GetValueType();
        }

        /// <summary>
        /// These three getters cast EditValue straight to Property and throw if it holds anything
        /// else, which is why the handlers check the type first. For example, Key 2 converts to the
        /// enum member with value 2.
        /// </summary>
        private AttributeCountMainType GetCountType()
        {
            return (AttributeCountMainType)((Property)fSelectionListSubtypeLookUpEdit.EditValue).Key;
        }

        private AttributeCountScope GetScope()
        {
            return (AttributeCountScope)((Property)fSelectionListScopeLookUpEdit.EditValue).Key;
        }

        private AttributeCountValueType GetValueType()
        {
            return (AttributeCountValueType)((Property)fSelectionListValueLookUpEdit.EditValue).Key;
        }

        /// <summary>
        /// Valid when scope is empty, when the scope allows no value choice, or when a value is
        /// set. Checking scope for null first keeps GetScope from casting null.
        /// </summary>
        private bool ValidateValueComboBoxValue()
        {
            return fSelectionListScopeLookUpEdit.EditValue == null || !IsAttributeCountTypeWithSelectableValueType() || fSelectionListValueLookUpEdit.EditValue!=null;
        }

        /// <summary>
        /// For example, scope IO gives false, so the value editor is locked to Sum.
        /// </summary>
        private bool IsAttributeCountTypeWithSelectableValueType()
        {
            return GetScope() != AttributeCountScope.None && GetScope() != AttributeCountScope.IO;
        }
        
        /// <summary>
        /// Only the count type is locked; scope and value type stay editable.
        /// </summary>
        protected override void SetCannotEditValuesInUse()
        {
            fSelectionListSubtypeLookUpEdit.ReadOnly = true;
        }

        /// <summary>
        /// Pairs each editor with whether its current content counts as valid.
        /// </summary>
        protected override Dictionary<Control, Boolean> GetValidatedValues()
        {
            return new Dictionary<Control, bool>
                   {
                        { fSelectionListSubtypeLookUpEdit , fSelectionListSubtypeLookUpEdit.EditValue != null}, 
                        { fSelectionListScopeLookUpEdit , fSelectionListScopeLookUpEdit.EditValue != null}, 
                        { fSelectionListValueLookUpEdit , ValidateValueComboBoxValue() }
                   };
        }

        /// <summary>
        /// True only when the subtype's display Name matches the hardware structure caption and the
        /// old and new value types differ in IO-channel membership. The match is by text, not by
        /// key.
        /// </summary>
        private bool AreFilterItemsChanged(EventArgs e)
        {
            if (!(e is ChangingEventArgs changingEventArgs) || (fSelectionListSubtypeLookUpEdit.EditValue as Property)?.Name != ResourceHandler.Value("AttributeType_CountHardwareStructure"))
            {
                return false;
            }

            try
            {
                var oldCountValueTypeInt = ((Property)changingEventArgs.OldValue).Key;
                var newCountValueTypeInt = ((Property)changingEventArgs.NewValue).Key;

                return IsHardwareStructureIOChannelCount(oldCountValueTypeInt) != IsHardwareStructureIOChannelCount(newCountValueTypeInt);
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// For example, switching between two of these three types gives true on both sides, so
        /// there is no prompt; switching from one of them to Sum gives a mismatch.
        /// </summary>
        private bool IsHardwareStructureIOChannelCount(int attributeCountValueTypeInt)
        {
            {
                return attributeCountValueTypeInt == (int)AttributeCountValueType.BeeFinityIOChannel ||
                       attributeCountValueTypeInt == (int)AttributeCountValueType.BeeInstHardwareStructureIOChannel ||
                       attributeCountValueTypeInt == (int)AttributeCountValueType.CDPiscina1000HardwareStructureIOChannel;
            }
        }
    }
}
