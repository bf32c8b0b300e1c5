/*
 * Three cancel-button commands for a wait form, numbered 0 to 2.
 */
namespace Fentavex.TypicalManager.Interface.Enum
{
    public enum WaitFormCommand
    {
        CancelButtonIsVisible,
        CancelButtonPressedDelegate,
        CancelButtonConfirm
    }
}
