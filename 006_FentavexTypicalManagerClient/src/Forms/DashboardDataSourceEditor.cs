/*
 * Builds a dialog where the user ticks dashboard data sources and sets a flag that limits data to
 * the active project. The data sources are grouped by group name into collapsible navigation-bar
 * sections. The constructor fills these sections from the catalogue dictionary and pre-ticks each
 * entry whose name is in the caller's selection. It then adds the flag checkbox and the navigation
 * bar to the content panel. Each tick box keeps its catalogue key in Tag, so after OK closes the
 * dialog the caller reads GetSelectedDataSources and OnlyActiveProjectData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Components;
using Fentavex.TypicalManager.Utils;
// The data-source catalogue: the service's scope keys and their name/group pairs.
using RepDatasourceOID = Fentavex.TypicalManager.Services.ConfigurationScope;
using RepDatasource = Fentavex.TypicalManager.Services.DataSourceReference;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// Type descriptors for this form come from AbstractCommunicatorProvider instead of the default
    /// reflection-based provider.
    /// </summary>
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class DashboardDataSourceEditor : BaseOKCancelForm
    {
        /// <summary>
        /// Holds one control-container group per distinct data source group name; created in the
        /// constructor before InitDataSources fills it.
        /// </summary>
        private readonly NavBarControl fNavBarControl;
        /// <summary>
        /// Every tick box created, in catalogue enumeration order; GetSelectedDataSources reads
        /// this list.
        /// </summary>
        private List<CheckEdit> fCheckEditDataSources;
        private const int COLUMN_IDX_CHECK_BOX = 1;
        /// <summary>
        /// Fixed pixel height used both for each table row and for sizing each group's client area.
        /// </summary>
        private const float ROW_HEIGHT = 26f;
        private IContainer components;

        public DashboardDataSourceEditor(IList<string> selectedDataSources, Dictionary<RepDatasourceOID, RepDatasource> allDataSourcesProject, bool onlyActiveProjectData) : base(TmForms.DashboardDataSourceEditorForm)
        {
            // Stored before CreateProjectCheckBox runs, because that method copies the flag into
            // the checkbox's initial state.
            OnlyActiveProjectData = onlyActiveProjectData;
            fNavBarControl = new NavBarControl {SkinExplorerBarViewScrollStyle = SkinExplorerBarViewScrollStyle.ScrollButtons};
            InitializeComponent();
            InitDataSources(allDataSourcesProject, selectedDataSources);
            panelControlContent.Controls.Add(CreateProjectCheckBox());
            panelControlContent.Controls.Add(fNavBarControl);
            fNavBarControl.Dock = DockStyle.Top;
        }

        public bool OnlyActiveProjectData { get; private set; }

        #region Private methods

        private void InitDataSources(Dictionary<RepDatasourceOID, RepDatasource> dataSources, IList<string> selectedDataSources)
        {
            FentavexTableLayoutPanel table = null;
            NavBarGroup navBarGroup = null;

            fCheckEditDataSources = new List<CheckEdit>(dataSources.Count);

            foreach (KeyValuePair<RepDatasourceOID,RepDatasource> dataSourcePair in dataSources)
            {
                CheckEdit checkEdit;

                // A group name not seen yet gets a new section holding its own table, which
                // becomes the current table for the entries that follow.
                if (GetNavBarGroupByName(dataSourcePair.Value.DataSourceGroup) == null)
                {
                    // Add navigation bar group
                    navBarGroup = CreateNavBarGroup(dataSourcePair.Value.DataSourceGroup);
                    table = new FentavexTableLayoutPanel
                    {
                        AutoSize = true,
                        Dock = DockStyle.Fill
                    };
                    navBarGroup.ControlContainer.Controls.Add(table);
                }
                // Continue using existing navigation bar group
                else if (navBarGroup != null && navBarGroup.Caption != dataSourcePair.Value.DataSourceGroup)
                {
                    // Reached when the entry's group already exists but is not the current one.
                    // For example, with catalogue order A, B, A, the third entry looks up group A
                    // and goes back to the table inside it. When the entry belongs to the current
                    // group, the current table is kept as is.
                    navBarGroup = GetNavBarGroupByName(dataSourcePair.Value.DataSourceGroup);

                    if (navBarGroup != null && navBarGroup.ControlContainer.Controls.Count > 0)
                    {
                        if (navBarGroup.ControlContainer.Controls[0] is FentavexTableLayoutPanel existingTable)
                        {
                            table = existingTable;
                        }
                    }
                }

                if (table == null)
                {
                    return;
                }
                // Each entry adds one new row and places its tick box in column 1 of that new last
                // row.
                AddRowToTableLayoutPanel(table);

                checkEdit = new CheckEdit();
                table.Controls.Add(checkEdit, 1, table.RowCount-1);
                checkEdit.MenuManager = ribbon;
                checkEdit.Name = dataSourcePair.Value.DataSourceName;
                checkEdit.Properties.Caption = dataSourcePair.Value.DataSourceName;
                // Pre-ticked when the caller's selection contains this data source name; the
                // selection holds names while the result holds keys.
                checkEdit.Checked = selectedDataSources.Contains(dataSourcePair.Value.DataSourceName);
                // The catalogue key is kept in Tag so GetSelectedDataSources can cast it back
                // without another lookup.
                checkEdit.Tag = dataSourcePair.Key;
                checkEdit.TabIndex = table.RowCount;
                checkEdit.Dock = DockStyle.Fill;
                fCheckEditDataSources.Add(checkEdit);
            }

            // Resize the navigation bar groups to have the same height as the controls in the tables
            foreach (NavBarGroup navBarGroup1 in fNavBarControl.Groups)
            {
                if (navBarGroup1.ControlContainer.Controls[0] is TableLayoutPanel navBarGroupTable)
                {
                    // The group's client area matches its rows, e.g. three data sources give 3 ×
                    // 26 = 78 pixels.
                    navBarGroup1.GroupClientHeight = navBarGroupTable.RowCount * Convert.ToInt32(ROW_HEIGHT);
                }
            }
        }

        private void AddRowToTableLayoutPanel(TableLayoutPanel table)
        {
            table.RowCount++;
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
        }

        private NavBarGroup CreateNavBarGroup(string caption)
        {
            var navBarGroup = fNavBarControl.Groups.Add();
            navBarGroup.GroupStyle = NavBarGroupStyle.ControlContainer;
            navBarGroup.Caption = caption;
            navBarGroup.Name = caption;
            return navBarGroup;
        }

        /// <summary>
        /// Linear search returning the first group whose caption equals the name, or null when none
        /// matches.
        /// </summary>
        private NavBarGroup GetNavBarGroupByName(string name)
        {
            foreach (NavBarGroup navBarGroup in fNavBarControl.Groups)
            {
                if (navBarGroup.Caption == name)
                {
                    return navBarGroup;
                }
            }

            return null;
        }

        private CheckBox CreateProjectCheckBox()
        {
            CheckBox projectDataCheckBox = new CheckBox
            {
                Text = TmLangTokens.GetOnlyDataSourcesFromActiveProject.GetLangItem(),
                Dock = DockStyle.Top,
                Margin = new Padding(0, 25, 0, 5),
                Padding = new Padding(5, 0, 0, 0),
                Height = 35,
                Checked = OnlyActiveProjectData
            };

            // Subscribed after Checked is set, so the initial value does not trigger a toggle.
            projectDataCheckBox.CheckedChanged += ProjectDataCheckBox_CheckedChanged;

            return projectDataCheckBox;
        }

        private void ProjectDataCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // Flips the flag rather than reading the checkbox; the two stay in step because the
            // checkbox started from the flag's value.
            OnlyActiveProjectData = !OnlyActiveProjectData;
        }

        #endregion Private methods

        #region Protected methods

        protected override void ButtonOKClick()
        {
            // Setting DialogResult to OK lets the caller tell a confirmed dialog apart from a
            // cancelled one before reading the selection.
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion Protected methods

        #region Public methods

        public List<RepDatasourceOID> GetSelectedDataSources()
        {
            // Collects the keys of ticked boxes in creation order; the list is empty when nothing
            // is ticked.
            var selectedRepDsOids = new List<RepDatasourceOID>();

            foreach (CheckEdit checkEdit in fCheckEditDataSources)
            {
                if (checkEdit.Checked)
                {
                    selectedRepDsOids.Add((RepDatasourceOID)checkEdit.Tag);
                }
            }

            return selectedRepDsOids;
        }

        #endregion

        #region System_Auto

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the rest is left to the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets fixed designer sizes for the inherited panels, ribbon and status bar. The BeginInit
        /// and SuspendLayout calls before the settings, and the EndInit and ResumeLayout calls
        /// after them, apply all the changes in one layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)(panelControlContent)).BeginInit();
            ((ISupportInitialize)(panelControlButtons)).BeginInit();
            ((ISupportInitialize)(ribbon)).BeginInit();
            ((ISupportInitialize)(clientPanel)).BeginInit();
            clientPanel.SuspendLayout();
            ((ISupportInitialize)(dxErrorProviderBase)).BeginInit();
            SuspendLayout();
            // 
            // panelControlContent
            // 
            panelControlContent.AutoSize = true;
            panelControlContent.Size = new System.Drawing.Size(351, 267);
            // 
            // panelControlButtons
            // 
            panelControlButtons.Location = new System.Drawing.Point(0, 267);
            panelControlButtons.Size = new System.Drawing.Size(351, 41);
            // 
            // ribbon
            // 
            ribbon.ExpandCollapseItem.Id = 0;
            ribbon.Size = new System.Drawing.Size(351, 49);
            // 
            // clientPanel
            // 
            clientPanel.Appearance.BackColor = Color.Transparent;
            clientPanel.Appearance.BackColor2 = Color.WhiteSmoke;
            clientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            clientPanel.Appearance.Options.UseBackColor = true;
            clientPanel.AutoSize = true;
            clientPanel.Location = new System.Drawing.Point(0, 49);
            clientPanel.LookAndFeel.SkinName = "Black";
            clientPanel.Size = new System.Drawing.Size(351, 308);
            // 
            // ribbonStatusBar
            // 
            ribbonStatusBar.Location = new System.Drawing.Point(0, 357);
            ribbonStatusBar.Size = new System.Drawing.Size(351, 31);
            // 
            // DashboardDataSourceEditor
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Inherit;
            AutoSize = true;
            ClientSize = new System.Drawing.Size(351, 388);
            MinimumSize = new System.Drawing.Size(330, 230);
            Name = "DashboardDataSourceEditor";
            Text = "Dashboard data source editor";
            ((ISupportInitialize)(panelControlContent)).EndInit();
            ((ISupportInitialize)(panelControlButtons)).EndInit();
            ((ISupportInitialize)(ribbon)).EndInit();
            ((ISupportInitialize)(clientPanel)).EndInit();
            clientPanel.ResumeLayout(false);
            clientPanel.PerformLayout();
            ((ISupportInitialize)(dxErrorProviderBase)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
