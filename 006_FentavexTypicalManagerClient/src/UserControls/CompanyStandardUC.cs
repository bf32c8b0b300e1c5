namespace Fentavex.TypicalManager.Client.UserControls
{
    using Fentavex.TypicalManager.Client.UserControls.Base;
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
    }
}
