using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    internal partial class PanelRule
    {
        /// <summary>
        /// Only a panel owns what this rule links; the last panel asked about is kept.
        /// </summary>
        protected override bool IsOwnerAllowed(ILinkedOwner owner) => (panel = owner as IPanel) != null;
    }
}
