using Fentavex.TypicalManager.Client.UserControls.Base;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// The empty view the main form shows when no screen is chosen.
    /// </summary>
    public class DefaultUC : BaseUC
    {
    }
}
