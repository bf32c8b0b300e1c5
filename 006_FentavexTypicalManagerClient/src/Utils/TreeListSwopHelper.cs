/*
 * Switches one tree list between data collections identified by integer ids. It saves the view
 * state of the tree being left and restores state from a helper stored under the new id, if there
 * is one. A helper is stored under an id only when that id is switched away from, so the first
 * switch to an id restores nothing.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Components.Treelist;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Utils;

namespace Fentavex.TypicalManager.Client.Utils
{
    internal class TreeListSwopHelper
    {
        private readonly Dictionary<int, ITreeListHelper> fTreeListDictionary = new Dictionary<int, ITreeListHelper>();

        internal void SwopTreeView(FentavexTreeList treeList, object treeCollection, int oldTreeId, int newTreeId)
        {
            try
            {
                var treeListHelper = ServiceLocator.Get<ITreeListHelper>();
                treeListHelper.SetTreeListHelperSaveStateType(treeList);
                fTreeListDictionary[oldTreeId] = treeListHelper;

                // Reads back the entry that was just stored, which is the helper obtained above.
                var actualTreeListHelper = fTreeListDictionary[oldTreeId];

                // EndSwitch sits in the finally block, so the switch always ends even if saving,
                // rebinding or loading throws.
                TreeListHelper.BeginSwitch();

                actualTreeListHelper.SaveState();
                // Setting null before the new collection means the assignment changes the source
                // even when the same collection object is passed again.
                treeList.DataSource = null;
                treeList.DataSource = treeCollection;

                if (fTreeListDictionary.ContainsKey(newTreeId))
                {
                    fTreeListDictionary[newTreeId].LoadState();
                }
            }
            finally
            {
                TreeListHelper.EndSwitch();
            }
        }
    }
}
