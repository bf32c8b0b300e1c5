/*
 * Declares a lookup item value that holds an optional number and a description, with removal done
 * through a method.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface INumericAttributeLookUpItemValue : IAttributeLookUpItemValue, IFentavexGuid
    {
        /// <summary>
        /// Nullable, so callers must handle a missing number.
        /// </summary>
        double? Value { get; set; }
        string Description { get; set; }

        bool IsDeleted { get; }
        void Remove();
    }
}
