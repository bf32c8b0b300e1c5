using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Controllers
{
    public static class AttributeControllerViewDelegates
    {
        /// <summary>The default attribute view delegates; CanDelete shows or hides the grid's delete button.</summary>
        public static void SetAttributeViewDelegates(this Interfaces.IAttributeController controller, IBaseGridUC uc, bool CanUpdateOrder, bool CanDelete)
        {
            controller.SetAttributeViewDelegates(uc);
            uc.ShowDeletingButton = CanDelete;
        }
    }
}
