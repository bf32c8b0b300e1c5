/*
 * Interface for the selection-list management form, adding no members to its base.
 */
namespace Fentavex.TypicalManager.Common.UI.Interfaces.Forms
{
    public interface IManageSelectionListsForm : IBaseTMForm
    {
    }
}
