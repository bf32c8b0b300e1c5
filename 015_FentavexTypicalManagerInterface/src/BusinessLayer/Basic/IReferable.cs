/*
 * Identifies a typed object by Guid and supplies a string for displaying it.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    public interface IReferable : IType
    {
        System.Guid GlobalId { get; }
        string DisplayString { get; }
    }
}
