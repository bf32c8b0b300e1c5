namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Declares no members, so every IAttributeLookUpItemRepository member must come from
    /// TypicalServiceBase.
    /// </summary>
    internal class TagCodeTextProvider : TypicalServiceBase, IAttributeLookUpItemRepository
    {
    }
}
