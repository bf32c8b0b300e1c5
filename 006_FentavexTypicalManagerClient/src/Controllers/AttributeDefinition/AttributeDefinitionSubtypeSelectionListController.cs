/*
 * Shows a lookup of the selection lists fetched from the lookup service, plus a button that opens
 * the selection-list manager as a popup. The chosen list is written to SubtypeDto.LookUpList at
 * creation and on every change. The services and the selection-list controller are resolved lazily
 * from the ServiceLocator. Three events reach outward: CanDeleteItems relays the manager
 * controller's event, CanManageSelectionLists lets a subscriber cancel opening the manager, and
 * SelectionListsUpdated fires after the dropdown reloads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Enums;
using AttributeLookUpService = Fentavex.TypicalManager.IAttributeLookUpService;
using ResourceHandler = Fentavex.TypicalManager.Client.Properties.Resources;
using UserPermissionService = Fentavex.TypicalManager.IUserService;

namespace Fentavex.TypicalManager.Client.Controllers.AttributeDefinition
{
    public class AttributeDefinitionSubtypeSelectionListController : AttributeDefinitionSubtypeBaseController, IAttributeDefinitionSubtypeSelectionListController
    {
        private LookUpEdit fSelectionListLookUpEdit;

        private ISelectionListController fSelectionListController;

        private AttributeLookUpService fAttributeLookUpService;

        public event EventHandler SelectionListsUpdated;

        public event CanDeleteItemsEventHandler CanDeleteItems;

        public event CancelEventHandler CanManageSelectionLists;

        private AttributeLookUpService AttributeLookUpService
        {
            get { return fAttributeLookUpService ?? (fAttributeLookUpService = ServiceLocator.Get<AttributeLookUpService>()); }
        }

        private ISelectionListController SelectionListController
        {
            get { return fSelectionListController ?? (fSelectionListController = ServiceLocator.Get<ISelectionListController>()); }
        }

        /// <summary>
        /// Forwards the event with its original sender and arguments, so listeners on this
        /// controller can answer deletion checks.
        /// </summary>
        private void SelectionListValueControllerCanDeleteItems(Object sender, CanDeleteItemsEventArgs e)
        {
            CanDeleteItems?.Invoke(sender, e);
        }

        internal override void CreateLayout(IAttributeDefinitionSubtypeUC subtypeUC)
        {
            CreateSelectionListLookupEdit();
            subtypeUC.AddControl(fSelectionListLookUpEdit);
            subtypeUC.AddControl(CreateSelectionListButton());
            SetEvents();
        }

        /// <summary>
        /// The initial value is the DTO's list if one is set, otherwise the first fetched list, or
        /// null when there are none.
        /// </summary>
        private void CreateSelectionListLookupEdit()
        {
            var selectionList = AttributeLookUpService.GetSelectionLists().ToList();
            fSelectionListLookUpEdit = new LookUpEdit {Location = new Point(X_LOCATION_FIRST_ROW, Y_LOCATION_FIRST_ROW), Width = ITEM_WIDTH};
            // One Name column, sorted ascending, with the header and footer hidden below.
            GridFieldLookupData data = new GridFieldLookupData(selectionList, null, "Name"
                                                            , new List<GridField>
                                                              {
                                                                  new GridField(typeof(string), "Name", ResourceHandler.Value("Gridheader_Name")) { SortOrder = DevExpress.Data.ColumnSortOrder.Ascending },
                                                              }, false);
            fSelectionListLookUpEdit.Properties.DropDownRows = selectionList.Count;
            fSelectionListLookUpEdit.Properties.ShowHeader = false;
            fSelectionListLookUpEdit.Properties.ShowFooter = false;
            fSelectionListLookUpEdit.Properties.SearchMode = SearchMode.OnlyInPopup;
            fSelectionListLookUpEdit.EditValue = SubtypeDto.LookUpList ?? selectionList.FirstOrDefault();

            ComponentCreator.CreateLookUp(data, fSelectionListLookUpEdit.Properties);
            // The cast with as stores null when EditValue is not a selection list.
            SubtypeDto.LookUpList = GetSelectionListAttribute();
        }

        private void LookupEditEditValueChanged(Object sender, EventArgs e)
        {
            SubtypeDto.LookUpList = GetSelectionListAttribute();
        }

        private IAttributeLookUpItemList GetSelectionListAttribute()
        {
            return fSelectionListLookUpEdit.EditValue as IAttributeLookUpItemList;
        }

        private SimpleButton CreateSelectionListButton()
        {
            var button = new SimpleButton();
            button.Text = ResourceHandler.Value("CaptionSelectionLists");
            button.Location = new Point(X_LOCATION_FIRST_ROW, Y_LOCATION_SECOND_ROW);
            button.Click += ManageSelectionLists;
            // Enabled only for users who may change selection list values.
            button.Enabled = ServiceLocator.Get<UserPermissionService>().HasPermission(UserPermission.CanChangeSelectionListValues);
            return button;
        }

        /// <summary>
        /// Any subscriber setting Cancel stops the popup. A list picked in the popup is applied
        /// only while the editor is not locked as in use.
        /// </summary>
        private void ManageSelectionLists(Object sender, EventArgs e)
        {
            var accept = new CancelEventArgs();
            CanManageSelectionLists?.Invoke(this, accept);
            if (accept.Cancel)
            {
                return;
            }
            var selectedValue = SelectionListController.ShowAsPopup();
            if (selectedValue != null && !fSelectionListLookUpEdit.ReadOnly)
            {
                fSelectionListLookUpEdit.EditValue = selectedValue as IAttributeLookUpItemList;
            }

            // The reload runs whether or not a list was picked.
            ReloadSelectionListDropDown();
        }

        /// <summary>
        /// Refetches the lists. If the current value is no longer among them by default equality,
        /// it falls back to the first list, or null when the list is empty.
        /// </summary>
        private void ReloadSelectionListDropDown()
        {
            var dataSource = AttributeLookUpService.GetSelectionLists().ToList();
            fSelectionListLookUpEdit.Properties.DataSource = dataSource;
            fSelectionListLookUpEdit.Properties.DropDownRows = dataSource.Count;
            if (!dataSource.Contains<object>(fSelectionListLookUpEdit.EditValue))
            {
                fSelectionListLookUpEdit.EditValue = dataSource.FirstOrDefault();
            }

            SelectionListsUpdated?.Invoke(this, EventArgs.Empty);
        }

        protected override void SetCannotEditValuesInUse()
        {
            fSelectionListLookUpEdit.ReadOnly = true;
        }

        protected override Dictionary<Control, Boolean> GetValidatedValues()
        {
            return new Dictionary<Control, bool>
                   {
                       { fSelectionListLookUpEdit , fSelectionListLookUpEdit.EditValue != null}
                   };
        }

        private void SetEvents()
        {
            fSelectionListLookUpEdit.EditValueChanged += LookupEditEditValueChanged;
            // Subscribes to the resolved selection-list controller so its deletion checks reach
            // CanDeleteItems.
            SelectionListController.CanDeleteItems += SelectionListValueControllerCanDeleteItems;
        }
    }
}
