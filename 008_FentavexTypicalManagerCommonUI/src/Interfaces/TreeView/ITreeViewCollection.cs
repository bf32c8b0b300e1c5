using System.Collections;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;

namespace Fentavex.TypicalManager.Common.UI.Interfaces.TreeView
{
    /// <summary>
    /// Defines a basic tree view
    /// </summary>
    public interface ITreeViewCollection : DevExpress.XtraTreeList.TreeList.IVirtualTreeListData
    {
        #region Events
        /// <summary>
        /// Handle events before the value of a cell in the treeview has been set
        /// </summary>
        event BeforeTreeSetCellValueEventHandler OnBeforeTreeSetCellValue;

        /// <summary>
        /// Handle events after the value of a cell in the treeview has been set
        /// </summary>
        event AfterTreeSetCellValueEventHandler OnAfterTreeSetCellValue;

        /// <summary>
        /// Handle events when a cell value is requested
        /// </summary>
        event CustomTreeGetCellValueEventHandler OnCustomTreeGetCellValueEventHandler;

        #endregion Events

        /// <summary>
        /// Gets the treetview type.
        /// </summary>
        /// <value>The treeview type.</value>
        TreeViewTypes TreeViewType { get; }

        /// <summary>
        /// Retrieves all the child nodes of a given node that is the source of the treeview
        /// </summary>
        /// <param name="target">the node where children are required</param>
        /// <returns>A collection of child objects</returns>
        new IList VirtualTreeGetChildNodes(object target);

        /// <summary>
        /// Retrieves the value of a given column of the treeview for a given node that is the source of the treeview
        /// </summary>
        /// <param name="dataFieldName">the name field in the node fo the object that holds the value</param>
        /// <param name="target">the node where the cell value is required</param>
        /// <returns>The cell value</returns>
        new object VirtualTreeGetCellValue(string dataFieldName, object target);

        /// <summary>
        /// Sets the value of a given column of the treeview for a given node
        /// </summary>
        /// <param name="dataFieldName">the name field in the node fo the object that holds the value</param>
        /// <param name="target">the node where the cell value is required</param>
        /// <param name="value">The value to set</param>
        new void VirtualTreeSetCellValue(string dataFieldName, object target, object value);
    }
}
