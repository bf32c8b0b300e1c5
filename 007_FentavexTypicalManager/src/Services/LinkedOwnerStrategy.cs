/*
 * A TypedLinkStrategy whose created links have the same type as the linked objects.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    internal abstract class LinkedOwnerStrategy<T0, T1> : TypedLinkStrategy<T0, T1, T1>
        where T0 : ILinkedOwner where T1 : ILinked
    {
    }
}
