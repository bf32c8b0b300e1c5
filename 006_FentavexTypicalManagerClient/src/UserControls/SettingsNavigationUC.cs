/*
 * Builds a tree of settings pages that holds only the requested setting types and is then pruned
 * by the user's module permissions. Each node's Tag is either PARENT_TAG for a header or the
 * ModulePermission a page needs. Visibility is set in two passes: first every node by its tag,
 * then headers by whether any child is still visible. SetInitialSetting later focuses the first
 * visible page.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.TypicalManager.Client.UserControls.Base;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.Enum;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls
{
    public class SettingsNavigationUC : BaseUC
    {
        public enum SettingType
        {
            General,
            Electrical
        }

        private readonly List<SettingType> fSettingTypes;

        /// <summary>
        /// Marks header nodes, which always pass the permission check. It must differ from the int
        /// value of any ModulePermission used as a tag, or that page would be treated as a header.
        /// </summary>
        private const int PARENT_TAG = 10000;

        public SettingsNavigationUC(List<SettingType> settingTypes, List<ModulePermission> permissions)
        {
            InitializeComponent();
            fSettingTypes = settingTypes;
            // Nodes must exist before SetVisibility walks the tree, so calling it earlier would
            // leave nothing to show or hide.
            SetNavigationSettings();
            CreateSettingsData();
            SetVisibility(permissions);
        }

        public void SetInitialSetting()
        {
            InitNavigation();
        }

        private void SetNavigationSettings()
        {
            treeListSettingItems.Appearance.FocusedCell.BackColor = Common.UI.GuiSupport.Appearance.ItemSelectedColor;
            treeListSettingItems.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
        }

        private void CreateSettingsData()
        {
            if (fSettingTypes.Contains(SettingType.General))
            {
                AppendNode(Resources.Settings_General, null, PARENT_TAG);
            }
            if (fSettingTypes.Contains(SettingType.Electrical))
            {
                TreeListNode parentNodeElectrical = AppendNode(Resources.Settings_Electrical, null, PARENT_TAG);
                AppendNode(Resources.Settings_Electrical_Eplan, parentNodeElectrical, ModulePermission.Electrical);
                AppendNode(Resources.Settings_Electrical_AutoCAD, parentNodeElectrical, ModulePermission.Electrical);
            }
        }

        private TreeListNode AppendNode(string item, TreeListNode parentNode, object permission)
        {
            TreeListNode node = treeListSettingItems.AppendNode(new object[] { item }, parentNode);
            node.Tag = permission;

            return node;
        }

        private void SetVisibility(List<ModulePermission> permissions)
        {
            SetNodesVisibility(treeListSettingItems.Nodes, permissions);
            SetParentNodesVisibility(treeListSettingItems.Nodes);
        }

        /// <summary>
        /// First pass: every node at every depth is shown or hidden by HasPermission, so headers
        /// stay visible here even when all of their pages are hidden.
        /// </summary>
        private void SetNodesVisibility(TreeListNodes nodes, List<ModulePermission> perms)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                TreeListNode node = nodes[i];
                node.Visible = HasPermission(node.Tag, perms);
                if (node.HasChildren)
                {
                    SetNodesVisibility(node.Nodes, perms);
                }
            }
        }

        /// <summary>
        /// Second pass: a header whose children are all hidden is hidden, and a childless node
        /// tagged PARENT_TAG is hidden as well. Example: without Electrical permission, both pages
        /// were hidden in the first pass, so the Electrical header is hidden here. With that
        /// permission, the header stays and the recursion leaves the pages as they are.
        /// </summary>
        private void SetParentNodesVisibility(TreeListNodes nodes)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                TreeListNode node = nodes[i];
                if (node.HasChildren)
                {
                    if (ChildrenNotVisible(node.Nodes))
                    {
                        node.Visible = false;
                    }
                    else
                    {
                        SetParentNodesVisibility(node.Nodes);
                    }
                }
                else if ((int)node.Tag == PARENT_TAG)
                {
                    node.Visible = false;
                }
            }
            // When recursing into a header's children, the header's own visibility is recomputed
            // from those children; at the top level ParentNode is null and nothing is updated.
            if (nodes.ParentNode != null)
            {
                nodes.ParentNode.Visible = !ChildrenNotVisible(nodes);
            }
        }

        /// <summary>
        /// Returns true for an empty collection as well as when every node is hidden.
        /// </summary>
        private bool ChildrenNotVisible(TreeListNodes nodes)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].Visible)
                {
                    return false;
                }
            }
            return true;
        }

        private bool HasPermission(object nodeTag, List<ModulePermission> perms)
        {
            bool hasPermission = false;

            if (nodeTag != null)
            {
                // The || short-circuits, so a header's int tag is never cast to ModulePermission.
                // A null tag leaves the result false and hides the node.
                hasPermission = (int)nodeTag == PARENT_TAG || perms.Contains((ModulePermission)nodeTag);
            }
            return hasPermission;
        }

        /// <summary>
        /// Select gives the tree input focus. The walk then goes from the first visible top node
        /// down through the first visible children until it reaches a node without children, and
        /// focuses that node. Example: with the Electrical header visible, it focuses the first
        /// visible Electrical page.
        /// </summary>
        private void InitNavigation()
        {
            treeListSettingItems.Select();
            GetFirstVisibleFunction(treeListSettingItems.Nodes);
        }

        private void GetFirstVisibleFunction(TreeListNodes nodeCollection)
        {
            if (nodeCollection.Count > 0)
            {
                TreeListNode node = GetFirstVisibleNode(nodeCollection);
                // A null node, meaning nothing is visible at this level, falls to the else branch,
                // so FocusedNode is set to null.
                if (node?.HasChildren == true)
                {
                    GetFirstVisibleFunction(node.Nodes);
                }
                else
                {
                    treeListSettingItems.FocusedNode = node;
                }
            }
        }

        /// <summary>
        /// Scans in index order and returns null when no node in the collection is visible.
        /// </summary>
        private static TreeListNode GetFirstVisibleNode(TreeListNodes nodeCollection)
        {
            for (int i = 0; i < nodeCollection.Count; i++)
            {
                if (nodeCollection[i].Visible)
                {
                    return nodeCollection[i];
                }
            }
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Generated Code

        private IContainer components;
        private TreeList treeListSettingItems;
        private TreeListColumn treeListColumn1;

        private void InitializeComponent()
        {
            treeListSettingItems = new TreeList();
            treeListColumn1 = new TreeListColumn();
            ((ISupportInitialize)treeListSettingItems).BeginInit();
            SuspendLayout();
            //
            // treeListSettingItems
            //
            treeListSettingItems.Columns.AddRange(new TreeListColumn[] { treeListColumn1 });
            treeListSettingItems.Dock = DockStyle.Fill;
            treeListSettingItems.Location = new Point(0, 0);
            treeListSettingItems.Name = "treeListSettingItems";
            treeListSettingItems.OptionsBehavior.Editable = false;
            treeListSettingItems.OptionsView.ShowColumns = false;
            treeListSettingItems.OptionsView.ShowHorzLines = false;
            treeListSettingItems.OptionsView.ShowIndicator = false;
            treeListSettingItems.OptionsView.ShowVertLines = false;
            treeListSettingItems.Size = new Size(1542, 822);
            treeListSettingItems.TabIndex = 20;
            //
            // treeListColumn1
            //
            treeListColumn1.Caption = "treeListColumn1";
            treeListColumn1.FieldName = "treeListColumn1";
            treeListColumn1.MinWidth = 81;
            treeListColumn1.Name = "treeListColumn1";
            treeListColumn1.OptionsColumn.AllowEdit = false;
            treeListColumn1.Visible = true;
            treeListColumn1.VisibleIndex = 0;
            treeListColumn1.Width = 81;
            //
            // SettingsNavigationUC
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            Controls.Add(treeListSettingItems);
            Margin = new Padding(4, 4, 4, 4);
            Name = "SettingsNavigationUC";
            Size = new Size(1542, 822);
            ((ISupportInitialize)treeListSettingItems).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
