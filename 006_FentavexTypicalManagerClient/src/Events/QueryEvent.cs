/*
 * Callback with no parameters that returns one string value.
 */
namespace Fentavex.TypicalManager.Client.Events
{
    public delegate string GetStringItem();
}
