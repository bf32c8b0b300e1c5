/*
 * Supplies TMNodeDraggingState when the tree list enters the NodeDragging state; every other state
 * comes from the base handler. FentavexTreeList creates this handler in CreateHandler.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Handler;

namespace Fentavex.TypicalManager.Client.Components.Treelist
{
    public class TMTreeListHandler : TreeListHandler
    {
        public TMTreeListHandler(FentavexTreeList treeList)
            : base(treeList)
        {
        }

        protected override TreeListControlState CreateState(TreeListState state)
        {
            if (state == TreeListState.NodeDragging)
            {
                return new TMNodeDraggingState(this);
            }

            return base.CreateState(state);
        }
    }
}
