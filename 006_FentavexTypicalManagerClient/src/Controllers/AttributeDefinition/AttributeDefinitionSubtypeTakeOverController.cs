/*
 * Builds the editors for a take-over attribute subtype and keeps them in step with SubtypeDto: a
 * type lookup, a value lookup, a channel-number spin edit and a dependent-attribute lookup.
 * CreateLayout must run first, because every other method reads the edits, and most of them read
 * the selected type through GetTakeOverType. Choosing a type refills the value lookup and shows or
 * hides the channel number. Choosing a value refills the dependent lookup, shows or hides it, and
 * stores the value in the DTO. GetValidatedValues reports which of the shown edits hold a value,
 * and data sources come from a helper that is resolved once through ServiceLocator.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Castle.Core.Internal;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.ViewInfo;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Utils.Exceptions;
using EnumListEntry = Fentavex.TypicalManager.Client.Interfaces.EnumType;
using StringConstants = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers.AttributeDefinition
{
    /// <summary>
    /// Layout and validation for a take-over subtype. The value edit is a grid of attributes for
    /// the PanelAttribute, ProjectAttribute and ProductAttribute types, and an enum list for other types.
    /// </summary>
    public class AttributeDefinitionSubtypeTakeOverController : AttributeDefinitionSubtypeBaseController,
        IAttributeDefinitionSubtypeTakeOverController
    {
        /// <summary>
        /// Upper bound for the channel number, used both as the spin edit's MaxValue and in
        /// IsInputGreaterThanMaxValue; for example 99 is accepted and 100 is rejected.
        /// </summary>
        private const int MAX_NUMBER_OF_IO_CHANNELS = 99;

        /// <summary>
        /// Its EditValue is an EnumListEntry whose Key GetTakeOverType casts to
        /// AttributeDefinitionTakeOverType, so it must hold a value before any call to
        /// GetTakeOverType.
        /// </summary>
        private LookUpEdit fSelectionListSubtypeLookUpEdit;
        /// <summary>
        /// Holds an IAttributeBase (or string.Empty) for the three grid types and an EnumListEntry
        /// for all other types; the kind of data depends on the type it was last filled for.
        /// </summary>
        private LookUpEdit fSelectionListValueLookUpEdit;
        /// <summary>
        /// Shown only for IoChannel; its value is written to SubtypeDto.ChannelNumber on each
        /// change.
        /// </summary>
        private SpinEdit fIOChannelNumberSpinEdit;
        private LabelControl fIOChannelNumberLabel;
        /// <summary>
        /// Shown when the selected value maps to AttributeIoType IO, Product or Module; it shares
        /// the third row with the channel edit until SetValueDependentEditVisibility moves the
        /// channel row down.
        /// </summary>
        private LookUpEdit fValueDependentLookUpEdit;
        private LabelControl fValueDependentLabel;
        /// <summary>
        /// Cache behind DataSourceHelper; null until the property is first read.
        /// </summary>
        private IAttributeDefinitionDataSourceHelper fDataSourceHelper;

        /// <summary>
        /// Builds no controls; all edits are created in CreateLayout, so the other members need
        /// CreateLayout to have run.
        /// </summary>
        public AttributeDefinitionSubtypeTakeOverController()
        {
        }

        /// <summary>
        ///     Types to disallow selection.
        /// </summary>
        public IEnumerable<AttributeDefinitionTakeOverType> DisabledTakeOverTypes { get; set; }

        /// <summary>
        /// Resolves the helper on first access and stores it, so later reads return the stored
        /// object without asking ServiceLocator again.
        /// </summary>
        private IAttributeDefinitionDataSourceHelper DataSourceHelper =>
            fDataSourceHelper ?? (fDataSourceHelper = ServiceLocator.Get<IAttributeDefinitionDataSourceHelper>());

        /// <summary>
        ///     Creates lookup edits with subtype and value selection and adds them to the view.
        /// </summary>
        internal override void CreateLayout(IAttributeDefinitionSubtypeUC subtypeUC)
        {
            // The subtype and value labels stay local because nothing changes them later; the
            // channel and dependent labels are kept in fields since their visibility and position
            // change.
            var fSelectionSubtypeLabel = new LabelControl
            {
                Text = StringConstants.Caption_AttributeDefinitionSubtype,
                Location = new Point(X_LOCATION_FIRST_ROW, Y_LOCATION_FIRST_ROW)
            };
            var fSelectionValueLabel = new LabelControl
            {
                Text = StringConstants.Caption_AttributeDefinitionValue,
                Location = new Point(X_LOCATION_FIRST_ROW, Y_LOCATION_SECOND_ROW)
            };
            fIOChannelNumberLabel = new LabelControl
            {
                Text = StringConstants.Caption_ChannelNr,
                Location = new Point(X_LOCATION_FIRST_ROW, Y_LOCATION_THIRD_ROW)
            };
            fValueDependentLabel = new LabelControl
            {
                Text = StringConstants.Caption_Attribute,
                Location = new Point(X_LOCATION_FIRST_ROW, Y_LOCATION_THIRD_ROW)
            };

            // The order matters: the subtype edit must hold a type before the value and channel
            // edits read it, and CreateValueLookupEdit writes TakeOverValue to the DTO, which
            // CreateValueDependentLookUpEdit then reads.
            CreateSubtypeLookupEdit();
            CreateValueLookupEdit();
            CreateIOChannelNumberSpinEdit();
            CreateValueDependentLookUpEdit();
            subtypeUC.AddControl(fSelectionSubtypeLabel);
            subtypeUC.AddControl(fSelectionValueLabel);
            subtypeUC.AddControl(fIOChannelNumberLabel);
            subtypeUC.AddControl(fSelectionListSubtypeLookUpEdit);
            subtypeUC.AddControl(fSelectionListValueLookUpEdit);
            subtypeUC.AddControl(fIOChannelNumberSpinEdit);
            subtypeUC.AddControl(fValueDependentLabel);
            subtypeUC.AddControl(fValueDependentLookUpEdit);

            // Runs after the edits exist, because it reads the value edit's selection and moves
            // the channel label and spin edit.
            SetValueDependentEditVisibility();

            SetIOChannelNumberVisibility();

            // Gives the DTO a number even for types other than IoChannel, whose spin edit was not
            // loaded from the DTO.
            SubtypeDto.ChannelNumber = SubtypeDto.ChannelNumber ?? 0;

            // Hooked last, so the EditValue assignments made while building do not run the change
            // handlers.
            SetEvents();
        }

        private void CreateSubtypeLookupEdit()
        {
            var subtypeLookupEditData = CreateTakeOverSubtypeDataSource();
            fSelectionListSubtypeLookUpEdit =
                CreateEnumLookupEdit(new Point(X_LOCATION_SECOND_ROW, Y_LOCATION_FIRST_ROW), subtypeLookupEditData, ColumnSortOrder.None);

            // The cast needs the DataSource to be the List<EnumListEntry> passed in above; an
            // empty list makes First throw even for a stored None.
            var taskDataSource = (List<EnumListEntry>)fSelectionListSubtypeLookUpEdit.Properties.DataSource;
            // A stored None type is not looked up in the list. The first entry is preselected
            // instead, and the next step writes that entry's type back over the DTO. Any other
            // stored type must be present in the list, or First throws InvalidOperationException.
            // This includes a type filtered out by DisabledTakeOverTypes.
            fSelectionListSubtypeLookUpEdit.EditValue = SubtypeDto.TakeOverType == AttributeDefinitionTakeOverType.None
                ? taskDataSource.First()
                : taskDataSource.First(value => value.Key == (int)SubtypeDto.TakeOverType);

            SubtypeDto.TakeOverType = GetTakeOverType();
        }

        private List<EnumListEntry> CreateTakeOverSubtypeDataSource()
        {
            // Disabled types are compared as ints with the entry keys, so disabling Io drops the
            // entry whose Key is (int)Io. A null or empty set returns the helper's list as is. If
            // every type is disabled the list is empty, and First in CreateSubtypeLookupEdit
            // throws.
            var disabledTypesIds = DisabledTakeOverTypes?.Cast<int>().ToArray() ?? Array.Empty<int>();
            var taskDataSource = DataSourceHelper.CreateTakeOverSubtypeDataSource();
            return !disabledTypesIds.IsNullOrEmpty()
                ? taskDataSource.Where(x => !disabledTypesIds.Contains(x.Key)).ToList()
                : taskDataSource;
        }

        private void CreateValueLookupEdit()
        {
            // The type chosen here fixes the kind of editor; later type changes refill this same
            // LookUpEdit through UpdateValueLookupEditData rather than replacing it.
            var takeOverType = GetTakeOverType();

            // For enum types, a stored TakeOverValue is matched by casting it to int and comparing
            // it with the entry Key, so a value missing from the list, or an empty list, makes
            // First throw.
            fSelectionListValueLookUpEdit = IsGridLookupEdit(takeOverType)
                ? CreateGridLookupEdit(takeOverType)
                : CreateEnumLookupEdit(new Point(X_LOCATION_SECOND_ROW, Y_LOCATION_SECOND_ROW), DataSourceHelper.CreateTakeOverValueEnumDataSource(takeOverType),
                    ColumnSortOrder.None);

            // An empty attribute list keeps the empty value CreateGridLookupEdit set. A stored
            // attribute is matched by DefinitionId, not by reference.
            if (IsGridLookupEdit(GetTakeOverType()) &&
                ((IEnumerable<IAttributeBase>)fSelectionListValueLookUpEdit.Properties.DataSource).Any())
                fSelectionListValueLookUpEdit.EditValue =
                    SubtypeDto.AttributeToTakeOver == null
                        ? ((IEnumerable<IAttributeBase>)fSelectionListValueLookUpEdit.Properties.DataSource).First()
                        : ((IEnumerable<IAttributeBase>)fSelectionListValueLookUpEdit.Properties.DataSource)
                        .First(a => a.DefinitionId == SubtypeDto.AttributeToTakeOver?.DefinitionId);
            else if (!IsGridLookupEdit(GetTakeOverType()))
                fSelectionListValueLookUpEdit.EditValue =
                    SubtypeDto.TakeOverValue == null
                        ? ((List<EnumListEntry>)fSelectionListValueLookUpEdit.Properties.DataSource).First()
                        : ((List<EnumListEntry>)fSelectionListValueLookUpEdit.Properties.DataSource).First(value =>
                            value.Key == (int)SubtypeDto.TakeOverValue);

            // Writes the shown selection back, so the DTO matches the screen. For example, an
            // empty attribute grid leaves string.Empty as EditValue, and this clears both
            // AttributeToTakeOver and TakeOverValue.
            SetDtoTakeOverValue();
        }

        private void CreateIOChannelNumberSpinEdit()
        {
            fIOChannelNumberSpinEdit = new SpinEdit
            {
                Location = new Point(X_LOCATION_SECOND_ROW, Y_LOCATION_THIRD_ROW)
            };
            // Limits the value to 0 through 99; typed text above 99 is also canceled by
            // IOChannelNumberSpinEditEditValueChanging. IsFloatValue false restricts it to whole
            // numbers.
            fIOChannelNumberSpinEdit.Properties.MinValue = decimal.Zero;
            fIOChannelNumberSpinEdit.Properties.MaxValue = MAX_NUMBER_OF_IO_CHANNELS;
            fIOChannelNumberSpinEdit.Properties.IsFloatValue = false;
            fIOChannelNumberSpinEdit.Properties.Mask.MaskType = MaskType.Numeric;
            // Only an IoChannel take-over loads the stored channel number. A null number shows as 0.
            if (GetTakeOverType() == AttributeDefinitionTakeOverType.IoChannel)
                fIOChannelNumberSpinEdit.EditValue = SubtypeDto.ChannelNumber.GetValueOrDefault();
        }

        private void CreateValueDependentLookUpEdit()
        {
            // Built from the TakeOverValue that SetDtoTakeOverValue has just written, not read
            // back from the value edit.
            EntityCollection<IAttributeBase> valueDependentDataSource;
            // IO and Product values draw their dependent attributes from the Io take-over
            // type. Module draws from IoChannel. Any other value gets an empty list.
            if (SubtypeDto.TakeOverValue is AttributeIoType attributeIoType)
                switch (attributeIoType)
                {
                    case AttributeIoType.IO:
                        valueDependentDataSource =
                            DataSourceHelper.CreateTakeOverValueDataSource(AttributeDefinitionTakeOverType.Io,
                                    AttributeIoType.IO)
                                .ToEntityCollection();
                        break;
                    case AttributeIoType.Product:
                        valueDependentDataSource =
                            DataSourceHelper.CreateTakeOverValueDataSource(AttributeDefinitionTakeOverType.Io,
                                    AttributeIoType.Product)
                                .ToEntityCollection();
                        break;
                    case AttributeIoType.Module:
                        valueDependentDataSource =
                            DataSourceHelper.CreateTakeOverValueDataSource(AttributeDefinitionTakeOverType.IoChannel,
                                    AttributeIoType.Module)
                                .ToEntityCollection();
                        break;
                    default:
                        valueDependentDataSource = new EntityCollection<IAttributeBase>();
                        break;
                }
            else
                valueDependentDataSource = new EntityCollection<IAttributeBase>();

            fValueDependentLookUpEdit = new LookUpEdit
            {
                Location = new Point(X_LOCATION_SECOND_ROW, Y_LOCATION_THIRD_ROW),
                Width = ITEM_WIDTH,
                Name = SUBTYPE_LOOKUP_EDIT_NAME
            };
            // A single Name column sorted ascending.
            var gridFields = new List<GridField>
            {
                new(typeof(string), nameof(IAttributeBase.Name), nameof(IAttributeBase.Name))
                {
                    SortOrder = ColumnSortOrder.Ascending
                }
            };
            var lookupData = new GridFieldLookupData(valueDependentDataSource, null, nameof(IAttributeBase.Name),
                gridFields);
            // The drop-down is sized to show every item. With fewer than two items there is
            // nothing to choose, so the edit is read-only, though a single item is still selected
            // below.
            fValueDependentLookUpEdit.Properties.DropDownRows = valueDependentDataSource.Count;
            fValueDependentLookUpEdit.Properties.ShowFooter = false;
            fValueDependentLookUpEdit.Properties.SearchMode = SearchMode.OnlyInPopup;
            fValueDependentLookUpEdit.ReadOnly = valueDependentDataSource.Count < 2;
            ComponentCreator.CreateLookUp(lookupData, fValueDependentLookUpEdit.Properties);
            // A stored AttributeToTakeOver is shown even if it is not in the list; otherwise the
            // first item is shown, or null when the list is empty.
            fValueDependentLookUpEdit.EditValue = SubtypeDto.AttributeToTakeOver ??
                                                  (valueDependentDataSource.Any()
                                                      ? valueDependentDataSource[0]
                                                      : null);
        }

        /// <summary>
        /// Throws when the type edit is empty or holds something other than an EnumListEntry; the
        /// handlers and GetValidatedValues check for that before reaching it.
        /// </summary>
        private AttributeDefinitionTakeOverType GetTakeOverType()
        {
            return (AttributeDefinitionTakeOverType)((EnumListEntry)fSelectionListSubtypeLookUpEdit.EditValue).Key;
        }

        /// <summary>
        /// Returns null when the value edit holds an attribute, string.Empty or nothing. Otherwise
        /// the DTO helper maps the (type, entry key) pair to a typed enum value, which the IsIo
        /// checks compare with AttributeIoType members.
        /// </summary>
        private object GetSelectedAttributeDefinitionTakeOverEnumValue()
        {
            return !(fSelectionListValueLookUpEdit.EditValue is EnumListEntry entry)
                ? null
                : ServiceLocator.Get<IAttributeDefinitionTypeDtoHelper>()
                    .GetTakeOverEnum((AttributeDefinitionTakeOverType)((EnumListEntry)fSelectionListSubtypeLookUpEdit.EditValue).Key, entry.Key);
        }

        /// <summary>
        /// Decides whether a pending channel value exceeds the maximum: "150" or 150m returns true,
        /// "12" returns false, and text that does not parse as an int returns false. Null passes,
        /// and any other value type throws TechnicalException.
        /// </summary>
        private bool IsInputGreaterThanMaxValue(object newValue)
        {
            switch (newValue)
            {
                case string value:
                    return int.TryParse(value, out var channelNr) && channelNr > MAX_NUMBER_OF_IO_CHANNELS;
                case decimal newEditValue:
                    return newEditValue > MAX_NUMBER_OF_IO_CHANNELS;
                case null:
                    return false;
                default:
                    throw new TechnicalException($"Input value is of wrong type: {newValue.GetType()}");
            }
        }

        /// <summary>
        /// Exactly these three types take an attribute grid. The result also decides where
        /// SetDtoTakeOverValue stores the value and whether SetCannotEditValuesInUse locks the
        /// value edit.
        /// </summary>
        private bool IsGridLookupEdit(AttributeDefinitionTakeOverType attributeDefinitionTakeOverType)
        {
            switch (attributeDefinitionTakeOverType)
            {
                case AttributeDefinitionTakeOverType.PanelAttribute:
                case AttributeDefinitionTakeOverType.ProjectAttribute:
                case AttributeDefinitionTakeOverType.ProductAttribute:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Unlike the enum path, an empty attribute list is handled here: string.Empty is set as
        /// EditValue and the edit becomes read-only.
        /// </summary>
        private LookUpEdit CreateGridLookupEdit(AttributeDefinitionTakeOverType attributeDefinitionTakeOverType)
        {
            var lookUpEdit = new LookUpEdit
            {
                Location = new Point(X_LOCATION_SECOND_ROW, Y_LOCATION_SECOND_ROW),
                Width = ITEM_WIDTH
            };
            var attributes = DataSourceHelper.CreateTakeOverValueDataSource(attributeDefinitionTakeOverType);
            var displayMember = nameof(IAttributeBase.Name);
            var gridFields = new List<GridField> { new(typeof(string), displayMember, StringConstants.Gridheader_Attribute) };
            var lookupData = new GridFieldLookupData(attributes.ToEntityCollection(), null, displayMember, gridFields);
            lookUpEdit.Properties.DropDownRows = attributes.Count;
            // The popup takes the editor's width, and the header, footer and search box outside
            // the popup are turned off below.
            lookUpEdit.Properties.PopupWidthMode = PopupWidthMode.UseEditorWidth;
            if (attributes.FirstOrDefault() != null)
            {
                lookUpEdit.EditValue = attributes.First();
                lookUpEdit.ReadOnly = false;
            }
            else
            {
                lookUpEdit.EditValue = string.Empty;
                lookUpEdit.ReadOnly = true;
            }

            lookUpEdit.Properties.ShowHeader = false;
            lookUpEdit.Properties.ShowFooter = false;
            lookUpEdit.Properties.SearchMode = SearchMode.OnlyInPopup;
            ComponentCreator.CreateLookUp(lookupData, lookUpEdit.Properties);
            return lookUpEdit;
        }

        #region Events

        /// <summary>
        /// A cleared type selection is ignored, so the DTO and the editors keep their last state.
        /// </summary>
        private void TakeOverTypeChanged(object sender, EventArgs e)
        {
            if (!(fSelectionListSubtypeLookUpEdit.EditValue is EnumListEntry))
            {
                return;
            }
            // The type goes into the DTO before the value list is refilled. This handler does not
            // store the new value; that is done by TakeOverValueChanged, which is hooked to the
            // value edit.
            SubtypeDto.TakeOverType = GetTakeOverType();
            UpdateValueLookupEditData();
            SetIOChannelNumberVisibility();
        }

        /// <summary>
        /// Shown only for IoChannel; the channel row's position is set separately by
        /// SetValueDependentEditVisibility.
        /// </summary>
        private void SetIOChannelNumberVisibility()
        {
            var visible = GetTakeOverType() == AttributeDefinitionTakeOverType.IoChannel;
            fIOChannelNumberLabel.Visible = visible;
            fIOChannelNumberSpinEdit.Visible = visible;
        }

        /// <summary>
        /// Visible when the selected value maps to AttributeIoType IO, Product or Module, the same
        /// condition GetValidatedValues uses to check the dependent edit.
        /// </summary>
        private void SetValueDependentEditVisibility()
        {
            var valueDependentEditVisible = IsIoProductTakeOver() || IsIoModuleTakeOver();
            fValueDependentLabel.Visible = valueDependentEditVisible;
            fValueDependentLookUpEdit.Visible = valueDependentEditVisible;
            // Both the dependent edit and the channel edit start at y = 85. When the dependent
            // edit is shown, the channel row moves down to 115 so the two do not overlap, for
            // example IoChannel with Module.
            fIOChannelNumberLabel.Location = new Point(X_LOCATION_FIRST_ROW, valueDependentEditVisible ? Y_LOCATION_FOURTH_ROW : Y_LOCATION_THIRD_ROW);
            fIOChannelNumberSpinEdit.Location = new Point(X_LOCATION_SECOND_ROW, valueDependentEditVisible ? Y_LOCATION_FOURTH_ROW : Y_LOCATION_THIRD_ROW);
        }

        /// <summary>
        /// Refills the existing value edit with attributes or enum entries, depending on the new
        /// type.
        /// </summary>
        private void UpdateValueLookupEditData()
        {
            var selectedTakeOverType = GetTakeOverType();
            if (IsGridLookupEdit(selectedTakeOverType))
            {
                UpdateValueLookupGridData(selectedTakeOverType);
            }
            else
            {
                UpdateValueLookupData();
            }
        }

        /// <summary>
        /// Repeats the setup of CreateGridLookupEdit on the existing edit. Unlike creation, no
        /// stored attribute is reselected: the first attribute always becomes the value. The old
        /// columns are cleared before CreateLookUp applies the new grid fields.
        /// </summary>
        private void UpdateValueLookupGridData(AttributeDefinitionTakeOverType attributeDefinitionTakeOverType)
        {
            var attributes = DataSourceHelper.CreateTakeOverValueDataSource(attributeDefinitionTakeOverType);
            var displayMember = nameof(IAttributeBase.Name);
            var gridFields = new List<GridField> { new(typeof(string), displayMember, StringConstants.Gridheader_Attribute) };
            var lookupData = new GridFieldLookupData(attributes.ToEntityCollection(), null, displayMember, gridFields);
            fSelectionListValueLookUpEdit.Properties.DropDownRows = attributes.Count;
            if (attributes.FirstOrDefault() != null)
            {
                fSelectionListValueLookUpEdit.EditValue = attributes.First();
                fSelectionListValueLookUpEdit.ReadOnly = false;
            }
            else
            {
                fSelectionListValueLookUpEdit.EditValue = string.Empty;
                fSelectionListValueLookUpEdit.ReadOnly = true;
            }

            fSelectionListValueLookUpEdit.Properties.Columns.Clear();
            ComponentCreator.CreateLookUp(lookupData, fSelectionListValueLookUpEdit.Properties);
        }

        /// <summary>
        /// First throws if the helper returns no entries for the type. With one entry the edit
        /// becomes read-only, since that entry is the only choice.
        /// </summary>
        private void UpdateValueLookupData()
        {
            var valueLookupEditData =
                DataSourceHelper.CreateTakeOverValueEnumDataSource(GetTakeOverType());
            var gridFields = new List<GridField>
            {
                new(typeof(string), nameof(EnumListEntry.Name), nameof(EnumListEntry.Name)) { SortOrder = ColumnSortOrder.None }
            };
            fSelectionListValueLookUpEdit.Properties.DropDownRows = valueLookupEditData.Count;
            var lookupData = new GridFieldLookupData(valueLookupEditData, null, nameof(EnumListEntry.Name), gridFields);
            fSelectionListValueLookUpEdit.Properties.Columns.Clear();
            ComponentCreator.CreateLookUp(lookupData, fSelectionListValueLookUpEdit.Properties);
            var firstValuePoint = valueLookupEditData.First();
            fSelectionListValueLookUpEdit.EditValue = firstValuePoint;
            fSelectionListValueLookUpEdit.ReadOnly = valueLookupEditData.Count < 2;
        }

        private void UpdateValueDependentLookUpData()
        {
            var selectedTakeOverType = GetTakeOverType();
            // Only Io and IoChannel can lead to a dependent attribute list.
            if (selectedTakeOverType != AttributeDefinitionTakeOverType.Io &&
                selectedTakeOverType != AttributeDefinitionTakeOverType.IoChannel)
                return;

            var attributeDefinitionValueSelectedAttributeDefinitionTakeOverEnumValue =
                GetSelectedAttributeDefinitionTakeOverEnumValue();

            EntityCollection<IAttributeBase> valueDependentDataSource;
            // A value that is not an AttributeIoType, or is another member of it, returns early
            // and leaves the dependent list as it was; the caller's visibility step then hides
            // that stale list.
            if (attributeDefinitionValueSelectedAttributeDefinitionTakeOverEnumValue is AttributeIoType attributeIoType)
                switch (attributeIoType)
                {
                    default:
                        return;
                    case AttributeIoType.IO:
                        valueDependentDataSource =
                            DataSourceHelper.CreateTakeOverValueDataSource(AttributeDefinitionTakeOverType.Io,
                                    AttributeIoType.IO)
                                .ToEntityCollection();
                        break;
                    case AttributeIoType.Product:
                        valueDependentDataSource =
                            DataSourceHelper.CreateTakeOverValueDataSource(AttributeDefinitionTakeOverType.Io,
                                    AttributeIoType.Product)
                                .ToEntityCollection();
                        break;
                    case AttributeIoType.Module:
                        valueDependentDataSource =
                            DataSourceHelper.CreateTakeOverValueDataSource(AttributeDefinitionTakeOverType.IoChannel,
                                    AttributeIoType.Module)
                                .ToEntityCollection();
                        break;
                }
            else
                return;

            // Only the data source is replaced; the Name column set up at creation stays. Unlike
            // at creation, the first item is always selected and the stored attribute is not.
            fValueDependentLookUpEdit.Properties.DataSource = valueDependentDataSource;
            fValueDependentLookUpEdit.Properties.DropDownRows = valueDependentDataSource.Count;
            fValueDependentLookUpEdit.ReadOnly = valueDependentDataSource.Count < 2;
            fValueDependentLookUpEdit.EditValue = valueDependentDataSource.Any() ? valueDependentDataSource[0] : null;
        }

        /// <summary>
        /// The dependent list is refilled before the DTO value is stored. For enum types
        /// SetDtoTakeOverValue writes only TakeOverValue, so the attribute chosen in the dependent
        /// edit remains in AttributeToTakeOver.
        /// </summary>
        private void TakeOverValueChanged(object sender, EventArgs e)
        {
            if (!(fSelectionListSubtypeLookUpEdit.EditValue is EnumListEntry))
            {
                return;
            }
            UpdateValueDependentLookUpData();
            SetValueDependentEditVisibility();
            SetDtoTakeOverValue();
        }

        private void SetDtoTakeOverValue()
        {
            // For grid types this is the raw EditValue, an attribute or string.Empty; for other
            // types it is the mapped enum value or null.
            var takeOverValue = GetTakeOverValue();

            // Attributes go to AttributeToTakeOver and enum values go to TakeOverValue. A null
            // value clears TakeOverValue only; a grid edit without an attribute clears both.
            if (takeOverValue is IAttributeBase attr)
            {
                SubtypeDto.AttributeToTakeOver = attr;
            }
            else if (IsGridLookupEdit(GetTakeOverType()))
            {
                SubtypeDto.AttributeToTakeOver = null;
                SubtypeDto.TakeOverValue = null;
            }
            else
            {
                SubtypeDto.TakeOverValue = takeOverValue;
            }
        }

        /// <summary>
        /// Convert.ToInt32 turns a null EditValue into 0, so clearing the edit stores 0 in the DTO,
        /// while GetValidatedValues still flags the empty edit.
        /// </summary>
        private void IOChannelNumberSpinEditEditValueChanged(object sender, EventArgs e)
        {
            SubtypeDto.ChannelNumber = Convert.ToInt32(fIOChannelNumberSpinEdit.EditValue);
        }

        /// <summary>
        /// Canceling keeps the previous value, so an input above 99 never reaches the Changed
        /// handler or the DTO.
        /// </summary>
        private void IOChannelNumberSpinEditEditValueChanging(object sender, ChangingEventArgs e)
        {
            e.Cancel = IsInputGreaterThanMaxValue(e.NewValue);
        }

        /// <summary>
        /// Maps each checked control to whether it currently holds a value; the type and value
        /// edits are always included.
        /// </summary>
        protected override Dictionary<Control, bool> GetValidatedValues()
        {
            var validatedValues = new Dictionary<Control, bool>
            {
                { fSelectionListSubtypeLookUpEdit, fSelectionListSubtypeLookUpEdit.EditValue != null },
                { fSelectionListValueLookUpEdit, fSelectionListValueLookUpEdit.EditValue != null }
            };

            // A cleared type is flagged above; the checks below read the type.
            if (fSelectionListSubtypeLookUpEdit.EditValue == null)
                return validatedValues;

            // The channel number is checked only for IoChannel, the only type that shows it.
            if (GetTakeOverType() == AttributeDefinitionTakeOverType.IoChannel)
                validatedValues.Add(fIOChannelNumberSpinEdit, IsChannelNumberSpinEditValueValid());

            // The dependent edit is checked only under the same condition that makes it visible.
            if (IsIoProductTakeOver() || IsIoModuleTakeOver())
                validatedValues.Add(fValueDependentLookUpEdit, fValueDependentLookUpEdit.EditValue != null);

            return validatedValues;
        }

        /// <summary>
        /// Equals on the boxed enum is true only for that exact AttributeIoType member; a null or
        /// any other enum value gives false.
        /// </summary>
        private bool IsIoProductTakeOver()
        {
            return AttributeIoType.Product.Equals(GetSelectedAttributeDefinitionTakeOverEnumValue()) ||
                   AttributeIoType.IO.Equals(GetSelectedAttributeDefinitionTakeOverEnumValue());
        }

        private bool IsIoModuleTakeOver()
        {
            return AttributeIoType.Module.Equals(GetSelectedAttributeDefinitionTakeOverEnumValue());
        }

        /// <summary>
        /// The spin edit's Changing handler can reject an out-of-range value before its Changed
        /// handler copies the value into the DTO.
        /// </summary>
        private void SetEvents()
        {
            fSelectionListSubtypeLookUpEdit.EditValueChanged += TakeOverTypeChanged;
            fSelectionListValueLookUpEdit.EditValueChanged += TakeOverValueChanged;
            fIOChannelNumberSpinEdit.EditValueChanging += IOChannelNumberSpinEditEditValueChanging;
            fIOChannelNumberSpinEdit.EditValueChanged += IOChannelNumberSpinEditEditValueChanged;
            fValueDependentLookUpEdit.EditValueChanged += ValueDependentLookUpEditValueChanged;
        }

        /// <summary>
        /// The as cast stores null for any value that is not an attribute, which clears
        /// AttributeToTakeOver.
        /// </summary>
        private void ValueDependentLookUpEditValueChanged(object sender, EventArgs e)
        {
            SubtypeDto.AttributeToTakeOver = fValueDependentLookUpEdit.EditValue as IAttributeBase;
        }

        #endregion

        /// <summary>
        /// The type can no longer change. The value edit is locked for grid types and set to
        /// ReadOnly false for enum types, so an enum value can still be changed even if the edit
        /// was read-only before.
        /// </summary>
        protected override void SetCannotEditValuesInUse()
        {
            fSelectionListSubtypeLookUpEdit.ReadOnly = true;
            fSelectionListValueLookUpEdit.ReadOnly = IsGridLookupEdit(GetTakeOverType());
        }

        /// <summary>
        /// Shared by SetDtoTakeOverValue to choose between the attribute held in the edit and the
        /// mapped enum value.
        /// </summary>
        private object GetTakeOverValue()
        {
            return IsGridLookupEdit(GetTakeOverType())
                ? fSelectionListValueLookUpEdit.EditValue
                : GetSelectedAttributeDefinitionTakeOverEnumValue();
        }

        /// <summary>
        /// Only presence is checked here; the range is enforced while typing by the
        /// EditValueChanging handler.
        /// </summary>
        private bool IsChannelNumberSpinEditValueValid()
        {
            return fIOChannelNumberSpinEdit.EditValue != null;
        }
    }
}
