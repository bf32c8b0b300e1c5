using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Builders
{
    /// <summary>
    /// The builder the client module binds to ITypicalArticleDisplayFieldsBuilder; no screen asks the contract for a member yet.
    /// </summary>
    internal class TypicalArticleDisplayFieldsBuilder : ITypicalArticleDisplayFieldsBuilder
    {
    }
}
