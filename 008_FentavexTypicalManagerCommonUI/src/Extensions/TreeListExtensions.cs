using System.Collections.Generic;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using System.Linq;
using System.Drawing;

namespace Fentavex.TypicalManager.Common.UI.Extensions
{
	public static class TreeListExtensions
	{
		/// <summary>
		/// Does nothing when the tree or the column is null or hidden; otherwise only visible nodes
		/// are repainted.
		/// </summary>
		public static void RefreshColumnCells(this IFentavexTreeList treeList, TreeListColumn treeListColumn)
		{
			if (treeList == null || !treeList.Visible)
			{
				return;
			}

			if (treeListColumn == null || !treeListColumn.Visible)
			{
				return;
			}

			treeList.NodesIterator.DoOperation(node =>
			{
				if (node.Visible)
				{
					treeList.RefreshCell(node, treeListColumn);
				}
			});
		}

		/// <summary>
		/// Get all tree nodes that are displayed on screen
		/// </summary>
		/// <returns>List of treelist nodes</returns>
		public static List<TreeListNode> GetAllDisplayedNodes(TreeListNodes nodes)
		{
			var visibleChildNodes = new List<TreeListNode>();

			// Walks every level, including children of collapsed or undisplayed parents, so the
			// whole tree is visited even when little is on screen.
			foreach (TreeListNode node in nodes)
			{
				if (IsNodeDisplayedOnScreen(node))
				{
					visibleChildNodes.Add(node);
				}

				if (node.Nodes.Any())
				{
					visibleChildNodes.AddRange(GetAllDisplayedNodes(node.Nodes));
				}
			}

			return visibleChildNodes;
		}

		private static bool IsNodeDisplayedOnScreen(TreeListNode node)
		{
			// A visible index of -1 means the node has no row on screen, for example under a
			// collapsed parent.
			return node.TreeList.GetVisibleIndexByNode(node) > -1;
		}

		/// <summary>
		/// Get all visible tree nodes, not only nodes displayed on screen.
		/// </summary>
		/// <returns>List of treelist nodes</returns>
		public static List<TreeListNode> GetAllVisibleNodes(this IFentavexTreeList treeList)
		{
			return GetAllVisibleChildNodes(treeList.Nodes).ToList();
		}

		/// <summary>
		/// Get all visible tree nodes, not only nodes displayed on screen.
		/// </summary>
		/// <returns>List of treelist nodes</returns>
		private static IEnumerable<TreeListNode> GetAllVisibleChildNodes(TreeListNodes treeListNodes)
		{
			foreach (TreeListNode node in treeListNodes)
			{
				// A hidden node is skipped together with its whole subtree, unlike
				// GetAllDisplayedNodes.
				if (!node.Visible)
				{
					continue;
				}

				// Parents are yielded before their children, giving a depth-first, pre-order list.
				yield return node;

				if (!node.HasChildren)
				{
					continue;
				}

				foreach (var childNode in GetAllVisibleChildNodes(node.Nodes))
				{
					yield return childNode;
				}
			}
		}

		/// <summary>
		/// Set treelist focus row colors: ItemSelected ( Background color), FontColor (Text color)
		/// </summary>
		public static void SetFocusedColors(this DevExpress.XtraTreeList.TreeList treeList)
		{
			treeList.SetFocusedColors(GuiSupport.Appearance.ItemSelectedColor, GuiSupport.Appearance.FontColor);
		}

		private static void SetFocusedColors(this DevExpress.XtraTreeList.TreeList treeList, Color backColor, Color foreColor)
		{
			treeList.Appearance.FocusedRow.BackColor = backColor;
			treeList.Appearance.FocusedRow.ForeColor = foreColor;

			treeList.Appearance.SelectedRow.BackColor = backColor;
			treeList.Appearance.SelectedRow.ForeColor = foreColor;

			treeList.Appearance.HideSelectionRow.BackColor = backColor;
			treeList.Appearance.HideSelectionRow.ForeColor = foreColor;

			// Focused, selected and unfocused-selection rows all share one color pair so the
			// highlight looks the same whether or not the tree has focus.
			treeList.Appearance.FocusedRow.Options.UseBackColor = true;
			treeList.Appearance.FocusedRow.Options.UseForeColor = true;

			treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
			treeList.OptionsSelection.EnableAppearanceFocusedRow = true;
		}
	}
}
