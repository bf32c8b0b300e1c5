/*
 * Wraps a look-up attribute of a product configuration, storing only the chosen item's Guid in
 * DataEntity and resolving the item itself from the attribute's look-up list on each read. Apply
 * turns an incoming item or text into that Guid, and SelectedItem, Value and
 * SelectionListValueDescription all derive from it. Each write to the stored Guid raises a
 * PropertyChanged for Value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal sealed class ProductConfigurationAttributeLookUp : ProductConfigurationAttributeBase, IProductConfigurationAttributeLookUp
    {
        public ProductConfigurationAttributeLookUp(IAttributeLookUp attribute, IProductConfigurationHolder productConfiguration)
            : base(attribute, productConfiguration)
        {
        }

        private IAttributeLookUp AttributeLookUp => Definition as IAttributeLookUp;

        private ILookUpListItem SelectedLookUpListItem
        {
            get
            {
                // Resolved on every access rather than cached, so it reflects whatever
                // SelectedItemId holds at that moment.
                return LookUpList.ListItemById(SelectedItemId);
            }
        }

        public Guid LookUpListDefinitionId => AttributeLookUp.LookUpListDefinitionId;

        public Guid SelectedItemId
        {
            get
            {
                return DataEntity.SelectedLookUpItemValue;
            }

            private set
            {
                if (DataEntity == null)
                {
                    // Without a data entity the assignment is dropped silently and no change
                    // notification is raised.
                    return;
                }

                DataEntity.SelectedLookUpItemValue = value;
                NotifyPropertyChanged(nameof(Value));
            }
        }

        public string SelectionListValueDescription => (SelectedItem as ILookUpListItemBase)?.Description;

        public IAttributeLookUpItemList LookUpList => AttributeLookUp.LookUpList;

        public ILookUpListItem SelectedItem => SelectedLookUpListItem;

        public ILookUpListItem Value => SelectedLookUpListItem;

        public IEnumerable<IAllowedLookUpValue> AllowedLookUpValues => AttributeLookUp.AllowedLookUpValues;

        public IEnumerable<ILookUpListItem> AllowedLookUpListItems => AttributeLookUp.AllowedLookUpListItems;

        public override void Apply(object value)
        {
            var item = value as ILookUpListItem;

            if (item == null)
            {
                if (value != null)
                {
                    // A value that is not a list item is matched by its ToString form against each
                    // list item's Text through StringChecks.IsBlank, and the first match wins.
                    item = AttributeLookUp.LookUpList.ListItems.FirstOrDefault(e => StringChecks.IsBlank(e.Text, value.ToString()));
                }
            }

            // A null value or a failed text match ends up as Guid.Empty; for example, Apply(null)
            // stores Guid.Empty.
            SelectedItemId = item?.DefinitionId ?? Guid.Empty;
        }
    }
}
