/*
 * LinkedOwnerRuleBase leaves each subclass to decide which owners IsOwnerAllowed admits and fixes
 * the secondary label; LinkedOwnerRule adds only the primary label.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    internal abstract class LinkedOwnerRuleBase : LinkOwnershipStrategy
    {
        protected abstract bool IsOwnerAllowed(ILinkedOwner owner);

        protected override string SecondaryLabel => ResourceStrings.GetMessage(25661);
    }

    internal sealed partial class LinkedOwnerRule : LinkedOwnerRuleBase
    {
        protected override string PrimaryLabel => ResourceStrings.GetMessage(38614);
    }
}
