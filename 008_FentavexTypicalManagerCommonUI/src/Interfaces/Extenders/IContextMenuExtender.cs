using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Common.UI.Interfaces.Extenders
{
    /// <summary>
    /// Adds its items to the context menu of a user control.
    /// </summary>
	public interface IContextMenuExtender
	{
        void ExtendUC(IContextMenuUC userControl);
    }
}
