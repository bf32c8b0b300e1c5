/*
 * Allows an owner to take links whenever it is not null, whatever its type.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    internal sealed partial class LinkedOwnerRule
    {
        protected override bool IsOwnerAllowed(ILinkedOwner owner) => owner != null;
    }
}
