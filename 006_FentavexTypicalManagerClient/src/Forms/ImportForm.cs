/*
 * Runs a modal dialog where the user picks an Excel workbook, chooses worksheets and a key match
 * mode, validates the file and then imports it. The form reads nothing itself: it raises
 * ReadExcelSheetNames, ReadFileAndValidate and ImportFile, and a subscriber must do the work and
 * report success. Showing the form opens the file picker at once, and choosing a file reads the
 * sheet names. The Open button validates and moves a two-state workflow from editing parameters to
 * waiting for import. Import then closes the dialog with OK only when the ImportFile handler
 * returns true.
 */
using DevExpress.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Fentavex.TypicalManager.Client.Builders;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.UserControls.Import;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Client.Controllers.Import;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class ImportForm : BaseModalForm, IImportForm
    {
        /// <summary>
        /// Current workflow step, read by SetStateControls. It starts at WaitOpenFile, so the
        /// parameters can be edited and Import stays disabled until Open succeeds.
        /// </summary>
        private WorkFlowState fWorkFlowStatus = WorkFlowState.WaitOpenFile;

        /// <summary>
        /// Option checkboxes made by AddOptions. GetCheckBox finds one by casting its Tag back to
        /// UserImportOption.
        /// </summary>
        private readonly List<CheckEdit> fOptionCheckBoxes = new List<CheckEdit>();
        /// <summary>
        /// Controls added at runtime that SetStateControls enables only while parameters can be
        /// edited.
        /// </summary>
        private readonly List<Control> fDynamicControls = new List<Control>();

        public ImportForm()
            : base(TmForms.None_DontSave)
        {
            InitializeComponent();

            LayoutControlHelper.SetAllowCustomizeLayoutControl(layoutControlButtons, false);
            SaveRestoreBaseUC = false;

            // Applies the WaitOpenFile state before the form is shown: Import is disabled and the
            // validation panel is hidden.
            SetStateControls();
        }

        public event ImportDelegate.ActionHandler ImportFile;

        public event ImportDelegate.ActionHandler ReadFileAndValidate;

        public event ImportDelegate.ActionHandler ReadExcelSheetNames;

        public void SetForm(TmForms tmForm)
        {
            // base.SetForm runs first, and then the caption is built from TypicalManagerForm.
            base.SetForm(tmForm);

            TypicalManagerTitleBuilder titleBuilder = new TypicalManagerTitleBuilder(TypicalManagerForm);

            Caption = titleBuilder.GetTitle();
        }

        public void SetSheetNames(IEnumerable<string> names)
        {
            cmbWorksheets.SetItems(names);
        }

        public IEnumerable<string> WorksheetsToImport => cmbWorksheets.SelectedItems;
       
        public void ShowErrorDialog(string message)
        {
            FormDialogController.Instance.ShowErrorDialog(message);
        }

        public bool ShowDialogIsOk()
        {
            return ShowDialog() == DialogResult.OK;
        }

        public IValidateImportUC ValidateImportUC => ValidateImportControl;

        /// <summary>
        /// A null array adds nothing. The checkboxes sit in one row from x 540, each placed after
        /// the previous one's width plus a 10 px gap. For example, ImportEmptyValue (width 135)
        /// goes at 540, so the next box goes at 685. This works only because SetTextProperties sets
        /// Size before the width is read.
        /// </summary>
        public void AddOptions(UserImportOption[] options)
        {
            if (options == null)
            {
                return;
            }

            int pointLocationX = 540;
            foreach (UserImportOption option in options)
            {
                CheckEdit checkbox = CreateOptionControl(option, pointLocationX);
                SetTextProperties(option, checkbox);

                fOptionCheckBoxes.Add(checkbox);
                fDynamicControls.Add(checkbox);

                groupControlParameter.Controls.Add(checkbox);

                pointLocationX += checkbox.Size.Width + 10;
            }
        }

        /// <summary>
        /// Items are sorted by Name and the first one is selected. An empty list leaves the
        /// selection null, so ImportBy returns null. Items are added, not replaced, so a second
        /// call appends to the list.
        /// </summary>
        public void SetupImportBy(List<GuiEnumItem<ImportKeyMatchBy>> importByItems)
        {
            var sortedItems = importByItems.OrderBy(o => o.Name).ToList();

            cmbImportBy.Properties.Items.AddRange(sortedItems);
            cmbImportBy.SelectedItem = sortedItems.FirstOrDefault();
        }

        /// <summary>
        /// Tag stores the option value for GetCheckBox. The y value 41 puts every option on the
        /// same row inside the parameter group.
        /// </summary>
        private CheckEdit CreateOptionControl(UserImportOption option, int pointLocationX)
        {
            var checkbox = new CheckEdit
            {
                AutoSizeInLayoutControl = true,
                Location = new Point(pointLocationX, 41),
                Margin = new Padding(6),
                Name = $"chk{option}",
                Tag = option,
                ToolTipController = TMToolTipController,
                ToolTipIconType = ToolTipIconType.Information
            };

            return checkbox;
        }

        /// <summary>
        /// Options other than these two keep the default caption and size, and AddOptions then
        /// spaces them by that default width.
        /// </summary>
        private void SetTextProperties(UserImportOption option, CheckEdit checkbox)
        { 
            switch (option)
            {
                case UserImportOption.ImportEmptyValue:

                    checkbox.Properties.Caption = Resources.GetString("ToolTip_ImportForm_ImportEmptyValues_Title");
                    checkbox.ToolTipTitle = Resources.GetString("ToolTip_ImportForm_ImportEmptyValues_Title");
                    checkbox.ToolTip = Resources.GetString("ToolTip_ImportForm_ImportEmptyValues_Text");
                    checkbox.Size = new System.Drawing.Size(135, 20); 
                    break;
                case UserImportOption.AssignParentToChild:
                    checkbox.Size = new System.Drawing.Size(150, 20);
                    checkbox.Properties.Caption = "Assign parent Panel to child";
                    checkbox.ToolTipTitle = "Assign parent Panel also child products";
                    checkbox.ToolTip = "Assign imported parent Panel to each child product.\r\n                Note:\r\n                - a child product is not assigned to parent Panel when child is part of imported rows\r\n                - a child module is always assigned to it's parent Panel";
                    break;
            }
        }

        /// <summary>
        /// In WaitOpenFile the parameter controls are enabled and Import is off, with the
        /// validation panel hidden. In WaitImport it is the other way round. Each combo is enabled
        /// only when it has more than one entry, so a single worksheet or a single match mode
        /// cannot be changed. The same button reads Open in the first state and Edit in the second.
        /// </summary>
        private void SetStateControls()
        {
            bool isWaitForFileSelection = fWorkFlowStatus == WorkFlowState.WaitOpenFile;

            btnImport.Enabled = !isWaitForFileSelection;

            validateImport.Visible = !isWaitForFileSelection;

            foreach (Control control in fDynamicControls)
            {
                control.Enabled = isWaitForFileSelection;
            }

            btnRefresh.Enabled = isWaitForFileSelection;
            btnFileSelect.Enabled = isWaitForFileSelection;

            cmbWorksheets.Enabled = isWaitForFileSelection && cmbWorksheets.Items > 1;
            cmbImportBy.Enabled = isWaitForFileSelection && cmbImportBy.Properties.Items.Count > 1;
 
            btnFileAction.Text = isWaitForFileSelection ? "Open" : "Edit";
        }

        public string FileName
        {
            get => btnFileSelect.Text;
            private set => btnFileSelect.Text = value;
        }

        public IValidateImportUC ValidateImportControl => validateImport;

        public void SelectFile()
        {
        }

        /// <summary>
        /// Reads false when AddOptions never added this option.
        /// </summary>
        public bool OptionImportEmptyValue => GetCheckBox(UserImportOption.ImportEmptyValue)?.Checked ?? false;

        public bool OptionAssignParentToChild => GetCheckBox(UserImportOption.AssignParentToChild)?.Checked ?? false;

        private CheckEdit GetCheckBox(UserImportOption option)
        {
            // Every entry in fOptionCheckBoxes gets a UserImportOption Tag from
            // CreateOptionControl, so the cast holds for this list.
            return fOptionCheckBoxes.FirstOrDefault(f => (UserImportOption)f.Tag == option);
        }

        /// <summary>
        /// Null when nothing is selected or the selection is not a
        /// GuiEnumItem&lt;ImportKeyMatchBy&gt;.
        /// </summary>
        public string ImportBy => (cmbImportBy.SelectedItem as GuiEnumItem<ImportKeyMatchBy>)?.Name;

        private void btnImport_Click(object sender, EventArgs e)
        {
            StartImport();
        }

        /// <summary>
        /// The popup menu's Import item takes the same path as the button.
        /// </summary>
        private void btnImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            StartImport();            
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// In WaitOpenFile, a file name and at least one worksheet are required before Open runs,
        /// and the state moves to WaitImport only if Open returns true. In WaitImport the button
        /// acts as Edit and goes back to parameter editing without reading the file again. Any
        /// other state throws.
        /// </summary>
        private void btnFileAction_Click(object sender, EventArgs e)
        {
            switch (fWorkFlowStatus)
            {
                case WorkFlowState.WaitOpenFile:
                    if (string.IsNullOrEmpty(FileName))
                    {
                        ShowErrorDialog("Please select Excel file to import");
                        return;
                    }
                    if (cmbWorksheets.SelectedItemCount == 0)
                    {
                        ShowErrorDialog("Please select one or more Worksheets to import");
                        return;
                    }
                    if (Open())
                    {
                        fWorkFlowStatus = WorkFlowState.WaitImport;
                        SetStateControls();
                    }
                    break;
                case WorkFlowState.WaitImport:
                    fWorkFlowStatus = WorkFlowState.WaitOpenFile;
                    SetStateControls();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(WorkFlowState));
            }
        }

        /// <summary>
        /// A missing file shows an error and returns false, leaving the workflow where it is. If
        /// nothing is subscribed it throws. Otherwise the handler's result decides whether the
        /// workflow advances.
        /// </summary>
        private bool Open()
        {
            if (!DoesFileExist())
            {
                return false;
            }

            if (ReadFileAndValidate == null)
            {
                throw new FunctionalException("ReadFileAndValidate can not be handled");
            }

            return ReadFileAndValidate();
        }

        /// <summary>
        /// Throws if no handler is subscribed. A false result keeps the dialog open so the user can
        /// press Edit and change the parameters. Only true sets DialogResult to OK, which
        /// ShowDialogIsOk then reports.
        /// </summary>
        private void StartImport()
        {
            if (ImportFile == null)
            {
                throw new FunctionalException("ImportFile can not be handled");
            }

            if (ImportFile())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private bool DoesFileExist()
        {
            // Checks the path now, because the file can be moved or deleted after it was chosen.
            bool fileExits = File.Exists(FileName);

            if (!fileExits)
            {
                // The resource message is formatted with the file name.
                FormDialogController.Instance.ShowErrorDialog(
                    Resources.GetString("Error_File_Not_Found", FileName));
            }

            return fileExits;
        }

        private void btnFileSelect_Click(object sender, EventArgs e)
        {
            ShowFileSelection();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ReadSheetNames();
        }

        protected override void OnShown(EventArgs e)
        {
            // The file picker opens before base.OnShown runs, so the user is asked for a file as
            // soon as the dialog appears.
            ShowFileSelection();
            base.OnShown(e);
        }

        private void ShowFileSelection()
        {
            // The dialog comes from ServiceLocator and is disposed when the using block ends.
            using (IOpenFileDialogForm frm = ServiceLocator.Resolve<IOpenFileDialogForm>())
            {
                // Three filter entries: both Excel types together, then .xlsx only, then .xlsm
                // only.
                frm.Filter = @"All types (*.xlsx;*.xlsm)|*.xlsx;*.xlsm|" +
                             @"Excel (*.xlsx)|*.xlsx;|" +
                             @"Excel with macro's (*.xlsm)|*.xlsm";
                // If the picker is cancelled, FileName and the worksheet list stay as they were.
                if (frm.ShowDialogIsOk())
                {
                    FileName = frm.FileName;

                    ReadSheetNames();

                }
            }
        }

        private void ReadSheetNames()
        {
            // Throws a plain Exception if no handler is subscribed. The handler's return value is
            // not used here.
            if (ReadExcelSheetNames == null)
            {
                throw new Exception("Invalid implementation ReadSheetNames");
            }

            ReadExcelSheetNames();

            // set worksheet selection and import by
            SetStateControls();
        }

        /// <summary>
        /// Disposes the designer's component container, which owns popupMenuImport, and then the
        /// base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ImportForm));
            panelControlButtons = new PanelControl();
            layoutControlButtons = new DevExpress.XtraLayout.LayoutControl();
            btnCancel = new SimpleButton();
            btnImport = new SimpleButton();
            layoutControlGroupButtonBar = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItemImport = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemCancel = new DevExpress.XtraLayout.LayoutControlItem();
            controlPanel = new PanelControl();
            validateImport = new ValidateImportUC();
            groupControlParameter = new GroupControl();
            cmbWorksheets = new ComboBoxCheckListUC();
            btnRefresh = new SimpleButton();
            btnFileAction = new SimpleButton();
            cmbImportBy = new ComboBoxEdit();
            labelControl1 = new LabelControl();
            btnFileSelect = new ButtonEdit();
            lblFileToImport = new LabelControl();
            popupMenuImport = new DevExpress.XtraBars.PopupMenu(components);
            barButtonItemExport = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemImport = new DevExpress.XtraBars.BarButtonItem();
            ((ISupportInitialize)ribbon).BeginInit();
            ((ISupportInitialize)clientPanel).BeginInit();
            clientPanel.SuspendLayout();
            ((ISupportInitialize)dxErrorProviderBase).BeginInit();
            ((ISupportInitialize)panelControlButtons).BeginInit();
            panelControlButtons.SuspendLayout();
            ((ISupportInitialize)layoutControlButtons).BeginInit();
            layoutControlButtons.SuspendLayout();
            ((ISupportInitialize)layoutControlGroupButtonBar).BeginInit();
            ((ISupportInitialize)layoutControlItemImport).BeginInit();
            ((ISupportInitialize)layoutControlItemCancel).BeginInit();
            ((ISupportInitialize)controlPanel).BeginInit();
            controlPanel.SuspendLayout();
            ((ISupportInitialize)groupControlParameter).BeginInit();
            groupControlParameter.SuspendLayout();
            ((ISupportInitialize)cmbImportBy.Properties).BeginInit();
            ((ISupportInitialize)btnFileSelect.Properties).BeginInit();
            ((ISupportInitialize)popupMenuImport).BeginInit();
            SuspendLayout();
            // 
            // ribbon
            // 
            ribbon.ExpandCollapseItem.Id = 0;
            ribbon.SearchEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            ribbon.SearchEditItem.EditWidth = 150;
            ribbon.SearchEditItem.Id = -5000;
            ribbon.SearchEditItem.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            ribbon.Size = new Size(894, 58);
            ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // clientPanel
            // 
            clientPanel.Appearance.BackColor = Color.Transparent;
            clientPanel.Appearance.BackColor2 = Color.WhiteSmoke;
            clientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            clientPanel.Appearance.Options.UseBackColor = true;
            clientPanel.Controls.Add(controlPanel);
            clientPanel.Controls.Add(panelControlButtons);
            clientPanel.Size = new Size(894, 385);
            // 
            // ribbonStatusBar
            // 
            ribbonStatusBar.Location = new Point(0, 443);
            ribbonStatusBar.Size = new Size(894, 24);
            // 
            // TMToolTipController
            // 
            TMToolTipController.ToolTipStyle = ToolTipStyle.Windows7;
            // 
            // panelControlButtons
            // 
            panelControlButtons.AutoSize = true;
            panelControlButtons.BorderStyle = BorderStyles.NoBorder;
            panelControlButtons.Controls.Add(layoutControlButtons);
            panelControlButtons.Dock = DockStyle.Bottom;
            panelControlButtons.Location = new Point(0, 357);
            panelControlButtons.Name = "panelControlButtons";
            panelControlButtons.Size = new Size(894, 28);
            panelControlButtons.TabIndex = 17;
            // 
            // layoutControlButtons
            // 
            layoutControlButtons.Controls.Add(btnCancel);
            layoutControlButtons.Controls.Add(btnImport);
            layoutControlButtons.Dock = DockStyle.Bottom;
            layoutControlButtons.Location = new Point(0, 0);
            layoutControlButtons.Name = "layoutControlButtons";
            layoutControlButtons.Root = layoutControlGroupButtonBar;
            layoutControlButtons.Size = new Size(894, 28);
            layoutControlButtons.TabIndex = 1;
            layoutControlButtons.Text = "layoutControlButtons";
            // 
            // btnCancel
            // 
            btnCancel.AutoWidthInLayoutControl = true;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(110, 3);
            btnCancel.MinimumSize = new Size(94, 0);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(94, 22);
            btnCancel.StyleController = layoutControlButtons;
            btnCancel.TabIndex = 3;
            btnCancel.Text = "&Cancel";
            btnCancel.Click += btnCancel_Click;
            // 
            // btnImport
            // 
            btnImport.AutoWidthInLayoutControl = true;
            btnImport.Location = new Point(12, 3);
            btnImport.MinimumSize = new Size(94, 0);
            btnImport.Name = "btnImport";
            btnImport.Size = new Size(94, 22);
            btnImport.StyleController = layoutControlButtons;
            btnImport.TabIndex = 2;
            btnImport.Text = "&Import";
            btnImport.Click += btnImport_Click;
            // 
            // layoutControlGroupButtonBar
            // 
            layoutControlGroupButtonBar.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroupButtonBar.GroupBordersVisible = false;
            layoutControlGroupButtonBar.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                layoutControlItemImport,
                layoutControlItemCancel
            });
            layoutControlGroupButtonBar.Name = "Root";
            layoutControlGroupButtonBar.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 1, 1);
            layoutControlGroupButtonBar.Size = new Size(894, 28);
            layoutControlGroupButtonBar.TextVisible = false;
            // 
            // layoutControlItemImport
            // 
            layoutControlItemImport.Control = btnImport;
            layoutControlItemImport.ControlAlignment = ContentAlignment.MiddleCenter;
            layoutControlItemImport.Location = new Point(0, 0);
            layoutControlItemImport.Name = "layoutControlItemImport";
            layoutControlItemImport.ShowInCustomizationForm = false;
            layoutControlItemImport.Size = new Size(98, 26);
            layoutControlItemImport.TextSize = new Size(0, 0);
            layoutControlItemImport.TextVisible = false;
            layoutControlItemImport.TrimClientAreaToControl = false;
            // 
            // layoutControlItemCancel
            // 
            layoutControlItemCancel.Control = btnCancel;
            layoutControlItemCancel.ControlAlignment = ContentAlignment.MiddleLeft;
            layoutControlItemCancel.Location = new Point(98, 0);
            layoutControlItemCancel.Name = "layoutControlItemCancel";
            layoutControlItemCancel.ShowInCustomizationForm = false;
            layoutControlItemCancel.Size = new Size(776, 26);
            layoutControlItemCancel.TextSize = new Size(0, 0);
            layoutControlItemCancel.TextVisible = false;
            layoutControlItemCancel.TrimClientAreaToControl = false;
            // 
            // controlPanel
            // 
            controlPanel.AutoSize = true;
            controlPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            controlPanel.Controls.Add(validateImport);
            controlPanel.Controls.Add(groupControlParameter);
            controlPanel.Dock = DockStyle.Fill;
            controlPanel.Location = new Point(0, 0);
            controlPanel.Name = "controlPanel";
            controlPanel.Size = new Size(894, 357);
            controlPanel.TabIndex = 18;
            // 
            // validateImport
            // 
            validateImport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            validateImport.Location = new Point(2, 92);
            validateImport.Name = "validateImport";
            validateImport.Size = new Size(888, 262);
            validateImport.TabIndex = 22;
            // 
            // groupControlParameter
            // 
            groupControlParameter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupControlParameter.Controls.Add(cmbWorksheets);
            groupControlParameter.Controls.Add(btnRefresh);
            groupControlParameter.Controls.Add(btnFileAction);
            groupControlParameter.Controls.Add(cmbImportBy);
            groupControlParameter.Controls.Add(labelControl1);
            groupControlParameter.Controls.Add(btnFileSelect);
            groupControlParameter.Controls.Add(lblFileToImport);
            groupControlParameter.Location = new Point(0, 0);
            groupControlParameter.Name = "groupControlParameter";
            groupControlParameter.ShowCaption = false;
            groupControlParameter.Size = new Size(891, 93);
            groupControlParameter.TabIndex = 21;
            groupControlParameter.Text = "Parameters";
            // 
            // cmbWorksheets
            // 
            cmbWorksheets.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbWorksheets.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            cmbWorksheets.LabelText = "Worksheets";
            cmbWorksheets.Location = new Point(9, 34);
            cmbWorksheets.Margin = new Padding(0);
            cmbWorksheets.Name = "cmbWorksheets";
            cmbWorksheets.ShowSelectAllOption = true;
            cmbWorksheets.Size = new Size(839, 26);
            cmbWorksheets.TabIndex = 13;
            // 
            // btnRefresh
            // 
            btnRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnRefresh.AutoWidthInLayoutControl = true;
            btnRefresh.ImageOptions.Image = Fentavex.TypicalManager.Client.Properties.Resources.Update_in_use;
            btnRefresh.ImageOptions.Location = ImageLocation.MiddleCenter;
            btnRefresh.Location = new Point(859, 5);
            btnRefresh.MinimumSize = new Size(23, 23);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new Size(25, 23);
            btnRefresh.TabIndex = 12;
            btnRefresh.Click += btnRefresh_Click;
            // 
            // btnFileAction
            // 
            btnFileAction.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnFileAction.AutoWidthInLayoutControl = true;
            btnFileAction.Location = new Point(788, 64);
            btnFileAction.MinimumSize = new Size(94, 0);
            btnFileAction.Name = "btnFileAction";
            btnFileAction.Size = new Size(94, 22);
            btnFileAction.TabIndex = 11;
            btnFileAction.Text = "&Open";
            btnFileAction.Click += btnFileAction_Click;
            // 
            // cmbImportBy
            // 
            cmbImportBy.Location = new Point(99, 64);
            cmbImportBy.Name = "cmbImportBy";
            cmbImportBy.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
            cmbImportBy.Size = new Size(182, 20);
            cmbImportBy.TabIndex = 10;
            // 
            // labelControl1
            // 
            labelControl1.Location = new Point(11, 67);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(79, 13);
            labelControl1.TabIndex = 9;
            labelControl1.Text = "Import match by";
            // 
            // btnFileSelect
            // 
            btnFileSelect.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btnFileSelect.Location = new Point(99, 7);
            btnFileSelect.Name = "btnFileSelect";
            btnFileSelect.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton()
            });
            btnFileSelect.Size = new Size(750, 20);
            btnFileSelect.TabIndex = 7;
            btnFileSelect.Click += btnFileSelect_Click;
            // 
            // lblFileToImport
            // 
            lblFileToImport.Location = new Point(11, 10);
            lblFileToImport.Name = "lblFileToImport";
            lblFileToImport.Size = new Size(62, 13);
            lblFileToImport.TabIndex = 5;
            lblFileToImport.Text = "File to import";
            // 
            // popupMenuImport
            // 
            popupMenuImport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
            {
                new DevExpress.XtraBars.LinkPersistInfo(barButtonItemExport),
                new DevExpress.XtraBars.LinkPersistInfo(barButtonItemImport)
            });
            popupMenuImport.Name = "popupMenuImport";
            // 
            // barButtonItemExport
            // 
            barButtonItemExport.Caption = "&Export";
            barButtonItemExport.Id = 0;
            barButtonItemExport.Name = "barButtonItemExport";
            // 
            // barButtonItemImport
            // 
            barButtonItemImport.Caption = "&Import";
            barButtonItemImport.Id = 1;
            barButtonItemImport.Name = "barButtonItemImport";
            barButtonItemImport.ItemClick += btnImport_ItemClick;
            // 
            // ImportForm
            // 
            CancelButton = btnCancel;
            Caption = "Import";
            ClientSize = new Size(894, 467);
            FormBorderStyle = FormBorderStyle.Sizable;
            IconOptions.Icon = (Icon)resources.GetObject("ImportForm.IconOptions.Icon");
            IconOptions.Image = (Image)resources.GetObject("ImportForm.IconOptions.Image");
            MaximizeBox = true;
            MinimumSize = new Size(640, 300);
            Name = "ImportForm";
            Text = "Import";
            ((ISupportInitialize)ribbon).EndInit();
            ((ISupportInitialize)clientPanel).EndInit();
            clientPanel.ResumeLayout(false);
            clientPanel.PerformLayout();
            ((ISupportInitialize)dxErrorProviderBase).EndInit();
            ((ISupportInitialize)panelControlButtons).EndInit();
            panelControlButtons.ResumeLayout(false);
            ((ISupportInitialize)layoutControlButtons).EndInit();
            layoutControlButtons.ResumeLayout(false);
            ((ISupportInitialize)layoutControlGroupButtonBar).EndInit();
            ((ISupportInitialize)layoutControlItemImport).EndInit();
            ((ISupportInitialize)layoutControlItemCancel).EndInit();
            ((ISupportInitialize)controlPanel).EndInit();
            controlPanel.ResumeLayout(false);
            ((ISupportInitialize)groupControlParameter).EndInit();
            groupControlParameter.ResumeLayout(false);
            groupControlParameter.PerformLayout();
            ((ISupportInitialize)cmbImportBy.Properties).EndInit();
            ((ISupportInitialize)btnFileSelect.Properties).EndInit();
            ((ISupportInitialize)popupMenuImport).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private IContainer components;
        protected internal PanelControl panelControlButtons;
        protected SimpleButton btnCancel;
        protected SimpleButton btnImport;
        private PanelControl controlPanel;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExport;
        private DevExpress.XtraBars.BarButtonItem barButtonItemImport;
        private DevExpress.XtraBars.PopupMenu popupMenuImport;
        private DevExpress.XtraLayout.LayoutControl layoutControlButtons;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupButtonBar;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemImport;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCancel;
        private GroupControl groupControlParameter;
        private ButtonEdit btnFileSelect;
        private LabelControl lblFileToImport;
        private LabelControl labelControl1;
        private ComboBoxEdit cmbImportBy;
        private ValidateImportUC validateImport;
        protected SimpleButton btnFileAction;
        protected SimpleButton btnRefresh;
        private ComboBoxCheckListUC cmbWorksheets;

        /// <summary>
        /// WaitOpenFile: the parameters can be edited. WaitImport: the file has been validated and
        /// is waiting for Import or Edit.
        /// </summary>
        private enum WorkFlowState
        {
            WaitOpenFile = 0,
            WaitImport = 1
        }
    }
}
