/*
 * Has no members of its own, so everything it does comes from TypicalServiceBase.
 */
namespace Fentavex.TypicalManager.Services
{
    internal sealed class LibraryProductSelectors : TypicalServiceBase, IValueSetManager
    {
    }
}
