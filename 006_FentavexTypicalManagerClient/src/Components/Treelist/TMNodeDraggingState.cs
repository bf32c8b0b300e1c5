/*
 * Replaces the tree list's node-dragging state. When the drag data contains an IDragNodesProvider,
 * dragging starts through the drag master with the provider's tree list at the event coordinates;
 * otherwise the base state handles it. Its drop override has an empty body, so this state does not
 * move or copy nodes on drop.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Handler;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;

namespace Fentavex.TypicalManager.Client.Components.Treelist
{
    public class TMNodeDraggingState : TreeListHandler.NodeDraggingState
    {
        public TMNodeDraggingState(TreeListHandler handler)
            : base(handler)
        {
        }

        protected override void DropNodes(IDragNodesProvider provider, TreeListNode destNode, bool isCopy)
        {
        }

        protected override void OnStartNodesDragging(DragEventArgs drgevent)
        {
            var provider = drgevent.Data.GetData(typeof(IDragNodesProvider)) as IDragNodesProvider;
            if (provider != null)
            {
                // The null argument is passed where the base would supply dragged data, with the
                // provider's tree list as drag source.
                this.Data.DragMaster.StartDrag(provider.TreeList, null,
                    new System.Drawing.Point(drgevent.X, drgevent.Y), drgevent.AllowedEffect);
            }
            else
            {
                base.OnStartNodesDragging(drgevent);
            }
        }
    }
}
