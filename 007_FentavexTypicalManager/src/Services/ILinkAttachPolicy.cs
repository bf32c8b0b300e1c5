namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Marks the rules that attach one link at a time to an owner (one-to-one links).
    /// </summary>
    internal interface ILinkAttachPolicy
    {
    }
}
