/*
 * Declares extraction of a drag object from Windows Forms IDataObject data, with an overload
 * taking a top-nodes-only flag.
 */
using System.Windows.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces;

namespace Fentavex.TypicalManager.Client.Interfaces.Utils
{
    public interface IDragDropHelper
    {
        IDragObject GetDraggedData(IDataObject data);

        IDragObject GetDraggedData(IDataObject dataObject, bool dragDropTopNodesOnly);
    }
}
