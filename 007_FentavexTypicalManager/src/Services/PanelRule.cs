/*
 * Panel ownership rule on the linked-owner base. It takes a project product service through its
 * constructor, passing it through ArgumentGuard.CastAs before storing the result, and sets the
 * primary label.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    internal partial class PanelRule : LinkedOwnerRuleBase
    {
        private IPanel panel;
        private readonly IProjectProductService2 projectProductService;

        public PanelRule(IProjectProductService2 projectProductService)
        {
            this.projectProductService = ArgumentGuard.CastAs(projectProductService, ResourceStrings.GetMessage(39434));
        }

        protected override string PrimaryLabel => ResourceStrings.GetMessage(39273);
    }
}
