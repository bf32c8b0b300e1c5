namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Declares no members, so every IAttributeLookUpItemRepository member must come from
    /// TypicalServiceBase.
    /// </summary>
    internal partial class TagCodeTextProvider : TypicalServiceBase, IAttributeLookUpItemRepository
    {
    }
}
