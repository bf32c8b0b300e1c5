using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Reads a text list's values in sequence order; a value is put in through the linker, which
    /// renumbers the values behind the target position.
    /// </summary>
    internal sealed class AttributeLookUpTextItemValueService : IAttributeLookUpTextItemValueService
    {
        public IEnumerable<ITextAttributeLookUpItemValue> GetByAttributeLookUpText(IAttributeLookUpItemListText attributeLookUpItemListText)
            => SequenceNumbers.OrderBySequence(attributeLookUpItemListText.TextAttributeLookUpItemValues);

        public void AddSequence(IAttributeLookUpItemListText attributeLookUpItemListText, ITextAttributeLookUpItemValue value, int sequenceTargetNumber)
            => ServiceLocator.Get<ILinkerService>().Link((ILinkedOwner)attributeLookUpItemListText, (ILinked)value, sequenceTargetNumber);
    }
}
