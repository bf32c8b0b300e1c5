namespace Fentavex.TypicalManager.Client.UserControls
{
    partial class DocumentUC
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            popupMenuDocument = new DevExpress.XtraBars.PopupMenu();
            barButtonItemNew = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemDelete = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemCopy = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemDesign = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemSetFilterParameters = new DevExpress.XtraBars.BarButtonItem();
            barManagerDocument = new DevExpress.XtraBars.BarManager();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            simpleButtonDesignDocument = new DevExpress.XtraEditors.SimpleButton();
            layoutControlButtons = new DevExpress.XtraLayout.LayoutControl();
            simpleButtonSetFilter = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonCopy = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)popupMenuDocument).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManagerDocument).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlButtons).BeginInit();
            layoutControlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
            SuspendLayout();
            // 
            // popupMenuDocument
            // 
            popupMenuDocument.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barButtonItemNew), new DevExpress.XtraBars.LinkPersistInfo(barButtonItemDelete), new DevExpress.XtraBars.LinkPersistInfo(barButtonItemCopy), new DevExpress.XtraBars.LinkPersistInfo(barButtonItemDesign, true), new DevExpress.XtraBars.LinkPersistInfo(barButtonItemSetFilterParameters, true) });
            popupMenuDocument.Manager = barManagerDocument;
            popupMenuDocument.Name = "popupMenuDocument";
            // 
            // barButtonItemNew
            // 
            barButtonItemNew.Caption = "&New";
            barButtonItemNew.Id = 0;
            barButtonItemNew.Name = "barButtonItemNew";
            barButtonItemNew.ItemClick += barButtonItemNew_ItemClick;
            // 
            // barButtonItemDelete
            // 
            barButtonItemDelete.Caption = "&Delete";
            barButtonItemDelete.Id = 1;
            barButtonItemDelete.Name = "barButtonItemDelete";
            barButtonItemDelete.ItemClick += barButtonItemDelete_ItemClick;
            // 
            // barButtonItemCopy
            // 
            barButtonItemCopy.Caption = "&Copy";
            barButtonItemCopy.Id = 2;
            barButtonItemCopy.Name = "barButtonItemCopy";
            barButtonItemCopy.ItemClick += barButtonItemCopy_ItemClick;
            // 
            // barButtonItemDesign
            // 
            barButtonItemDesign.Caption = "De&sign";
            barButtonItemDesign.Id = 3;
            barButtonItemDesign.Name = "barButtonItemDesign";
            barButtonItemDesign.ItemClick += barButtonItemDesignDocument_ItemClick;
            // 
            // barButtonItemSetFilterParameters
            // 
            barButtonItemSetFilterParameters.Caption = "Set filter";
            barButtonItemSetFilterParameters.Id = 5;
            barButtonItemSetFilterParameters.Name = "barButtonItemSetFilterParameters";
            barButtonItemSetFilterParameters.ItemClick += barButtonItemSetFilterParameters_ItemClick;
            // 
            // barManagerDocument
            // 
            barManagerDocument.DockControls.Add(barDockControlTop);
            barManagerDocument.DockControls.Add(barDockControlBottom);
            barManagerDocument.DockControls.Add(barDockControlLeft);
            barManagerDocument.DockControls.Add(barDockControlRight);
            barManagerDocument.Form = this;
            barManagerDocument.Items.AddRange(new DevExpress.XtraBars.BarItem[] { barButtonItemNew, barButtonItemDelete, barButtonItemCopy, barButtonItemDesign, barButtonItemSetFilterParameters });
            barManagerDocument.MaxItemId = 6;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 0);
            barDockControlBottom.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(0, 0);
            barDockControlRight.Size = new System.Drawing.Size(0, 0);
            // 
            // simpleButtonDesignDocument
            // 
            simpleButtonDesignDocument.AutoWidthInLayoutControl = true;
            simpleButtonDesignDocument.Location = new System.Drawing.Point(306, 3);
            simpleButtonDesignDocument.MinimumSize = new System.Drawing.Size(94, 0);
            simpleButtonDesignDocument.Name = "simpleButtonDesignDocument";
            simpleButtonDesignDocument.Size = new System.Drawing.Size(94, 22);
            simpleButtonDesignDocument.StyleController = layoutControlButtons;
            simpleButtonDesignDocument.TabIndex = 5;
            simpleButtonDesignDocument.Text = "De&sign";
            simpleButtonDesignDocument.Click += simpleButtonDesignDocument_Click;
            // 
            // layoutControlButtons
            // 
            layoutControlButtons.AllowCustomization = false;
            layoutControlButtons.AutoSize = true;
            layoutControlButtons.Controls.Add(simpleButtonSetFilter);
            layoutControlButtons.Controls.Add(simpleButtonDesignDocument);
            layoutControlButtons.Controls.Add(simpleButtonAdd);
            layoutControlButtons.Controls.Add(simpleButtonCopy);
            layoutControlButtons.Controls.Add(simpleButtonDelete);
            layoutControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            layoutControlButtons.Location = new System.Drawing.Point(0, -37);
            layoutControlButtons.Name = "layoutControlButtons";
            layoutControlButtons.OptionsPrint.AppearanceGroupCaption.BackColor = System.Drawing.Color.LightGray;
            layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Font = new System.Drawing.Font("Tahoma", 10.25F);
            layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Options.UseBackColor = true;
            layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Options.UseFont = true;
            layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Options.UseTextOptions = true;
            layoutControlButtons.OptionsPrint.AppearanceGroupCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            layoutControlButtons.OptionsPrint.AppearanceGroupCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            layoutControlButtons.OptionsPrint.AppearanceItemCaption.Options.UseTextOptions = true;
            layoutControlButtons.OptionsPrint.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            layoutControlButtons.OptionsPrint.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            layoutControlButtons.Root = layoutControlGroup1;
            layoutControlButtons.Size = new System.Drawing.Size(0, 37);
            layoutControlButtons.TabIndex = 16;
            layoutControlButtons.Text = "layoutControl1";
            // 
            // simpleButtonSetFilter
            // 
            simpleButtonSetFilter.AutoWidthInLayoutControl = true;
            simpleButtonSetFilter.Location = new System.Drawing.Point(404, 3);
            simpleButtonSetFilter.MinimumSize = new System.Drawing.Size(94, 0);
            simpleButtonSetFilter.Name = "simpleButtonSetFilter";
            simpleButtonSetFilter.Size = new System.Drawing.Size(94, 22);
            simpleButtonSetFilter.StyleController = layoutControlButtons;
            simpleButtonSetFilter.TabIndex = 6;
            simpleButtonSetFilter.Text = "Set &filter";
            simpleButtonSetFilter.Click += simpleButtonSetFilter_Click;
            // 
            // simpleButtonAdd
            // 
            simpleButtonAdd.AutoWidthInLayoutControl = true;
            simpleButtonAdd.Location = new System.Drawing.Point(12, 3);
            simpleButtonAdd.MinimumSize = new System.Drawing.Size(94, 0);
            simpleButtonAdd.Name = "simpleButtonAdd";
            simpleButtonAdd.Size = new System.Drawing.Size(94, 22);
            simpleButtonAdd.StyleController = layoutControlButtons;
            simpleButtonAdd.TabIndex = 0;
            simpleButtonAdd.Text = "&New";
            simpleButtonAdd.Click += simpleButtonAdd_Click;
            // 
            // simpleButtonCopy
            // 
            simpleButtonCopy.AutoWidthInLayoutControl = true;
            simpleButtonCopy.Location = new System.Drawing.Point(208, 3);
            simpleButtonCopy.MinimumSize = new System.Drawing.Size(94, 0);
            simpleButtonCopy.Name = "simpleButtonCopy";
            simpleButtonCopy.Size = new System.Drawing.Size(94, 22);
            simpleButtonCopy.StyleController = layoutControlButtons;
            simpleButtonCopy.TabIndex = 2;
            simpleButtonCopy.Text = "&Copy";
            simpleButtonCopy.Click += simpleButtonCopy_Click;
            // 
            // simpleButtonDelete
            // 
            simpleButtonDelete.AutoWidthInLayoutControl = true;
            simpleButtonDelete.Location = new System.Drawing.Point(110, 3);
            simpleButtonDelete.MinimumSize = new System.Drawing.Size(94, 0);
            simpleButtonDelete.Name = "simpleButtonDelete";
            simpleButtonDelete.Size = new System.Drawing.Size(94, 22);
            simpleButtonDelete.StyleController = layoutControlButtons;
            simpleButtonDelete.TabIndex = 1;
            simpleButtonDelete.Text = "&Delete";
            simpleButtonDelete.Click += simpleButtonDelete_Click;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, layoutControlItem3, layoutControlItem4, layoutControlItem5 });
            layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 1, 1);
            layoutControlGroup1.ShowInCustomizationForm = false;
            layoutControlGroup1.Size = new System.Drawing.Size(510, 28);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = simpleButtonAdd;
            layoutControlItem1.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(98, 26);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            layoutControlItem1.TrimClientAreaToControl = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = simpleButtonDelete;
            layoutControlItem2.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            layoutControlItem2.Location = new System.Drawing.Point(98, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(98, 26);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            layoutControlItem2.TrimClientAreaToControl = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = simpleButtonCopy;
            layoutControlItem3.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            layoutControlItem3.Location = new System.Drawing.Point(196, 0);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(98, 26);
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            layoutControlItem3.TrimClientAreaToControl = false;
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = simpleButtonDesignDocument;
            layoutControlItem4.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            layoutControlItem4.Location = new System.Drawing.Point(294, 0);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(98, 26);
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextVisible = false;
            layoutControlItem4.TrimClientAreaToControl = false;
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = simpleButtonSetFilter;
            layoutControlItem5.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            layoutControlItem5.Location = new System.Drawing.Point(392, 0);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(98, 26);
            layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem5.TextVisible = false;
            layoutControlItem5.TrimClientAreaToControl = false;
            // 
            // DocumentUC
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            Controls.Add(layoutControlButtons);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Margin = new System.Windows.Forms.Padding(4);
            Name = "DocumentUC";
            Size = new System.Drawing.Size(0, 0);
            ((System.ComponentModel.ISupportInitialize)popupMenuDocument).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManagerDocument).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlButtons).EndInit();
            layoutControlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        private DevExpress.XtraBars.PopupMenu popupMenuDocument;
        private DevExpress.XtraBars.BarButtonItem barButtonItemNew;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDelete;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopy;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDesign;
        private DevExpress.XtraBars.BarManager barManagerDocument;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDesignDocument;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCopy;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdd;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSetFilterParameters;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSetFilter;
        private DevExpress.XtraLayout.LayoutControl layoutControlButtons;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        #endregion
    }
}
