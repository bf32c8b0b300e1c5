/*
 * Adds no members to ITreeListColumnButtonBaseExtender from the ColumnHeaderButton interfaces
 * namespace.
 */
using Fentavex.TypicalManager.Client.Interfaces.ColumnHeaderButton;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface ITreeListColumnRefreshInUseExtender : ITreeListColumnButtonBaseExtender
    {
    }
}
