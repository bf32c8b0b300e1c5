/*
 * Links documents to a project as their owner, with sequencing switched off and both labels taken
 * from the message table.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
    internal partial class DocumentProjectRule : LinkedOwnerStrategy<Project, Document>
    {
        public override bool SequenceEnabled => false;
        protected override string CategoryLabel => ResourceStrings.GetMessage(33776);
        protected override string TypeLabel => ResourceStrings.GetMessage(17952);
    }
}
