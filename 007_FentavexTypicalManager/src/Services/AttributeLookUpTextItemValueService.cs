using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Reads a text list's values in sequence order; a value put in at a position moves the values
    /// from that position on one place back.
    /// </summary>
    internal sealed class AttributeLookUpTextItemValueService : IAttributeLookUpTextItemValueService
    {
        public IEnumerable<ITextAttributeLookUpItemValue> GetByAttributeLookUpText(IAttributeLookUpItemListText attributeLookUpItemListText)
            => SequenceNumbers.OrderBySequence(attributeLookUpItemListText.TextAttributeLookUpItemValues);

        public void AddSequence(IAttributeLookUpItemListText attributeLookUpItemListText, ITextAttributeLookUpItemValue value, int sequenceTargetNumber)
        {
            var list = (AttributeLookUpItemListText)attributeLookUpItemListText;
            foreach (var behind in list.TextAttributeLookUpItemValues.Where(v => v.SequenceNumber >= sequenceTargetNumber).ToList())
                behind.SetSequenceNumber(behind.SequenceNumber + 1);

            var added = (AttributeLookUpItemValueText)value;
            added.SetSequenceNumber(sequenceTargetNumber);
            list.TextAttributeLookUpItemValues.Add(added);
        }
    }
}
