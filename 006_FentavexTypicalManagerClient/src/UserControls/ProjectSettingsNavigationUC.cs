/*
 * Builds a read-only navigation tree of project settings sections and reports the chosen section
 * to a subscriber through OnProjectSettingFunctionChange. Each node stores a
 * ProjectSettingFunctions value in its Tag. The constructor builds the control, fills the tree,
 * and then hooks the focus handler. SetInitialSetting selects the matching top-level node and
 * raises the callback directly. Later focus changes turn the node's tag back into the enum before
 * raising it. Two small event-args classes pair a setting name with a string or bool value.
 */
using DevExpress.XtraTreeList.Nodes;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Extensions;
using System;
using static Fentavex.TypicalManager.Client.Utils.ApplicationSettingGroups;


namespace Fentavex.TypicalManager.Client.UserControls
{
    public class ProjectSettingsNavigationUC : Fentavex.TypicalManager.Client.UserControls.Base.BaseUC
    {
        internal delegate void ProjectSettingFunctionChange(ProjectSettingFunctions function);
        /// <summary>
        /// Null until a caller subscribes. TriggerFunctionChangeEvent checks for null, so raising
        /// it with no subscriber does nothing.
        /// </summary>
        internal ProjectSettingFunctionChange OnProjectSettingFunctionChange;

        private System.ComponentModel.IContainer components;
        private Fentavex.TypicalManager.Client.Components.Treelist.FentavexTreeList treeViewProjectSettings;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;

        public ProjectSettingsNavigationUC()
        {
            InitializeComponent();
            CreateTreeStructure();
            SetNavigationVisibility();
        }

        private void SetNavigationVisibility()
        {
            // Nodes holds only the root-level entries, so child nodes under Electrical are not
            // touched here.
            for (int i = 0; i < treeViewProjectSettings.Nodes.Count; i++)
            {

                treeViewProjectSettings.Nodes[i].Visible = true;

            }
            // The "Name" lookup finds the single column whose FieldName is set to "Name" in
            // InitializeComponent.
            this.treeViewProjectSettings.Columns["Name"].OptionsColumn.ReadOnly = true;
            this.treeViewProjectSettings.SetFocusedColors();
            // The handler is attached only after CreateTreeStructure has run, so focus changes
            // while nodes are appended never reach the callback.
            treeViewProjectSettings.FocusedNodeChanged += treeViewProjectSettings_FocusedNodeChanged;
        }
        public void SetInitialSetting(ProjectSettingFunctions defaultSetting)
        {
            InitNavigation(defaultSetting);
        }
        private void InitNavigation(ProjectSettingFunctions defaultSetting)
        {
            this.treeViewProjectSettings.Select();

            // Only root nodes are checked. A child value such as Electrical_AutoCAD therefore
            // selects nothing, but the callback below still fires with it.
            foreach (TreeListNode node in treeViewProjectSettings.Nodes)
            {
                // AppendNode stores each tag as a boxed enum value, so this unboxing cast matches.
                if ((ProjectSettingFunctions)node.Tag == defaultSetting)
                {
                    node.Selected = true;

                }
            }

            // Fires whether or not a node matched, so the subscriber always receives the default.
            TriggerFunctionChangeEvent(defaultSetting);
        }

        private void TriggerFunctionChangeEvent(ProjectSettingFunctions function)
        {
            OnProjectSettingFunctionChange?.Invoke(function);
        }


        private void CreateTreeStructure()
        {
            try
            {
                // Batches the appends, and the finally block ensures EndUnboundLoad runs even if
                // an append throws.
                this.treeViewProjectSettings.BeginUnboundLoad();
                AppendNode(treeViewProjectSettings, "General", null, ProjectSettingFunctions.General);
                TreeListNode electricalRoot = AppendNode(treeViewProjectSettings, "Electrical", null, ProjectSettingFunctions.Electrical);
                AppendNode(treeViewProjectSettings, "AutoCAD", electricalRoot, ProjectSettingFunctions.Electrical_AutoCAD);
                AppendNode(treeViewProjectSettings, "Eplan Cogineer/eBuild", electricalRoot, ProjectSettingFunctions.Electrical_EplanCogineerEBuild);
                AppendNode(treeViewProjectSettings, "Eplan P8 - EEC-One", electricalRoot, ProjectSettingFunctions.Electrical_EplanP8EecOne);
                AppendNode(treeViewProjectSettings, "SEE Electrical", electricalRoot, ProjectSettingFunctions.Electrical_SeeElectrical);
                AppendNode(treeViewProjectSettings, "Logical", null, ProjectSettingFunctions.Logical);
                AppendNode(treeViewProjectSettings, "Scada", null, ProjectSettingFunctions.Scada);

            }
            finally
            {
                this.treeViewProjectSettings.EndUnboundLoad();
            }
        }

