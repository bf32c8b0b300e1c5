/*
 * A DevExpress WinForms user control that edits one PluginModuleSetting through a single
 * BindingSource. The constructor builds the editors and then binds each one to a setting property.
 * SetPluginModuleSetting swaps the object being edited. Validation walks the same
 * editor-to-property list, asks the setting for each property's error, marks failing editors and
 * shows all messages in one dialog. Modification state comes from the setting's own IsChanged
 * flag. The read-only template expression field is filled from an expression editor dialog opened
 * by a button.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.DataAccess.UI.ExpressionEditor;
using Fentavex.TypicalManager.Common;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.UserControls {
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class SystemOptionsLogicalUC : EditableBaseUC, ISystemOptionsLogicalUC {


        #region PropertyControl struct

        /// <summary>
        /// Pairs an editor with the PluginModuleSetting member it binds to; PropertyName is always
        /// "EditValue", so every binding targets the editor's EditValue.
        /// </summary>
        private struct PropertyControl {
            public PropertyControl(Control control, string dataMember) {
                Control = control;
                DataMember = dataMember;
                PropertyName = "EditValue";
            }

            public Control Control { get; }

            public string DataMember { get; }

            public string PropertyName { get; }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Setting being edited, or null when none is loaded; in that case ValidData passes,
        /// GetIsModified is false and the expression button does nothing.
        /// </summary>
        private PluginModuleSetting fPluginModuleSetting;

        #endregion

        #region Properties

        #endregion

        #region Initialization / Dispose

        /// <summary>
        /// InitializeComponent must run first so the editors and bindingSource exist before
        /// BindControls attaches bindings to them.
        /// </summary>
        public SystemOptionsLogicalUC() {
            InitializeComponent();
            BindControls();
        }

        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// Clearing then adding leaves the binding source with at most one item, so the editors
        /// show this setting; null leaves the list empty. The field is kept for validation and the
        /// expression editor.
        /// </summary>
        public void SetPluginModuleSetting(PluginModuleSetting pluginModuleSetting) {
            fPluginModuleSetting = pluginModuleSetting;
            bindingSource.Clear();
            if (pluginModuleSetting != null) bindingSource.Add(pluginModuleSetting);
        }

        #endregion

        #region Private

        private void BindControls() {
            // Using the type as DataSource exposes PluginModuleSetting's property list before any
            // instance exists, so bindings by member name can be created in the constructor.
            bindingSource.DataSource = typeof(PluginModuleSetting);
            // Formatting is enabled and updates use OnPropertyChanged, so edits are written into
            // the setting as the value changes rather than when focus leaves.
            foreach (var pair in GetAllControls())
                pair.Control.DataBindings.Add(new Binding(pair.PropertyName, bindingSource, pair.DataMember, true, DataSourceUpdateMode.OnPropertyChanged));
            // Points the error provider at the same binding source and this control so it can mark
            // the bound editors.
            dxErrorProvider.DataSource = bindingSource;
            dxErrorProvider.ContainerControl = this;
        }

        /// <summary>
        /// Both BindControls and ValidateSetting read this list, so an entry added here is bound
        /// and validated alike; a new list is built on each call.
        /// </summary>
        private List<PropertyControl> GetAllControls() {
            return new List<PropertyControl> {
                    new PropertyControl(textEditName, "Name"),
                    new PropertyControl(textEditBeginTagVariable, "CadFieldBeginTag"),
                    new PropertyControl(textEditEndTagVariable, "CadFieldEndTag"),
                    new PropertyControl(textEditBeginTagInsertPoint, "InsertPointBeginTag"),
                    new PropertyControl(textEditEndTagInsertPoint, "InsertPointEndTag"),
                    new PropertyControl(textEditBeginTagSectionStart, "SectionStartBeginTag"),
                    new PropertyControl(textEditEndTagSectionStart, "SectionStartEndTag"),
                    new PropertyControl(textEditExtensions, "FileExtensions"),
                    new PropertyControl(textEditFileExpression, "TemplateFileExpression"),
                };
        }

        /// <summary>
        /// Returns true only when no property reports an error. Example: if Name and FileExtensions
        /// both fail, both editors get a critical mark and one dialog lists the two messages, one
        /// per line.
        /// </summary>
        private bool ValidateSetting() {
            var errorText = new StringBuilder();
            // Clears marks from the previous run so fixed fields no longer show errors.
            dxErrorProvider.ClearErrors();
            foreach (var pair in GetAllControls()) {
                var message = ValidateProperty(fPluginModuleSetting, pair.DataMember, pair.Control, new ErrorInfo());
                if (message.IsNotNullOrEmpty()) errorText.AppendLine(message);
            }

            var resultErrorText = errorText.ToString();
            if (resultErrorText.IsNotNullOrEmpty()) FormDialog.ShowErrorDialog(resultErrorText);
            return resultErrorText.IsNotNullOrEmpty() == false;
        }

        /// <summary>
        /// GetPropertyError fills the given ErrorInfo; non-empty text marks the control as critical
        /// and is returned, otherwise an empty string tells the caller to skip it.
        /// </summary>
        private string ValidateProperty(PluginModuleSetting setting, string fieldName, Control control, ErrorInfo errorInfo) {
            setting.GetPropertyError(fieldName, errorInfo);
            if (errorInfo.ErrorText.IsNotNullOrEmpty()) {
                dxErrorProvider.SetError(control, errorInfo.ErrorText, ErrorType.Critical);
                return errorInfo.ErrorText;
            }
            return string.Empty;
        }
        #endregion

        /// <summary>
        /// With no setting loaded there is nothing to check, so no dialog is shown.
        /// </summary>
        public override bool ValidData() {
            return fPluginModuleSetting == null || ValidateSetting();
        }

        /// <summary>
        /// Nothing is written here; bound edits already reach the setting object through the
        /// bindings.
        /// </summary>
        protected override bool DoSaveModifications() {
            return true;
        }

        protected override bool GetIsModified() {
            return fPluginModuleSetting != null && fPluginModuleSetting.IsChanged;
        }

        /// <summary>
        /// The expression editor is read-only, so this button is how the user changes its text.
        /// </summary>
        private void simpleButtonFileExpressionLogical_Click(object sender, EventArgs e) {
            if (fPluginModuleSetting == null) return;
            textEditFileExpression.Text = ShowExpressionEditor();
        }

        /// <summary>
        /// Offers the variables found in the setting's ModulePermission, each typed as string, and
        /// seeds the editor with the current TemplateFileExpression. Cancelling returns that
        /// current expression, so the field is left unchanged; the using block disposes the view
        /// either way.
        /// </summary>
        private string ShowExpressionEditor() {
            var variables = BusinessServices.PluginModuleSetting.GetVariablesFromExpression(fPluginModuleSetting.ModulePermission)
                .Select(x => (x, typeof(string))).ToList();
            using (ExpressionEditorView expressionEditor = ServiceLocator.GetInstance<ICustomExpressionEditorController>().GetExpressionEditor(variables, fPluginModuleSetting.TemplateFileExpression))
                if (expressionEditor.ShowDialog() == DialogResult.OK)
                    return expressionEditor.ExpressionString;
            return fPluginModuleSetting.TemplateFileExpression;
        }

        #region GetterSetter
        #endregion
        #endregion       

        /// <summary>
        /// Disposing the container also disposes the designer components it owns, such as
        /// bindingSource and dxErrorProvider.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts and layout come from resources; this also makes the file expression editor
        /// read-only and wires the button's Click to simpleButtonFileExpressionLogical_Click.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(SystemOptionsLogicalUC));
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupControlExtensionsPreference = new DevExpress.XtraEditors.GroupControl();
            this.textEditExtensions = new DevExpress.XtraEditors.TextEdit();
            this.groupControlTemplatePreference = new DevExpress.XtraEditors.GroupControl();
            this.simpleButtonFileExpression = new DevExpress.XtraEditors.SimpleButton();
            this.textEditFileExpression = new DevExpress.XtraEditors.TextEdit();
            this.labelControlFileExpression = new DevExpress.XtraEditors.LabelControl();
            this.groupControlTagsPreference = new DevExpress.XtraEditors.GroupControl();
            this.labelControlEndTag = new DevExpress.XtraEditors.LabelControl();
            this.labelControlBeginTag = new DevExpress.XtraEditors.LabelControl();
            this.textEditBeginTagSectionStart = new DevExpress.XtraEditors.TextEdit();
            this.textEditEndTagSectionStart = new DevExpress.XtraEditors.TextEdit();
            this.textEditBeginTagInsertPoint = new DevExpress.XtraEditors.TextEdit();
            this.textEditEndTagInsertPoint = new DevExpress.XtraEditors.TextEdit();
            this.labelControlSectionStart = new DevExpress.XtraEditors.LabelControl();
            this.labelTypicalVariable = new DevExpress.XtraEditors.LabelControl();
            this.textEditBeginTagVariable = new DevExpress.XtraEditors.TextEdit();
            this.textEditEndTagVariable = new DevExpress.XtraEditors.TextEdit();
            this.labelInsertPoint = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.textEditName = new DevExpress.XtraEditors.TextEdit();
            this.labelName = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlExtensionsPreference)).BeginInit();
            this.groupControlExtensionsPreference.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditExtensions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTemplatePreference)).BeginInit();
            this.groupControlTemplatePreference.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFileExpression.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTagsPreference)).BeginInit();
            this.groupControlTagsPreference.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBeginTagSectionStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEndTagSectionStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBeginTagInsertPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEndTagInsertPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBeginTagVariable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEndTagVariable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
            // 
            // groupControlExtensionsPreference
            // 
            resources.ApplyResources(this.groupControlExtensionsPreference, "groupControlExtensionsPreference");
            this.groupControlExtensionsPreference.Controls.Add(this.textEditExtensions);
            this.groupControlExtensionsPreference.Name = "groupControlExtensionsPreference";
            // 
            // textEditExtensions
            // 
            resources.ApplyResources(this.textEditExtensions, "textEditExtensions");
            this.textEditExtensions.Name = "textEditExtensions";
            // 
            // groupControlTemplatePreference
            // 
            resources.ApplyResources(this.groupControlTemplatePreference, "groupControlTemplatePreference");
            this.groupControlTemplatePreference.Controls.Add(this.simpleButtonFileExpression);
            this.groupControlTemplatePreference.Controls.Add(this.textEditFileExpression);
            this.groupControlTemplatePreference.Controls.Add(this.labelControlFileExpression);
            this.groupControlTemplatePreference.Name = "groupControlTemplatePreference";
            // 
            // simpleButtonFileExpression
            // 
            resources.ApplyResources(this.simpleButtonFileExpression, "simpleButtonFileExpression");
            this.simpleButtonFileExpression.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("simpleButtonFileExpression.Appearance.Font")));
            this.simpleButtonFileExpression.Appearance.Options.UseFont = true;
            this.simpleButtonFileExpression.Name = "simpleButtonFileExpression";
            this.simpleButtonFileExpression.Click += new System.EventHandler(this.simpleButtonFileExpressionLogical_Click);
            // 
            // textEditFileExpression
            // 
            resources.ApplyResources(this.textEditFileExpression, "textEditFileExpression");
            this.textEditFileExpression.Name = "textEditFileExpression";
            this.textEditFileExpression.Properties.ReadOnly = true;
            this.textEditFileExpression.Properties.UseReadOnlyAppearance = false;
            // 
            // labelControlFileExpression
            // 
            resources.ApplyResources(this.labelControlFileExpression, "labelControlFileExpression");
            this.labelControlFileExpression.Name = "labelControlFileExpression";
            // 
            // groupControlTagsPreference
            // 
            resources.ApplyResources(this.groupControlTagsPreference, "groupControlTagsPreference");
            this.groupControlTagsPreference.Controls.Add(this.labelControlEndTag);
            this.groupControlTagsPreference.Controls.Add(this.labelControlBeginTag);
            this.groupControlTagsPreference.Controls.Add(this.textEditBeginTagSectionStart);
            this.groupControlTagsPreference.Controls.Add(this.textEditEndTagSectionStart);
            this.groupControlTagsPreference.Controls.Add(this.textEditBeginTagInsertPoint);
            this.groupControlTagsPreference.Controls.Add(this.textEditEndTagInsertPoint);
            this.groupControlTagsPreference.Controls.Add(this.labelControlSectionStart);
            this.groupControlTagsPreference.Controls.Add(this.labelTypicalVariable);
            this.groupControlTagsPreference.Controls.Add(this.textEditBeginTagVariable);
            this.groupControlTagsPreference.Controls.Add(this.textEditEndTagVariable);
            this.groupControlTagsPreference.Controls.Add(this.labelInsertPoint);
            this.groupControlTagsPreference.Name = "groupControlTagsPreference";
            // 
            // labelControlEndTag
            // 
            resources.ApplyResources(this.labelControlEndTag, "labelControlEndTag");
            this.labelControlEndTag.Name = "labelControlEndTag";
            // 
            // labelControlBeginTag
            // 
            resources.ApplyResources(this.labelControlBeginTag, "labelControlBeginTag");
            this.labelControlBeginTag.Name = "labelControlBeginTag";
            // 
            // textEditBeginTagSectionStart
            // 
            resources.ApplyResources(this.textEditBeginTagSectionStart, "textEditBeginTagSectionStart");
            this.textEditBeginTagSectionStart.Name = "textEditBeginTagSectionStart";
            // 
            // textEditEndTagSectionStart
            // 
            resources.ApplyResources(this.textEditEndTagSectionStart, "textEditEndTagSectionStart");
            this.textEditEndTagSectionStart.Name = "textEditEndTagSectionStart";
            // 
            // textEditBeginTagInsertPoint
            // 
            resources.ApplyResources(this.textEditBeginTagInsertPoint, "textEditBeginTagInsertPoint");
            this.textEditBeginTagInsertPoint.Name = "textEditBeginTagInsertPoint";
            // 
            // textEditEndTagInsertPoint
            // 
            resources.ApplyResources(this.textEditEndTagInsertPoint, "textEditEndTagInsertPoint");
            this.textEditEndTagInsertPoint.Name = "textEditEndTagInsertPoint";
            // 
            // labelControlSectionStart
            // 
            resources.ApplyResources(this.labelControlSectionStart, "labelControlSectionStart");
            this.labelControlSectionStart.Name = "labelControlSectionStart";
            // 
            // labelTypicalVariable
            // 
            resources.ApplyResources(this.labelTypicalVariable, "labelTypicalVariable");
            this.labelTypicalVariable.Name = "labelTypicalVariable";
            // 
            // textEditBeginTagVariable
            // 
            resources.ApplyResources(this.textEditBeginTagVariable, "textEditBeginTagVariable");
            this.textEditBeginTagVariable.Name = "textEditBeginTagVariable";
            // 
            // textEditEndTagVariable
            // 
            resources.ApplyResources(this.textEditEndTagVariable, "textEditEndTagVariable");
            this.textEditEndTagVariable.Name = "textEditEndTagVariable";
            // 
            // labelInsertPoint
            // 
            resources.ApplyResources(this.labelInsertPoint, "labelInsertPoint");
            this.labelInsertPoint.Name = "labelInsertPoint";
            // 
            // groupControl1
            // 
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Controls.Add(this.textEditName);
            this.groupControl1.Controls.Add(this.labelName);
            this.groupControl1.Name = "groupControl1";
            // 
            // textEditName
            // 
            resources.ApplyResources(this.textEditName, "textEditName");
            this.textEditName.Name = "textEditName";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // SystemOptionsLogicalUC
            // 
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.groupControlExtensionsPreference);
            this.Controls.Add(this.groupControlTemplatePreference);
            this.Controls.Add(this.groupControlTagsPreference);
            resources.ApplyResources(this, "$this");
            this.Name = "SystemOptionsLogicalUC";
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlExtensionsPreference)).EndInit();
            this.groupControlExtensionsPreference.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditExtensions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTemplatePreference)).EndInit();
            this.groupControlTemplatePreference.ResumeLayout(false);
            this.groupControlTemplatePreference.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFileExpression.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTagsPreference)).EndInit();
            this.groupControlTagsPreference.ResumeLayout(false);
            this.groupControlTagsPreference.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBeginTagSectionStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEndTagSectionStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBeginTagInsertPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEndTagInsertPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBeginTagVariable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEndTagVariable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Created in InitializeComponent; the editors are referenced by GetAllControls for binding
        /// and validation.
        /// </summary>
        DXErrorProvider dxErrorProvider;
        BindingSource bindingSource;
        GroupControl groupControlExtensionsPreference;
        TextEdit textEditExtensions;
        GroupControl groupControlTemplatePreference;
        SimpleButton simpleButtonFileExpression;
        TextEdit textEditFileExpression;
        LabelControl labelControlFileExpression;
        GroupControl groupControlTagsPreference;
        LabelControl labelControlEndTag;
        LabelControl labelControlBeginTag;
        TextEdit textEditBeginTagSectionStart;
        TextEdit textEditEndTagSectionStart;
        TextEdit textEditBeginTagInsertPoint;
        TextEdit textEditEndTagInsertPoint;
        LabelControl labelControlSectionStart;
        LabelControl labelTypicalVariable;
        TextEdit textEditBeginTagVariable;
        TextEdit textEditEndTagVariable;
        LabelControl labelInsertPoint;
        GroupControl groupControl1;
        TextEdit textEditName;
        LabelControl labelName;
        private System.ComponentModel.IContainer components;

        #region IBaseUC implemetation

        /// <summary>
        /// Explicit IBaseUC members forward to the control's own Name, Tag and Enabled.
        /// </summary>
        string IBaseUC.Name { get { return this.Name; } set { this.Name = value; } }

        object IBaseUC.Tag { get { return this.Tag; } set { this.Tag = value; } }

        bool IBaseUC.Enabled { get { return this.Enabled; } set { this.Enabled = value; } }

        #endregion
    }
}
