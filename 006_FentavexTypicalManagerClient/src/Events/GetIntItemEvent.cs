/*
 * Callback with no parameters that returns a single int value.
 */
namespace Fentavex.TypicalManager.Client.Events
{
    public delegate int GetIntItem();
}
