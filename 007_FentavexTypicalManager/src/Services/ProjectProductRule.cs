/*
 * Project products nest into one another up to a depth of 10, with sequencing on and the category
 * label set.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
    internal partial class ProjectProductRule : NestableLinkStrategy<ProjectProduct>
    {
        protected override int NestingDepth => 10;
        public override bool SequenceEnabled => true;
        protected override string CategoryLabel => ResourceStrings.GetMessage(39479);
    }
}
