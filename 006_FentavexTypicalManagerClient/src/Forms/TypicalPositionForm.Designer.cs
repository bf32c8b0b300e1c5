namespace Fentavex.TypicalManager.Client.Forms
{
  partial class TypicalPositionForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "DevExpress.XtraLayout.LayoutControlItem.#ctor()", Justification = "<Pending>")]
    private void InitializeComponent()
    {
      this.labelControlXPosition = new global::DevExpress.XtraEditors.LabelControl();
      this.layoutControl2 = new global::DevExpress.XtraLayout.LayoutControl();
      this.textEditXPosition = new global::DevExpress.XtraEditors.TextEdit();
      this.labelControlYPosition = new global::DevExpress.XtraEditors.LabelControl();
      this.textEditYPosition = new global::DevExpress.XtraEditors.TextEdit();
      this.layoutControlGroup1 = new global::DevExpress.XtraLayout.LayoutControlGroup();
      this.layoutControlItem2 = new global::DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem3 = new global::DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem4 = new global::DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem1 = new global::DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem1 = new global::DevExpress.XtraLayout.EmptySpaceItem();
      ((global::System.ComponentModel.ISupportInitialize)(this.panelControlContent)).BeginInit();
      this.panelControlContent.SuspendLayout();
      ((global::System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
      this.clientPanel.SuspendLayout();
      ((global::System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
      this.layoutControl2.SuspendLayout();
      ((global::System.ComponentModel.ISupportInitialize)(this.textEditXPosition.Properties)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.textEditYPosition.Properties)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
      this.SuspendLayout();
      // 
      // panelControlContent
      // 
      this.panelControlContent.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControlContent.Controls.Add(this.layoutControl2);
      this.panelControlContent.Size = new global::System.Drawing.Size(202, 89);
      // 
      // panelControlButtons
      // 
      this.panelControlButtons.Location = new global::System.Drawing.Point(0, 89);
      this.panelControlButtons.Size = new global::System.Drawing.Size(202, 28);
      // 
      // ribbon
      // 
      this.ribbon.ExpandCollapseItem.Id = 0;
      this.ribbon.Size = new global::System.Drawing.Size(202, 27);
      // 
      // clientPanel
      // 
      this.clientPanel.Appearance.BackColor = global::System.Drawing.Color.Transparent;
      this.clientPanel.Appearance.BackColor2 = global::System.Drawing.Color.WhiteSmoke;
      this.clientPanel.Appearance.GradientMode = global::System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
      this.clientPanel.Appearance.Options.UseBackColor = true;
      this.clientPanel.Location = new global::System.Drawing.Point(0, 27);
      this.clientPanel.LookAndFeel.SkinName = "Black";
      this.clientPanel.Size = new global::System.Drawing.Size(202, 117);
      // 
      // ribbonStatusBar
      // 
      this.ribbonStatusBar.Location = new global::System.Drawing.Point(0, 144);
      this.ribbonStatusBar.Size = new global::System.Drawing.Size(202, 31);
      // 
      // labelControlXPosition
      // 
      this.labelControlXPosition.Location = new global::System.Drawing.Point(12, 15);
      this.labelControlXPosition.Name = "labelControlXPosition";
      this.labelControlXPosition.Size = new global::System.Drawing.Size(46, 13);
      this.labelControlXPosition.StyleController = this.layoutControl2;
      this.labelControlXPosition.TabIndex = 0;
      this.labelControlXPosition.Text = "X position";
      // 
      // layoutControl2
      // 
      this.layoutControl2.AllowCustomization = false;
      this.layoutControl2.AutoScroll = false;
      this.layoutControl2.Controls.Add(this.textEditXPosition);
      this.layoutControl2.Controls.Add(this.labelControlYPosition);
      this.layoutControl2.Controls.Add(this.textEditYPosition);
      this.layoutControl2.Controls.Add(this.labelControlXPosition);
      this.layoutControl2.Dock = global::System.Windows.Forms.DockStyle.Fill;
      this.layoutControl2.Location = new global::System.Drawing.Point(0, 0);
      this.layoutControl2.Name = "layoutControl2";
      this.layoutControl2.Root = this.layoutControlGroup1;
      this.layoutControl2.Size = new global::System.Drawing.Size(202, 89);
      this.layoutControl2.TabIndex = 4;
      this.layoutControl2.Text = "layoutControl2";
      // 
      // textEditXPosition
      // 
      this.textEditXPosition.Location = new global::System.Drawing.Point(62, 12);
      this.textEditXPosition.MenuManager = this.ribbon;
      this.textEditXPosition.MinimumSize = new global::System.Drawing.Size(100, 0);
      this.textEditXPosition.Name = "textEditXPosition";
      this.textEditXPosition.Size = new global::System.Drawing.Size(128, 20);
      this.textEditXPosition.StyleController = this.layoutControl2;
      this.textEditXPosition.TabIndex = 2;
      // 
      // labelControlYPosition
      // 
      this.labelControlYPosition.Location = new global::System.Drawing.Point(12, 39);
      this.labelControlYPosition.Name = "labelControlYPosition";
      this.labelControlYPosition.Size = new global::System.Drawing.Size(46, 13);
      this.labelControlYPosition.StyleController = this.layoutControl2;
      this.labelControlYPosition.TabIndex = 1;
      this.labelControlYPosition.Text = "Y position";
      // 
      // textEditYPosition
      // 
      this.textEditYPosition.Location = new global::System.Drawing.Point(62, 36);
      this.textEditYPosition.MenuManager = this.ribbon;
      this.textEditYPosition.MinimumSize = new global::System.Drawing.Size(100, 0);
      this.textEditYPosition.Name = "textEditYPosition";
      this.textEditYPosition.Size = new global::System.Drawing.Size(128, 20);
      this.textEditYPosition.StyleController = this.layoutControl2;
      this.textEditYPosition.TabIndex = 3;
      // 
      // layoutControlGroup1
      // 
      this.layoutControlGroup1.AllowCustomizeChildren = false;
      this.layoutControlGroup1.EnableIndentsWithoutBorders = global::DevExpress.Utils.DefaultBoolean.False;
      this.layoutControlGroup1.GroupBordersVisible = false;
      this.layoutControlGroup1.Items.AddRange(new global::DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem1,
            this.emptySpaceItem1});
      this.layoutControlGroup1.Location = new global::System.Drawing.Point(0, 0);
      this.layoutControlGroup1.Name = "layoutControlGroup1";
      this.layoutControlGroup1.Size = new global::System.Drawing.Size(202, 89);
      this.layoutControlGroup1.TextVisible = false;
      // 
      // layoutControlItem2
      // 
      this.layoutControlItem2.Control = this.textEditXPosition;
      this.layoutControlItem2.ControlAlignment = global::System.Drawing.ContentAlignment.MiddleCenter;
      this.layoutControlItem2.Location = new global::System.Drawing.Point(50, 0);
      this.layoutControlItem2.Name = "layoutControlItem2";
      this.layoutControlItem2.ShowInCustomizationForm = false;
      this.layoutControlItem2.Size = new global::System.Drawing.Size(132, 24);
      this.layoutControlItem2.TextSize = new global::System.Drawing.Size(0, 0);
      this.layoutControlItem2.TextVisible = false;
      this.layoutControlItem2.TrimClientAreaToControl = false;
      // 
      // layoutControlItem3
      // 
      this.layoutControlItem3.Control = this.textEditYPosition;
      this.layoutControlItem3.ControlAlignment = global::System.Drawing.ContentAlignment.MiddleCenter;
      this.layoutControlItem3.Location = new global::System.Drawing.Point(50, 24);
      this.layoutControlItem3.Name = "layoutControlItem3";
      this.layoutControlItem3.ShowInCustomizationForm = false;
      this.layoutControlItem3.Size = new global::System.Drawing.Size(132, 24);
      this.layoutControlItem3.TextSize = new global::System.Drawing.Size(0, 0);
      this.layoutControlItem3.TextVisible = false;
      this.layoutControlItem3.TrimClientAreaToControl = false;
      // 
      // layoutControlItem4
      // 
      this.layoutControlItem4.Control = this.labelControlYPosition;
      this.layoutControlItem4.ControlAlignment = global::System.Drawing.ContentAlignment.MiddleCenter;
      this.layoutControlItem4.Location = new global::System.Drawing.Point(0, 24);
      this.layoutControlItem4.Name = "layoutControlItem4";
      this.layoutControlItem4.ShowInCustomizationForm = false;
      this.layoutControlItem4.Size = new global::System.Drawing.Size(50, 24);
      this.layoutControlItem4.TextSize = new global::System.Drawing.Size(0, 0);
      this.layoutControlItem4.TextVisible = false;
      this.layoutControlItem4.TrimClientAreaToControl = false;
      // 
      // layoutControlItem1
      // 
      this.layoutControlItem1.Control = this.labelControlXPosition;
      this.layoutControlItem1.ControlAlignment = global::System.Drawing.ContentAlignment.MiddleCenter;
      this.layoutControlItem1.Location = new global::System.Drawing.Point(0, 0);
      this.layoutControlItem1.Name = "layoutControlItem1";
      this.layoutControlItem1.ShowInCustomizationForm = false;
      this.layoutControlItem1.Size = new global::System.Drawing.Size(50, 24);
      this.layoutControlItem1.TextSize = new global::System.Drawing.Size(0, 0);
      this.layoutControlItem1.TextVisible = false;
      this.layoutControlItem1.TrimClientAreaToControl = false;
      // 
      // emptySpaceItem1
      // 
      this.emptySpaceItem1.AllowHotTrack = false;
      this.emptySpaceItem1.Location = new global::System.Drawing.Point(0, 48);
      this.emptySpaceItem1.Name = "emptySpaceItem1";
      this.emptySpaceItem1.Size = new global::System.Drawing.Size(182, 21);
      this.emptySpaceItem1.TextSize = new global::System.Drawing.Size(0, 0);
      // 
      // TypicalPositionForm
      // 
      this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
      this.AutoSize = true;
      this.ClientSize = new global::System.Drawing.Size(202, 175);
      this.Name = "TypicalPositionForm";
      this.Text = "Typical positions";
      this.Shown += new global::System.EventHandler(this.TypicalPositionForm_Shown);
      ((global::System.ComponentModel.ISupportInitialize)(this.panelControlContent)).EndInit();
      this.panelControlContent.ResumeLayout(false);
      ((global::System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
      this.clientPanel.ResumeLayout(false);
      this.clientPanel.PerformLayout();
      ((global::System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
      this.layoutControl2.ResumeLayout(false);
      ((global::System.ComponentModel.ISupportInitialize)(this.textEditXPosition.Properties)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.textEditYPosition.Properties)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private global::DevExpress.XtraEditors.TextEdit textEditYPosition;
    private global::DevExpress.XtraEditors.TextEdit textEditXPosition;
    private global::DevExpress.XtraEditors.LabelControl labelControlYPosition;
    private global::DevExpress.XtraEditors.LabelControl labelControlXPosition;
    private global::DevExpress.XtraLayout.LayoutControl layoutControl2;
    private global::DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
    private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
    private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    private global::DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
  }
}
