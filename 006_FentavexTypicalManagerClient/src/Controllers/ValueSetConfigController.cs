/*
 * Presents the configuration of one value set. On the left is a grid of its config attributes; on
 * the right is a library attributes tab whose items can be dropped into the grid. SetConfiguration
 * must run before BuildForm, because BuildForm and every handler read fValueSet. Changing an
 * attribute's selector type opens a dialog whose OK callback, SelectConfigType, links or unlinks a
 * manufacturer group, saves and reloads the grid. Drops are accepted and linked through
 * BusinessServices.Linker, either appending to the config or inserting after the target row, and
 * every link is followed by a save. ReloadData re-fetches the value set by DefinitionId and
 * rebuilds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Xpo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Utils.Exceptions;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Client.Constants;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Client.Controllers.LibraryDetails;
using LanguageManager = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Controller for the value set configuration detail
    /// </summary>
    public class ValueSetConfigController : BaseController, IFormPresenter
    {
        #region Members
        /// <summary>
        /// Supplies the library attributes tab; its collection-change event refreshes the config
        /// grid.
        /// </summary>
        private readonly ILibraryDetailAttributesController fLibraryDetailAttributesController;
        private readonly IValueSetService fValueSetService;
        /// <summary>
        /// Value set being configured; it stays null until SetConfiguration is called.
        /// </summary>
        private ValueSet fValueSet;
        /// <summary>
        /// Replaced by each BuildForm; RefreshViews and SelectConfigType act on the current
        /// instance.
        /// </summary>
        private ValueSetConfigUC fValueSetConfigUC;

        internal event OnSelectObject OnNavigateBack;
        #endregion

        #region Construction
        internal ValueSetConfigController()
            : base(GuiView.EntryLevel)
        {
            // Tags this controller as the value-set configuration detail form.
            FormTag = (int)SelectedForm.ValueSetConfigDetail;
            fValueSetService = ServiceLocator.Get<IValueSetService>();
            fLibraryDetailAttributesController = ServiceLocator.Get<ILibraryDetailAttributesController>();
        }
        #endregion

        #region Api methods
        /// <summary>
        /// Sets the configuration for the valueSetdetail
        /// </summary>
        /// <param name="valueSet">The value set.</param>
        public void SetConfiguration(ValueSet valueSet)
        {
            // A null value set is rejected before it is stored, under the name "ValueSet".
            valueSet.ValidateForNull("ValueSet");
            fValueSet = valueSet;
        }

        public void BuildForm()
        {
            var objectDataCollection = fValueSet.Config.ValueSetConfigAttributes;
            var displayFields = GetDisplayFieldsValueSetConfigAttributes();

            // SourceTarget lets the grid both receive drops and act as a drag source.
            fValueSetConfigUC = new ValueSetConfigUC(fValueSet, GuiView.Select, DragDropMode.SourceTarget);
            SetEvents(fValueSetConfigUC);
            SetTags(fValueSetConfigUC);
            var selectorsDataViewLibrary = GetLibraryDataViewLibrary();
            // Events and tags are wired before the data is configured.
            fValueSetConfigUC.Configure(objectDataCollection, displayFields);

            // The config grid becomes the main view and the library tab the right-hand view.
            DoViewChanged(fValueSetConfigUC, selectorsDataViewLibrary);
            fValueSetConfigUC.SetActiveRow();
        }

        private List<GridField> GetDisplayFieldsValueSetConfigAttributes()
        {
            string attributeHeaderCaption = LanguageManager.GetString("Gridheader_Attribute");
            string attributeTypeHeaderCaption = LanguageManager.GetString("Gridheader_AttributeType");
            string attributeConfigHeaderCaption = LanguageManager.GetString("Gridheader_ValueSetConfigSelector");
            string attributeSequenceCaption = LanguageManager.GetString("Gridheader_SequenceNumber");
            // The selector column is edited through a combo box filled from
            // GridExtension.ConfigTypeGridItems; rows sort ascending by SequenceNumber.
            var displayFields = new List<GridField>
                                {
                                    new GridField(typeof(string), "AttributeName", attributeHeaderCaption, true),
                                    new GridField(typeof(string), "AttributeTypeAsString", attributeTypeHeaderCaption, true),
                                    new GridField(typeof(string), "ConfigTypeAsString", attributeConfigHeaderCaption, false, ColumnSortOrder.None, GridFieldDisplayFieldType.ComboBoxString)
                                    {
                                        customIEnum = GridExtension.ConfigTypeGridItems()
                                    },
                                    new GridField(typeof(int), "SequenceNumber", attributeSequenceCaption, false, ColumnSortOrder.Ascending)
                                };
            return displayFields;
        }

        private BaseUC GetLibraryDataViewLibrary()
        {
            return new TabViewUC(GetTabPagesLibraryValueSetConfig())
            {
                Caption = LanguageManager.GetString("Caption_LibraryDetail")
            };
        }

        private List<TabViewUC.TabPage> GetTabPagesLibraryValueSetConfig()
        {
            var tabPages = new List<TabViewUC.TabPage>
                           {
                               CreateTabPageAttribute()
                           };
            return tabPages;
        }

        private TabViewUC.TabPage CreateTabPageAttribute()
        {
            var tabPage = new TabViewUC.TabPage
                          {
                              Name = LanguageManager.GetString("Caption_Attributes"),
                              Control = fLibraryDetailAttributesController.CreateAttributeDataViewLibrary()
                          };
            // Any change to the library attribute collection refreshes the config grid's displayed
            // data.
            fLibraryDetailAttributesController.OnAttributeInCollectionChanged += (sender, args) => RefreshViews();
            fLibraryDetailAttributesController.ShowButtons(true);
            // Places the library tab on the right-hand side.
            SetTags(tabPage.Control, Position.Right);
            return tabPage;
        }

        private void RefreshViews()
        {
            // Refreshes the grid from the objects it already holds, without re-querying.
            fValueSetConfigUC.ValueSetConfigView.GridView.RefreshData();
        }
        #endregion

        #region Implementation
        private void SetEvents(ValueSetConfigUC valueSetConfigUC)
        {
            SetDelegates(valueSetConfigUC.ValueSetConfigView);
            SetTags(valueSetConfigUC.ValueSetConfigView);
            valueSetConfigUC.OnNavigateBack += DoGotoValueSet;
            // The config-type cell button opens the selector dialog.
            valueSetConfigUC.OnChangeConfigType += ShowValueSetConfigTypeForm;
        }

        private void ShowValueSetConfigTypeForm(object sender, ButtonPressedEventArgs e)
        {
            var manufacturerGroupService = ServiceLocator.Get<IManufacturerGroupService>();
            using (var selectValueSetConfigTypeForm = new SelectValueSetConfigTypeForm())
            {
                // The dialog is pre-filled with the selected attribute's current type and
                // manufacturer group, plus every available group.
                selectValueSetConfigTypeForm.Setup(GetSelectedValueSetAttribute().ConfigType, manufacturerGroupService.GetGroups(), GetSelectedValueSetAttribute().ManufacturerGroup);
                // On OK the dialog calls SelectConfigType, whose bool result reports whether the
                // change was applied.
                selectValueSetConfigTypeForm.OnConfigTypeOKClick += SelectConfigType;
                selectValueSetConfigTypeForm.ShowDialog();
            }
        }

        /// <summary>
        /// Navigate back to the value set
        /// </summary>
        /// <param name="selectedObject"></param>
        private void DoGotoValueSet(IFentavexBase selectedObject)
        {
            OnNavigateBack?.Invoke(selectedObject);
        }

        private bool SelectConfigType(ValueSetConfigType configType, ManufacturerGroup manufacturerGroup)
        {
            var valueSetConfigAttribute = GetSelectedValueSetAttribute();
            var warningMessage = string.Empty;
            // A warning is raised only when the value set already has attributes, a
            // manufacturer-group type is involved, and something changes. Group G to group G gives
            // no warning; group G to group H warns; group G to another type warns; a non-group
            // type to another non-group type never warns.
            if (valueSetConfigAttribute.ValueSetConfig.ValueSet.ValueSetAttributes.Count > 0)
            {
                if (configType == ValueSetConfigType.ManufacturerGroup || valueSetConfigAttribute.ConfigType == ValueSetConfigType.ManufacturerGroup)
                {
                    if (configType != ValueSetConfigType.ManufacturerGroup || valueSetConfigAttribute.ManufacturerGroup != manufacturerGroup)
                    {
                        warningMessage = LanguageManager.GetString("Warning_ChangingTheValuesetSelectorWillClearValueSetValues");
                    }
                }
            }
            if (!warningMessage.IsNullOrEmpty())
            {
                // If the user declines, the method returns false with nothing changed or saved.
                if (FormDialog.ShowWarningCancelableDialog(warningMessage) != DialogResult.OK)
                {
                    return false;
                }
            }

            // Manufacturer-group mode requires a group; a null group throws FunctionalException
            // before anything is changed or saved, even after the user has confirmed the warning.
            if (configType == ValueSetConfigType.ManufacturerGroup)
            {
                if (manufacturerGroup != null)
                {
                    valueSetConfigAttribute.ConfigType = configType;
                    BusinessServices.Linker.Link(manufacturerGroup, valueSetConfigAttribute);
                }
                else
                {
                    throw new FunctionalException(LanguageManager.GetString("Warning_NoManufacturerGroupSelected"));
                }
            }
            else
            {
                // Switching to any other type drops the link to a previously assigned group, if
                // there is one.
                valueSetConfigAttribute.ConfigType = configType;
                var oldManufacturerGroup = valueSetConfigAttribute.ManufacturerGroup;
                if (oldManufacturerGroup != null) { BusinessServices.Linker.UnLink(oldManufacturerGroup, valueSetConfigAttribute); }
            }

            // Saves first, then reloads the grid from the config's attribute collection so the new
            // type is shown.
            DoSaveAll();
            fValueSetConfigUC.ValueSetConfigView.GridController.Reload(fValueSet.Config.ValueSetConfigAttributes);
            return true;
        }

        private ValueSetConfigAttribute GetSelectedValueSetAttribute()
        {
            return fValueSetConfigUC.SelectedValueSetAttribute();
        }
        #endregion

        #region Override Xpo Service (IXpoService)
        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            // not used
        }

        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            // not used
        }

        /// <summary>
        /// A null target means a drop onto empty grid space, checked against the config itself; a
        /// drop on a row is checked against that row's config; any other target is refused.
        /// </summary>
        public override bool DoAcceptsObjects(object sender, Common.UI.Events.AcceptObjectsEventArgs e)
        {
            if (e.Target == null)
            {
                return BusinessServices.Linker.Accepts(fValueSet.Config, e.XpoSources);
            }
            if (e.Target is ValueSetConfigAttribute valueSetConfigAttribute)
            {
                return BusinessServices.Linker.Accepts(valueSetConfigAttribute.ValueSetConfig, e.XpoSources);
            }
            return false;
        }

        protected override void OnDoSetLink(object sender, Common.UI.Events.SetLinkEventArgs e)
        {
            if (e.Target == null)
            {
                // Appending starts at the current count; with 3 attributes, the new items start at
                // position 3.
                e.LinkedItems = BusinessServices.Linker.Link(fValueSet.Config, e.XpoSources, fValueSet.Config.ValueSetConfigAttributes.Count);
            }
            if (e.Target is ValueSetConfigAttribute valueSetConfigAttribute)
            {
                // Dropping on a row inserts after it; on a row with SequenceNumber 2, the new
                // items start at 3.
                e.LinkedItems = BusinessServices.Linker.Link(valueSetConfigAttribute.GetOwner(), e.XpoSources, valueSetConfigAttribute.SequenceNumber + 1);
            }

            // DoSaveAll runs for every target; for a target of another type, LinkedItems is left
            // unset.
            DoSaveAll();
        }
        /// <summary>
        /// Reload data for control
        /// </summary>
        protected internal override void ReloadData()
        {
            // Re-reads the value set by DefinitionId so the rebuilt grid shows its stored state.
            SetConfiguration(fValueSetService.Get(fValueSet.DefinitionId));
            BuildForm();
        }
        #endregion
    }
}
