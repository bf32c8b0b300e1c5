/*
 * Declares the user service field used by DetailAttributeButtonExtender.
 */
namespace Fentavex.TypicalManager.Client.UserControls.Buttons
{
    partial class DetailAttributeButtonExtender
    {
        private readonly IUserService fUserService;
    }
}
