/*
 * Shows a fixed tree of application permissions as a tri-state checklist and converts between that
 * tree and a list of UserPermission values. The constructor builds the tree once from the
 * Create*Data methods: group nodes are tagged ParentTag and leaves are tagged with one permission.
 * Each node stores its check state in StateImageIndex as a CheckState value, which the image list
 * draws. Clicking a node or pressing Space toggles it, pushes the new state down to its
 * descendants and recomputes its ancestors. UserPermissions carries rights both ways:
 * SetUserPermissions reads it into the tree, and before SavePermissions is raised it is rebuilt
 * from the checked leaves. A changed flag tracks edits for the base class's modify-state members,
 * and SetPermissions saves any pending edits before it replaces the list.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.TypicalManager.Client.UserControls.Base;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.Enum;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Fentavex.TypicalManager.Common.UI;
using lang = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public partial class AccessRightsUC : EditableBaseUC
    {
        /// <summary>
        /// Set at construction. In GuiView.Show the key and mouse handlers ignore input and every
        /// cell is painted with the disabled color.
        /// </summary>
        private readonly GuiView fViewMode;

        /// <summary>
        /// Tag placed on group nodes so they are never read as a permission. HasPermission,
        /// SetUserPermissions and AppendNodePermissions compare the tag, cast to int, against this
        /// value, so it must not equal the int value of any UserPermission used on a leaf.
        /// </summary>
        private const int ParentTag = 10000;

        /// <summary>
        /// Set by the key and mouse handlers after a toggle. Cleared by SetPermissions and by
        /// SaveSettings once the event has been raised. GetIsModified reports it.
        /// </summary>
        private bool fArePermissionsChanged;

        /// <summary>
        /// Keeps the same list instance throughout: it is filled from the constructor or
        /// SetPermissions, cleared and refilled from the tree before saving, and the instance
        /// itself is what SavePermissions handlers receive.
        /// </summary>
        private List<UserPermission> UserPermissions { get; } = new List<UserPermission>();

        /// <summary>
        /// The initial rights are copied into the control's own list, the tree is built with
        /// every node Unchecked, and then the granted leaves are checked.
        /// </summary>
        public AccessRightsUC(GuiView viewMode, IEnumerable<UserPermission> userPermissions)
        {
            this.InitializeComponent();
            this.fViewMode = viewMode;
            this.UserPermissions.AddRange(userPermissions);
            // The tree must exist before SetUserPermissions walks it; otherwise there would be no
            // nodes to check.
            this.InitDisplaySettings();
            this.SetUserPermissions(treeListUserRights.Nodes);
        }

        /// <summary>
        /// Raised by SaveSettings with the rights read back from the checked leaves.
        /// </summary>
        internal delegate void OnPermissionsSave(List<UserPermission> permissions);
        internal event OnPermissionsSave SavePermissions;

        /// <summary>
        /// Replaces the rights shown in the tree. Unsaved edits are first passed out through
        /// SavePermissions so they are not lost when the list and the tree are reset.
        /// </summary>
        public void SetPermissions(List<UserPermission> permissions)
        {
            if (this.fArePermissionsChanged)
            {
                this.SaveSettings();
            }

            this.UserPermissions.Clear();
            this.UserPermissions.AddRange(permissions);

            this.fArePermissionsChanged = false;
            // Every node, groups included, is reset to Unchecked first. SetUserPermissions toggles
            // granted leaves, so a leaf still checked from the previous rights would otherwise be
            // unchecked.
            this.UnCheckAllItems(treeListUserRights.Nodes);
            this.SetUserPermissions(treeListUserRights.Nodes);
        }

        private void InitDisplaySettings()
        {
            // With no select image list, each node shows only its state image.
            this.treeListUserRights.SelectImageList = null;
            try
            {
                // BeginUnboundLoad and EndUnboundLoad batch the many AppendNode calls into one
                // load. The finally block keeps the tree from being left in load mode if building
                // throws.
                this.treeListUserRights.BeginUnboundLoad();
                this.CreateTreeListData();
            }
            finally
            {
                this.treeListUserRights.EndUnboundLoad();
            }
        }

        /// <summary>
        /// Paints every cell's background from the view mode alone, so a read-only control looks
        /// disabled whatever a node's state is.
        /// </summary>
        private void TreeListUserRights_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            e.Appearance.BackColor = fViewMode == GuiView.Show ? Fentavex.TypicalManager.Common.UI.GuiSupport.Appearance.ItemDisabledColor : Fentavex.TypicalManager.Common.UI.GuiSupport.Appearance.ItemDefaultColor;
        }

        /// <summary>
        /// Returns false for a null tag and for group nodes; for a leaf, returns true when its
        /// permission is in UserPermissions.
        /// </summary>
        private bool HasPermission(object nodeTag)
        {
            if (nodeTag == null)
            {
                return false;
            }

            return (int)nodeTag != ParentTag && this.UserPermissions.Contains((UserPermission)nodeTag);
        }

        /// <summary>
        /// Builds the four top-level groups in display order. Each Create method appends a root
        /// group, optional sub-groups tagged ParentTag, and leaves tagged with one UserPermission.
        /// </summary>
        private void CreateTreeListData()
        {
            this.CreateManagerData();
            this.CreateLibraryData();
            this.CreateProjectData();
            this.CreateSystemData();
        }

        private void CreateManagerData()
        {
            TreeListNode managerRootNode = this.AppendParentNode(lang.Menu_Company);

            this.AppendNode(lang.Menu_Manager_AdjustCompanyStandard, managerRootNode, UserPermission.AdjustCompanyStandard);
            this.AppendNode(lang.Menu_Manager_SelectCompanyStandard, managerRootNode, UserPermission.SelectCompanyStandard);
        }

        /// <summary>
        /// Several leaves, such as report, dashboard, articles, library data and language, hang
        /// directly off the library root, so a group can have both sub-groups and leaves as
        /// children.
        /// </summary>
        private void CreateLibraryData()
        {
            TreeListNode libraryRootNode = this.AppendParentNode(lang.Menu_Library);
            
            TreeListNode libraryAttributesNode = this.AppendParentNode(lang.Menu_Library_Attributes, libraryRootNode);
            this.AppendNode(lang.Menu_LibraryAttributes_Attributes_And_Selection_List, libraryAttributesNode, UserPermission.AttributesAndSelectionList);
            this.AppendNode(lang.Menu_Library_Attributes_AttributesFilter, libraryAttributesNode, UserPermission.AttributesFilter);
            this.AppendNode(lang.Menu_Library_Project, libraryAttributesNode, UserPermission.LibraryProject);
            this.AppendNode(lang.Menu_Library_Panel, libraryAttributesNode, UserPermission.LibraryPanel);

            TreeListNode libraryTagNode = this.AppendParentNode(lang.Menu_Library_Tag, libraryRootNode);
            this.AppendNode(lang.Menu_Library_Tag_Code_Formats, libraryTagNode, UserPermission.LibraryCodeFormats);
            this.AppendNode(lang.Menu_Library_Tag_Structure_Format, libraryTagNode, UserPermission.LibraryCodeStructure);

            TreeListNode libraryIoNode = this.AppendParentNode(lang.Menu_LibraryIO, libraryRootNode);
            this.AppendNode(lang.Menu_Library_IO_Type, libraryIoNode, UserPermission.LibraryIoType);
            this.AppendNode(lang.Menu_Library_IO_SymbolicAndText, libraryIoNode, UserPermission.LibrarySymbolicAndText);
            this.AppendNode(lang.Menu_Library_IO_Module, libraryIoNode, UserPermission.LibraryIOModule);
            this.AppendNode(lang.Menu_Library_IO_Station, libraryIoNode, UserPermission.LibraryIoStation);
            this.AppendNode(lang.Menu_Library_IO_Unit, libraryIoNode, UserPermission.LibraryIoUnit);
            this.AppendNode(lang.Menu_LibraryIO_Format, libraryIoNode, UserPermission.LibraryIoFormat);            
            this.AppendNode(lang.Menu_Library_Report, libraryRootNode, UserPermission.LibraryReport);
            this.AppendNode(lang.Menu_LibraryDashboard, libraryRootNode, UserPermission.LibraryDashboard);

            TreeListNode libraryDocumentationNode = this.AppendParentNode(lang.Menu_Library_Documentation, libraryRootNode);
            this.AppendNode(lang.Menu_Library_Documentation_Typical, libraryDocumentationNode, UserPermission.DocumentationTypical);
            this.AppendNode(lang.Menu_Library_Documentation_Module, libraryDocumentationNode, UserPermission.DocumentationModule);
            this.AppendNode(lang.Menu_Library_Documentation_Template, libraryDocumentationNode, UserPermission.DocumentationTemplate);
            this.AppendNode(lang.Menu_Library_Documentation_Type, libraryDocumentationNode, UserPermission.DocumentationType);
            this.AppendNode(lang.Menu_Library_Documentation_LocationFormat, libraryDocumentationNode, UserPermission.DocumentationLocationFormat);

            TreeListNode libraryLogicalNode = this.AppendParentNode(lang.Menu_Library_Logical, libraryRootNode);
            this.AppendNode(lang.Menu_Library_Logical_Typical, libraryLogicalNode, UserPermission.LogicalTypical);
            this.AppendNode(lang.Menu_Library_Logical_Module, libraryLogicalNode, UserPermission.LogicalModule);
            this.AppendNode(lang.Menu_Library_Logical_Template, libraryLogicalNode, UserPermission.LogicalTemplate);
            this.AppendNode(lang.Menu_Library_Logical_TemplateType, libraryLogicalNode, UserPermission.LogicalTemplateType);
            this.AppendNode(lang.Menu_Library_Logical_LocationFormat, libraryLogicalNode, UserPermission.LogicalLocationFormat);

            TreeListNode libraryScadaNode = this.AppendParentNode(lang.Menu_Library_Scada, libraryRootNode);
            this.AppendNode(lang.Menu_Library_Scada_Typical, libraryScadaNode, UserPermission.ScadaTypical);
            this.AppendNode(lang.Menu_Library_Scada_Module, libraryScadaNode, UserPermission.ScadaModule);
            this.AppendNode(lang.Menu_Library_Scada_Template, libraryScadaNode, UserPermission.ScadaTemplate);
            this.AppendNode(lang.Menu_Library_Scada_TemplateType, libraryScadaNode, UserPermission.ScadaTemplateType);
            this.AppendNode(lang.Menu_Library_Scada_LocationFormat, libraryScadaNode, UserPermission.ScadaLocationFormat);

            TreeListNode libraryElectricalNode = this.AppendParentNode(lang.Menu_Library_Electrical, libraryRootNode);
            this.AppendNode(lang.Menu_Library_Electrical_Typical, libraryElectricalNode, UserPermission.ElectricalTypical);
            this.AppendNode(lang.Menu_Library_Electrical_Module, libraryElectricalNode, UserPermission.ElectricalModule);
            this.AppendNode(lang.Menu_Library_Electrical_Template, libraryElectricalNode, UserPermission.ElectricalTemplate);
            this.AppendNode(lang.Menu_Library_Electrical_TemplateType, libraryElectricalNode, UserPermission.ElectricalTemplateType);
            this.AppendNode(lang.Menu_Library_Electrical_LocationFormat, libraryElectricalNode, UserPermission.ElectricalLocationFormat);            
            this.AppendNode(lang.Menu_Library_ArticleArticle, libraryRootNode, UserPermission.Articles);

            TreeListNode libraryValueSetNode = this.AppendParentNode(lang.Menu_Library_ValueSet, libraryRootNode);
            this.AppendNode(lang.Menu_Library_Manufacturer, libraryValueSetNode, UserPermission.Manufacturer);            
            this.AppendNode(lang.Menu_Library_ValueSet, libraryValueSetNode, UserPermission.ValueSet);

            TreeListNode libraryProductNode = this.AppendParentNode(lang.Menu_Library_Products, libraryRootNode);
            // The product group and its first leaf share one label; only the leaf carries a
            // permission, as with the projects and users groups.
            this.AppendNode(lang.Menu_Library_Products, libraryProductNode, UserPermission.ProductRelatedProduct);
            this.AppendNode(lang.Menu_Library_ProductNames, libraryProductNode, UserPermission.ProductRelatedProductNames);
            this.AppendNode(lang.Menu_Library_Interfaces, libraryProductNode, UserPermission.ProductRelatedProductInterfaces);            
            this.AppendNode(lang.Menu_Library_LibraryData, libraryRootNode, UserPermission.LibraryData);
            this.AppendNode(lang.Menu_Library_Language, libraryRootNode, UserPermission.Language);
        }

        private void CreateProjectData()
        {
            TreeListNode projectRootNode = this.AppendParentNode(lang.Menu_ProjectProject);
            TreeListNode projectNode = this.AppendParentNode(lang.Menu_Projects, projectRootNode);
            this.AppendNode(lang.Menu_Projects, projectNode, UserPermission.ProjectData);
            this.AppendNode(lang.CaptionManufacturers, projectNode, UserPermission.ProjectImportExportManufacturers);
            this.AppendNode(lang.ProjectSpecifications, projectNode, UserPermission.ProjectSpecification);
            this.AppendNode(lang.Menu_ProjectProductStructure, projectRootNode, UserPermission.ProjectProductStructure);
            this.AppendNode(lang.Menu_Project_EngineeringEngineering, projectRootNode, UserPermission.ProjectEngineeringEngineering);
            this.AppendNode(lang.Menu_ProjectPanel, projectRootNode, UserPermission.ProjectPanel);

            TreeListNode projectIoNode = this.AppendParentNode(lang.Menu_ProjectIO, projectRootNode);
            this.AppendNode(lang.Menu_Project_IoPanel, projectIoNode, UserPermission.ProjectPointList);
            this.AppendNode(lang.Menu_Project_HardwareConfiguration, projectIoNode, UserPermission.ProjectHardwareConfiguration);
            this.AppendNode(lang.Menu_Project_HardwareStructure, projectIoNode, UserPermission.ProjectHardwareStructure);
            this.AppendNode(lang.Menu_Project_IOPosition, projectIoNode, UserPermission.ProjectIoPosition);
            this.AppendNode(lang.Menu_Project_LogicalLocation, projectRootNode, UserPermission.ProjectLogicalLocation);
            this.AppendNode(lang.Menu_Project_ScadaLocation, projectRootNode, UserPermission.ProjectScadaLocation);

            TreeListNode projectElectricalNode = this.AppendParentNode(lang.Menu_ProjectElectrical, projectRootNode);
            this.AppendNode(lang.Menu_Project_ElectricalPanel, projectElectricalNode, UserPermission.ProjectElectricalPanel);
            this.AppendNode(lang.Menu_ProjectElectricalLocation, projectElectricalNode, UserPermission.ProjectElectricalLocation);

            this.AppendNode(lang.Menu_ProjectDocuments, projectRootNode, UserPermission.ProjectDocuments);
            this.AppendNode(lang.Menu_ProjectReports, projectRootNode, UserPermission.ProjectReports);
            this.AppendNode(lang.Menu_ProjectDashboard, projectRootNode, UserPermission.ProjectDashboard);
        }

        private void CreateSystemData()
        {
            TreeListNode systemRootNode = this.AppendParentNode(lang.Menu_System);
            TreeListNode systemUsersNode = this.AppendParentNode(lang.Menu_System_Users, systemRootNode);
            this.AppendNode(lang.Menu_System_Users, systemUsersNode, UserPermission.SystemUsers);
            this.AppendNode(lang.Menu_System_Users_EditUserProfiles, systemUsersNode, UserPermission.UserProfiles);
            this.AppendNode(lang.Menu_System_LicenseeConfiguration, systemRootNode, UserPermission.SystemTenants);
            this.AppendNode(lang.Menu_System_Options, systemRootNode, UserPermission.SystemSettings);
        }

        /// <summary>
        /// A group node is an ordinary node tagged ParentTag. With no parent it becomes a top-level
        /// root.
        /// </summary>
        private TreeListNode AppendParentNode(string messageLabel, TreeListNode parentNode = null)
        {
            return this.AppendNode(messageLabel, parentNode, ParentTag);
        }

        /// <summary>
        /// Appends a one-column node with the label as its cell value, keeps the permission or
        /// ParentTag in Tag for later reading, and starts the node Unchecked (state image 0).
        /// </summary>
        private TreeListNode AppendNode(string messageLabel, TreeListNode parentNode, object permission)
        {
            TreeListNode node = this.treeListUserRights.AppendNode(new[] { messageLabel }, parentNode);
            node.Tag = permission;
            node.StateImageIndex = 0;
            return node;
        }

        /// <summary>
        /// Sets every descendant, depth first, to the same state, so toggling a group grants or
        /// clears every leaf beneath it.
        /// </summary>
        private void SetCheckedChildNodes(TreeListNode node, CheckState check)
        {
            for (int index = 0; index < node.Nodes.Count; index++)
            {
                node.Nodes[index].StateImageIndex = (int)check;
                this.SetCheckedChildNodes(node.Nodes[index], check);
            }
        }

        /// <summary>
        /// Recomputes each ancestor from its visible children: if all of them equal check, the
        /// parent takes check; otherwise it becomes Indeterminate. It then repeats one level up
        /// with the same check. Example: in the users group with two leaves, checking only the
        /// first makes the group Indeterminate. The system root, comparing that Indeterminate group
        /// against Checked, becomes Indeterminate too.
        /// </summary>
        private void SetCheckedParentNodes(TreeListNode node, CheckState check)
        {
            if (node.ParentNode == null)
            {
                return;
            }

            bool check1 = true;
            for (int index = 0; index < node.ParentNode.Nodes.Count; index++)
            {
                // Hidden children are skipped, so they cannot hold their parent at Indeterminate.
                if (!node.ParentNode.Nodes[index].Visible)
                {
                    continue;
                }

                CheckState currentCheckState = (CheckState)node.ParentNode.Nodes[index].StateImageIndex;
                if (!check.Equals(currentCheckState))
                {                    
                    check1 = false;
                    break;
                }
            }

            node.ParentNode.StateImageIndex = !check1 ? (int)CheckState.Indeterminate : (int)check;
            this.SetCheckedParentNodes(node.ParentNode, check);
        }

        /// <summary>
        /// Toggles a node, then pushes the new state to its descendants and ancestors. BeginUpdate
        /// and EndUpdate group these many state changes into one repaint, and the finally block
        /// ends the update even if a step throws.
        /// </summary>
        private void SetCheckedNode(TreeListNode node)
        {
            CheckState check = (CheckState)node.StateImageIndex;
            // Checked (1) becomes Unchecked (0), while Unchecked (0) and Indeterminate (2) both
            // become Checked (1). So clicking a half-checked group checks everything under it.
            check = check != CheckState.Indeterminate && (int)check != 0 ? CheckState.Unchecked : CheckState.Checked;
            try
            {
                this.treeListUserRights.BeginUpdate();
                node.StateImageIndex = (int)check;
                this.SetCheckedChildNodes(node, check);
                this.SetCheckedParentNodes(node, check);
            }
            finally
            {
                this.treeListUserRights.EndUpdate();
            }
        }

        /// <summary>
        /// Walks the tree depth first and toggles each granted leaf through SetCheckedNode, so the
        /// leaf's groups are updated as well. It relies on every node starting Unchecked, because
        /// toggling an already checked leaf would clear it.
        /// </summary>
        private void SetUserPermissions(TreeListNodes nodes)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                TreeListNode node = nodes[i];
                if ((int)node.Tag != ParentTag && this.HasPermission(node.Tag))
                {
                    this.SetCheckedNode(node);
                }

                if (node.HasChildren)
                {
                    this.SetUserPermissions(node.Nodes);
                }
            }
        }

        /// <summary>
        /// Resets StateImageIndex to 0 (Unchecked) on every node at every depth. Ancestors are
        /// handled by the recursion itself, not through SetCheckedParentNodes.
        /// </summary>
        private void UnCheckAllItems(TreeListNodes nodes)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                nodes[i].StateImageIndex = 0;
                if (nodes[i].HasChildren)
                {
                    this.UnCheckAllItems(nodes[i].Nodes);
                }
            }
        }

        /// <summary>
        /// Adds the permission of each non-group node whose state is exactly Checked (1);
        /// indeterminate and unchecked nodes add nothing. It appends without clearing, so callers
        /// clear the list first, as ReadTreeNodePermissions does.
        /// </summary>
        private void AppendNodePermissions(TreeListNodes nodes)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                if ((int)nodes[i].Tag != ParentTag && nodes[i].StateImageIndex == 1)
                {
                    this.UserPermissions.Add((UserPermission)nodes[i].Tag);
                }

                if (nodes[i].HasChildren)
                {
                    this.AppendNodePermissions(nodes[i].Nodes);
                }
            }
        }

        /// <summary>
        /// Shows each node's stored state as its image, so the image list order must match
        /// CheckState: 0 Unchecked, 1 Checked, 2 Indeterminate.
        /// </summary>
        private void TreeListUserRights_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            e.NodeImageIndex = e.Node.StateImageIndex;
        }

        /// <summary>
        /// Outside Show mode, Space toggles the focused node and marks the rights as changed.
        /// </summary>
        private void TreeListUserRights_KeyDown(object sender, KeyEventArgs e)
        {
            if (fViewMode == GuiView.Show || e.KeyData != Keys.Space)
            {
                return;
            }

            this.SetCheckedNode(this.treeListUserRights.FocusedNode);
            this.fArePermissionsChanged = true;
        }

        private void TreeListUserRights_MouseDown(object sender, MouseEventArgs e)
        {
            if (fViewMode == GuiView.Show || e.Button != MouseButtons.Left)
            {
                return;
            }

            // Only a left click that lands on the state image toggles the node; any other hit
            // returns without changing state.
            TreeListHitInfo hitInfo = this.treeListUserRights.CalcHitInfo(new Point(e.X, e.Y));
            if (hitInfo.HitInfoType != HitInfoType.StateImage)
            {
                return;
            }

            this.SetCheckedNode(hitInfo.Node);
            this.fArePermissionsChanged = true;
        }

        /// <summary>
        /// With no subscriber, nothing is read or raised and the changed flag stays set, so
        /// GetIsModified keeps reporting changes.
        /// </summary>
        private void SaveSettings()
        {
            if (SavePermissions == null)
            {
                return;
            }

            this.ReadTreeNodePermissions();
            this.SavePermissions.Invoke(this.UserPermissions);
            this.fArePermissionsChanged = false;
        }

        /// <summary>
        /// Rebuilds UserPermissions from the tree, discarding whatever it held.
        /// </summary>
        private void ReadTreeNodePermissions()
        {
            this.UserPermissions.Clear();
            this.AppendNodePermissions(this.treeListUserRights.Nodes);
        }

        #region IModifyState

        protected override bool GetIsModified()
        {
            return this.fArePermissionsChanged;
        }

        /// <summary>
        /// Reports success even when SaveSettings returned early because SavePermissions had no
        /// subscriber.
        /// </summary>
        protected override bool DoSaveModifications()
        {
            this.SaveSettings();
            return true;
        }

        #endregion
    }
}
