/*
 * Selects the main view being shown; None is 0, so it is the enum's default.
 */
namespace Fentavex.TypicalManager.ControlCenter.Client.Utils
{
    internal enum MainViewType
    {
        None,
        Databases,
        Users,
    }
}
