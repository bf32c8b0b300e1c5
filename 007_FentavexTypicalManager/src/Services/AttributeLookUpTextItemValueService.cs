using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Reads a text list's values in sequence order, as a collection of their own that a grid adds new values to; a value
    /// put in at a position moves the values from that position on one place back, and one without a text gets its text
    /// with a translation into each language of the list's standard.
    /// </summary>
    internal sealed class AttributeLookUpTextItemValueService : IAttributeLookUpTextItemValueService
    {
        public IEnumerable<ITextAttributeLookUpItemValue> GetByAttributeLookUpText(IAttributeLookUpItemListText attributeLookUpItemListText)
        {
            var values = ((AttributeLookUpItemListText)attributeLookUpItemListText).TextAttributeLookUpItemValues;
            return new XPCollection<AttributeLookUpItemValueText>(values.Session, values) { Sorting = { new SortProperty(nameof(FentavexOid.SequenceNumber), SortingDirection.Ascending) } };
        }

        public void AddSequence(IAttributeLookUpItemListText attributeLookUpItemListText, ITextAttributeLookUpItemValue value, int sequenceTargetNumber)
        {
            var list = (AttributeLookUpItemListText)attributeLookUpItemListText;
            foreach (var behind in list.TextAttributeLookUpItemValues.Where(v => v.SequenceNumber >= sequenceTargetNumber).ToList())
                behind.SetSequenceNumber(behind.SequenceNumber + 1);

            var added = (AttributeLookUpItemValueText)value;
            if (added.AttributeLookUpTextItem == null)
            {
                added.AttributeLookUpTextItem = new AttributeLookUpTextItem(list.Session) { LookUpListId = list.GlobalId };
                foreach (var language in list.CompanyStandard?.Languages.ToList() ?? new List<Language>())
                    added.AttributeLookUpTextItem.TextTranslatedValues.Add(new TextTranslatedValue(list.Session) { Language = language });
            }
            added.SetSequenceNumber(sequenceTargetNumber);
            list.TextAttributeLookUpItemValues.Add(added);
        }
    }
}
