/*
 * Edit modes valued 0 to 3: default, copy, mirror and paste.
 */
namespace Fentavex.TypicalManager.Common.UI.Enums
{
    public enum UIEditMode
    {
        Default,

        Copy,

        Mirror,

        Paste
    }
}
