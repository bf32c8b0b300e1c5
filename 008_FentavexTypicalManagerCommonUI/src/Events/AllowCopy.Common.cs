/*
 * Predicate delegate that answers whether one Fentavex object may be copied.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
namespace Fentavex.TypicalManager.Common.UI.Events
{
    public delegate bool AllowCopy(IFentavexBase fentavexObject);
}
