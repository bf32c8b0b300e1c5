/*
 * Same members as ITreeViewProductDetailsBase; this interface contributes none.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface ITreeViewProductDetailsLogical : ITreeViewProductDetailsBase
    {
    }
}
