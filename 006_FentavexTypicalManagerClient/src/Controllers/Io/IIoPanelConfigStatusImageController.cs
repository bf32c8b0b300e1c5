/*
 * Calculates statuses for a list of tree-list nodes and supplies status images and tooltips. Both
 * depend on whether the node is expanded, with images chosen by product wrapper and tooltips by
 * product global id.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.TypicalManager.Interface.PresentationLayer;

namespace Fentavex.TypicalManager.Client.Controllers.Io;

internal interface IIoPanelConfigStatusImageController
{
    void CalculateStatuses(IList<TreeListNode> nodes);
    Image GetImage(IIoPanelProductWrapper wrapper, bool isNodeExpanded);
    ToolTipControlInfo GetToolTip(string productGlobalId, bool isNodeExpanded);
}
