/*
 * Serves the selection-list screens by delegating to the injected look-up item list repository.
 * The three list getters return the same lists, and the three deletability checks apply one rule.
 * The answer is No when any item reports a delete-validation message; usedItems then counts the
 * blocked items per text. HasAllowedAttributeLookUp is false for empty input, or when no look-up
 * attribute has allowed values.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The selection lists and their values, through the look-up list repository; an item in use may not be deleted.
    /// </summary>
    internal sealed class AttributeLookUpService : IAttributeLookUpService
    {
        private readonly IAttributeLookUpItemListRepository fRepository;

        public AttributeLookUpService(IAttributeLookUpItemListRepository repository)
        {
            fRepository = repository;
        }

        public IEnumerable<IAttributeLookUpItemList> GetSelectionLists() => fRepository.GetItemLists();

        public IEnumerable<IAttributeLookUpItemList> GetLookUpItemsList() => fRepository.GetItemLists();

        public IEnumerable<IAttributeLookUpItemList> GetAttributeLookUpItemListModel() => fRepository.GetItemLists();

        public IEnumerable<INumericAttributeLookUpItemValue> GetAttributeLookUpItemValueNumericModel(IAttributeLookUpItemListNumeric attributeLookUpItemList)
            => fRepository.GetNumericValues(attributeLookUpItemList);

        /// <summary>
        /// The repository's returned value is discarded. The value is appended to the list with the
        /// next sequence number.
        /// </summary>
        public void AddValueToAttributeLookUp(IAttributeLookUpItemListNumeric attributeLookUpItemList, INumericAttributeLookUpItemValue value)
            => fRepository.AddNumericValue(attributeLookUpItemList, value);

        /// <summary>
        /// usedItems is always assigned, and it is empty exactly when the answer is Yes.
        /// </summary>
        public CanDelete CanDelete(IEnumerable<ILookUpListItem> items, out Dictionary<string, int> usedItems)
            => fRepository.CheckDeletable(items, out usedItems);

        public CanDelete GetProductUniqueSelectionListCanDeleteStatus(IEnumerable<ILookUpListItem> items, out Dictionary<string, int> usedItems)
            => fRepository.CheckDeletable(items, out usedItems);

        public CanDelete LookUpItemsInUse(IEnumerable<ILookUpListItem> items, out Dictionary<string, int> usedItems)
            => fRepository.CheckDeletable(items, out usedItems);

        /// <summary>
        /// True when a look-up attribute among them restricts its values; one without allowed values allows the whole list.
        /// </summary>
        public bool HasAllowedAttributeLookUp(IEnumerable<IAttributeRelatable> attributes)
            => attributes.OfType<IAttributeLookUp>().Any(a => a.AllowedLookUpValues.Any());
    }
}
