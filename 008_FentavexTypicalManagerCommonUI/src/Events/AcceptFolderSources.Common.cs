/*
 * Delegate that decides whether linked sources may go into a visitor folder at the given tree
 * insert position, returning true to accept.
 */
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Common.UI.Events
{
    public delegate bool AcceptFolderSources(IVisitorFolder folder, List<ILinked> sources
        , DragInsertPosition dragInsertPosition);
}
