/*
 * Dialog for choosing how a value set is configured: none, by key, or by manufacturer group, with
 * a drop-down of groups for the last choice. The caller calls Setup to preselect a radio button
 * and fill the drop-down, and subscribes to OnConfigTypeOKClick. Pressing OK passes the chosen
 * type and the selected group to that handler, and the dialog closes only if the handler returns
 * true. Picking a group in the drop-down moves the radio selection to manufacturer group.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class SelectValueSetConfigTypeForm : BaseOKCancelForm
    {
        private IContainer components;
        private LookUpEdit lookUpEditManufacturerGroups;
        private CheckEdit checkEditManufacturerGroup;
        private CheckEdit checkEditKey;
        private CheckEdit checkEditNone;

        public SelectValueSetConfigTypeForm()
            : base(TmForms.ValueSetConfigTypeForm)
        {
            InitializeComponent();
        }
        /// <summary>
        /// Returning true closes the dialog; returning false keeps it open so the user can change
        /// the choice.
        /// </summary>
        internal delegate bool OKClickEvent(ValueSetConfigType configType, ManufacturerGroup manufacturerGroup);

        internal event OKClickEvent OnConfigTypeOKClick;

        public void Setup(ValueSetConfigType defaultType, IEnumerable<IManufacturerGroup> groups, ManufacturerGroup defaultManufacturerGroup)
        {
            // A type not listed here checks no radio button, which GetSelectedValueSetConfigType
            // then reads as None.
            switch (defaultType)
            {
                case ValueSetConfigType.None:
                    checkEditNone.Checked = true;
                    break;
                case ValueSetConfigType.Key:
                    checkEditKey.Checked = true;
                    break;
                case ValueSetConfigType.Manufacturer:
                    checkEditManufacturerGroup.Checked = true;
                    break;
                default:
                    break;
            }
            checkEditManufacturerGroup.Enabled = true;
            lookUpEditManufacturerGroups.Enabled = true;
            // The default group is preselected only when the default type is Manufacturer, so for
            // other types the drop-down starts empty.
            SetGroupData(groups, defaultManufacturerGroup, defaultType == ValueSetConfigType.Manufacturer);
        }

        private void SetGroupData(IEnumerable<IManufacturerGroup> groups, ManufacturerGroup defaultGroup, bool setDefault)
        {
            lookUpEditManufacturerGroups.Properties.DataSource = groups;
            lookUpEditManufacturerGroups.Properties.DisplayMember = "Name";
            lookUpEditManufacturerGroups.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            SetDisplayLookupEdit(lookUpEditManufacturerGroups);
            if (setDefault)
            {
                lookUpEditManufacturerGroups.EditValue = defaultGroup;
            }
        }

        private void SetDisplayLookupEdit(LookUpEdit lookupEdit)
        {
            lookupEdit.Properties.SearchMode = SearchMode.AutoComplete;
            lookupEdit.Properties.AutoSearchColumnIndex = 0;
            lookupEdit.Properties.ShowHeader = false;
            lookupEdit.Properties.ShowFooter = false;
            lookupEdit.Properties.NullText = string.Empty;
            // Sizes the drop-down to show every group without scrolling, e.g. 4 groups give 4
            // rows; the data source must be an IList for the count to be read.
            lookupEdit.Properties.DropDownRows = (lookupEdit.Properties.DataSource as IList).Count;
        }

        protected override void ButtonOKClick()
        {
            // With no subscriber, OK does nothing and the dialog stays open.
            if (OnConfigTypeOKClick == null)
            {
                return;
            }
            // The group is passed whatever type was chosen; it is null when nothing is selected,
            // since the designer's empty-string value is not a ManufacturerGroup.
            var result = OnConfigTypeOKClick(GetSelectedValueSetConfigType(), lookUpEditManufacturerGroups.EditValue as ManufacturerGroup);
            if (result)
            {
                Close();
            }
        }

        /// <summary>
        /// The three radios share RadioGroupIndex 1, so at most one is checked; manufacturer group
        /// is tested first, then key, and anything else, including no check at all, counts as None.
        /// </summary>
        private ValueSetConfigType GetSelectedValueSetConfigType()
        {
            if (checkEditManufacturerGroup.Checked)
            {
                return ValueSetConfigType.Manufacturer;
            }
            if (checkEditKey.Checked)
            {
                return ValueSetConfigType.Key;
            }
            return ValueSetConfigType.None;     //checkEditNone.Checked
        }

        /// <summary>
        /// Choosing a group implies the manufacturer-group option, so the radio follows the
        /// drop-down; this also fires when Setup preselects a group, where that radio is already
        /// checked.
        /// </summary>
        private void lookupEditManufacturerGroup_EditValueChanged(object sender, System.EventArgs e)
        {
            if (!checkEditManufacturerGroup.Checked)
            {
                checkEditManufacturerGroup.Checked = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The change handler is attached after the empty initial EditValue is set, so building the
        /// form does not check the manufacturer-group radio.
        /// </summary>
        private void InitializeComponent()
        {
            lookUpEditManufacturerGroups = new LookUpEdit();
            checkEditNone = new CheckEdit();
            checkEditKey = new CheckEdit();
            checkEditManufacturerGroup = new CheckEdit();
            ((ISupportInitialize)panelControlContent).BeginInit();
            panelControlContent.SuspendLayout();
            ((ISupportInitialize)panelControlButtons).BeginInit();
            ((ISupportInitialize)ribbon).BeginInit();
            ((ISupportInitialize)clientPanel).BeginInit();
            clientPanel.SuspendLayout();
            ((ISupportInitialize)dxErrorProviderBase).BeginInit();
            ((ISupportInitialize)lookUpEditManufacturerGroups.Properties).BeginInit();
            ((ISupportInitialize)checkEditNone.Properties).BeginInit();
            ((ISupportInitialize)checkEditKey.Properties).BeginInit();
            ((ISupportInitialize)checkEditManufacturerGroup.Properties).BeginInit();
            SuspendLayout();
            // 
            // panelControlContent
            // 
            panelControlContent.Controls.Add(checkEditManufacturerGroup);
            panelControlContent.Controls.Add(checkEditKey);
            panelControlContent.Controls.Add(checkEditNone);
            panelControlContent.Controls.Add(lookUpEditManufacturerGroups);
            panelControlContent.Size = new Size(390, 100);
            // 
            // panelControlButtons
            // 
            panelControlButtons.Location = new Point(0, 100);
            panelControlButtons.Size = new Size(390, 41);
            // 
            // ribbon
            // 
            ribbon.ExpandCollapseItem.Id = 0;
            ribbon.Size = new Size(390, 27);
            // 
            // clientPanel
            // 
            clientPanel.Appearance.BackColor = Color.Transparent;
            clientPanel.Appearance.BackColor2 = Color.WhiteSmoke;
            clientPanel.Appearance.GradientMode = LinearGradientMode.ForwardDiagonal;
            clientPanel.Appearance.Options.UseBackColor = true;
            clientPanel.Location = new Point(0, 27);
            clientPanel.LookAndFeel.SkinName = "Black";
            clientPanel.Size = new Size(390, 141);
            // 
            // ribbonStatusBar
            // 
            ribbonStatusBar.Location = new Point(0, 168);
            ribbonStatusBar.Size = new Size(390, 31);
            // 
            // lookUpEditManufacturerGroups
            // 
            lookUpEditManufacturerGroups.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lookUpEditManufacturerGroups.EditValue = "";
            lookUpEditManufacturerGroups.Location = new Point(169, 65);
            lookUpEditManufacturerGroups.MenuManager = (IDXMenuManager)ribbon;
            lookUpEditManufacturerGroups.Name = "lookUpEditManufacturerGroups";
            lookUpEditManufacturerGroups.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            lookUpEditManufacturerGroups.Size = new Size(192, 20);
            lookUpEditManufacturerGroups.TabIndex = 1;
            lookUpEditManufacturerGroups.EditValueChanged += lookupEditManufacturerGroup_EditValueChanged;
            // 
            // checkEditNone
            // 
            checkEditNone.Location = new Point(31, 17);
            checkEditNone.MenuManager = (IDXMenuManager)ribbon;
            checkEditNone.Name = "checkEditNone";
            checkEditNone.Properties.Caption = "None";
            checkEditNone.Properties.CheckStyle = CheckStyles.Radio;
            checkEditNone.Properties.RadioGroupIndex = 1;
            checkEditNone.Size = new Size(106, 19);
            checkEditNone.TabIndex = 2;
            checkEditNone.TabStop = false;
            // 
            // checkEditKey
            // 
            checkEditKey.Location = new Point(31, 40);
            checkEditKey.MenuManager = (IDXMenuManager)ribbon;
            checkEditKey.Name = "checkEditKey";
            checkEditKey.Properties.Caption = "Key";
            checkEditKey.Properties.CheckStyle = CheckStyles.Radio;
            checkEditKey.Properties.RadioGroupIndex = 1;
            checkEditKey.Size = new Size(75, 19);
            checkEditKey.TabIndex = 3;
            checkEditKey.TabStop = false;
            // 
            // checkEditManufacturerGroup
            // 
            checkEditManufacturerGroup.Location = new Point(31, 63);
            checkEditManufacturerGroup.MenuManager = (IDXMenuManager)ribbon;
            checkEditManufacturerGroup.Name = "checkEditManufacturerGroup";
            checkEditManufacturerGroup.Properties.Caption = "Manufacturer group";
            checkEditManufacturerGroup.Properties.CheckStyle = CheckStyles.Radio;
            checkEditManufacturerGroup.Properties.RadioGroupIndex = 1;
            checkEditManufacturerGroup.Size = new Size(132, 19);
            checkEditManufacturerGroup.TabIndex = 4;
            checkEditManufacturerGroup.TabStop = false;
            // 
            // SelectValueSetConfigTypeForm
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            ClientSize = new Size(390, 199);
            MaximumSize = new Size(1080, 200);
            MinimumSize = new Size(400, 200);
            Name = "SelectValueSetConfigTypeForm";
            Text = "Selector";
            ((ISupportInitialize)panelControlContent).EndInit();
            panelControlContent.ResumeLayout(false);
            ((ISupportInitialize)panelControlButtons).EndInit();
            ((ISupportInitialize)ribbon).EndInit();
            ((ISupportInitialize)clientPanel).EndInit();
            clientPanel.ResumeLayout(false);
            ((ISupportInitialize)dxErrorProviderBase).EndInit();
            ((ISupportInitialize)lookUpEditManufacturerGroups.Properties).EndInit();
            ((ISupportInitialize)checkEditNone.Properties).EndInit();
            ((ISupportInitialize)checkEditKey.Properties).EndInit();
            ((ISupportInitialize)checkEditManufacturerGroup.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