        /// <summary>
        /// The permission object becomes the node's Tag. The handlers later read it back as a
        /// ProjectSettingFunctions value.
        /// </summary>
        private static TreeListNode AppendNode(DevExpress.XtraTreeList.TreeList treeList, string item, TreeListNode parentNode, object permission)
        {
            TreeListNode node = treeList.AppendNode(new object[] { item }, parentNode);
            node.Tag = permission;

            return node;
        }

        private static bool ValidFunctionNodeTag(object nodeTag)
        {
            // Enum.IsDefined with a string checks for a member name. For example, a tag of
            // ProjectSettingFunctions.Scada gives "Scada", which passes.
            return ValidNodeTag(nodeTag) && Enum.IsDefined(typeof(ProjectSettingFunctions), nodeTag.ToString());
        }

        private static bool ValidNodeTag(object nodeTag)
        {
            // Rejects a null tag before ToString is called on it.
            return nodeTag != null && nodeTag.ToString().NotEmpty();
        }

        private void treeViewProjectSettings_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            if (!ValidFunctionNodeTag(e.Node.Tag))
                return;

            // Parse reverses the ToString above, so "Scada" becomes ProjectSettingFunctions.Scada.
            ProjectSettingFunctions function = (ProjectSettingFunctions)Enum.Parse(typeof(ProjectSettingFunctions), e.Node.Tag.ToString());
            TriggerFunctionChangeEvent(function);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not when called
            // from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectSettingsNavigationUC));
            this.treeViewProjectSettings = new Fentavex.TypicalManager.Client.Components.Treelist.FentavexTreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewProjectSettings)).BeginInit();
            this.SuspendLayout();
            // 
            // treeViewProjectSettings
            // 
            this.treeViewProjectSettings.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.treeViewProjectSettings.CustomizationFormBounds = new System.Drawing.Rectangle(0, 384, 216, 178);
            resources.ApplyResources(this.treeViewProjectSettings, "treeViewProjectSettings");
            this.treeViewProjectSettings.Name = "treeViewProjectSettings";
            this.treeViewProjectSettings.OptionsBehavior.Editable = false;
            this.treeViewProjectSettings.OptionsView.ShowColumns = false;
            this.treeViewProjectSettings.OptionsView.ShowHorzLines = false;
            this.treeViewProjectSettings.OptionsView.ShowIndicator = false;
            this.treeViewProjectSettings.OptionsView.ShowVertLines = false;
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "Name";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowSort = false;
            // 
            // ProjectSettingsNavigationUC
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.treeViewProjectSettings);
            this.Name = "ProjectSettingsNavigationUC";
            ((System.ComponentModel.ISupportInitialize)(this.treeViewProjectSettings)).EndInit();
            this.ResumeLayout(false);
        }

    }

    /// <summary>
    /// Carries a string setting's name and its new value. Both properties stay writable after
    /// construction.
    /// </summary>
    public class StringSettingChangedEventArgs : EventArgs
    {
        public StringSettingChangedEventArgs(string settingName, string value)
        {
            this.SettingName = settingName;
            this.Value = value;
        }
        public string Value { get; set; }
        public string SettingName { get; set; }
    }

    /// <summary>
    /// The bool counterpart of StringSettingChangedEventArgs, with the same name-and-value pair.
    /// </summary>
    public class BoolSettingChangedEventArgs : EventArgs
    {
        public BoolSettingChangedEventArgs(string settingName, bool value)
        {
            this.SettingName = settingName;
            this.Value = value;
        }
        public bool Value { get; set; }
        public string SettingName { get; set; }
    }
}
