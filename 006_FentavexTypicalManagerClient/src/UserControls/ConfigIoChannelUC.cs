/*
 * A dialog panel where the user picks I/O types and, for each, the signal types to use, keeping
 * the choice in a dictionary that feeds a read-only summary grid and a flat DTO list. Selecting a
 * type in the left list reloads the middle list with that type's signal types. Checking or
 * unchecking in either list goes through UpdateFinalConfiguration, which edits the dictionary and
 * rebuilds the grid. In new-channel mode a count editor limited to 1–100 is shown; in change mode
 * it is hidden. An existing channel's configuration is replayed into the dictionary and both lists
 * during construction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraLayout.Utils;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common;
using ItemCheckEventArgs = DevExpress.XtraEditors.Controls.ItemCheckEventArgs;

namespace Fentavex.TypicalManager.Client.UserControls
{
    public class ConfigIoChannelUC : EditableBaseUC
    {
        /// <summary>
        /// Maps each checked I/O type to its checked signal types; an empty list stands for a type
        /// chosen with no signal type.
        /// </summary>
        private Dictionary<IoType, List<IoSignalType>> fIoChannelConfiguration;
        /// <summary>
        /// Initialize must run before the I/O type data source is set, because it creates the
        /// dictionary and hooks SelectedIndexChanged, which reads that dictionary when the
        /// selection moves.
        /// </summary>
        public ConfigIoChannelUC(IEnumerable<IoType> ioTypes, bool addNewChannels, IoChannel ioChannel)
        {
            InitializeComponent();
            Initialize();

            // Set all the io types.
            IoTypesControl.DataSource = ioTypes.OrderBy(x => x.Name);
            AddingNewIoChannels = addNewChannels;

            if (addNewChannels)
            {
                InitializeForNewIoChannels();
            }
            else
            {
                InitializeForChangingIoChannels();
            }

            if (ioChannel != null)
            {
                SetCurrentIoChannelConfiguration(ioChannel);
            }

            layoutControl1.SetAllowCustomizeLayoutControl(false);
        }
        /// <summary>
        /// Only meaningful in new-channel mode; in change mode the editor stays hidden at its
        /// designer value of 0, so this returns 0.
        /// </summary>
        public int Ammount
        {
            get { return Convert.ToInt32(spinEdit1.EditValue); }
        }
        public bool AddingNewIoChannels { get; private set; }

        public override int InitialHeight { get { return 350; } }
        public override int InitialWidth { get { return 750; } }

        /// <summary>
        /// Flattens the dictionary into one DTO per (type, signal type) pair, or one type-only DTO
        /// when the list is empty. For example {A: [], B: [x, y]} yields three DTOs: A, B/x and
        /// B/y, in dictionary enumeration order.
        /// </summary>
        public List<IoChannelConfigurationDto> IoChannelConfigurationDto
        {
            get
            {
                var result = new List<IoChannelConfigurationDto>();
                foreach (var item in fIoChannelConfiguration)
                {
                    if (item.Value.FirstOrDefault() == null)
                    {
                        result.Add(new IoChannelConfigurationDto(item.Key));
                    }
                    else
                    {
                        foreach (var signalType in item.Value)
                        {
                            result.Add(new IoChannelConfigurationDto(item.Key, signalType));
                        }
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// The "###" mask allows at most three digits, and SpinEditEditValueChanging enforces the
        /// 1–100 range on typed values.
        /// </summary>
        private void InitializeForNewIoChannels()
        {
            labelControlNewSelected.Text = "Configurate the I/O types and I/O signal types for the new I/O channels.";
            // Show spinedit
            layoutControlItemSpinEdit.Visibility = LayoutVisibility.Always;
            emptySpaceSpinEdit.Visibility = LayoutVisibility.Always;
            spinEdit1.Properties.EditMask = @"###";
            spinEdit1.Properties.MaxValue = 100;
            spinEdit1.Properties.MinValue = 1;
            spinEdit1.EditValue = 1;
            spinEdit1.EditValueChanging += SpinEditEditValueChanging;
        }
        private void InitializeForChangingIoChannels()
        {
            labelControlNewSelected.Text = "Configurate the I/O types and I/O signal types for the selected I/O channels.";
            // Hide spinedit
            layoutControlItemSpinEdit.Visibility = LayoutVisibility.Never;
            emptySpaceSpinEdit.Visibility = LayoutVisibility.Never;
        }
        /// <summary>
        /// First fills the dictionary from the stored configurations, where a null signal type
        /// gives a type-only entry. Then each allowed type is selected and checked so the middle
        /// list is loaded for it before its signal types are ticked.
        /// </summary>
        private void SetCurrentIoChannelConfiguration(IoChannel ioChannel)
        {
            foreach (var item in ioChannel.IoChannelConfigurations)
            {
                UpdateFinalConfiguration(item.IoType, item.IoSignalType, CheckState.Checked);
            }

            var ioTypes = IoTypesControl.DataSource as IEnumerable<IoType>;

            foreach (var item in ioChannel.GetAllowedIoTypes())
            {
                var allowedIoType = item;

                // The index into the name-sorted data source is used as a list position; this
                // holds only because the control also sorts ascending by Name.
                var signalTypesIndex = ioTypes.IndexOf(allowedIoType);
                IoTypesControl.SetSelected(signalTypesIndex, true);
                IoTypesControl.CheckSelectedItems();

                // Set all signal types that are corresponding (if there are any)
                var ioChannelConfigurations = ioChannel.IoChannelConfigurations.Where(x => x.IoType == allowedIoType);
                
                // Read after selecting the type, because SelectedIndexChanged has just replaced
                // the middle list's data source with that type's signal types.
                var ioSignalTypes = IoSignalTypesControl.DataSource as IEnumerable<IoSignalType>;
                
                // Detached so these programmatic checks do not reach UpdateFinalConfiguration,
                // which appends signal types without a duplicate check and would add them a second
                // time.
                IoSignalTypesControl.ItemCheck -= IoSignalTypesControl_ItemCheck;
                foreach (var ioChannelConfiguration in ioChannelConfigurations)
                {
                    if (ioChannelConfiguration.IoSignalType != null)
                    {
                        signalTypesIndex = ioSignalTypes.IndexOf(ioChannelConfiguration.IoSignalType);
                        IoSignalTypesControl.SetItemChecked(signalTypesIndex, true);
                    }
                }
                IoSignalTypesControl.ItemCheck += IoSignalTypesControl_ItemCheck;
            }
        }
        /// <summary>
        /// A numeric value outside MinValue–MaxValue is cancelled and the old value stays; for
        /// example typing 150 keeps the previous count. Anything that does not parse, such as a
        /// cleared editor, resets the value to MinValue (1).
        /// </summary>
        private void SpinEditEditValueChanging(object sender, ChangingEventArgs e)
        {
            if (Int32.TryParse(e.NewValue.To_String_EmptyIfNull(), out int value))
            {
                e.Cancel = value > spinEdit1.Properties.MaxValue || value < spinEdit1.Properties.MinValue;
            }
            else
            {
                spinEdit1.EditValue = (int)spinEdit1.Properties.MinValue;
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Sets up tooltips, hover handlers, display and sort by Name, and the selection and check
        /// handlers. It then creates the empty dictionary and draws the grid with its headers and
        /// no rows.
        /// </summary>
        private void Initialize()
        {
            IoTypesControl.ToolTipController = new DevExpress.Utils.ToolTipController();
            IoSignalTypesControl.ToolTipController = new DevExpress.Utils.ToolTipController();

            IoTypesControl.MouseMove += IoTypesControl_MouseMove;
            IoTypesControl.MouseLeave += IoTypesControl_MouseLeave;
            IoSignalTypesControl.MouseMove += IoSignalTypesControl_MouseMove;
            IoSignalTypesControl.MouseLeave += IoSignalTypesControl_MouseLeave;

            IoTypesControl.DisplayMember = nameof(IoType.Name);
            IoTypesControl.SortOrder = SortOrder.Ascending;

            IoSignalTypesControl.DisplayMember = nameof(IoSignalType.Name);
            IoSignalTypesControl.SortOrder = SortOrder.Ascending;

            IoTypesControl.SelectedIndexChanged += IoTypesControl_SelectedIndexChanged;
            IoTypesControl.ItemCheck += IoTypesControl_ItemCheck;
            IoSignalTypesControl.ItemCheck += IoSignalTypesControl_ItemCheck;

            fIoChannelConfiguration = new Dictionary<IoType, List<IoSignalType>>();

            UpdateFinalConfiguration();
        }

        #region I/O Signal types Control
        private void IoSignalTypesControl_MouseLeave(object sender, EventArgs e)
        {
            IoSignalTypesControl.ToolTipController.HideHint();
        }
        /// <summary>
        /// Hit-tests the pointer and shows the hovered signal type's description as a hint at the
        /// pointer's screen position. The hint is hidden when no item is under the pointer or the
        /// description is empty.
        /// </summary>
        private void IoSignalTypesControl_MouseMove(object sender, MouseEventArgs e)
        {
            var control = sender as CheckedListBoxControl;
            var hoveredIndex = control.IndexFromPoint(new System.Drawing.Point(e.X, e.Y));
            if (hoveredIndex != -1)
            {
                var description = (control.GetItem(hoveredIndex) as IoSignalType)?.Description;
                if (description.IsNullOrEmpty())
                {
                    IoSignalTypesControl.ToolTipController.HideHint();
                }
                else
                {
                    IoSignalTypesControl.ToolTipController.ShowHint(description, "Description", control.PointToScreen(new System.Drawing.Point(e.X, e.Y)));
                }
            }
            else
            {
                IoSignalTypesControl.ToolTipController.HideHint();
            }
        }
        #endregion

        #region I/O Types Control
        private void IoTypesControl_MouseLeave(object sender, EventArgs e)
        {
            IoTypesControl.ToolTipController.HideHint();
        }
        /// <summary>
        /// Same hover behaviour as the signal type list, reading the description from the hovered
        /// I/O type.
        /// </summary>
        private void IoTypesControl_MouseMove(object sender, MouseEventArgs e)
        {
            var control = sender as CheckedListBoxControl;
            var hoveredIndex = control.IndexFromPoint(new System.Drawing.Point(e.X, e.Y));
            if (hoveredIndex != -1)
            {
                var description = (control.GetItem(hoveredIndex) as IoType)?.Description;
                if (description.IsNullOrEmpty())
                {
                    IoTypesControl.ToolTipController.HideHint();
                }
                else
                {
                    IoTypesControl.ToolTipController.ShowHint(description, "Description", control.PointToScreen(new System.Drawing.Point(e.X, e.Y)));
                }
            }
            else
            {
                IoTypesControl.ToolTipController.HideHint();
            }
        }
        /// <summary>
        /// Unchecking clears every check in the middle list, then removes the type's whole
        /// dictionary entry by passing a null signal type. Checking adds the type with an empty
        /// list if it is absent.
        /// </summary>
        private void IoTypesControl_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            var ioType = IoTypesControl.GetItem(e.Index) as IoType;

            if (e.State == CheckState.Unchecked)
            {
                IoSignalTypesControl.UnCheckAll();
            }

            UpdateFinalConfiguration(ioType, null, e.State);
        }
        /// <summary>
        /// Checking a signal type also checks the selected I/O type, so the pair is recorded under
        /// the type whose signal types the middle list is showing.
        /// </summary>
        private void IoSignalTypesControl_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.State == CheckState.Checked)
            {
                IoTypesControl.CheckSelectedItems();
            }

            var ioType = IoTypesControl.SelectedItem as IoType;
            var ioSignalType = IoSignalTypesControl.GetItem(e.Index) as IoSignalType;

            UpdateFinalConfiguration(ioType, ioSignalType, e.State);
        }
        /// <summary>
        /// Reloads the middle list with the selected type's signal types sorted by name, then
        /// re-ticks those already stored for that type. Ticking uses positions from the same sorted
        /// sequence, and the handler is detached so the dictionary is not changed.
        /// </summary>
        private void IoTypesControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            var ioType = IoTypesControl.SelectedItem as IoType;

            var signalTypes = ioType.IoSignalTypes.OrderBy(x => x.Name);

            IoSignalTypesControl.DataSource = signalTypes;

            if (fIoChannelConfiguration.ContainsKey(ioType))
            {
                IoSignalTypesControl.ItemCheck -= IoSignalTypesControl_ItemCheck;
                foreach (var signalType in fIoChannelConfiguration[ioType])
                {
                    IoSignalTypesControl.SetItemChecked(signalTypes.IndexOf(signalType), true);
                }
                IoSignalTypesControl.ItemCheck += IoSignalTypesControl_ItemCheck;
            }
        }
        #endregion
        /// <summary>
        /// Checked ensures the key exists and appends a non-null signal type. Any other state
        /// removes the whole key when the signal type is null, otherwise just that signal type,
        /// leaving a type-only entry. Trace: check A gives {A: []}, check x gives {A: [x]}, uncheck
        /// x gives {A: []}, uncheck A gives {}. The grid is rebuilt every time.
        /// </summary>
        private void UpdateFinalConfiguration(IoType ioType, IoSignalType ioSignalType, CheckState state)
        {
            if (state == CheckState.Checked)
            {
                if (!fIoChannelConfiguration.ContainsKey(ioType))
                {
                    fIoChannelConfiguration.Add(ioType, new List<IoSignalType>());
                }

                if (ioSignalType != null)
                {
                    fIoChannelConfiguration[ioType].Add(ioSignalType);
                }
            }
            else
            {
                if (fIoChannelConfiguration.ContainsKey(ioType))
                {
                    if (ioSignalType == null)
                    {
                        fIoChannelConfiguration.Remove(ioType);
                    }
                    else
                    {
                        if (fIoChannelConfiguration[ioType].Contains(ioSignalType))
                        {
                            fIoChannelConfiguration[ioType].Remove(ioSignalType);
                        }
                    }
                }
            }

            UpdateFinalConfiguration();
        }
        /// <summary>
        /// Rebuilds the grid from scratch as a two-column table with translated headers, one row
        /// per type sorted by type name. Each row's signal names are sorted and joined with "; ",
        /// so B: [y, x] shows as "B" and "x; y", and an empty list shows an empty cell.
        /// </summary>
        private void UpdateFinalConfiguration()
        {
            var data = new System.Data.DataTable();

            data.Columns.Add("Gridheader_IoTypes".GetTranslation());
            data.Columns.Add("Gridheader_IoSignalType".GetTranslation());
            
            foreach (var item in fIoChannelConfiguration.OrderBy(x => x.Key.Name))
            {
                data.Rows.Add(new object[] { item.Key.Name, string.Join("; ", item.Value.Select(x => x.Name).OrderBy(x => x)) });
            }

            FinalConfigurationControl.DataSource = data;
        }
        /// <summary>
        /// Reports success without persisting anything; the selection is exposed through
        /// IoChannelConfigurationDto.
        /// </summary>
        protected override bool DoSaveModifications()
        {
            return true;
        }
        /// <summary>
        /// Always reports the panel as modified, whatever the user has changed.
        /// </summary>
        protected override bool GetIsModified()
        {
            return true;
        }

        /// <summary>
        /// Wired to both lists: a click cancels the check change unless the pointer is inside the
        /// item's check box, so clicking the item text only selects it. When the pointer is over no
        /// checked item, the change is left to proceed.
        /// </summary>
        private void IoTypesControl_ItemChecking(object sender, ItemCheckingEventArgs e)
        {
            var checkedListBoxControl = sender as CheckedListBoxControl;
            var check = checkedListBoxControl.GetViewInfo() as CheckedListBoxViewInfo;
            var mousePoint = checkedListBoxControl.PointToClient(Control.MousePosition);
            if (check.GetItemInfoByPoint(mousePoint) is CheckedListBoxViewInfo.CheckedItemInfo checkInfo)
                e.Cancel = !checkInfo.CheckArgs.Bounds.Contains(mousePoint);
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.LabelControl labelControlNewSelected;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.CheckedListBoxControl IoSignalTypesControl;
        private DevExpress.XtraEditors.CheckedListBoxControl IoTypesControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemIoTypes;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemIoSignalTypes;
        private DevExpress.XtraGrid.GridControl FinalConfigurationControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.SpinEdit spinEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSpinEdit;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceSpinEdit;

        /// <summary>
        /// Disposes the designer component container before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out, left to right, the type list, a plus-icon spacer, the signal type list, an
        /// equals-icon spacer and the read-only summary grid, with the count editor and label
        /// above. The count editor starts at 0 here, and both lists check on click with the
        /// ItemChecking filter attached.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
            this.FinalConfigurationControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.IoSignalTypesControl = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.IoTypesControl = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.labelControlNewSelected = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemIoTypes = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemIoSignalTypes = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemSpinEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceSpinEdit = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FinalConfigurationControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IoSignalTypesControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IoTypesControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemIoTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemIoSignalTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceSpinEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.spinEdit1);
            this.layoutControl1.Controls.Add(this.FinalConfigurationControl);
            this.layoutControl1.Controls.Add(this.IoSignalTypesControl);
            this.layoutControl1.Controls.Add(this.IoTypesControl);
            this.layoutControl1.Controls.Add(this.labelControlNewSelected);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2261, 527, 494, 372);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(1429, 921);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // spinEdit1
            // 
            this.spinEdit1.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEdit1.Location = new System.Drawing.Point(306, 5);
            this.spinEdit1.Name = "spinEdit1";
            this.spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEdit1.Size = new System.Drawing.Size(130, 20);
            this.spinEdit1.StyleController = this.layoutControl1;
            this.spinEdit1.TabIndex = 8;
            // 
            // FinalConfigurationControl
            // 
            this.FinalConfigurationControl.Location = new System.Drawing.Point(486, 80);
            this.FinalConfigurationControl.MainView = this.gridView1;
            this.FinalConfigurationControl.Name = "FinalConfigurationControl";
            this.FinalConfigurationControl.Size = new System.Drawing.Size(926, 780);
            this.FinalConfigurationControl.TabIndex = 7;
            this.FinalConfigurationControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView1.GridControl = this.FinalConfigurationControl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AlignGroupSummaryInGroupRow = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowGroupExpandAnimation = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowPartialGroups = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowPixelScrolling = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AutoUpdateTotalSummary = false;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView1.OptionsSelection.UseIndicatorForSelection = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            // 
            // IoSignalTypesControl
            // 
            this.IoSignalTypesControl.CheckOnClick = true;
            this.IoSignalTypesControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.IoSignalTypesControl.Location = new System.Drawing.Point(246, 80);
            this.IoSignalTypesControl.Name = "IoSignalTypesControl";
            this.IoSignalTypesControl.Size = new System.Drawing.Size(205, 780);
            this.IoSignalTypesControl.StyleController = this.layoutControl1;
            this.IoSignalTypesControl.TabIndex = 6;
            this.IoSignalTypesControl.ItemChecking += new DevExpress.XtraEditors.Controls.ItemCheckingEventHandler(this.IoTypesControl_ItemChecking);
            // 
            // IoTypesControl
            // 
            this.IoTypesControl.CheckOnClick = true;
            this.IoTypesControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.IoTypesControl.Location = new System.Drawing.Point(17, 80);
            this.IoTypesControl.Name = "IoTypesControl";
            this.IoTypesControl.Size = new System.Drawing.Size(194, 780);
            this.IoTypesControl.StyleController = this.layoutControl1;
            this.IoTypesControl.TabIndex = 5;
            this.IoTypesControl.ItemChecking += new DevExpress.XtraEditors.Controls.ItemCheckingEventHandler(this.IoTypesControl_ItemChecking);
            // 
            // labelControlNewSelected
            // 
            this.labelControlNewSelected.Location = new System.Drawing.Point(17, 31);
            this.labelControlNewSelected.Name = "labelControlNewSelected";
            this.labelControlNewSelected.Size = new System.Drawing.Size(372, 13);
            this.labelControlNewSelected.StyleController = this.layoutControl1;
            this.labelControlNewSelected.TabIndex = 4;
            this.labelControlNewSelected.Text = "Configurate the I/O types and I/O signal types for the selected I/O channels.";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItemIoTypes,
            this.layoutControlItemIoSignalTypes,
            this.emptySpaceItem1,
            this.emptySpaceItem2,
            this.layoutControlItem2,
            this.emptySpaceItem3,
            this.layoutControlItemSpinEdit,
            this.emptySpaceSpinEdit});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlGroup1.Size = new System.Drawing.Size(1429, 921);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.labelControlNewSelected;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(15, 3, 3, 15);
            this.layoutControlItem1.Size = new System.Drawing.Size(1425, 31);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItemIoTypes
            // 
            this.layoutControlItemIoTypes.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlItemIoTypes.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItemIoTypes.Control = this.IoTypesControl;
            this.layoutControlItemIoTypes.Location = new System.Drawing.Point(0, 57);
            this.layoutControlItemIoTypes.MinSize = new System.Drawing.Size(175, 26);
            this.layoutControlItemIoTypes.Name = "layoutControlItemIoTypes";
            this.layoutControlItemIoTypes.Padding = new DevExpress.XtraLayout.Utils.Padding(15, 5, 5, 5);
            this.layoutControlItemIoTypes.Size = new System.Drawing.Size(214, 806);
            this.layoutControlItemIoTypes.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemIoTypes.Text = "Configure I/O types";
            this.layoutControlItemIoTypes.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemIoTypes.TextSize = new System.Drawing.Size(286, 13);
            // 
            // layoutControlItemIoSignalTypes
            // 
            this.layoutControlItemIoSignalTypes.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlItemIoSignalTypes.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItemIoSignalTypes.Control = this.IoSignalTypesControl;
            this.layoutControlItemIoSignalTypes.Location = new System.Drawing.Point(239, 57);
            this.layoutControlItemIoSignalTypes.MinSize = new System.Drawing.Size(175, 26);
            this.layoutControlItemIoSignalTypes.Name = "layoutControlItemIoSignalTypes";
            this.layoutControlItemIoSignalTypes.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItemIoSignalTypes.Size = new System.Drawing.Size(215, 806);
            this.layoutControlItemIoSignalTypes.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemIoSignalTypes.Text = "Configure I/O signal types";
            this.layoutControlItemIoSignalTypes.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemIoSignalTypes.TextSize = new System.Drawing.Size(286, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 863);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(1425, 54);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "IoTypeName";
            this.emptySpaceItem2.Image = Resources.AddIcon;
            this.emptySpaceItem2.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.emptySpaceItem2.ImageToTextDistance = 25;
            this.emptySpaceItem2.Location = new System.Drawing.Point(214, 57);
            this.emptySpaceItem2.MaxSize = new System.Drawing.Size(25, 0);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(25, 24);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(25, 806);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.Text = " ";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(286, 0);
            this.emptySpaceItem2.TextVisible = true;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlItem2.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem2.Control = this.FinalConfigurationControl;
            this.layoutControlItem2.Location = new System.Drawing.Point(479, 57);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(306, 46);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 15, 5, 5);
            this.layoutControlItem2.Size = new System.Drawing.Size(946, 806);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "Final configuration";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(286, 13);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Image = Resources.EqualIcon;
            this.emptySpaceItem3.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.emptySpaceItem3.Location = new System.Drawing.Point(454, 57);
            this.emptySpaceItem3.MaxSize = new System.Drawing.Size(25, 0);
            this.emptySpaceItem3.MinSize = new System.Drawing.Size(25, 24);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(25, 806);
            this.emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem3.Text = " ";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(286, 0);
            this.emptySpaceItem3.TextVisible = true;
            // 
            // layoutControlItemSpinEdit
            // 
            this.layoutControlItemSpinEdit.Control = this.spinEdit1;
            this.layoutControlItemSpinEdit.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemSpinEdit.Name = "layoutControlItemSpinEdit";
            this.layoutControlItemSpinEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(15, 3, 3, 3);
            this.layoutControlItemSpinEdit.Size = new System.Drawing.Size(437, 26);
            this.layoutControlItemSpinEdit.Text = "Select the amount of I/O channels that need to be created:";
            this.layoutControlItemSpinEdit.TextSize = new System.Drawing.Size(286, 13);
            // 
            // emptySpaceSpinEdit
            // 
            this.emptySpaceSpinEdit.AllowHotTrack = false;
            this.emptySpaceSpinEdit.Location = new System.Drawing.Point(437, 0);
            this.emptySpaceSpinEdit.Name = "emptySpaceSpinEdit";
            this.emptySpaceSpinEdit.Size = new System.Drawing.Size(988, 26);
            this.emptySpaceSpinEdit.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ConfigIoChannelUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.layoutControl1);
            this.Name = "ConfigIoChannelUC";
            this.Size = new System.Drawing.Size(1429, 921);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FinalConfigurationControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IoSignalTypesControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IoTypesControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemIoTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemIoSignalTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceSpinEdit)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
