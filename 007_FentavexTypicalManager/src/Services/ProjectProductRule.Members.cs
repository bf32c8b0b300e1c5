using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    internal partial class ProjectProductRule
    {
        protected override bool IsLinkable(ILinked element) => element is ProjectProduct;

        /// <summary>
        /// A project is the root of its product tree.
        /// </summary>
        protected override bool HasType(ILinkedOwner element) => element is Project;
    }
}
