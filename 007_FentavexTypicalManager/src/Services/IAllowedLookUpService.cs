using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The values of its selection list that a look-up attribute allows.
    /// </summary>
    public interface IAllowedLookUpService
    {
        IEnumerable<IAllowedLookUpValue> GetAllowedLookUpValues(IAttributeLookUp attributeLookUp);

        /// <summary>
        /// Gives an enum look-up attribute its allowed values when it has none; does nothing for
        /// null or for any other attribute.
        /// </summary>
        void CreateIfEnumAndNotExists(IAttributeLookUp attributeLookUp);
    }
}
