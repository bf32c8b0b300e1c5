/*
 * A small dialog in which the user picks one entry from a drop-down list, with a caption beside
 * the list and an explanatory text above it. After constructing it, the caller calls
 * InitializeLookUp to bind the data source and preselect a value. The caller can then set
 * SelectionListCaption and ContentText, and read SelectedItem once the dialog ends.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Strings = Fentavex.TypicalManager.Client.Properties.Resources;


namespace Fentavex.TypicalManager.Client.Forms
{
  [System.ComponentModel.TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
  public class SelectionListForm : BaseOKCancelForm
  {
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraLayout.LayoutControl layoutControl2;
    private DevExpress.XtraEditors.LookUpEdit lookUpEdit;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLookUp;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    private DevExpress.XtraLayout.SimpleLabelItem LabelText;

    public SelectionListForm()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Builds a single-column list that shows displayMember under the Name header. Assigning
    /// defaultValue to EditValue then preselects the matching entry.
    /// </summary>
    public void InitializeLookUp(object dataSource, string displayMember, string valueMember, object defaultValue)
    {
      List<GridField> gridFields = new List<GridField>
                                    {
                                      new GridField(typeof (string), displayMember, Strings.Gridheader_Name)
                                    };

      ComponentCreator.CreateLookUp(new GridFieldLookupData(dataSource, valueMember, displayMember, gridFields, false),
                                    lookUpEdit.Properties);

      // Disabling the text box means the user can only pick from the list, not type.
      lookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      lookUpEdit.EditValue = defaultValue;
    }

    public string SelectionListCaption
    {
      get { return layoutControlItemLookUp.Text; }
      set { layoutControlItemLookUp.Text = value; }
    }

    public string ContentText
    {
      get { return LabelText.Text; }
      set { LabelText.Text = value; }
    }

    /// <summary>
    /// Returns the lookup's EditValue directly, so until the user picks an entry it holds the
    /// defaultValue passed to InitializeLookUp.
    /// </summary>
    public object SelectedItem
    {
      get { return lookUpEdit.EditValue; }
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
      this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
      this.lookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
      this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
      this.layoutControlItemLookUp = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.LabelText = new DevExpress.XtraLayout.SimpleLabelItem();
      ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).BeginInit();
      this.panelControlContent.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
      this.clientPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
      this.layoutControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLookUp)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.LabelText)).BeginInit();
      this.SuspendLayout();
      // 
      // panelControlContent
      // 
      this.panelControlContent.Controls.Add(this.layoutControl2);
      this.panelControlContent.Size = new System.Drawing.Size(217, 84);
      // 
      // panelControlButtons
      // 
      this.panelControlButtons.Location = new System.Drawing.Point(0, 84);
      this.panelControlButtons.Size = new System.Drawing.Size(217, 28);
      // 
      // ribbon
      // 
      this.ribbon.ExpandCollapseItem.Id = 0;
      this.ribbon.Size = new System.Drawing.Size(217, 27);
      // 
      // clientPanel
      // 
      this.clientPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.clientPanel.Appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
      this.clientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
      this.clientPanel.Appearance.Options.UseBackColor = true;
      this.clientPanel.Location = new System.Drawing.Point(0, 27);
      this.clientPanel.Size = new System.Drawing.Size(217, 112);
      // 
      // ribbonStatusBar
      // 
      this.ribbonStatusBar.Location = new System.Drawing.Point(0, 139);
      this.ribbonStatusBar.Size = new System.Drawing.Size(217, 31);
      this.ribbonStatusBar.Visible = false;
      // 
      // layoutControl2
      // 
      this.layoutControl2.AutoScroll = false;
      this.layoutControl2.AutoSize = true;
      this.layoutControl2.Controls.Add(this.lookUpEdit);
      this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.layoutControl2.Location = new System.Drawing.Point(0, 0);
      this.layoutControl2.Name = "layoutControl2";
      this.layoutControl2.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1308, -733, 250, 350);
      this.layoutControl2.Root = this.layoutControlGroup1;
      this.layoutControl2.Size = new System.Drawing.Size(199, 87);
      this.layoutControl2.TabIndex = 2;
      this.layoutControl2.Text = "layoutControl2";
      // 
      // lookUpEdit
      // 
      this.lookUpEdit.Location = new System.Drawing.Point(37, 45);
      this.lookUpEdit.MinimumSize = new System.Drawing.Size(150, 0);
      this.lookUpEdit.Name = "lookUpEdit";
      this.lookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lookUpEdit.Size = new System.Drawing.Size(150, 20);
      this.lookUpEdit.StyleController = this.layoutControl2;
      this.lookUpEdit.TabIndex = 0;
      // 
      // layoutControlGroup1
      // 
      this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.layoutControlGroup1.GroupBordersVisible = false;
      this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemLookUp,
            this.emptySpaceItem1,
            this.LabelText});
      this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
      this.layoutControlGroup1.Name = "Root";
      this.layoutControlGroup1.Size = new System.Drawing.Size(199, 87);
      this.layoutControlGroup1.TextVisible = false;
      // 
      // layoutControlItemLookUp
      // 
      this.layoutControlItemLookUp.Control = this.lookUpEdit;
      this.layoutControlItemLookUp.Location = new System.Drawing.Point(0, 33);
      this.layoutControlItemLookUp.Name = "layoutControlItemLookUp";
      this.layoutControlItemLookUp.Size = new System.Drawing.Size(179, 24);
      this.layoutControlItemLookUp.Text = "text";
      this.layoutControlItemLookUp.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
      this.layoutControlItemLookUp.TextSize = new System.Drawing.Size(20, 13);
      this.layoutControlItemLookUp.TextToControlDistance = 5;
      // 
      // emptySpaceItem1
      // 
      this.emptySpaceItem1.AllowHotTrack = false;
      this.emptySpaceItem1.Location = new System.Drawing.Point(0, 57);
      this.emptySpaceItem1.Name = "emptySpaceItem1";
      this.emptySpaceItem1.Size = new System.Drawing.Size(179, 10);
      this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
      // 
      // LabelText
      // 
      this.LabelText.AllowHotTrack = false;
      this.LabelText.Location = new System.Drawing.Point(0, 0);
      this.LabelText.Name = "LabelText";
      this.LabelText.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
      this.LabelText.Size = new System.Drawing.Size(179, 33);
      this.LabelText.Text = "text";
      this.LabelText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
      this.LabelText.TextSize = new System.Drawing.Size(20, 13);
      // 
      // SelectionListForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ClientSize = new System.Drawing.Size(217, 170);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "SelectionListForm";
      ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).EndInit();
      this.panelControlContent.ResumeLayout(false);
      this.panelControlContent.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
      this.clientPanel.ResumeLayout(false);
      this.clientPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
      this.layoutControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLookUp)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.LabelText)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
