/*
 * Declares sealed TeamWorkAgent as an ISelectableInstanceChecker; its constructor does nothing.
 */
namespace Fentavex.TypicalManager.Services;

public sealed partial class TeamWorkAgent : ISelectableInstanceChecker {

    #region Constructors

    public TeamWorkAgent()
    {
    }

    #endregion
}
