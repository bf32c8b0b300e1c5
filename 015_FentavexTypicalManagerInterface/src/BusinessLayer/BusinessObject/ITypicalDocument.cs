namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    /// <summary>
    /// A document typical.
    /// </summary>
    public interface ITypicalDocument : ITypicalBase
    {
    }
}
