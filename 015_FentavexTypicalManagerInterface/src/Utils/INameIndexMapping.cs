/*
 * Pairs a column name with its index.
 */
namespace Fentavex.TypicalManager.Interface.Utils
{
    public interface INameIndexMapping
    {
        string Name { get; }
        int Index { get; }
    }
}
