/*
 * A modal dialog that collects the settings for creating modules from a set of typicals: name,
 * group, subgroup, value set, template or document type, a "new" flag and, for documentation, a
 * document location. Initialize must be called after construction. It stores the typicals, the
 * permission and the location map, builds the controls, adds the Create and Cancel buttons, and
 * then sets up each editor for the permission. Create packs the current editor values into a
 * ModuleBaseDto and raises ButtonCreateClicked. Errors come back through SetPropertyErrors, and
 * for documentation, choosing a document type refills the location lookup from the stored map.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Extensions;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// The form is built in two steps. The constructor only resolves builders from ServiceLocator,
    /// so no control exists until Initialize runs InitializeComponent.
    /// </summary>
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class CreateModulesForm : BaseModalForm, ICreateModulesForm
    {
        /// <summary>
        /// These typicals go into every DTO unchanged. Their first item gives the default module
        /// name, so an empty sequence makes Initialize throw through First().
        /// </summary>
        private IEnumerable<ITypicalBase> Typicals;
        /// <summary>
        /// Maps each document type to the locations it allows. It is read only under Documentation
        /// permission, once a type has been selected.
        /// </summary>
        private Dictionary<IDocumentType, IEnumerable<ILocationFormatLevelDocument>> DocumentLocations;
        private IContainer components;
        private XtraUserControl xtraUserControl1;
        private Label label1;
        private Label labelType;
        private Label label4;
        private Label label3;
        private Label label2;
        private TextEdit textEditSubgroup;
        private TextEdit textEditGroup;
        private TextEdit textEditModuleName;
        private LookUpEdit lookUpEditTemplateType;
        private RadioGroup CreateModuleRadioGroup;
        private GridLookUpEdit gridLookUpEditValueSet;
        private GridView gridLookUpEdit1View;
        private Label newLabel;
        private CheckEdit newCheckEdit;
        private Label labelDocumentLocation;
        private GridLookUpEdit gridLookUpEditDocumentLocation;
        private GridView gridView1;
        private Label labelModuleName;

        public CreateModulesForm()
        {
            ButtonPanelBuilder = ServiceLocator.Get<IButtonPanelBuilder>();
            UserControlBuilder = ServiceLocator.Get<IUserControlBuilder>();
            ValueSetLookUpDisplayFieldsBuilder = ServiceLocator.Get<IValueSetLookUpDisplayFieldsBuilder>();
            DocumentLocationLookUpDisplayFieldsBuilder = ServiceLocator.Get<IDocumentLocationLookUpDisplayFieldsBuilder>();
        }

        /// <summary>
        /// Raised by Create with the filled DTO. Validation is left to the subscriber, which can
        /// report back through SetPropertyErrors.
        /// </summary>
        public event ItemEventHandler<ModuleBaseDto> ButtonCreateClicked;

        private IButtonPanelBuilder ButtonPanelBuilder { get; }

        private IUserControlBuilder UserControlBuilder { get; }

        private IValueSetLookUpDisplayFieldsBuilder ValueSetLookUpDisplayFieldsBuilder { get; }

        private IDocumentLocationLookUpDisplayFieldsBuilder DocumentLocationLookUpDisplayFieldsBuilder { get; }

        private ModulePermission ModulePermission { get; set; }

        /// <summary>
        /// The fields are assigned before InitializeComponent because the handlers it attaches read
        /// them. Every Initialize* call must come after InitializeComponent, since they configure
        /// controls it creates.
        /// </summary>
        public void Initialize(IEnumerable<IValueSet> valueSets, IEnumerable<ITemplateTypeBase> templateTypes, IEnumerable<ITypicalBase> typicals, ModulePermission modulePermission, Dictionary<IDocumentType, IEnumerable<ILocationFormatLevelDocument>> documentLocations)
        {
            ModulePermission = modulePermission;
            Typicals = typicals;
            DocumentLocations = documentLocations;
            InitializeComponent();
            SetButtons();
            
            InitializeModuleNameTextEdit();
            InitializeValueSetLookUpEdit(valueSets);
            InitializeTypeLookUpEdit(templateTypes);
            InitializeDocumentLocationLookUpEdit();
            InitializeNewCheckEdit();
        }

        private void InitializeModuleNameTextEdit()
        {
            textEditModuleName.EditValue = Typicals.First().Name;
        }

        private void InitializeValueSetLookUpEdit(IEnumerable<IValueSet> valueSets)
        {
            gridLookUpEditValueSet.Properties.DataSource = valueSets;
            gridLookUpEditValueSet.Properties.DisplayMember = "Name";
            // With no ValueMember, EditValue holds the whole IValueSet object, which
            // SimpleButtonCreateClicked reads back with an "as" cast. The empty-string start value
            // casts to null.
            gridLookUpEditValueSet.Properties.ValueMember = null;
            gridLookUpEditValueSet.EditValue = string.Empty;
            gridLookUpEditValueSet.Properties.ShowFooter = false;
            // Replaces the designer popup view with a grid whose columns come from the
            // display-field builder.
            gridLookUpEditValueSet.Properties.View = GetValueSetLookUpGrid(valueSets).GridView;
            gridLookUpEditValueSet.Properties.PopupSizeable = true;
            gridLookUpEditValueSet.Properties.AllowNullInput = DefaultBoolean.True;
            gridLookUpEditValueSet.Properties.View.OptionsView.ShowIndicator = false;
            gridLookUpEditValueSet.Properties.NullText = string.Empty;
            gridLookUpEditValueSet.Properties.BestFitMode = BestFitMode.None;
            gridLookUpEditValueSet.Properties.TextEditStyle = TextEditStyles.Standard;
            gridLookUpEditValueSet.Properties.AutoComplete = false;
            gridLookUpEditValueSet.Properties.ImmediatePopup = true;
        }

        private IGridLookUpUC GetValueSetLookUpGrid(IEnumerable<IValueSet> valueSets)
        {
            return UserControlBuilder.BuildLookUpGrid(ValueSetLookUpDisplayFieldsBuilder.GetValueSetLookUpDisplayFields(), valueSets);
        }

        private void InitializeTypeLookUpEdit(IEnumerable<ITemplateTypeBase> templateTypes)
        {
            // Under Documentation the same lookup lists document types, so only the label changes
            // here.
            labelType.Text = ModulePermission == ModulePermission.Documentation ? Client.Properties.Resources.GetString("Gridheader_DocumentType") : Client.Properties.Resources.GetString("Gridheader_TemplateType");
            lookUpEditTemplateType.Properties.DataSource = templateTypes;
            lookUpEditTemplateType.Properties.DisplayMember = "Name";
            lookUpEditTemplateType.Properties.ValueMember = null;
            // One row per type, so three types show three rows and need no scrolling.
            lookUpEditTemplateType.Properties.DropDownRows = templateTypes.Count();
            lookUpEditTemplateType.EditValue = string.Empty;
            lookUpEditTemplateType.Properties.ShowHeader = false;
            lookUpEditTemplateType.Properties.ShowFooter = false;
        }

        private void InitializeDocumentLocationLookUpEdit()
        {
            // The location row stays hidden and disabled for every other permission.
            if (ModulePermission != ModulePermission.Documentation)
            { 
                return;
            }

            labelDocumentLocation.Visible = true;
            gridLookUpEditDocumentLocation.Visible = true;
            gridLookUpEditDocumentLocation.Properties.DisplayMember = "Name";
            gridLookUpEditDocumentLocation.Properties.ValueMember = null;
            gridLookUpEditDocumentLocation.EditValue = string.Empty;
            gridLookUpEditDocumentLocation.Properties.ShowFooter = false;
            gridLookUpEditDocumentLocation.Properties.View = GetDocumentLocationLookUpGrid().GridView;
            gridLookUpEditDocumentLocation.Properties.PopupSizeable = true;
            gridLookUpEditDocumentLocation.Properties.AllowNullInput = DefaultBoolean.True;
            gridLookUpEditDocumentLocation.Properties.View.OptionsView.ShowIndicator = false;
            gridLookUpEditDocumentLocation.Properties.NullText = string.Empty;
            gridLookUpEditDocumentLocation.Properties.BestFitMode = BestFitMode.None;
            gridLookUpEditDocumentLocation.Properties.TextEditStyle = TextEditStyles.Standard;
            gridLookUpEditDocumentLocation.Properties.AutoComplete = false;
            gridLookUpEditDocumentLocation.Properties.ImmediatePopup = true;
        }

        private IGridLookUpUC GetDocumentLocationLookUpGrid()
        {
            // Starts with no rows. OnEditValueChanged supplies the real data source once a
            // document type is chosen.
            return UserControlBuilder.BuildLookUpGrid(DocumentLocationLookUpDisplayFieldsBuilder.GetDocumentLocationLookUpDisplayFields(), Enumerable.Empty<ILocationFormatLevelDocument>());
        }
        private void InitializeNewCheckEdit()
        {
            // Electrical moves the check box and its label up 26 pixels, from y 237 to 211 and
            // from 240 to 214. That puts them into the row the hidden document-location editor
            // would use. Any permission not listed makes Initialize throw.
            switch (ModulePermission)
            {
                case ModulePermission.Electrical:
                    newCheckEdit.Visible = true;
                    newCheckEdit.Location = new Point(newCheckEdit.Location.X, newCheckEdit.Location.Y - 26);
                    newLabel.Visible = true;
                    newLabel.Text = Client.Properties.Resources.GetString("Gridheader_NewTemplate");
                    newLabel.Location = new Point(newLabel.Location.X, newLabel.Location.Y - 26);
                    break;
                case ModulePermission.Logical_plc_dcs:
                case ModulePermission.SCADA:
                    newCheckEdit.Visible = false;
                    newLabel.Visible = false;
                    newLabel.Text = string.Empty;
                    break;
                case ModulePermission.Documentation:
                    newCheckEdit.Visible = true;
                    newLabel.Visible = true;
                    newLabel.Text = Client.Properties.Resources.GetString("Gridheader_NewPage");
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        private void SetButtons()
        {
            // The built button panel is added straight to the form's Controls, outside
            // clientPanel.
            Controls.Add(ButtonPanelBuilder.WithCustomButton(Client.Properties.Resources.GetString("Caption_Create"), SimpleButtonCreateClicked)
                .WithCancelButton(SimpleButtonCancelClicked).Build());
        }

        private void SimpleButtonCreateClicked(object sender, EventArgs e)
        {
            // Radio index 1, "Individual Modules", sets the individual flag. Lookups holding an
            // empty string or null produce null references through the "as" casts. The location is
            // null outside Documentation because its editor is never filled there.
            var model = new ModuleBaseDto(textEditModuleName.EditValue.ToStringEmpty(), textEditGroup.EditValue.ToStringEmpty(), textEditSubgroup.EditValue.ToStringEmpty(), gridLookUpEditValueSet.EditValue as IValueSet, lookUpEditTemplateType.EditValue as ITemplateTypeBase, CreateModuleRadioGroup.SelectedIndex == 1, Typicals,newCheckEdit.Checked,gridLookUpEditDocumentLocation.EditValue as ILocationFormatLevelDocument);

            // Old error marks are cleared before the event fires, so SetPropertyErrors from the
            // subscriber shows only the latest errors.
            dxErrorProviderBase.ClearErrors();
            ButtonCreateClicked?.Invoke(sender, new ItemEventArgs<ModuleBaseDto>(model));
        }

        private void SimpleButtonCancelClicked(object sender, EventArgs e)
        {
            // Cancel closes the form without raising any event.
            Close();
        }

        private void OnTemplateTypeButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!(sender is LookUpEdit lookUpEdit))
            {
                return;
            }

            if (e.Button.Kind != ButtonPredefines.Delete)
            {
                return;
            }

            // Clearing to an empty string makes OnEditValueChanged treat the type as unselected
            // and disable the location lookup.
            lookUpEdit.EditValue = string.Empty;
        }

        private void OnValueSetGridLookUpEditValueSetButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!(sender is GridLookUpEdit gridLookUpEdit))
            {
                return;
            }

            if (e.Button.Kind != ButtonPredefines.Delete)
            {
                return;
            }

            // Clearing to null has the same effect in the DTO as the empty start value: the cast
            // yields no value set.
            gridLookUpEdit.EditValue = null;
        }

        void ICreateModulesForm.SetPropertyErrors(Dictionary<string, string> propertyErrors)
        {
            // Entries with an empty message are skipped. Any key other than Name, Group or
            // SubGroup throws inside GetFormControl.
            foreach (var propertyError in propertyErrors.Where(p => p.Value.NotNullOrEmpty()))
            {
                dxErrorProviderBase.SetError(GetFormControl(propertyError.Key), propertyError.Value, ErrorType.Critical);
            }
        }

        /// <summary>
        /// Only these three property names map to editors. A key such as "ValueSet" raises
        /// NotSupportedException.
        /// </summary>
        private Control GetFormControl(string propertyName)
        {
            switch (propertyName)
            {
                case "Name":
                    return textEditModuleName;
                case "Group":
                    return textEditGroup;
                case "SubGroup":
                    return textEditSubgroup;
                default:
                    throw new NotSupportedException();
            }
        }

        private void OnEditValueChanged(object sender, EventArgs e)
        {
            // Only Documentation uses the type to drive the location lookup.
            if (ModulePermission != ModulePermission.Documentation)
            {
                return;
            }

            // With no type selected, the location lookup loses its data source, is disabled and
            // cleared, so no stale location can reach the DTO.
            if (lookUpEditTemplateType.EditValue.ToStringEmpty().IsNullOrEmpty())
            {
                gridLookUpEditDocumentLocation.Properties.DataSource = null;
                gridLookUpEditDocumentLocation.Enabled = false;
                gridLookUpEditDocumentLocation.EditValue = null;
                return;
            }

            gridLookUpEditDocumentLocation.Enabled = true;
            // The value is cleared before the new source is set, so a location chosen for the
            // previous type does not carry over.
            gridLookUpEditDocumentLocation.EditValue = null;
            gridLookUpEditDocumentLocation.Properties.DataSource = GetLocationFormatLevelDocuments();
        }

        private IEnumerable<ILocationFormatLevelDocument> GetLocationFormatLevelDocuments()
        {
            var documentType = lookUpEditTemplateType.EditValue as IDocumentType;

            // Returns null when the selection is not an IDocumentType or has no entry in the map.
            // The lookup is then enabled but has no rows.
            if (documentType == null ||
                !DocumentLocations.TryGetValue(documentType, out IEnumerable<ILocationFormatLevelDocument> value))
                {
                    return null;
                }

            return value;
        }

        private void CreateModuleSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(sender is RadioGroup radioGroup))
            {
                return;
            }

            // Index 0, "One Module", makes the name editable again and restores the first
            // typical's name. Index 1 disables the name and clears it, since individual modules do
            // not share one entered name.
            if (radioGroup.SelectedIndex == 0)
            {
                textEditModuleName.Enabled = true;
                textEditModuleName.EditValue = Typicals.First().Name;
            }
            else
            {
                textEditModuleName.Enabled = false;
                textEditModuleName.EditValue = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container, if one was created, before the base form
            // disposes.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout, which also wires ButtonClick on both lookups, EditValueChanged on the
        /// type lookup and SelectedIndexChanged on the radio group. The order of the radio items
        /// fixes the index meanings that CreateModuleSelectedIndexChanged and the DTO rely on.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(CreateModulesForm));
            xtraUserControl1 = new XtraUserControl();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            labelType = new Label();
            textEditGroup = new TextEdit();
            textEditSubgroup = new TextEdit();
            textEditModuleName = new TextEdit();
            lookUpEditTemplateType = new LookUpEdit();
            CreateModuleRadioGroup = new RadioGroup();
            gridLookUpEditValueSet = new GridLookUpEdit();
            gridLookUpEdit1View = new GridView();
            newCheckEdit = new CheckEdit();
            newLabel = new Label();
            labelDocumentLocation = new Label();
            gridLookUpEditDocumentLocation = new GridLookUpEdit();
            gridView1 = new GridView();
            labelModuleName = new Label();
            ((ISupportInitialize)ribbon).BeginInit();
            ((ISupportInitialize)clientPanel).BeginInit();
            clientPanel.SuspendLayout();
            ((ISupportInitialize)dxErrorProviderBase).BeginInit();
            ((ISupportInitialize)textEditGroup.Properties).BeginInit();
            ((ISupportInitialize)textEditSubgroup.Properties).BeginInit();
            ((ISupportInitialize)textEditModuleName.Properties).BeginInit();
            ((ISupportInitialize)lookUpEditTemplateType.Properties).BeginInit();
            ((ISupportInitialize)CreateModuleRadioGroup.Properties).BeginInit();
            ((ISupportInitialize)gridLookUpEditValueSet.Properties).BeginInit();
            ((ISupportInitialize)gridLookUpEdit1View).BeginInit();
            ((ISupportInitialize)newCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)gridLookUpEditDocumentLocation.Properties).BeginInit();
            ((ISupportInitialize)gridView1).BeginInit();
            SuspendLayout();

            ribbon.ExpandCollapseItem.Id = 0;
            ribbon.SearchEditItem.Alignment = BarItemLinkAlignment.Right;
            ribbon.SearchEditItem.EditWidth = 150;
            ribbon.SearchEditItem.Id = -5000;
            ribbon.SearchEditItem.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            ribbon.Size = new Size(396, 58);
            ribbon.Toolbar.ShowCustomizeItem = false;

            clientPanel.Appearance.BackColor = Color.Transparent;
            clientPanel.Appearance.BackColor2 = Color.WhiteSmoke;
            clientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            clientPanel.Appearance.Options.UseBackColor = true;
            clientPanel.Controls.Add(labelModuleName);
            clientPanel.Controls.Add(gridLookUpEditDocumentLocation);
            clientPanel.Controls.Add(labelDocumentLocation);
            clientPanel.Controls.Add(newLabel);
            clientPanel.Controls.Add(newCheckEdit);
            clientPanel.Controls.Add(gridLookUpEditValueSet);
            clientPanel.Controls.Add(lookUpEditTemplateType);
            clientPanel.Controls.Add(textEditModuleName);
            clientPanel.Controls.Add(textEditSubgroup);
            clientPanel.Controls.Add(textEditGroup);
            clientPanel.Controls.Add(CreateModuleRadioGroup);
            clientPanel.Controls.Add(labelType);
            clientPanel.Controls.Add(label4);
            clientPanel.Controls.Add(label3);
            clientPanel.Controls.Add(label2);
            clientPanel.Controls.Add(label1);
            clientPanel.Controls.Add(xtraUserControl1);
            clientPanel.Size = new Size(396, 290);

            ribbonStatusBar.Location = new Point(0, 348);
            ribbonStatusBar.Size = new Size(396, 24);
            ribbonStatusBar.Visible = false;

            xtraUserControl1.Dock = DockStyle.Fill;
            xtraUserControl1.Location = new Point(0, 0);
            xtraUserControl1.Name = "xtraUserControl1";
            xtraUserControl1.Size = new Size(396, 290);
            xtraUserControl1.TabIndex = 0;
            xtraUserControl1.TabStop = false;

            label1.AutoSize = true;
            label1.Location = new Point(26, 22);
            label1.Name = "label1";
            label1.Size = new Size(40, 13);
            label1.TabIndex = 0;
            label1.Text = "Create";

            label2.AutoSize = true;
            label2.Location = new Point(26, 114);
            label2.Name = "label2";
            label2.Size = new Size(36, 13);
            label2.TabIndex = 2;
            label2.Text = "Group";

            label3.AutoSize = true;
            label3.Location = new Point(26, 140);
            label3.Name = "label3";
            label3.Size = new Size(53, 13);
            label3.TabIndex = 3;
            label3.Text = "Subgroup";

            label4.AutoSize = true;
            label4.Location = new Point(26, 163);
            label4.Name = "label4";
            label4.Size = new Size(51, 13);
            label4.TabIndex = 4;
            label4.Text = "Value set";

            labelType.AutoSize = true;
            labelType.Location = new Point(26, 188);
            labelType.Name = "labelType";
            labelType.Size = new Size(29, 13);
            labelType.TabIndex = 5;
            labelType.Text = "type";

            textEditGroup.Location = new Point(124, 107);
            textEditGroup.MenuManager = ribbon;
            textEditGroup.Name = "textEditGroup";
            textEditGroup.Size = new Size(229, 20);
            textEditGroup.TabIndex = 2;

            textEditSubgroup.Location = new Point(124, 133);
            textEditSubgroup.MenuManager = ribbon;
            textEditSubgroup.Name = "textEditSubgroup";
            textEditSubgroup.Size = new Size(229, 20);
            textEditSubgroup.TabIndex = 3;

            textEditModuleName.Location = new Point(124, 81);
            textEditModuleName.MenuManager = ribbon;
            textEditModuleName.Name = "textEditModuleName";
            textEditModuleName.Size = new Size(229, 20);
            textEditModuleName.TabIndex = 1;

            lookUpEditTemplateType.Location = new Point(124, 185);
            lookUpEditTemplateType.MenuManager = ribbon;
            lookUpEditTemplateType.Name = "lookUpEditTemplateType";
            lookUpEditTemplateType.Properties.Buttons.AddRange(new[]
            {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Delete)
            });
            lookUpEditTemplateType.Properties.Columns.AddRange(new[]
            {
                new LookUpColumnInfo("Name", "ITemplateTypeBase", 20, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.Ascending, DefaultBoolean.Default)
            });
            lookUpEditTemplateType.Size = new Size(229, 20);
            lookUpEditTemplateType.TabIndex = 5;
            lookUpEditTemplateType.ButtonClick += OnTemplateTypeButtonClick;
            lookUpEditTemplateType.EditValueChanged += OnEditValueChanged;

            CreateModuleRadioGroup.Location = new Point(119, 15);
            CreateModuleRadioGroup.MenuManager = ribbon;
            CreateModuleRadioGroup.Name = "CreateModuleRadioGroup";
            CreateModuleRadioGroup.Properties.Appearance.BackColor = Color.Transparent;
            CreateModuleRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            CreateModuleRadioGroup.Properties.BorderStyle = BorderStyles.NoBorder;
            CreateModuleRadioGroup.Properties.Items.AddRange(new[]
            {
                new RadioGroupItem(null, "One Module", true, "OneModule", "AttributeDefinitionTextTypeRadioButton"),
                new RadioGroupItem(null, "Individual Modules", true, "IndividualModules", "AttributeDefinitionNumericTypeRadioButton")
            });
            CreateModuleRadioGroup.Size = new Size(118, 60);
            CreateModuleRadioGroup.TabIndex = 0;
            CreateModuleRadioGroup.SelectedIndexChanged += CreateModuleSelectedIndexChanged;

            gridLookUpEditValueSet.Location = new Point(124, 160);
            gridLookUpEditValueSet.MenuManager = ribbon;
            gridLookUpEditValueSet.Name = "gridLookUpEditValueSet";
            gridLookUpEditValueSet.Properties.Buttons.AddRange(new[]
            {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Delete)
            });
            gridLookUpEditValueSet.Properties.PopupView = gridLookUpEdit1View;
            gridLookUpEditValueSet.Size = new Size(229, 20);
            gridLookUpEditValueSet.TabIndex = 4;
            gridLookUpEditValueSet.ButtonClick += OnValueSetGridLookUpEditValueSetButtonClick;

            gridLookUpEdit1View.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            gridLookUpEdit1View.Name = "gridLookUpEdit1View";
            gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;

            newCheckEdit.Location = new Point(124, 237);
            newCheckEdit.MenuManager = ribbon;
            newCheckEdit.Name = "newCheckEdit";
            newCheckEdit.Properties.Caption = "";
            newCheckEdit.Size = new Size(75, 20);
            newCheckEdit.TabIndex = 6;
            newCheckEdit.Visible = false;

            newLabel.AutoSize = true;
            newLabel.Location = new Point(26, 240);
            newLabel.Name = "newLabel";
            newLabel.Size = new Size(28, 13);
            newLabel.TabIndex = 7;
            newLabel.Text = "New";
            newLabel.Visible = false;

            labelDocumentLocation.AutoSize = true;
            labelDocumentLocation.Location = new Point(26, 214);
            labelDocumentLocation.Name = "labelDocumentLocation";
            labelDocumentLocation.Size = new Size(95, 13);
            labelDocumentLocation.TabIndex = 8;
            labelDocumentLocation.Text = "Document location";
            labelDocumentLocation.Visible = false;

            gridLookUpEditDocumentLocation.Enabled = false;
            gridLookUpEditDocumentLocation.Location = new Point(124, 211);
            gridLookUpEditDocumentLocation.MenuManager = ribbon;
            gridLookUpEditDocumentLocation.Name = "gridLookUpEditDocumentLocation";
            gridLookUpEditDocumentLocation.Properties.Buttons.AddRange(new[]
            {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Delete)
            });
            gridLookUpEditDocumentLocation.Properties.PopupView = gridView1;
            gridLookUpEditDocumentLocation.Size = new Size(229, 20);
            gridLookUpEditDocumentLocation.TabIndex = 9;
            gridLookUpEditDocumentLocation.Visible = false;

            gridView1.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            gridView1.Name = "gridView1";
            gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView1.OptionsView.ShowGroupPanel = false;

            labelModuleName.AutoSize = true;
            labelModuleName.Location = new Point(26, 88);
            labelModuleName.Name = "labelModuleName";
            labelModuleName.Size = new Size(70, 13);
            labelModuleName.TabIndex = 10;
            labelModuleName.Text = "Module name";

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Caption = "Create Modules";
            ClientSize = new Size(396, 372);
            IconOptions.Icon = (Icon)resources.GetObject("CreateModulesForm.IconOptions.Icon");
            IconOptions.Image = (Image)resources.GetObject("CreateModulesForm.IconOptions.Image");
            Name = "CreateModulesForm";
            Text = "Create Modules";
            ((ISupportInitialize)ribbon).EndInit();
            ((ISupportInitialize)clientPanel).EndInit();
            clientPanel.ResumeLayout(false);
            clientPanel.PerformLayout();
            ((ISupportInitialize)dxErrorProviderBase).EndInit();
            ((ISupportInitialize)textEditGroup.Properties).EndInit();
            ((ISupportInitialize)textEditSubgroup.Properties).EndInit();
            ((ISupportInitialize)textEditModuleName.Properties).EndInit();
            ((ISupportInitialize)lookUpEditTemplateType.Properties).EndInit();
            ((ISupportInitialize)CreateModuleRadioGroup.Properties).EndInit();
            ((ISupportInitialize)gridLookUpEditValueSet.Properties).EndInit();
            ((ISupportInitialize)gridLookUpEdit1View).EndInit();
            ((ISupportInitialize)newCheckEdit.Properties).EndInit();
            ((ISupportInitialize)gridLookUpEditDocumentLocation.Properties).EndInit();
            ((ISupportInitialize)gridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
