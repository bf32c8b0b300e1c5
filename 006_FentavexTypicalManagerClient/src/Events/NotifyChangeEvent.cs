/*
 * Callback with no arguments and no return value, for signalling a change.
 */
namespace Fentavex.TypicalManager.Client.Events
{
    public delegate void NotifyChange();
}
