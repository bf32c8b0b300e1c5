/*
 * Shows a bound collection of articles in a read-only grid so the user can pick one and enter a
 * count, and reports the choice through events. The constructor builds the designer controls
 * first, then InitDisplay wires the grid's events, binds the collection and field list, seeds the
 * count and stores the article to preselect. The Load handler focuses that article once the grid
 * is initialised. OK, or a double-click on a row, raises OnArticleSelected with the focused
 * article and the parsed count. Cancel raises OnCancelClick, and both buttons always close the
 * form. The explicit IFormBase members forward to the form's own events and members.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Forms
{
  [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
  public class SelectArticleForm : BaseOKCancelForm, ISelectArticleForm
  {
    /// <summary>
    /// Created when the field is initialised, so it already exists when InitDisplay hooks its
    /// events and adds it to the content panel.
    /// </summary>
    private readonly BaseGridUC fBaseGridUC = new BaseGridUC(GuiView.FrontendWithoutHostingStorage);
    /// <summary>
    /// The row to focus on Load; it is not updated when the user moves the focus.
    /// </summary>
    private IArticle fSelectedArticle;
    /// <summary>
    /// Kept so column captions can be reapplied whenever a saved grid layout is restored.
    /// </summary>
    private List<GridField> fGridFields;
    private IContainer components;
    private DevExpress.XtraEditors.PanelControl panelControlArticleCount;
    private DevExpress.XtraEditors.LabelControl labelControlCount;
    private DevExpress.XtraEditors.SpinEdit editCount;

    #region Constructor

    public SelectArticleForm(IBindingList collection, IArticle selectedArticle, int count, List<GridField> gridFields)
      : base(TmForms.SelectArticleForm)
    {
      InitializeComponent();
      // Must follow InitializeComponent, because InitDisplay uses editCount and
      // panelControlContent.
      InitDisplay(collection, selectedArticle, count, gridFields);
    }

    #endregion

    private void InitDisplay(IBindingList collection, IArticle selectedArticle, int count, List<GridField> gridFields)
    {
      MaximizeBox = true;
      fGridFields = gridFields;
      fBaseGridUC.DoubleClickRecord += new DoubleClickRecordEventHandler(fBaseGridUC_DoubleClickRecord);
      fBaseGridUC.AfterRestoreLayoutSettings += new EventHandler(BaseGridUC_AfterRestoreLayoutSettings);
      fBaseGridUC.BeforeShowingGridEditor += new BeforeShowingGridEditorEventHandler(BaseGridUC_BeforeShowingGridEditor);
      panelControlContent.Controls.Add(fBaseGridUC);
      fBaseGridUC.GridController.Configure(collection, gridFields);

      // Overwrites the designer's default of 1 with the caller's count.
      editCount.Text = count.ToString();
      fSelectedArticle = selectedArticle;

      fBaseGridUC.GridControl.Select();

    }

    private void BaseGridUC_BeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
    {
      // Every cell editor is forced read-only, so the grid serves only for choosing a row.
      e.ReadOnly = true;
    }

    /// <summary>
    /// A restored layout can carry old captions, so they are reset from fGridFields.
    /// </summary>
    private void BaseGridUC_AfterRestoreLayoutSettings(object sender, EventArgs e)
    {
      //Update column names as current gridFields could change in childForm
      GridHelper.SetColumnCaptions(fBaseGridUC.GridView, fGridFields);
    }

    #region IForm Members

    protected override void ButtonOKClick()
    {
      // With no subscriber, no record is read and the form simply closes.
      if (OnArticleSelected != null)
      {
        IArticle selectedArticle;
        selectedArticle = fBaseGridUC.GetFocusedRecord() as IArticle;
        if (selectedArticle != null)
        {
          int count;
          // Parsing uses the current culture and allows group separators, so "1,200" under an
          // en-US culture gives 1200. If parsing fails, no event is raised, but the form still
          // closes.
          if (int.TryParse(editCount.Text, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out count))
          {
            OnArticleSelected(this, new SelectArticleEventArgs(selectedArticle, count));
          }
        }
      }

      Close();
    }

    protected override void ButtonCancelClick()
    {
      if (OnCancelClick != null)
        OnCancelClick(this, EventArgs.Empty);
      Close();
    }

    public event SelectArticleEventHandler OnArticleSelected;
    public event EventHandler OnCancelClick;

    /// <summary>
    /// These explicit members map IFormBase onto the inherited Form members one to one.
    /// </summary>
    event System.ComponentModel.CancelEventHandler IFormBase.Closing
    {
      add { this.Closing += value; }
      remove { this.Closing -= value; }
    }

    event EventHandler IFormBase.Closed
    {
      add { this.Closed += value; }
      remove { this.Closed -= value; }
    }

    event EventHandler IFormBase.Shown
    {
      add { this.Shown += value; }
      remove { this.Shown -= value; }
    }

    event FormClosingEventHandler IFormBase.FormClosing
    {
      add { this.FormClosing += value; }
      remove { this.FormClosing -= value; }
    }

    event FormClosedEventHandler IFormBase.FormClosed
    {
      add { this.FormClosed += value; }
      remove { this.FormClosed -= value; }
    }

    event EventHandler IFormBase.Load
    {
      add { this.Load += value; }
      remove { this.Load -= value; }
    }

    int IFormBase.Height
    {
      get { return this.Height; }
    }

    int IFormBase.Width
    {
      get { return this.Width; }
    }

    bool IFormBase.Visible
    {
      get { return this.Visible; }
    }

    void IFormBase.Show()
    {
      this.Show();
    }

    void IFormBase.Close()
    {
      this.Close();
    }

    System.Windows.Forms.DialogResult IFormBase.ShowDialog()
    {
      return this.ShowDialog();
    }

    System.Windows.Forms.DialogResult IFormBase.DialogResult
    {
      get { return this.DialogResult; }
    }

    #endregion

    private void fBaseGridUC_DoubleClickRecord(object sender, DoubleClickRecordEventArgs e)
    {
      // A double-click takes the same path as OK, including closing the form.
      ButtonOKClick();
    }

    private void SelectArticleForm_Load(object sender, EventArgs e)
    {
      // The grid is forced to initialise before SetActiveRow, so its rows exist when the
      // preselected article is looked up.
      fBaseGridUC.GridControl.ForceInitialize();
      fBaseGridUC.SetActiveRow(fSelectedArticle);
    }

    #region Windows Form Designer generated code

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
      this.panelControlArticleCount = new DevExpress.XtraEditors.PanelControl();
      this.editCount = new DevExpress.XtraEditors.SpinEdit();
      this.labelControlCount = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
      this.clientPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControlArticleCount)).BeginInit();
      this.panelControlArticleCount.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.editCount.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // panelControlContent
      // 
      this.panelControlContent.Location = new System.Drawing.Point(0, 38);
      this.panelControlContent.Size = new System.Drawing.Size(834, 321);
      // 
      // panelControlButtons
      // 
      this.panelControlButtons.Location = new System.Drawing.Point(0, 359);
      this.panelControlButtons.Size = new System.Drawing.Size(834, 41);
      // 
      // ribbon
      // 
      this.ribbon.ExpandCollapseItem.Id = 0;
      this.ribbon.Size = new System.Drawing.Size(834, 49);
      // 
      // clientPanel
      // 
      this.clientPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.clientPanel.Appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
      this.clientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
      this.clientPanel.Appearance.Options.UseBackColor = true;
      this.clientPanel.Controls.Add(this.panelControlArticleCount);
      this.clientPanel.Location = new System.Drawing.Point(0, 49);
      this.clientPanel.LookAndFeel.SkinName = "Black";
      this.clientPanel.Size = new System.Drawing.Size(834, 400);
      this.clientPanel.Controls.SetChildIndex(this.panelControlButtons, 0);
      this.clientPanel.Controls.SetChildIndex(this.panelControlArticleCount, 0);
      this.clientPanel.Controls.SetChildIndex(this.panelControlContent, 0);
      // 
      // ribbonStatusBar
      // 
      this.ribbonStatusBar.Location = new System.Drawing.Point(0, 449);
      this.ribbonStatusBar.Size = new System.Drawing.Size(834, 31);
      // 
      // panelControlArticleCount
      // 
      this.panelControlArticleCount.Controls.Add(this.editCount);
      this.panelControlArticleCount.Controls.Add(this.labelControlCount);
      this.panelControlArticleCount.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelControlArticleCount.Location = new System.Drawing.Point(0, 0);
      this.panelControlArticleCount.Name = "panelControlArticleCount";
      this.panelControlArticleCount.Size = new System.Drawing.Size(834, 38);
      this.panelControlArticleCount.TabIndex = 0;
      // 
      // editCount
      // 
      this.editCount.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.editCount.Location = new System.Drawing.Point(56, 10);
      this.editCount.Name = "editCount";
      this.editCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, false)});
      this.editCount.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.editCount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.editCount.Properties.IsFloatValue = false;
      this.editCount.Properties.Mask.EditMask = "N00";
      this.editCount.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
      this.editCount.Size = new System.Drawing.Size(78, 20);
      this.editCount.TabIndex = 2;
      // 
      // labelControlCount
      // 
      this.labelControlCount.Location = new System.Drawing.Point(11, 13);
      this.labelControlCount.Name = "labelControlCount";
      this.labelControlCount.Size = new System.Drawing.Size(29, 13);
      this.labelControlCount.TabIndex = 0;
      this.labelControlCount.Text = "Count";
      // 
      // SelectArticleForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.ClientSize = new System.Drawing.Size(834, 480);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
      this.MaximizeBox = true;
      this.Name = "SelectArticleForm";
      this.Text = "Select article";
      this.Load += new System.EventHandler(this.SelectArticleForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
      this.clientPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControlArticleCount)).EndInit();
      this.panelControlArticleCount.ResumeLayout(false);
      this.panelControlArticleCount.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.editCount.Properties)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
