/*
 * Shows a message box on top of BaseTMForm. The caller passes the text, a severity that picks the
 * icon, and a choice between a single OK button or Yes/No. The constructor hides the unused
 * buttons, sets the picture, then word-wraps the message into the picture item's caption, which
 * sits above the picture. Yes and No close through their DialogResult values OK and Cancel, while
 * OK calls Close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Forms;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Properties;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Forms;

public class MessagesForm : BaseTMForm
{
    public enum ErrorType
    {
        Error,
        Warning,
        Information,
        NotAuthorized
    }

    public enum MessageType
    {
        OK,
        YesNo
    }

    private IContainer components;

    private LayoutControl layoutControl1;

    private LayoutControlGroup layoutControlGroup1;

    private PictureBox pictureBox1;

    private LayoutControlItem control_Image;

    private ContextMenuStrip contextMenuStrip1;

    private SimpleButton simpleButton3;

    private LayoutControlItem simpleButtonOK;

    private SimpleButton simpleButton1;

    private SimpleButton simpleButton2;

    private LayoutControlGroup layoutControlGroupYesNo;

    private EmptySpaceItem emptySpaceItem3;

    private LayoutControlItem layoutControlItem2;

    private EmptySpaceItem emptySpaceItem1;

    private EmptySpaceItem emptySpaceItem2;

    private LayoutControlItem layoutControlItem1;

    public MessagesForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The chained parameterless constructor must run first so the layout items exist before they
    /// are hidden or filled.
    /// </summary>
    public MessagesForm(string message, ErrorType errorType, MessageType type)
        : this()
    {
        SetCorrectMessageTypeButtons(type);
        DisplayImage(errorType);
        control_Image.Text = FormatMessage(message);
    }

    /// <summary>
    /// Only one button area stays visible; a value outside both cases leaves both shown.
    /// </summary>
    private void SetCorrectMessageTypeButtons(MessageType type)
    {
        switch (type)
        {
            case MessageType.OK:
                layoutControlGroupYesNo.Visibility = LayoutVisibility.Never;
                break;
            case MessageType.YesNo:
                simpleButtonOK.Visibility = LayoutVisibility.Never;
                break;
        }
    }

    /// <summary>
    /// Warning and NotAuthorized share the warning icon; any other value leaves the picture empty.
    /// </summary>
    private void DisplayImage(ErrorType errorType)
    {
        Image image = null;
        switch (errorType)
        {
            case ErrorType.Error:
                image = Resources.error_32;
                break;
            case ErrorType.Information:
                image = Resources.Info_32;
                break;
            case ErrorType.Warning:
            case ErrorType.NotAuthorized:
                image = Resources.warning_32;
                break;
        }

        pictureBox1.Image = image;
    }

    private void simpleButton3_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Greedy wrap at 50 characters, counting the space appended after each word: with "hello " (6)
    /// on a line, a 45-character word gives 51, so a newline comes first. The result always ends in
    /// a space, and a null message throws at Split.
    /// </summary>
    private string FormatMessage(string message)
    {
        int maxLineLength = 50;
        int lineStart = 0;
        var stringBuilder = new System.Text.StringBuilder();
        string[] words = message.Split(' ');
        int i = 0;
        while (i < words.Length)
        {
            // The second test appends a word to an empty line even if it is too long; without it
            // the loop would add newlines forever.
            if (words[i].Length + stringBuilder.Length - lineStart <= maxLineLength || stringBuilder.Length == lineStart)
            {
                stringBuilder.Append(words[i++] + " ");
                continue;
            }

            stringBuilder.Append('\n');
            // The limit is checked against the current line only. A word longer than the limit
            // is placed alone on its own line.
            lineStart = stringBuilder.Length;
        }

        return stringBuilder.ToString();
    }

    /// <summary>
    /// The components container owns the context menu, so it is disposed before the base form.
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
        components = new System.ComponentModel.Container();
        layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
        pictureBox1 = new System.Windows.Forms.PictureBox();
        simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
        layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
        control_Image = new DevExpress.XtraLayout.LayoutControlItem();
        simpleButtonOK = new DevExpress.XtraLayout.LayoutControlItem();
        contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
        simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
        simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
        layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
        layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
        emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
        emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
        emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
        layoutControlGroupYesNo = new DevExpress.XtraLayout.LayoutControlGroup();
((System.ComponentModel.ISupportInitialize)dxErrorProviderBase).BeginInit();
((System.ComponentModel.ISupportInitialize)clientPanel).BeginInit();
clientPanel.SuspendLayout();
((System.ComponentModel.ISupportInitialize)ribbon).BeginInit();
((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
layoutControl1.SuspendLayout();
((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
((System.ComponentModel.ISupportInitialize)control_Image).BeginInit();
((System.ComponentModel.ISupportInitialize)simpleButtonOK).BeginInit();
((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
((System.ComponentModel.ISupportInitialize)emptySpaceItem3).BeginInit();
((System.ComponentModel.ISupportInitialize)layoutControlGroupYesNo).BeginInit();
        SuspendLayout();
        // 
        // clientPanel
        // 
        clientPanel.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
        clientPanel.Appearance.BackColor2 = System.Drawing.Color.FromArgb(240, 240, 240);
        clientPanel.Appearance.Options.UseBackColor = true;
        clientPanel.Controls.Add(layoutControl1);
        clientPanel.Size = new System.Drawing.Size(388, 148);
        // 
        // ribbon
        // 
        ribbon.ExpandCollapseItem.Id = 0;
        ribbon.Size = new System.Drawing.Size(388, 32);
        // 
        // layoutControl1
        // 
        layoutControl1.Controls.Add(pictureBox1);
        layoutControl1.Controls.Add(simpleButton3);
        layoutControl1.Controls.Add(simpleButton1);
        layoutControl1.Controls.Add(simpleButton2);
        layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        layoutControl1.Location = new System.Drawing.Point(2, 2);
        layoutControl1.Name = "layoutControl1";
        layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(751, 152, 544, 465);
        layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
        layoutControl1.Root = layoutControlGroup1;
        layoutControl1.Size = new System.Drawing.Size(384, 144);
        layoutControl1.TabIndex = 0;
        layoutControl1.Text = "layoutControl1";
        // 
        // pictureBox1
        // 
        pictureBox1.Location = new System.Drawing.Point(12, 12);
        pictureBox1.Name = "pictureBox1";
        pictureBox1.Size = new System.Drawing.Size(85, 67);
        pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        pictureBox1.TabIndex = 4;
        pictureBox1.TabStop = false;
        // 
        // simpleButton3
        // 
        simpleButton3.AutoWidthInLayoutControl = true;
        simpleButton3.Location = new System.Drawing.Point(151, 83);
        simpleButton3.Name = "simpleButton3";
        simpleButton3.Size = new System.Drawing.Size(81, 22);
        simpleButton3.StyleController = layoutControl1;
        simpleButton3.TabIndex = 4;
        simpleButton3.Text = "          OK          ";
        simpleButton3.Click += new System.EventHandler(simpleButton3_Click);
        // 
        // layoutControlGroup1
        // 
        layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        layoutControlGroup1.GroupBordersVisible = false;
        layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { control_Image, simpleButtonOK, layoutControlGroupYesNo });
        layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
        layoutControlGroup1.Name = "Root";
        layoutControlGroup1.Size = new System.Drawing.Size(384, 144);
        layoutControlGroup1.TextVisible = false;
        // 
        // control_Image
        // 
        control_Image.Control = pictureBox1;
        control_Image.Location = new System.Drawing.Point(0, 0);
        control_Image.MinSize = new System.Drawing.Size(173, 24);
        control_Image.Name = "control_Image";
        control_Image.Size = new System.Drawing.Size(364, 71);
        control_Image.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        control_Image.StartNewLine = true;
        control_Image.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
        control_Image.TextLocation = DevExpress.Utils.Locations.Top;
        control_Image.TextSize = new System.Drawing.Size(275, 13);
        control_Image.TextToControlDistance = 0;
        // 
        // simpleButtonOK
        // 
        simpleButtonOK.Control = simpleButton3;
        simpleButtonOK.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        simpleButtonOK.CustomizationFormText = "simpleButtonLCI";
        simpleButtonOK.Location = new System.Drawing.Point(0, 71);
        simpleButtonOK.Name = "simpleButtonOK";
        simpleButtonOK.Size = new System.Drawing.Size(364, 26);
        simpleButtonOK.TextSize = new System.Drawing.Size(0, 0);
        simpleButtonOK.TextVisible = false;
        simpleButtonOK.TrimClientAreaToControl = false;
        // 
        // contextMenuStrip1
        // 
        contextMenuStrip1.Name = "contextMenuStrip1";
        contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
        // 
        // simpleButton1
        // 
        simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
        simpleButton1.Location = new System.Drawing.Point(119, 109);
        simpleButton1.Name = "simpleButton1";
        simpleButton1.Size = new System.Drawing.Size(66, 23);
        simpleButton1.StyleController = layoutControl1;
        simpleButton1.TabIndex = 5;
        simpleButton1.Text = "Yes";
        // 
        // simpleButton2
        // 
        simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        simpleButton2.Location = new System.Drawing.Point(199, 109);
        simpleButton2.Name = "simpleButton2";
        simpleButton2.Size = new System.Drawing.Size(66, 23);
        simpleButton2.StyleController = layoutControl1;
        simpleButton2.TabIndex = 6;
        simpleButton2.Text = "No";
        // 
        // layoutControlItem1
        // 
        layoutControlItem1.Control = simpleButton1;
        layoutControlItem1.CustomizationFormText = "layoutControlItem1";
        layoutControlItem1.Location = new System.Drawing.Point(107, 0);
        layoutControlItem1.MaxSize = new System.Drawing.Size(70, 27);
        layoutControlItem1.MinSize = new System.Drawing.Size(70, 27);
        layoutControlItem1.Name = "layoutControlItem1";
        layoutControlItem1.Size = new System.Drawing.Size(70, 27);
        layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutControlItem1.Text = "layoutControlItem1";
        layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
        layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
        layoutControlItem1.TextVisible = false;
        // 
        // layoutControlItem2
        // 
        layoutControlItem2.Control = simpleButton2;
        layoutControlItem2.CustomizationFormText = "layoutControlItem2";
        layoutControlItem2.Location = new System.Drawing.Point(187, 0);
        layoutControlItem2.MaxSize = new System.Drawing.Size(70, 27);
        layoutControlItem2.MinSize = new System.Drawing.Size(70, 27);
        layoutControlItem2.Name = "layoutControlItem2";
        layoutControlItem2.Size = new System.Drawing.Size(70, 27);
        layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutControlItem2.Text = "layoutControlItem2";
        layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
        layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
        layoutControlItem2.TextVisible = false;
        // 
        // emptySpaceItem1
        // 
        emptySpaceItem1.AllowHotTrack = false;
        emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
        emptySpaceItem1.Location = new System.Drawing.Point(177, 0);
        emptySpaceItem1.MaxSize = new System.Drawing.Size(10, 27);
        emptySpaceItem1.MinSize = new System.Drawing.Size(10, 27);
        emptySpaceItem1.Name = "emptySpaceItem1";
        emptySpaceItem1.Size = new System.Drawing.Size(10, 27);
        emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        emptySpaceItem1.Text = "emptySpaceItem1";
        emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
        // 
        // emptySpaceItem2
        // 
        emptySpaceItem2.AllowHotTrack = false;
        emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
        emptySpaceItem2.Location = new System.Drawing.Point(0, 0);
        emptySpaceItem2.Name = "emptySpaceItem2";
        emptySpaceItem2.Size = new System.Drawing.Size(107, 27);
        emptySpaceItem2.Text = "emptySpaceItem2";
        emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
        // 
        // emptySpaceItem3
        // 
        emptySpaceItem3.AllowHotTrack = false;
        emptySpaceItem3.Location = new System.Drawing.Point(257, 0);
        emptySpaceItem3.Name = "emptySpaceItem3";
        emptySpaceItem3.Size = new System.Drawing.Size(107, 27);
        emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
        // 
        // layoutControlGroupYesNo
        // 
        layoutControlGroupYesNo.AllowCustomizeChildren = false;
        layoutControlGroupYesNo.AllowDrawBackground = false;
        layoutControlGroupYesNo.GroupBordersVisible = false;
        layoutControlGroupYesNo.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { emptySpaceItem3, layoutControlItem2, emptySpaceItem1, emptySpaceItem2, layoutControlItem1 });
        layoutControlGroupYesNo.Location = new System.Drawing.Point(0, 97);
        layoutControlGroupYesNo.Name = "layoutControlGroupYesNo";
        layoutControlGroupYesNo.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        layoutControlGroupYesNo.ShowInCustomizationForm = false;
        layoutControlGroupYesNo.Size = new System.Drawing.Size(364, 27);
        layoutControlGroupYesNo.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        layoutControlGroupYesNo.TextVisible = false;
        // 
        // MessagesForm
        // 
        Appearance.BackColor = System.Drawing.SystemColors.Control;
        Appearance.ForeColor = System.Drawing.Color.Black;
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(388, 180);
        Name = "MessagesForm";
        Text = "Message";
        Controls.SetChildIndex(ribbon, 0);
        Controls.SetChildIndex(clientPanel, 0);
((System.ComponentModel.ISupportInitialize)dxErrorProviderBase).EndInit();
((System.ComponentModel.ISupportInitialize)clientPanel).EndInit();
clientPanel.ResumeLayout(false);
((System.ComponentModel.ISupportInitialize)ribbon).EndInit();
((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
layoutControl1.ResumeLayout(false);
((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
((System.ComponentModel.ISupportInitialize)control_Image).EndInit();
((System.ComponentModel.ISupportInitialize)simpleButtonOK).EndInit();
((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
((System.ComponentModel.ISupportInitialize)emptySpaceItem3).EndInit();
((System.ComponentModel.ISupportInitialize)layoutControlGroupYesNo).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
