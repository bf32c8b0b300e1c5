/*
 * Configures how module IO instances link to a panel, typed through IPanel as owner: links can be
 * detached, sequencing is off, flat mode follows the flatMode field, and both labels come from the
 * message table.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    internal partial class InstanceModuleIoRule : LinkedOwnerStrategy<IPanel, InstanceModuleIo>
    {
        private bool flatMode;

        protected override bool IsFlatMode => flatMode;
        public override bool SequenceEnabled => false;
        protected override bool IsDetachable => true;
        protected override string CategoryLabel => ResourceStrings.GetMessage(37726);
        protected override string TypeLabel => ResourceStrings.GetMessage(18082);
    }
}
