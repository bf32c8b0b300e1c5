/*
 * Callback delegate with no parameters and no result.
 */
namespace Fentavex.TypicalManager.Client.Utils
{
    internal delegate void SaveChanges();
}
