/*
 * Manages the values of attribute look-up item lists and finds, copies and lists those lists. Text
 * values keep their order in SequenceNumber and are renumbered from zero on every insert, while
 * numeric values are appended with the next number. Text lists are found per company, and their
 * text items are gathered from the values of those lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    internal partial class TagCodeTextProvider
    {
        /// <summary>
        /// Returns the stored collection as it is, not sorted by sequence number as
        /// GetTextItemValues is.
        /// </summary>
        public XPCollection<AttributeLookUpItemValueNumeric> GetNumericItemValues(AttributeLookUpItemListNumeric itemList) => itemList.NumericAttributeLookUpItemValues;

        /// <summary>
        /// The value takes the given place in the list; the values after it move one down.
        /// </summary>
        public ITextAttributeLookUpItemValue AddTextItemValue(IAttributeLookUpItemListText itemList, ITextAttributeLookUpItemValue value, int position)
        {
            // The value is taken out of the ordered list first, so adding a value the list already
            // holds moves it instead of listing it twice.
            var values = GetTextItemValues(itemList).Cast<AttributeLookUpItemValueText>().Where(v => v != value).ToList();
            // The position is clamped into 0..Count; with three other values, -2 inserts first and
            // int.MaxValue last, at index 3.
            values.Insert(Math.Min(Math.Max(position, 0), values.Count), (AttributeLookUpItemValueText)value);
            ((AttributeLookUpItemListText)itemList).TextAttributeLookUpItemValues.Add((AttributeLookUpItemValueText)value);
            // Every value, the new one included, gets its index, so the numbers run 0..n-1 without
            // gaps.
            for (var i = 0; i < values.Count; i++)
                values[i].SetSequenceNumber(i);
            return value;
        }

        public ITextAttributeLookUpItemValue CreateTextItemValue(Session session, IAttributeLookUpItemListText itemList)
        {
            // The new value gets a fresh text item in the same session; int.MaxValue places it
            // last.
            var value = new AttributeLookUpItemValueText(session) { AttributeLookUpTextItem = new AttributeLookUpTextItem(session) };
            return AddTextItemValue(itemList, value, int.MaxValue);
        }

        public AttributeLookUpItemValueNumeric CreateNumericItemValue(AttributeLookUpItemListNumeric itemList)
            => AddNumeric(itemList, new AttributeLookUpItemValueNumeric(itemList.Session));

        /// <summary>
        /// Only Value is taken from the source; the copy gets its own sequence number at the end of
        /// the list.
        /// </summary>
        public AttributeLookUpItemValueNumeric CreateNumericItemValue(AttributeLookUpItemListNumeric itemList, AttributeLookUpItemValueNumeric source)
            => AddNumeric(itemList, new AttributeLookUpItemValueNumeric(itemList.Session) { Value = source.Value });

        private static AttributeLookUpItemValueNumeric AddNumeric(AttributeLookUpItemListNumeric itemList, AttributeLookUpItemValueNumeric value)
        {
            // The number is the count before adding, so a list of four values gives 4; this
            // follows the last number only while the existing ones run from 0 without gaps.
            value.SetSequenceNumber(itemList.NumericAttributeLookUpItemValues.Count);
            itemList.NumericAttributeLookUpItemValues.Add(value);
            return value;
        }

        /// <summary>
        /// Ordered by sequence number, evaluated when enumerated.
        /// </summary>
        public IEnumerable<ITextAttributeLookUpItemValue> GetTextItemValues(IAttributeLookUpItemListText itemList)
            => itemList.TextAttributeLookUpItemValues.OrderBy(v => v.SequenceNumber);

        /// <summary>
        /// A value counts as translated when TranslatedValue is neither null nor empty.
        /// </summary>
        public bool IsTranslated(ITextTranslatedValue value) => !string.IsNullOrEmpty(value.TranslatedValue);

        /// <summary>
        /// The list is copied into the unit of work through its copy constructor, which registers it with the transfer.
        /// </summary>
        public AttributeLookUpItemList CopyItemList(UnitOfWork unitOfWork, AttributeLookUpItemList source, ITransferInfo transferInfo)
            => (AttributeLookUpItemList)Activator.CreateInstance(source.GetType(), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic,
                                                                  null, new object[] { unitOfWork, source, transferInfo }, null);

        /// <summary>
        /// The list of that id that the look-up attribute of the relation id uses.
        /// </summary>
        public AttributeLookUpItemList FindItemList(UnitOfWork unitOfWork, Guid relationId, Guid itemListId)
            => unitOfWork.FindObject<AttributeLookUp>(CriteriaOperator.Parse("GlobalId = ? And LookUpList.GlobalId = ?", relationId, itemListId))?.LookUpList;

        /// <summary>
        /// The active company is cast to CompanyStandard, so any other type throws
        /// InvalidCastException.
        /// </summary>
        public IEnumerable<AttributeLookUpItemListText> GetTextItemLists() => GetTextItemLists((CompanyStandard)serviceContainer.CompanyStandardRepository.ActiveCompany);

        /// <summary>
        /// XPO loads, from the company's own session, every text list whose CompanyStandard is this
        /// company.
        /// </summary>
        public IEnumerable<AttributeLookUpItemListText> GetTextItemLists(CompanyStandard company)
            => new XPCollection<AttributeLookUpItemListText>(company.Session, CriteriaOperator.Parse("CompanyStandard = ?", company));

        /// <summary>
        /// The texts of the company's text lists.
        /// </summary>
        public IEnumerable<ITextItem> GetTextItemsForCompany(CompanyStandard company)
            => GetTextItemLists(company).SelectMany(l => l.TextAttributeLookUpItemValues).Select(v => v.AttributeLookUpTextItem).Where(t => t != null).Distinct();
    }
}
