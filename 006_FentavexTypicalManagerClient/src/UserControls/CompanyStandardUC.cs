/*
 * Shows company standards in a BaseGridUC grid opened in the view mode the caller chooses, and
 * declares an event named OnSetSettings that takes company standards.
 */
namespace Fentavex.TypicalManager.Client.UserControls
{
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using Fentavex.TypicalManager.Common.UI.Events;
    using static Fentavex.TypicalManager.Common.UI.GuiSupport;

    /// <summary>
    /// The grid of company standards.
    /// </summary>
    public class CompanyStandardUC : BaseGridUC
    {
        public CompanyStandardUC(GuiView viewMode)
            : base(viewMode)
        {
        }

        internal event Select<CompanyStandard> OnSetSettings;
    }
}
