/*
 * Collects an import request: a plugin, one or more files, a group, a subgroup and an enabled
 * flag. Callers subscribe OnLoadUserSettings before calling InitComponent, which binds the plugin
 * list, restores settings and picks the first plugin only if none was restored. Picking files
 * records their paths and the allowed extensions of the plugin selected at that moment. OK
 * validates the input, asks the plugin for an error message, and only when that is blank raises
 * Import with an ImportTypicalData; closing raises OnSaveUserSettings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using System.IO;
using System.Text;
using Message = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Forms
{
  [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
  public class NewSoftwareImportForm : BaseOKCancelForm
  {
    #region Delegates

    internal delegate void ImportSoftware(ImportTypicalData importData);
    internal delegate void LoadUserSettings(NewSoftwareImportForm form);
    internal delegate void SaveUserSettings(NewSoftwareImportForm form);

    #endregion

    #region Private fields

    private readonly IEnumerable<IPluginModuleSetting> fPluginModuleSettings;
    /// <summary>
    /// Null until files are first confirmed in the dialog; each confirmed dialog replaces it, and a
    /// cancelled dialog keeps the previous list.
    /// </summary>
    private List<string> fFileNames;
    /// <summary>
    /// Filled by GetFileFilter when the dialog opens, so validation uses the extensions of the
    /// plugin selected when the files were picked, even if the plugin is changed afterwards.
    /// </summary>
    private List<string> fExtensionsArr;

    #endregion

    public NewSoftwareImportForm(IEnumerable<IPluginModuleSetting> pluginModuleSettings) : base(TmForms.SoftwareImportForm)
    {
      InitializeComponent();
      FormClosing += Form_Closing;
      fPluginModuleSettings = pluginModuleSettings;
    }

    #region Events

    internal event ImportSoftware Import;
    /// <summary>
    /// Событие , возникающее перед демонстрацией формы для связки данных с пользовательскими установками.
    /// </summary>
    
    internal event LoadUserSettings OnLoadUserSettings;

    /// <summary>
    /// Событие, возникающее при закрытии формы для связки данных с пользовательскими установками.
    /// </summary>
    internal event SaveUserSettings OnSaveUserSettings;

    #endregion

    #region Public methods
    
    /// <summary>
    /// Binding must come first so the default chosen in InitDisplay is a row of the bound list.
    /// </summary>
    public void InitComponent()
    {
      InitPlugins();
      InitDisplay();
    }

    #endregion

    #region Private methods
    
    private void Form_Closing(object sender, FormClosingEventArgs e)
    {
      OnSaveUserSettings?.Invoke(this);
    }

    /// <summary>
    /// Used as the dialog's starting folder; after every dialog, confirmed or not, it is set to the
    /// dialog's FileName, which is a file path.
    /// </summary>
    public string Directory { get; set; }

    public IPluginModuleSetting SelectedPlugin
    {
      // EditValue holds the whole setting object because ValueMember is cleared in InitPlugins;
      // any other IPluginModuleSetting implementation reads back as null.
      get => lookUpEditManufacturer.EditValue as PluginModuleSetting;
      set => lookUpEditManufacturer.EditValue = value;
    }

    private void InitDisplay()
    {
      OnLoadUserSettings?.Invoke(this);
      lookUpEditManufacturer.Select();
      lookUpEditManufacturer.Focus();
      // Only defaults when the loaded user settings left nothing selected; an empty plugin list
      // leaves it null.
      if (SelectedPlugin == null)
      {
        SelectedPlugin = fPluginModuleSettings.FirstOrDefault();
      }
    }

    private string GetFileFilter(string extensions)
    {
      //получаем список расширений файлов для поиска файлов с одинаковыми расширениями
      fExtensionsArr = FileHelper.GetFileExtensionFromString(extensions);

      //задаем тип файла для выбора в диалоге
      return FileHelper.GetFileFilter(fExtensionsArr);
    }

    //заполнение списка производиелей
    private void InitPlugins()
    {
      lookUpEditManufacturer.Properties.DataSource = fPluginModuleSettings;
      lookUpEditManufacturer.Properties.ValueMember = null;
    }
    
    private void buttonEditFile_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      BusinessServices.Data.CancelIsolatedChanges();
      
      using (var openFileDialog = new OpenFileDialog())
      {
        openFileDialog.Multiselect = true;

        // A null plugin passes null extensions on to FileHelper.
        openFileDialog.Filter = GetFileFilter(SelectedPlugin?.FileExtensions);
        openFileDialog.FilterIndex = 1;

        openFileDialog.InitialDirectory = Directory;

        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
          fFileNames = new List<string>(openFileDialog.FileNames);

          // Shows only the quoted file names; ValidateInput checks this text as the required file
          // field.
          buttonEditFileName.Text = GetFilesNames(openFileDialog.FileNames);
        }
        Directory = openFileDialog.FileName;
      }
    }

    /// <summary>
    /// Преобразует массив путей к файлам в строку, в которой наименование каждого файла заключено в кавычки
    /// </summary>
    /// <param name="fileNames"><see cref="Array"/> Полных путей к файлам</param>
    /// <returns><see cref="string"/> Перечисление имен выбранных файлов, заключенных в кавычки</returns>
    private string GetFilesNames(string[] fileNames)
    {
      StringBuilder result = new StringBuilder();
      foreach (string fileName in fileNames)
      {
        // For C:\in\a.xml and C:\in\b.xml the result is "a.xml" "b.xml" with a trailing space.
        result.Append("\""+ Path.GetFileName(fileName) + "\" ");
      }

      return result.ToString();
    }

    private string ValidateFileTypes(List<string> fileNames, Control control, ErrorInfo errorInfo)
    {
      // Returns no error here; a missing selection is reported by the required-field check on the
      // file text.
      if (fileNames == null || fileNames.Count == 0)
      {
        return string.Empty;
      }
      // isError is true when every file passes, so the error branch runs when at least one
      // extension is not allowed.
      var isError = fileNames.All(fileName => ValidExtension(Path.GetExtension(fileName)));
      if (!isError)
      {
        errorInfo.ErrorText = Message.GetString("Error_Invalid_FileType");
        dxErrorProviderBase.SetError(control, errorInfo.ErrorText, ErrorType.Critical);
        return errorInfo.ErrorText;
      }
      return string.Empty;
    }

    private bool ValidExtension(string extension)
    {
      // Path.GetExtension keeps the dot and the value is upper-cased, so data.xml matches only an
      // entry ".XML".
      return fExtensionsArr.Contains(extension.ToUpper());
    }
    
    private bool ValidateInput()
    {
      var errorInfo = new ErrorInfo();
      dxErrorProviderBase.ClearErrors();

      // string.Concat evaluates all three checks, so every invalid control gets its error mark;
      // they share errorInfo, so it ends with the last error text, and the input is valid only
      // when all return empty.
      if (string.Concat(ValidateRequiredField(SelectedPlugin, lookUpEditManufacturer, errorInfo),
            ValidateRequiredField(buttonEditFileName.Text, buttonEditFileName, errorInfo),
            ValidateFileTypes(fFileNames, buttonEditFileName, errorInfo)).IsEmptyOrWhiteSpace())
      {
        return true;
      }

      return false;
    }

    private string ValidateRequiredField(object value, Control control, ErrorInfo errorInfo)
    {
      if (value != null && !value.ToString().IsEmptyOrWhiteSpace())
      {
        return string.Empty;
      }

      errorInfo.ErrorText = Message.GetString("Input_RequiredField");
      dxErrorProviderBase.SetError(control, errorInfo.ErrorText, ErrorType.Critical);
      return errorInfo.ErrorText;
    }

    private void ShowError(string message)
    {
      FormDialog.ShowErrorDialog(message);
      // Resetting the result keeps a modal dialog from closing after the error is shown.
      DialogResult = DialogResult.None;
    }

    private void lookUpEditManufacturer_Properties_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
    {
      var lookUpEdit = (LookUpEdit) sender;
      var keyValue = lookUpEdit.EditValue;
      // With no ValueMember the key value is the setting object itself, so this lookup returns it.
      var selectedSetting = lookUpEdit.Properties.GetDataSourceRowByKeyValue(keyValue) as PluginModuleSetting;
      if (selectedSetting != null)
      {
        e.DisplayText = selectedSetting.Name;
      }
    }
    #endregion

    #region Overrides of ButtonOK_Click

    protected override void ButtonOKClick()
    {
      if (ValidateInput())
      {
        // A non-blank message from the plugin blocks the import and is shown instead.
        var errorMessage = SelectedPlugin.GetPluginImportFunctionResult();
        if (errorMessage.IsEmptyOrWhiteSpace())
        {
          var importData = new ImportTypicalData(SelectedPlugin,
            fFileNames,
            textEditGroup.Text,
            textEditSubGroup.Text,
            checkEditEnabled.Checked);
          // The form raises Import but does not close itself here; subscribers handle the data.
          Import?.Invoke(importData);
        }
        else
        {
          ShowError(errorMessage);
        }
      }
      else
      {
        ShowError(Message.GetString("Input_ValueIsInvalid"));
      }
    }

    #endregion

    protected override void ButtonCancelClick()
    {
      BusinessServices.Data.CancelIsolatedChanges();
      Close();
    }

    #region Component Designer generated code
    
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Editors sit in column 3 and their labels in column 1, one pair per row from 1 to 5.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewSoftwareImportForm));
      this.tableLayoutPanel2 = new Fentavex.TypicalManager.Common.UI.Components.FentavexTableLayoutPanel();
      this.lookUpEditManufacturer = new DevExpress.XtraEditors.LookUpEdit();
      this.textEditSubGroup = new DevExpress.XtraEditors.TextEdit();
      this.textEditGroup = new DevExpress.XtraEditors.TextEdit();
      this.buttonEditFileName = new DevExpress.XtraEditors.ButtonEdit();
      this.checkEditEnabled = new DevExpress.XtraEditors.CheckEdit();
      this.labelControlManufacturer = new DevExpress.XtraEditors.LabelControl();
      this.labelControlFile = new DevExpress.XtraEditors.LabelControl();
      this.labelControlGroup = new DevExpress.XtraEditors.LabelControl();
      this.labelControlSubGroup = new DevExpress.XtraEditors.LabelControl();
      this.labelControlEnabled = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
      this.clientPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
      this.tableLayoutPanel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lookUpEditManufacturer.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditSubGroup.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditGroup.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.buttonEditFileName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditEnabled.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // panelControlContent
      // 
      resources.ApplyResources(this.panelControlContent, "panelControlContent");
      // 
      // panelControlButtons
      // 
      resources.ApplyResources(this.panelControlButtons, "panelControlButtons");
      // 
      // ribbon
      // 
      this.ribbon.ExpandCollapseItem.Id = 0;
      resources.ApplyResources(this.ribbon, "ribbon");
      // 
      // clientPanel
      // 
      this.clientPanel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("clientPanel.Appearance.BackColor")));
      this.clientPanel.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("clientPanel.Appearance.BackColor2")));
      this.clientPanel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("clientPanel.Appearance.GradientMode")));
      this.clientPanel.Appearance.Options.UseBackColor = true;
      this.clientPanel.Controls.Add(this.tableLayoutPanel2);
      resources.ApplyResources(this.clientPanel, "clientPanel");
      this.clientPanel.Controls.SetChildIndex(this.panelControlButtons, 0);
      this.clientPanel.Controls.SetChildIndex(this.panelControlContent, 0);
      this.clientPanel.Controls.SetChildIndex(this.tableLayoutPanel2, 0);
      // 
      // ribbonStatusBar
      // 
      resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
      // 
      // tableLayoutPanel2
      // 
      resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
      this.tableLayoutPanel2.Controls.Add(this.lookUpEditManufacturer, 3, 1);
      this.tableLayoutPanel2.Controls.Add(this.textEditSubGroup, 3, 4);
      this.tableLayoutPanel2.Controls.Add(this.textEditGroup, 3, 3);
      this.tableLayoutPanel2.Controls.Add(this.buttonEditFileName, 3, 2);
      this.tableLayoutPanel2.Controls.Add(this.checkEditEnabled, 3, 5);
      this.tableLayoutPanel2.Controls.Add(this.labelControlManufacturer, 1, 1);
      this.tableLayoutPanel2.Controls.Add(this.labelControlFile, 1, 2);
      this.tableLayoutPanel2.Controls.Add(this.labelControlGroup, 1, 3);
      this.tableLayoutPanel2.Controls.Add(this.labelControlSubGroup, 1, 4);
      this.tableLayoutPanel2.Controls.Add(this.labelControlEnabled, 1, 5);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      // 
      // lookUpEditManufacturer
      // 
      resources.ApplyResources(this.lookUpEditManufacturer, "lookUpEditManufacturer");
      this.lookUpEditManufacturer.Name = "lookUpEditManufacturer";
      this.lookUpEditManufacturer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditManufacturer.Properties.Buttons"))))});
      this.lookUpEditManufacturer.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpEditManufacturer.Properties.Columns"), resources.GetString("lookUpEditManufacturer.Properties.Columns1"), ((int)(resources.GetObject("lookUpEditManufacturer.Properties.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lookUpEditManufacturer.Properties.Columns3"))), resources.GetString("lookUpEditManufacturer.Properties.Columns4"), ((bool)(resources.GetObject("lookUpEditManufacturer.Properties.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lookUpEditManufacturer.Properties.Columns6"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lookUpEditManufacturer.Properties.Columns7"))))});
      this.lookUpEditManufacturer.Properties.NullText = resources.GetString("lookUpEditManufacturer.Properties.NullText");
      this.lookUpEditManufacturer.Properties.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.lookUpEditManufacturer_Properties_CustomDisplayText);
      // 
      // textEditSubGroup
      // 
      resources.ApplyResources(this.textEditSubGroup, "textEditSubGroup");
      this.textEditSubGroup.Name = "textEditSubGroup";
      // 
      // textEditGroup
      // 
      resources.ApplyResources(this.textEditGroup, "textEditGroup");
      this.textEditGroup.Name = "textEditGroup";
      // 
      // buttonEditFileName
      // 
      resources.ApplyResources(this.buttonEditFileName, "buttonEditFileName");
      this.buttonEditFileName.Name = "buttonEditFileName";
      this.buttonEditFileName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.buttonEditFileName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.buttonEditFileName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditFile_ButtonClick);
      // 
      // checkEditEnabled
      // 
      resources.ApplyResources(this.checkEditEnabled, "checkEditEnabled");
      this.checkEditEnabled.Name = "checkEditEnabled";
      this.checkEditEnabled.Properties.Caption = resources.GetString("checkEditEnabled.Properties.Caption");
      // 
      // labelControlManufacturer
      // 
      resources.ApplyResources(this.labelControlManufacturer, "labelControlManufacturer");
      this.labelControlManufacturer.Name = "labelControlManufacturer";
      // 
      // labelControlFile
      // 
      resources.ApplyResources(this.labelControlFile, "labelControlFile");
      this.labelControlFile.Name = "labelControlFile";
      // 
      // labelControlGroup
      // 
      resources.ApplyResources(this.labelControlGroup, "labelControlGroup");
      this.labelControlGroup.Name = "labelControlGroup";
      // 
      // labelControlSubGroup
      // 
      resources.ApplyResources(this.labelControlSubGroup, "labelControlSubGroup");
      this.labelControlSubGroup.Name = "labelControlSubGroup";
      // 
      // labelControlEnabled
      // 
      resources.ApplyResources(this.labelControlEnabled, "labelControlEnabled");
      this.labelControlEnabled.Name = "labelControlEnabled";
      // 
      // NewSoftwareImportForm
      // 
      resources.ApplyResources(this, "$this");
      this.Caption = "";
      this.Name = "NewSoftwareImportForm";
      ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
      this.clientPanel.ResumeLayout(false);
      this.clientPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lookUpEditManufacturer.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditSubGroup.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditGroup.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.buttonEditFileName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditEnabled.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.LabelControl labelControlSubGroup;
    private DevExpress.XtraEditors.LabelControl labelControlManufacturer;
    private DevExpress.XtraEditors.LabelControl labelControlFile;
    private DevExpress.XtraEditors.LabelControl labelControlGroup;
    private DevExpress.XtraEditors.LookUpEdit lookUpEditManufacturer;
    private DevExpress.XtraEditors.TextEdit textEditSubGroup;
    private DevExpress.XtraEditors.TextEdit textEditGroup;
    private DevExpress.XtraEditors.ButtonEdit buttonEditFileName;
    private DevExpress.XtraEditors.LabelControl labelControlEnabled;
    private DevExpress.XtraEditors.CheckEdit checkEditEnabled;
    private Fentavex.TypicalManager.Common.UI.Components.FentavexTableLayoutPanel tableLayoutPanel2;

    #endregion
  }
}
