/*
 * Builds and runs a modal message box that shows a text, an optional image and a button set chosen
 * by a FormDialogButton value. The constructor fills the controls in a fixed order: it shows the
 * buttons for the chosen set, positions them and focuses one. An optional second constructor adds
 * a copy-to-clipboard button. Each click handler records the user's choice in MessageResult, which
 * the caller reads after the form closes. Some buttons also carry a WinForms DialogResult, so both
 * results are set on close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Utils.Extensions;
using Locale = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class MessageForm : BaseModalForm
    {
        /// <summary>
        /// Text the copy button puts on the clipboard. Only the second constructor sets it, and the
        /// button is shown only when it has content.
        /// </summary>
        private string fClipboardMessage;
        private IContainer components;
        private SimpleButton simpleButtonOK;
        private SimpleButton simpleButtonCancel;
        private SimpleButton simpleButtonNo;
        private SimpleButton simpleButtonNoAll;
        private SimpleButton simpleButtonYesAll;
        private SimpleButton simpleButtonQuit;
        private SimpleButton simpleButtonRetry;
        private LayoutControl layoutControlButtons;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItemCancel;
        private LayoutControlItem layoutControlItemRetry;
        private LayoutControlItem layoutControlItemQuit;
        private PictureEdit pictureEditImage;
        private LayoutControlGroup layoutControlGroup3;
        private LayoutControlItem layoutControlItemOK;
        private LayoutControlItem layoutControlItemYellAll;
        private LayoutControlItem layoutControlItemNo;
        private LayoutControlItem layoutControlItemNoAll;
        private LayoutControlGroup layoutControlGroup2;
        private LayoutControlItem layoutControlItem1;
        private SimpleLabelItem labelControlMessage;
        private EmptySpaceItem emptySpaceItem1;
        private SimpleButton simpleButtonCopyToClipboard;
        private LayoutControlItem layoutControlItemCopyToClipboard;

        /// <summary>
        /// InitializeComponent must run first because every later step touches its controls. The
        /// copy button is hidden here and only the chaining constructor can show it again. Casting
        /// owner to Form accepts null but throws InvalidCastException for an IFormBase that is not
        /// a Form.
        /// </summary>
        public MessageForm(IFormBase owner, string message, Image image, FormDialogButton buttons) : base(TmForms.None_DontSave)
        {
            InitializeComponent();
            SetMessage(message);
            DisplayButtons(buttons);
            SetButtonVisibility(layoutControlItemCopyToClipboard, false);
            SetImage(image);
            this.StartPosition = FormStartPosition.CenterScreen;
            DialogProgressController.Instance.CloseForm();
            Owner = (Form)owner;
        }

        /// <summary>
        /// Chains to the main constructor, so the copy button's visibility is decided after the
        /// dialog buttons are laid out.
        /// </summary>
        public MessageForm(IFormBase owner, string message, Image image, FormDialogButton buttons, string clipboardMessage) : this(owner, message, image, buttons)
        {
            DisplayCopyToClipboard(clipboardMessage);
        }

        /// <summary>
        /// Starts as Cancel, so closing the form without any handler running reports Cancel.
        /// </summary>
        public FormDialogSelection MessageResult { get; private set; } = FormDialogSelection.Cancel;

        internal void SetMessage(string message)
        {
            // The text shown is the message after RemoveControls, not the raw string.
            labelControlMessage.Text = message.RemoveControls();
        }

        private void SetImage(Image img)
        {
            pictureEditImage.Image = img;
        }

        private void DisplayCopyToClipboard(string clipboardMessage)
        {
            fClipboardMessage = clipboardMessage;
            SetButtonVisibility(layoutControlItemCopyToClipboard, clipboardMessage.HasContent());
        }

        /// <summary>
        /// Every call starts from an OK-only baseline where Escape (CancelButton) presses OK. The
        /// switch then adds buttons, relabels them and reassigns DialogResult and CancelButton.
        /// FormDialogButton.Ok and any value without a case keep the baseline.
        /// </summary>
        private void DisplayButtons(FormDialogButton buttons)
        {
            SetButtonVisibility(layoutControlItemOK, true);
            SetButtonVisibility(layoutControlItemCancel, false);
            SetButtonVisibility(layoutControlItemNo, false);
            SetButtonVisibility(layoutControlItemYellAll, false);
            SetButtonVisibility(layoutControlItemNoAll, false);
            SetButtonVisibility(layoutControlItemRetry, false);
            SetButtonVisibility(layoutControlItemQuit, false);
            this.CancelButton = simpleButtonOK;

            switch (buttons)
            {
                case FormDialogButton.OkCancel:
                    SetButtonVisibility(layoutControlItemCancel, true);
                    this.CancelButton = simpleButtonCancel;
                    break;
                // For example, YesNo shows OK relabelled as Yes with DialogResult.Yes, and No
                // becomes the Escape button.
                case FormDialogButton.YesNo:
                    SetButtonVisibility(layoutControlItemNo, true);
                    this.CancelButton = simpleButtonNo;
                    simpleButtonOK.DialogResult = DialogResult.Yes;
                    simpleButtonOK.Text = Locale.Button_Yes;
                    break;
                case FormDialogButton.YesNoCancel:
                    SetButtonVisibility(layoutControlItemNo, true);
                    SetButtonVisibility(layoutControlItemCancel, true);
                    this.CancelButton = simpleButtonCancel;
                    simpleButtonOK.DialogResult = DialogResult.Yes;
                    simpleButtonOK.Text = Locale.Button_Yes;
                    break;
                // Also shows Yes-to-all and No-to-all. Their visibility keeps the Yes and No click
                // handlers from closing the form themselves.
                case FormDialogButton.QuitYesNoCancel:
                    SetButtonVisibility(layoutControlItemNo, true);
                    SetButtonVisibility(layoutControlItemCancel, true);
                    this.CancelButton = simpleButtonCancel;
                    simpleButtonOK.DialogResult = DialogResult.Yes;
                    simpleButtonOK.Text = Locale.Button_Yes;
                    SetButtonVisibility(layoutControlItemYellAll, true);
                    SetButtonVisibility(layoutControlItemNoAll, true);
                    break;
                // OK is hidden and Retry and Quit replace it. The designer gives Quit
                // DialogResult.OK, and this case gives Retry DialogResult.Retry.
                case FormDialogButton.RetryCancelTilSuccess:
                    SetButtonVisibility(layoutControlItemOK, false);
                    simpleButtonRetry.DialogResult = DialogResult.Retry;
                    SetButtonVisibility(layoutControlItemRetry, true);
                    SetButtonVisibility(layoutControlItemQuit, true);
                    break;
                // Same three buttons as YesNoCancel, but with save, discard and cancel labels. All
                // three DialogResults are set explicitly.
                case FormDialogButton.YesNoCancelText:
                    SetButtonVisibility(layoutControlItemOK, true);
                    SetButtonVisibility(layoutControlItemNo, true);
                    SetButtonVisibility(layoutControlItemCancel, true);

                    simpleButtonOK.DialogResult = DialogResult.Yes;
                    simpleButtonNo.DialogResult = DialogResult.No;
                    simpleButtonCancel.DialogResult = DialogResult.Cancel;

                    simpleButtonOK.Text = Locale.Button_SaveChanges;
                    simpleButtonNo.Text = Locale.Button_DiscardChanges;
                    simpleButtonCancel.Text = Locale.ButtonCancel;
                    break;
                }

            // Runs after visibility is final. Focus goes to the first visible item in the order
            // the designer added them to the button group: OK, Yes-to-all, No, No-to-all, Cancel,
            // Retry, Quit.
            AlignButtons(buttons);
            SelectFirstVisibleButton();
        }

        /// <summary>
        /// The last item in that group is a LayoutControlGroup. The as-cast turns it into null, so
        /// nothing is selected when no button is visible.
        /// </summary>
        private void SelectFirstVisibleButton()
        {
            (layoutControlGroup3.Items.FirstOrDefault(x => x.Visible) as LayoutControlItem)?.Control.Select();
        }

        private void SetButtonVisibility(LayoutControlItem layoutItem, bool visible)
        {
            layoutItem.Visibility = visible ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        /// <summary>
        /// Centres the visible buttons around the middle of OK's parent, with a 3-pixel margin each
        /// side of a gap. With a parent 700 wide and OK 80 wide: half is 350 and halfButtonWidth is
        /// 40. Ok puts OK at 310. OkCancel puts OK at 267 and Cancel at 353. YesNoCancel puts OK at
        /// 227, No at 310 and Cancel at 393. QuitYesNoCancel and YesNoCancelText are not moved.
        /// </summary>
        private void AlignButtons(FormDialogButton buttons)
        {
            int half = simpleButtonOK.Parent.Width / 2;
            int halfButtonWidth = simpleButtonOK.Width / 2;

            switch (buttons)
            {
                case FormDialogButton.Ok:
                    simpleButtonOK.Left = half - halfButtonWidth;
                    break;
                case FormDialogButton.OkCancel:
                    simpleButtonOK.Left = half - simpleButtonOK.Width - 3;
                    simpleButtonCancel.Left = half + 3;
                    break;
                case FormDialogButton.YesNo:
                    simpleButtonOK.Left = half - simpleButtonOK.Width - 3;
                    simpleButtonNo.Left = half + 3;
                    break;
                case FormDialogButton.YesNoCancel:
                    simpleButtonOK.Left = half - simpleButtonOK.Width - halfButtonWidth - 3;
                    simpleButtonNo.Left = half - halfButtonWidth;
                    simpleButtonCancel.Left = half + halfButtonWidth + 3;
                    break;
                case FormDialogButton.RetryCancelTilSuccess:
                    // Retry is placed using OK's width, not its own.
                    simpleButtonRetry.Left = half - simpleButtonOK.Width - 3;
                    simpleButtonQuit.Left = half + 3;
                    break;
            }
        }

        /// <summary>
        /// Records Yes. In QuitYesNoCancel mode, where Yes-to-all is visible, this handler does not
        /// close the form itself.
        /// </summary>
        private void SimpleButtonOK_Click(object sender, EventArgs e)
        {
            MessageResult = FormDialogSelection.Yes;
            if (layoutControlItemYellAll.Visibility != LayoutVisibility.Always)
                Close();
        }

        /// <summary>
        /// The designer gives this button no DialogResult, so it is set here before closing.
        /// </summary>
        private void SimpleButtonYesAll_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            MessageResult = FormDialogSelection.YesToAll;
            Close();
        }

        private void SimpleButtonCancel(object sender, EventArgs e)
        {
            MessageResult = FormDialogSelection.Cancel;
            Close();
        }

        /// <summary>
        /// Mirrors the OK handler: it does not close the form itself while No-to-all is visible.
        /// </summary>
        private void SimpleButtonNo_Click(object sender, EventArgs e)
        {
            MessageResult = FormDialogSelection.No;
            if (layoutControlItemNoAll.Visibility != LayoutVisibility.Always)
                Close();
        }

        /// <summary>
        /// Like Yes-to-all, it sets its own DialogResult because the designer gives it none.
        /// </summary>
        private void SimpleButtonNoAll_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            MessageResult = FormDialogSelection.NoToAll;
            Close();
        }

        /// <summary>
        /// Leaves the form open, so the user can copy and still choose a button.
        /// </summary>
        private void simpleButtonCopyToClipboard_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(fClipboardMessage);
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
        /// Designer layout: the button group holds seven 98×26 items in one row at y=108. The
        /// nested group above it holds the image, the message label, a spacer and the copy-button
        /// row. The AcceptButton and CancelButton set at the end are defaults; DisplayButtons
        /// changes CancelButton and the labels and results of some buttons.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MessageForm));
            this.simpleButtonQuit = new SimpleButton();
            this.layoutControlButtons = new LayoutControl();
            this.pictureEditImage = new PictureEdit();
            this.simpleButtonYesAll = new SimpleButton();
            this.simpleButtonRetry = new SimpleButton();
            this.simpleButtonNo = new SimpleButton();
            this.simpleButtonCancel = new SimpleButton();
            this.simpleButtonNoAll = new SimpleButton();
            this.simpleButtonOK = new SimpleButton();
            this.simpleButtonCopyToClipboard = new SimpleButton();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.layoutControlGroup3 = new LayoutControlGroup();
            this.layoutControlItemOK = new LayoutControlItem();
            this.layoutControlItemYellAll = new LayoutControlItem();
            this.layoutControlItemNo = new LayoutControlItem();
            this.layoutControlItemNoAll = new LayoutControlItem();
            this.layoutControlItemCancel = new LayoutControlItem();
            this.layoutControlItemRetry = new LayoutControlItem();
            this.layoutControlItemQuit = new LayoutControlItem();
            this.layoutControlGroup2 = new LayoutControlGroup();
            this.layoutControlItem1 = new LayoutControlItem();
            this.labelControlMessage = new SimpleLabelItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            this.layoutControlItemCopyToClipboard = new LayoutControlItem();
            ((ISupportInitialize)(this.ribbon)).BeginInit();
            ((ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((ISupportInitialize)(this.layoutControlButtons)).BeginInit();
            this.layoutControlButtons.SuspendLayout();
            ((ISupportInitialize)(this.pictureEditImage.Properties)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItemOK)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItemYellAll)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItemNo)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItemNoAll)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItemCancel)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItemRetry)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItemQuit)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((ISupportInitialize)(this.labelControlMessage)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItemCopyToClipboard)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            resources.ApplyResources(this.ribbon, "ribbon");
            // 
            // clientPanel
            // 
            this.clientPanel.Appearance.BackColor = ((Color)(resources.GetObject("clientPanel.Appearance.BackColor")));
            this.clientPanel.Appearance.BackColor2 = ((Color)(resources.GetObject("clientPanel.Appearance.BackColor2")));
            this.clientPanel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("clientPanel.Appearance.GradientMode")));
            this.clientPanel.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.clientPanel, "clientPanel");
            this.clientPanel.Controls.Add(this.layoutControlButtons);
            // 
            // ribbonStatusBar
            // 
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            // 
            // simpleButtonQuit
            // 
            this.simpleButtonQuit.AutoWidthInLayoutControl = true;
            this.simpleButtonQuit.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.simpleButtonQuit, "simpleButtonQuit");
            this.simpleButtonQuit.Name = "simpleButtonQuit";
            this.simpleButtonQuit.StyleController = this.layoutControlButtons;
            // 
            // layoutControlButtons
            // 
            this.layoutControlButtons.AllowCustomization = false;
            resources.ApplyResources(this.layoutControlButtons, "layoutControlButtons");
            this.layoutControlButtons.BackColor = Color.Transparent;
            this.layoutControlButtons.Controls.Add(this.pictureEditImage);
            this.layoutControlButtons.Controls.Add(this.simpleButtonQuit);
            this.layoutControlButtons.Controls.Add(this.simpleButtonYesAll);
            this.layoutControlButtons.Controls.Add(this.simpleButtonRetry);
            this.layoutControlButtons.Controls.Add(this.simpleButtonNo);
            this.layoutControlButtons.Controls.Add(this.simpleButtonCancel);
            this.layoutControlButtons.Controls.Add(this.simpleButtonNoAll);
            this.layoutControlButtons.Controls.Add(this.simpleButtonOK);
            this.layoutControlButtons.Controls.Add(this.simpleButtonCopyToClipboard);
            this.layoutControlButtons.Name = "layoutControlButtons";
            this.layoutControlButtons.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1972, 360, 599, 355);
            this.layoutControlButtons.Root = this.layoutControlGroup1;
            // 
            // pictureEditImage
            // 
            this.pictureEditImage.Cursor = Cursors.Default;
            resources.ApplyResources(this.pictureEditImage, "pictureEditImage");
            this.pictureEditImage.MenuManager = this.ribbon;
            this.pictureEditImage.Name = "pictureEditImage";
            this.pictureEditImage.Properties.Appearance.BackColor = ((Color)(resources.GetObject("pictureEditImage.Properties.Appearance.BackColor")));
            this.pictureEditImage.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditImage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEditImage.Properties.ShowMenu = false;
            this.pictureEditImage.StyleController = this.layoutControlButtons;
            // 
            // simpleButtonYesAll
            // 
            this.simpleButtonYesAll.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.simpleButtonYesAll, "simpleButtonYesAll");
            this.simpleButtonYesAll.Name = "simpleButtonYesAll";
            this.simpleButtonYesAll.StyleController = this.layoutControlButtons;
            this.simpleButtonYesAll.Click += new EventHandler(this.SimpleButtonYesAll_Click);
            // 
            // simpleButtonRetry
            // 
            this.simpleButtonRetry.AutoWidthInLayoutControl = true;
            this.simpleButtonRetry.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.simpleButtonRetry, "simpleButtonRetry");
            this.simpleButtonRetry.Name = "simpleButtonRetry";
            this.simpleButtonRetry.StyleController = this.layoutControlButtons;
            // 
            // simpleButtonNo
            // 
            this.simpleButtonNo.AutoWidthInLayoutControl = true;
            this.simpleButtonNo.DialogResult = DialogResult.No;
            resources.ApplyResources(this.simpleButtonNo, "simpleButtonNo");
            this.simpleButtonNo.Name = "simpleButtonNo";
            this.simpleButtonNo.StyleController = this.layoutControlButtons;
            this.simpleButtonNo.Click += new EventHandler(this.SimpleButtonNo_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.AutoWidthInLayoutControl = true;
            this.simpleButtonCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.StyleController = this.layoutControlButtons;
            this.simpleButtonCancel.Click += new EventHandler(this.SimpleButtonCancel);
            // 
            // simpleButtonNoAll
            // 
            this.simpleButtonNoAll.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.simpleButtonNoAll, "simpleButtonNoAll");
            this.simpleButtonNoAll.Name = "simpleButtonNoAll";
            this.simpleButtonNoAll.StyleController = this.layoutControlButtons;
            this.simpleButtonNoAll.Click += new EventHandler(this.SimpleButtonNoAll_Click);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.AutoWidthInLayoutControl = true;
            this.simpleButtonOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.simpleButtonOK, "simpleButtonOK");
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.StyleController = this.layoutControlButtons;
            this.simpleButtonOK.Click += new EventHandler(this.SimpleButtonOK_Click);
            // 
            // simpleButtonCopyToClipboard
            // 
            this.simpleButtonCopyToClipboard.AutoWidthInLayoutControl = true;
            this.simpleButtonCopyToClipboard.ImageOptions.Image = Resources.copy_24;
            resources.ApplyResources(this.simpleButtonCopyToClipboard, "simpleButtonCopyToClipboard");
            this.simpleButtonCopyToClipboard.Name = "simpleButtonCopyToClipboard";
            this.simpleButtonCopyToClipboard.StyleController = this.layoutControlButtons;
            this.simpleButtonCopyToClipboard.Click += new EventHandler(this.simpleButtonCopyToClipboard_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlGroup3});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new Size(706, 154);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItemOK,
            this.layoutControlItemYellAll,
            this.layoutControlItemNo,
            this.layoutControlItemNoAll,
            this.layoutControlItemCancel,
            this.layoutControlItemRetry,
            this.layoutControlItemQuit,
            this.layoutControlGroup2});
            this.layoutControlGroup3.Location = new Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.ShowInCustomizationForm = false;
            this.layoutControlGroup3.Size = new Size(686, 134);
            // 
            // layoutControlItemOK
            // 
            this.layoutControlItemOK.Control = this.simpleButtonOK;
            this.layoutControlItemOK.Location = new Point(0, 108);
            this.layoutControlItemOK.Name = "layoutControlItemOK";
            this.layoutControlItemOK.Size = new Size(98, 26);
            this.layoutControlItemOK.TextSize = new Size(0, 0);
            this.layoutControlItemOK.TextVisible = false;
            this.layoutControlItemOK.TrimClientAreaToControl = false;
            // 
            // layoutControlItemYellAll
            // 
            this.layoutControlItemYellAll.Control = this.simpleButtonYesAll;
            this.layoutControlItemYellAll.Location = new Point(98, 108);
            this.layoutControlItemYellAll.Name = "layoutControlItemYellAll";
            this.layoutControlItemYellAll.Size = new Size(98, 26);
            this.layoutControlItemYellAll.TextSize = new Size(0, 0);
            this.layoutControlItemYellAll.TextVisible = false;
            this.layoutControlItemYellAll.TrimClientAreaToControl = false;
            // 
            // layoutControlItemNo
            // 
            this.layoutControlItemNo.Control = this.simpleButtonNo;
            this.layoutControlItemNo.Location = new Point(196, 108);
            this.layoutControlItemNo.Name = "layoutControlItemNo";
            this.layoutControlItemNo.Size = new Size(98, 26);
            this.layoutControlItemNo.TextSize = new Size(0, 0);
            this.layoutControlItemNo.TextVisible = false;
            this.layoutControlItemNo.TrimClientAreaToControl = false;
            // 
            // layoutControlItemNoAll
            // 
            this.layoutControlItemNoAll.Control = this.simpleButtonNoAll;
            this.layoutControlItemNoAll.Location = new Point(294, 108);
            this.layoutControlItemNoAll.Name = "layoutControlItemNoAll";
            this.layoutControlItemNoAll.Size = new Size(98, 26);
            this.layoutControlItemNoAll.TextSize = new Size(0, 0);
            this.layoutControlItemNoAll.TextVisible = false;
            this.layoutControlItemNoAll.TrimClientAreaToControl = false;
            // 
            // layoutControlItemCancel
            // 
            this.layoutControlItemCancel.Control = this.simpleButtonCancel;
            this.layoutControlItemCancel.Location = new Point(392, 108);
            this.layoutControlItemCancel.Name = "layoutControlItemCancel";
            this.layoutControlItemCancel.Size = new Size(98, 26);
            this.layoutControlItemCancel.TextSize = new Size(0, 0);
            this.layoutControlItemCancel.TextVisible = false;
            this.layoutControlItemCancel.TrimClientAreaToControl = false;
            // 
            // layoutControlItemRetry
            // 
            this.layoutControlItemRetry.Control = this.simpleButtonRetry;
            this.layoutControlItemRetry.FillControlToClientArea = false;
            this.layoutControlItemRetry.Location = new Point(490, 108);
            this.layoutControlItemRetry.Name = "layoutControlItemRetry";
            this.layoutControlItemRetry.Size = new Size(98, 26);
            this.layoutControlItemRetry.TextSize = new Size(0, 0);
            this.layoutControlItemRetry.TextVisible = false;
            this.layoutControlItemRetry.TrimClientAreaToControl = false;
            // 
            // layoutControlItemQuit
            // 
            this.layoutControlItemQuit.Control = this.simpleButtonQuit;
            this.layoutControlItemQuit.Location = new Point(588, 108);
            this.layoutControlItemQuit.Name = "layoutControlItemQuit";
            this.layoutControlItemQuit.Size = new Size(98, 26);
            this.layoutControlItemQuit.TextSize = new Size(0, 0);
            this.layoutControlItemQuit.TextVisible = false;
            this.layoutControlItemQuit.TrimClientAreaToControl = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItem1,
            this.labelControlMessage,
            this.emptySpaceItem1,
            this.layoutControlItemCopyToClipboard});
            this.layoutControlGroup2.Location = new Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.ShowTabPageCloseButton = true;
            this.layoutControlGroup2.Size = new Size(686, 108);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.pictureEditImage;
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(74, 74);
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // labelControlMessage
            // 
            this.labelControlMessage.AllowHotTrack = false;
            this.labelControlMessage.Location = new Point(74, 0);
            this.labelControlMessage.Name = "labelControlMessage";
            this.labelControlMessage.Size = new Size(128, 74);
            this.labelControlMessage.TextSize = new Size(124, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new Point(202, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(484, 74);
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // layoutControlItemCopyToClipboard
            // 
            this.layoutControlItemCopyToClipboard.Control = this.simpleButtonCopyToClipboard;
            this.layoutControlItemCopyToClipboard.ControlAlignment = ContentAlignment.BottomRight;
            this.layoutControlItemCopyToClipboard.Location = new Point(0, 74);
            this.layoutControlItemCopyToClipboard.Name = "layoutControlItem2";
            this.layoutControlItemCopyToClipboard.Size = new Size(686, 34);
            this.layoutControlItemCopyToClipboard.TextSize = new Size(0, 0);
            this.layoutControlItemCopyToClipboard.TextVisible = false;
            // 
            // MessageForm
            // 
            this.AcceptButton = this.simpleButtonOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.simpleButtonCancel;
            this.Caption = "Message";
            this.Name = "MessageForm";
            ((ISupportInitialize)(this.ribbon)).EndInit();
            ((ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            this.clientPanel.PerformLayout();
            ((ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((ISupportInitialize)(this.layoutControlButtons)).EndInit();
            this.layoutControlButtons.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureEditImage.Properties)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((ISupportInitialize)(this.layoutControlItemOK)).EndInit();
            ((ISupportInitialize)(this.layoutControlItemYellAll)).EndInit();
            ((ISupportInitialize)(this.layoutControlItemNo)).EndInit();
            ((ISupportInitialize)(this.layoutControlItemNoAll)).EndInit();
            ((ISupportInitialize)(this.layoutControlItemCancel)).EndInit();
            ((ISupportInitialize)(this.layoutControlItemRetry)).EndInit();
            ((ISupportInitialize)(this.layoutControlItemQuit)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((ISupportInitialize)(this.labelControlMessage)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((ISupportInitialize)(this.layoutControlItemCopyToClipboard)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
