/*
 * Hosts a DevExpress tree of option groups on the left and three scope tabs (User, System,
 * CompanyStandard) on the right. Init sets up the single tree column and focus events, then
 * SetData builds one root node per permitted group, with sorted plugin children under Logical and
 * Scada and a fixed manufacturer list under Electrical. Moving focus in the tree raises
 * OnItemChange and updates the New/Copy/Delete buttons, whose clicks are raised as OnItemAction
 * rather than handled here. SetContent places a supplied control into one tab, and that control is
 * what DoSaveModifications saves. Focus changes are refused while any visible tab's control
 * reports invalid data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.TypicalManager.Client.Components.Treelist;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Extensions;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.UserControls
{
   [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
   public partial class SystemOptionsUC : EditableBaseUC, ISystemOptionsUC
   {
      #region Fields

      /// <summary>
      /// Last item passed to ItemSelected; it is null when focus lands on no node or on a node
      /// without an OptionSettingTreeItem tag. The New button takes its Group from here.
      /// </summary>
      private OptionSettingTreeItem fSelectedItem;
      /// <summary>
      /// Control most recently handed to SetContent, or null if that control is not an
      /// IEditableBaseUC. It is assigned before the tab page lookup, so it is set even when no tab
      /// matches the function.
      /// </summary>
      private IEditableBaseUC fActiveSettingControl;

      /// <summary>
      /// Root nodes captured in CreateTreeStructure. A root stays null when the user lacks that
      /// group's permission, and then UpdatePlugin and SetTreeNameToPluginName do nothing for that
      /// group.
      /// </summary>
      private TreeListNode fLogicalNode;
      private TreeListNode fScadaNode;

      /// <summary>
      /// Used as both the column Name and its FieldName, and as the key for node GetValue/SetValue.
      /// </summary>
      private const string COLUMN_NAME = "Name";

      #endregion

      #region Properties

      /// <summary>
      /// First selected node, or null when nothing is selected.
      /// </summary>
      private TreeListNode SelectedNode => treeViewUserSettings.Selection.Count > 0 ? treeViewUserSettings.Selection[0] : null;

      /// <summary>
      /// Visibility of these pages also decides which tabs AreTabsValid checks. Hidden pages are
      /// skipped.
      /// </summary>
      public bool ShowTabUser { get { return xtraTabPageUser.PageVisible; } set { xtraTabPageUser.PageVisible = value; } }
      public bool ShowTabSystem { get { return xtraTabPageSystem.PageVisible; } set { xtraTabPageSystem.PageVisible = value; } }
      public bool ShowTabCompanyStandard { get { return xtraTabPageCompanyStandard.PageVisible; } set { xtraTabPageCompanyStandard.PageVisible = value; } }

      #endregion

      #region Initialization

      public SystemOptionsUC()
      {
         InitializeComponent();
         // Fill the parent container the control is placed in.
         Dock = DockStyle.Fill;
      }

      /// <summary>
      /// Must run before SetData: AppendNode writes into the Name column created here, and the
      /// focus handlers are attached here.
      /// </summary>
      public void Init()
      {
         SetupTreeView();
      }

      public void SetData(IEnumerable<IPluginModuleSetting> logicalPlugins, IEnumerable<IPluginModuleSetting> scadaPlugins)
      {
         // The sequences are turned into lists once, so each is read a single time.
         CreateTreeStructure(logicalPlugins.ToList(), scadaPlugins.ToList());

         // Select and expand after loading so the first item is reported to OnItemChange
         // listeners.
         SelectFirstTreeItem();
         treeViewUserSettings.ExpandAll();
         treeViewUserSettings.CustomDrawFilterPanel += TreeViewUserSettings_CustomDrawFilterPanel;
      }
      private void TreeViewUserSettings_CustomDrawFilterPanel(object sender, CustomDrawObjectEventArgs e)
      {
         // Replaces the filter panel's active button bounds with an empty rectangle, so that
         // button takes up no area when the panel is painted.
         if (!(e.Info is DevExpress.XtraTreeList.Painter.TreeListFilterPanelInfoArgs info)) { return; }
         info.ActiveButtonInfo.Bounds = new System.Drawing.Rectangle();
      }
      #endregion

      #region ISystemOptionsUC Implementation

      public event EventHandler<OptionSettingTreeItem> OnItemChange;
      public event EventHandler<OptionSettingItemHandleAction> OnItemAction;

      /// <summary>
      /// When add is true, appends a depth-1 node named after the plugin under the Logical or Scada
      /// root and selects it; the node gets its own new OptionSettingTreeItem, not the passed item.
      /// When add is false, removes the matching child. Groups without a captured root are ignored.
      /// </summary>
      public void UpdatePlugin(bool add, OptionSettingTreeItem item, IPluginModuleSetting plugin = null)
      {
         TreeListNode parentNode = GetPluginParent(item.Group); //Parent is always Logical or Scada 

         if (parentNode == null) { return; }

         if (add)
         {
            AppendNode(plugin?.Name, parentNode, item.Group, 1, plugin).Selected = true; // Select the newly added plugin, so it is focussed and the opening for configuration 
         }
         else
         {
            // Tag is typed object, so == compares references. The caller must pass the very
            // instance stored in the node, such as one received through OnItemChange or
            // OnItemAction.
            TreeListNode childToRemove = parentNode.Nodes.FirstOrDefault(f => f.Tag == item);
            if (childToRemove != null) { parentNode.Nodes.Remove(childToRemove); }
         }
      }

      public void SetTreeNameToPluginName(OptionSettingTreeItem item)
      {
         TreeListNode parentNode = GetPluginParent(item.Group);
         TreeListNode node = parentNode?.Nodes.FirstOrDefault(f => f.Tag == item);
         if (node == null) { return; }

         // If ContentData is not a PluginModuleSetting, the name resolves to null and the node
         // text is cleared. The value is written only when it differs from the current text.
         PluginModuleSetting pluginModule = item.ContentData as PluginModuleSetting;
         if (node.GetValue(COLUMN_NAME)?.ToString() != pluginModule?.Name) { node.SetValue(COLUMN_NAME, pluginModule?.Name); }
      }

      private TreeListNode GetPluginParent(ApplicationSettingGroups.SystemOptionMainGroups group)
      {
         // Only Logical and Scada have plugin children, so every other group maps to null.
         switch (group)
         {
            case ApplicationSettingGroups.SystemOptionMainGroups.Logical: { return fLogicalNode; }
            case ApplicationSettingGroups.SystemOptionMainGroups.Scada: { return fScadaNode; }
            default: { return null; }
         }
      }

      #endregion

      #region TreeView Functionality

      private void SetupTreeView()
      {
         AddColumn(COLUMN_NAME);
         // Read-only and headerless. The tree acts purely as a navigation list.
         treeViewUserSettings.OptionsBehavior.Editable = false;
         treeViewUserSettings.OptionsView.ShowColumns = false;
         treeViewUserSettings.OptionsView.ShowHorzLines = false;
         treeViewUserSettings.OptionsView.ShowIndicator = false;
         treeViewUserSettings.OptionsView.ShowVertLines = false;
         treeViewUserSettings.SetFocusedColors();

         // BeforeFocusNode runs ahead of FocusedNodeChanged, so invalid tab data stops the item
         // change from being reported at all.
         treeViewUserSettings.BeforeFocusNode += TreeViewUserSettings_BeforeFocusNode;
         treeViewUserSettings.FocusedNodeChanged += FocusedNodeChanged;
      }

      private void TreeViewUserSettings_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
      {
         // AreTabsValid checks each visible tab in turn and stops at the first failure.
         e.CanFocus = AreTabsValid(); // Do not change node selection before currently selected tab data is validated
      }

      private void AddColumn(string name)
      {
         // Columns.Add returns the new column's index, which is then used to mark that column
         // read-only.
         int index = treeViewUserSettings.Columns.Add(new TreeListColumn() { Name = name, FieldName = name, Visible = true });
         treeViewUserSettings.Columns[index].OptionsColumn.ReadOnly = true;
      }

      private void SelectFirstTreeItem()
      {
         // Reads the current selection rather than raising a focus event. If nothing is selected,
         // no item is reported.
         TreeListNode node = treeViewUserSettings.Selection.FirstOrDefault();
         if (node != null) { ItemSelected(node.Tag as OptionSettingTreeItem); }
      }

      private void FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
      {
         // A null node or a tag of another type passes null on, which later disables all buttons.
         OptionSettingTreeItem item = (e.Node?.Tag as OptionSettingTreeItem);
         ItemSelected(item);
      }

      private void ItemSelected(OptionSettingTreeItem item)
      {
         // Listeners are notified before the field is updated. fSelectedItem must be assigned
         // before SetStateButtons, because that method reads it.
         OnItemChange?.Invoke(this, item);
         fSelectedItem = item;
         SetStateButtons(item);
      }

      #endregion

      #region Building up the TreeView

      /// <summary>
      /// Enum values are visited in declaration order, which sets the order of the root nodes.
      /// Groups such as Report and Document get a root node with no children.
      /// </summary>
      private void CreateTreeStructure(IReadOnlyCollection<IPluginModuleSetting> logicalPlugins, IReadOnlyCollection<IPluginModuleSetting> scadaPlugins)
      {
         try
         {
            // Every AppendNode call made while loading falls between this call and the
            // EndUnboundLoad in the finally block.
            treeViewUserSettings.BeginUnboundLoad(); // BeginUnboundLoad must be set to enhance performance and avoid ugly flickering while load the tree. EndUnboundLoad is in the finally block
            foreach (ApplicationSettingGroups.SystemOptionMainGroups systemGroup in Enum.GetValues(typeof(ApplicationSettingGroups.SystemOptionMainGroups)).Cast<ApplicationSettingGroups.SystemOptionMainGroups>())
            {
               if (!HasUserPermissionToGroup(systemGroup)) { continue; }
               TreeListNode rootNode = AppendNode(systemGroup.ToString(), null, systemGroup, 0);

               switch (systemGroup)
               {
                  case ApplicationSettingGroups.SystemOptionMainGroups.Logical:
                     fLogicalNode = rootNode;
                     AppendGroupChildrenPlugins(systemGroup, rootNode, logicalPlugins);
                     break;
                  case ApplicationSettingGroups.SystemOptionMainGroups.Scada:
                     fScadaNode = rootNode;
                     AppendGroupChildrenPlugins(systemGroup, rootNode, scadaPlugins);
                     break;
                  case ApplicationSettingGroups.SystemOptionMainGroups.Electrical:
                     AppendGroupChildrenElectrical(systemGroup, rootNode);
                     break;
               }
            }
         }
         finally
         {
            treeViewUserSettings.EndUnboundLoad(); // After adding all nodes, EndUnboundLoad must be called to validate all the modification you’ve made unbound, paint the tree, and to store the default(untouched) unbound node state.
         }
      }

      private static bool HasUserPermissionToGroup(ApplicationSettingGroups.SystemOptionMainGroups group)
      {
         // Each group maps to one module permission. None is never shown, and any value not listed
         // here is shown without a check.
         var access = ServiceLocator.Get<Fentavex.TypicalManager.Services.ICurrentUserContext>();
         switch (group)
         {
            case ApplicationSettingGroups.SystemOptionMainGroups.None: { return false; }
            case ApplicationSettingGroups.SystemOptionMainGroups.Report: { return access.HasModulePermission(Interface.Enum.ModulePermission.Report); }
            case ApplicationSettingGroups.SystemOptionMainGroups.Document: { return access.HasModulePermission(Interface.Enum.ModulePermission.Documentation); }
            case ApplicationSettingGroups.SystemOptionMainGroups.Logical: { return access.HasModulePermission(Interface.Enum.ModulePermission.Logical_plc_dcs); }
            case ApplicationSettingGroups.SystemOptionMainGroups.Scada: { return access.HasModulePermission(Interface.Enum.ModulePermission.SCADA); }
            case ApplicationSettingGroups.SystemOptionMainGroups.Electrical: { return access.HasModulePermission(Interface.Enum.ModulePermission.Electrical); }
            default: { return true; }
         }
      }

      private void AppendGroupChildrenPlugins(ApplicationSettingGroups.SystemOptionMainGroups group, TreeListNode parent, IEnumerable<IPluginModuleSetting> plugins)
      {
         // Children are ordered by plugin name, whatever order the caller supplied.
         foreach (IPluginModuleSetting plugin in plugins.OrderBy(o => o.Name))
         {
            AppendNode(plugin.Name, parent, group, 1, plugin);
         }
      }

      private void AppendGroupChildrenElectrical(ApplicationSettingGroups.SystemOptionMainGroups group, TreeListNode parent)
      {
         // Sorting uses the enum member names, not the display labels. A manufacturer without a
         // label case is skipped by the continue in the default branch.
         foreach (ApplicationSettingGroups.SystemOptionManufacturers manufacturer in Enum.GetValues(typeof(ApplicationSettingGroups.SystemOptionManufacturers)).Cast<ApplicationSettingGroups.SystemOptionManufacturers>().OrderBy(o => o.ToString()))
         {
            string label;
            switch (manufacturer)
            {
               case ApplicationSettingGroups.SystemOptionManufacturers.EplanP8EecOne: { label = "Eplan P8 - EEC-One"; break; }
               case ApplicationSettingGroups.SystemOptionManufacturers.AutoCAD: { label = "AutoCAD"; break; }
               case ApplicationSettingGroups.SystemOptionManufacturers.SeeElectrical: { label = "SEE Electrical"; break; }
               case ApplicationSettingGroups.SystemOptionManufacturers.EplanCogineereBuild: { label = "Eplan Cogineer/eBuild"; break; }
               default: { continue; }
            }
            AppendNode(label, parent, group, 1, manufacturer);
         }
      }

      private TreeListNode AppendNode(string name, TreeListNode parentNode, ApplicationSettingGroups.SystemOptionMainGroups group, int itemLevelDepth, object contentData = null)
      {
         // The object array supplies the value of the single Name column.
         TreeListNode node = treeViewUserSettings.AppendNode(new object[] { name }, parentNode);
         // Depth is 0 for roots and 1 for children. ContentData holds the plugin or the
         // manufacturer enum value, and SetStateButtons and SetTreeNameToPluginName read it back.
         node.Tag = new OptionSettingTreeItem() { Group = group, ItemLevelDepth = itemLevelDepth, ContentData = contentData };
         return node;
      }

      #endregion

      #region Logical category

      public void SetContent(ApplicationSettingGroups.SystemOptionFunctions function, object userControlObject)
      {
         // All three tabs are cleared first, so at most one hosted control is shown at a time. A
         // non-UserControl argument therefore leaves every tab empty.
         ClearTabs();

         if (!(userControlObject is UserControl userControl)) { return; }

         fActiveSettingControl = userControlObject as IEditableBaseUC;

         XtraTabPage xtraTabPage = GetTabControl(function);
         if (xtraTabPage == null) { return; }

         userControl.Dock = DockStyle.Fill;
         userControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         // Initial size matches the tab page, and Dock Fill keeps it matched on resize.
         userControl.Width = xtraTabPage.Width;
         userControl.Height = xtraTabPage.Height;

         xtraTabPage.Controls.Add(userControl);
      }

      private void ClearTabs()
      {
         xtraTabPageUser.Controls.Clear();
         xtraTabPageSystem.Controls.Clear();
         xtraTabPageCompanyStandard.Controls.Clear();
      }
      
      private XtraTabPage GetTabControl(ApplicationSettingGroups.SystemOptionFunctions function)
      {
         switch (function)
         {
            case ApplicationSettingGroups.SystemOptionFunctions.User: { return xtraTabPageUser; }
            case ApplicationSettingGroups.SystemOptionFunctions.System: { return xtraTabPageSystem; }
            case ApplicationSettingGroups.SystemOptionFunctions.CompanyStandard: { return xtraTabPageCompanyStandard; }
            default: { return null; }
         }
      }

      private bool AreTabsValid()
      {
         // Only visible tabs are checked. The first invalid one stops the check and blocks the
         // focus change.
         if (ShowTabUser && !IsTabDataValid(ApplicationSettingGroups.SystemOptionFunctions.User)) { return false; }
         if (ShowTabSystem && !IsTabDataValid(ApplicationSettingGroups.SystemOptionFunctions.System)) { return false; }
         if (ShowTabCompanyStandard && !IsTabDataValid(ApplicationSettingGroups.SystemOptionFunctions.CompanyStandard)) { return false; }
         return true;
      }

      private bool IsTabDataValid(ApplicationSettingGroups.SystemOptionFunctions function)
      {
         Control.ControlCollection controls = GetTabControl(function).Controls;
         // An empty tab never blocks navigation.
         if (controls.Count == 0) { return true; } // No controls on tab, so just return true

         // Only the first control is checked. ValidData returning false gives false == false,
         // which is true, so the method returns false. A control that is not an EditableBaseUC
         // gives null == false, which is false, so it counts as valid.
         return !((controls[0] as EditableBaseUC)?.ValidData() == false);
      }

      #endregion


      #region User interaction

      /// <summary>
      /// Group and depth come from fSelectedItem, while IsFixed comes from item; both refer to the
      /// same object when called from ItemSelected. For a Logical root (depth 0), only New is
      /// enabled. For a fixed Scada plugin (depth 1), New and Copy are enabled but Delete is not.
      /// For any Electrical node, all three buttons are disabled.
      /// </summary>
      private void SetStateButtons(OptionSettingTreeItem item)
      {
         bool enabled = false;
         bool fixedItem = false;
         bool canCopyOrDelete = false;

         if (fSelectedItem != null)
         {
            if (fSelectedItem.Group == ApplicationSettingGroups.SystemOptionMainGroups.Logical || fSelectedItem.Group == ApplicationSettingGroups.SystemOptionMainGroups.Scada)
            {
               enabled = true;
               canCopyOrDelete = fSelectedItem.ItemLevelDepth > 0;
               fixedItem = (item.ContentData as PluginModuleSetting)?.IsFixed ?? false;
            }
         }
         simpleButton_New.Enabled = enabled;
         simpleButton_Copy.Enabled = enabled && canCopyOrDelete;
         simpleButton_Delete.Enabled = enabled && canCopyOrDelete && !fixedItem;
      }

      // User action (New) 
      private void simpleButton_New_Click(object sender, EventArgs e)
      {
         // New is enabled only when fSelectedItem is non-null, so its Group is available here. The
         // new item carries only the group; depth and content are left at their defaults.
         ItemAction(new OptionSettingItemHandleAction()
         {
            Action = OptionSettingUserAction.New,
            Item = new OptionSettingTreeItem() { Group = fSelectedItem.Group } 
         });
      }

      // User action (Copy) 
      private void simpleButton_Copy_Click(object sender, EventArgs e)
      {
         // Copy and Delete pass the selected node's own tag instance, which is what UpdatePlugin's
         // reference match needs when removing that node.
         if (SelectedNode == null) { return; }
         ItemAction(new OptionSettingItemHandleAction()
         {
            Action = OptionSettingUserAction.Copy,
            Item = SelectedNode.Tag as OptionSettingTreeItem
         });
      }

      // User action (delete) 
      private void simpleButton_Delete_Click(object sender, EventArgs e)
      {
         if (SelectedNode == null) { return; }
         ItemAction(new OptionSettingItemHandleAction()
         {
            Action = OptionSettingUserAction.Delete,
            Item = SelectedNode.Tag as OptionSettingTreeItem
         });
      }

      private void ItemAction(OptionSettingItemHandleAction userAction)
      {
         // Handling is left entirely to OnItemAction subscribers. With no subscriber, the click
         // has no effect.
         OnItemAction?.Invoke(this, userAction);
      }

      #endregion


      #region IEditableBaseUC implementation

      protected override bool DoSaveModifications()
      {
         // With no active control, or one that has no modifications, saving counts as successful.
         if (fActiveSettingControl == null) { return true; }
         if (!fActiveSettingControl.IsModified) { return true; }
         return fActiveSettingControl.SaveModifications();
      }

      /// <summary>
      /// Always reports modified, so whether anything is actually saved is decided by
      /// DoSaveModifications checking the active control.
      /// </summary>
      protected override bool GetIsModified() { return true; }

      #endregion
   }
}
