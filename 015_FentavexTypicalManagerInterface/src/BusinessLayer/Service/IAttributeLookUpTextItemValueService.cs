using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    /// <summary>
    /// The values of a text selection list, in sequence order.
    /// </summary>
    public interface IAttributeLookUpTextItemValueService
    {
        IEnumerable<ITextAttributeLookUpItemValue> GetByAttributeLookUpText(IAttributeLookUpItemListText attributeLookUpItemListText);

        /// <summary>
        /// Puts the value into the list at the given sequence position.
        /// </summary>
        void AddSequence(IAttributeLookUpItemListText attributeLookUpItemListText, ITextAttributeLookUpItemValue value, int sequenceTargetNumber);
    }
}
