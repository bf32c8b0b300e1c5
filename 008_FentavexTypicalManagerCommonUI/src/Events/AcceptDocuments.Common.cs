/*
 * Delegate that takes an array of document strings and returns true to accept them.
 */
namespace Fentavex.TypicalManager.Common.UI.Events
{
    public delegate bool AcceptDocuments(string[] documents);
}
