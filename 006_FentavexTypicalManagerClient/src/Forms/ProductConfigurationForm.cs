/*
 * Abstract ribbon form that hosts product configuration content in a docked panel and passes the
 * IFormBase contract through to the underlying WinForms form. The constructor checks both
 * services, sets Save as the default closing type, builds the designer controls, applies window
 * settings, subscribes to location changes and lets subclasses add their buttons through
 * SetButtons. Window-state changes and location changes of this form or the main form all lead to
 * SetOwner. SetOwner makes the main form the owner only in normal state on the same screen and
 * clears the owner when maximized. The state held before a minimize is kept so DoBringToFront can
 * restore it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Client.Forms
{
    [System.ComponentModel.TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public abstract class ProductConfigurationForm : BaseModalForm, IProductConfigurationBaseForm, IBaseTMForm, IFormBase
    {
        protected IUserSettingService UserSettingService { get; }

        private System.ComponentModel.IContainer components;
        protected internal DevExpress.XtraEditors.PanelControl panelControlContent;
        protected DevExpress.XtraBars.BarButtonItem barButtonItem1;
        /// <summary>
        /// Captured in OnWindowStateChanged when the form is minimized and restored by
        /// DoBringToFront; until the first minimize it holds the enum default, Normal.
        /// </summary>
        private FormWindowState fStateBeforeMinimize;

        protected ProductConfigurationForm(IButtonPanelBuilder buttonPanelBuilder, IUserSettingService userSettingsService, TmForms tmForm)
            : base(tmForm)
        {
            buttonPanelBuilder.AssertNotNull("IButtonPanelBuilder");
            userSettingsService.AssertNotNull("IUserSettingService");

            ButtonPanelBuilder = buttonPanelBuilder;
            UserSettingService = userSettingsService;
            // A close that does not go through Close(ClosingType) or DoCloseForm leaves this as
            // Save.
            ClosingType = ClosingType.Save;

            // Initialize runs after the designer code, so its values win; for example Name ends as
            // "ConfigurationForm", not "ProductConfigurationForm". SetButtons is called from here,
            // so a subclass override runs before the subclass constructor body.
            InitializeComponent();
            Initialize();
        }

        public event EventHandler RestoreLayout;
        public event EventHandler Save;
        protected IButtonPanelBuilder ButtonPanelBuilder { get; }

        public ClosingType ClosingType { get; private set; }

        public override PanelControl ContentPanel => panelControlContent;

        private void Initialize()
        {
            SetSettings();
            SetEvents();
            SetButtons();
        }

        private void SetSettings()
        {
            AutoSize = true;
            FormBorderStyle = FormBorderStyle.Sizable;
            MaximizeBox = true;
            MinimizeBox = true;
            SaveRestoreBaseUC = false;
            Name = "ConfigurationForm";
            MinimumSize = new System.Drawing.Size(400, 400);
            ShowInTaskbar = true;
            ribbon.ToolbarLocation = RibbonQuickAccessToolbarLocation.Above;
        }

        private void SetEvents()
        {
            // Both this form's moves and the main form's moves re-check ownership, because sharing
            // a screen depends on both positions.
            LocationChanged += OnLocationChanged;

            // The main form may not exist yet; Dispose checks it the same way before
            // unsubscribing.
            if (TmClientApplication.FormController.MainForm != null)
            {
                TmClientApplication.FormController.MainForm.LocationChanged += OnLocationChanged;
            }
        }

        public void SetConfigurationMapCaption(string productNameStructure)
        {
            // With "X-200" the caption becomes the localized ProductConfiguration text followed by
            // " [X-200]".
            this.Caption = Properties.Resources.GetString("ProductConfiguration") + " [" + productNameStructure + "]";
        }

        /// <summary>
        /// These explicit implementations forward each IFormBase event, property and method to the
        /// form's own member.
        /// </summary>
        event System.ComponentModel.CancelEventHandler IFormBase.Closing
        {
            add => this.Closing += value;
            remove => this.Closing -= value;
        }

        event EventHandler IFormBase.Closed
        {
            add => this.Closed += value;
            remove => this.Closed -= value;
        }

        event EventHandler IFormBase.Shown
        {
            add => this.Shown += value;
            remove => this.Shown -= value;
        }

        event FormClosingEventHandler IFormBase.FormClosing
        {
            add => this.FormClosing += value;
            remove => this.FormClosing -= value;
        }

        event FormClosedEventHandler IFormBase.FormClosed
        {
            add => this.FormClosed += value;
            remove => this.FormClosed -= value;
        }

        event EventHandler IFormBase.Load
        {
            add => this.Load += value;
            remove => this.Load -= value;
        }

        int IFormBase.Height => this.Height;

        int IFormBase.Width => this.Width;

        bool IFormBase.Visible => this.Visible;

        void IFormBase.Show() => this.Show();

        void IFormBase.Close() => this.Close();

        System.Windows.Forms.DialogResult IFormBase.ShowDialog() => this.ShowDialog();

        System.Windows.Forms.DialogResult IFormBase.DialogResult => this.DialogResult;

        public void DoBringToFront()
        {
            if (IsWindowMinimized)
            {
                WindowState = fStateBeforeMinimize;
            }

            BringToFront();

            // Ownership is re-evaluated after restoring, since the restored state decides whether
            // an owner is set.
            SetOwner();
        }

        protected override void SetDefaultUserSettings()
        {
            // A maximized form gets no owner in SetOwner.
            WindowState = FormWindowState.Maximized;
        }

        public void Close(ClosingType closingType)
        {
            DoCloseForm(closingType);
        }

        public void SetDialogResult(System.Windows.Forms.DialogResult dialogResult)
        {
            DialogResult = dialogResult;
        }

        internal protected void DoCloseForm(ClosingType closingType)
        {
            // The type is stored before Close so closing handlers can read it through ClosingType.
            ClosingType = closingType;
            Close();
        }

        protected abstract void SetButtons();

        protected void SimpleButtonSaveClicked(object sender, EventArgs eventArgs)
        {
            // Raises Save without closing the form or touching DialogResult or ClosingType.
            Save?.Invoke(this, EventArgs.Empty);
        }

        protected void SimpleButtonSaveAndCloseClicked(object sender, EventArgs eventArgs)
        {
            // Closes with OK but does not raise Save; ClosingType keeps its current value.
            DialogResult = DialogResult.OK;
            Close();
        }

        protected void SimpleButtonCancelClicked(object sender, EventArgs eventArgs)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void OnWindowStateChanged(FormWindowState oldState, FormWindowState state)
        {
            switch (state)
            {
                case FormWindowState.Minimized:
                    // Minimizing only records the previous state and leaves Owner unchanged.
                    fStateBeforeMinimize = oldState;
                    break;

                case FormWindowState.Normal:
                case FormWindowState.Maximized:
                    SetOwner();
                    break;
            }

            base.OnWindowStateChanged(oldState, state);
        }

        protected virtual void OnLocationChanged(object sender, EventArgs e)
        {
            SetOwner();
        }

        private void SetOwner()
        {
            // A minimized window falls through both cases and keeps its current owner.
            switch (WindowState)
            {
                case FormWindowState.Normal:
                    // An owned form stays in front of its owner, so the main form becomes the
                    // owner only when both forms are on the same screen.
                    Owner = IsOnSameScreen() ? TmClientApplication.FormController.MainForm : null;
                    break;

                case FormWindowState.Maximized:
                    Owner = null;
                    break;
            }
        }

        private bool IsOnSameScreen()
        {
            var screens = Screen.AllScreens;
            var mainForm = TmClientApplication.FormController.MainForm;

            // With fewer than two screens, or no main form, the forms count as sharing a screen.
            if (screens.Length < 2 || mainForm == null) return true;

            // Each form's screen is picked by its right edge, not by its position or center.
            var configScreen = GetUsedScreen(screens, Bounds.X + Bounds.Width);
            var mainFormScreen = GetUsedScreen(screens, mainForm.Bounds.X + mainForm.Width);

            // If no screen matches this form's right edge, it is still treated as sharing the main
            // form's screen.
            return configScreen == null || configScreen.Equals(mainFormScreen);
        }

        private Screen GetUsedScreen(IEnumerable<Screen> screens, int rightBorderLocation)
        {
            // The first screen whose right edge plus 100 pixels lies past the given border wins.
            // Example: screens at X=0 and X=1920, each 1920 wide. A right edge of 1950 gives 2020
            // > 1950, so the first screen. A right edge of 2100 fails 2020 and passes 3940, so the
            // second screen.
            return screens.FirstOrDefault(screen => screen.Bounds.X + screen.Bounds.Width + 100 > rightBorderLocation);
        }

        private void SingleScreenButtonClick(object sender, ItemClickEventArgs e)
        {
            // Passes the Single Screen toolbar button's sender and arguments on to RestoreLayout
            // subscribers.
            RestoreLayout?.Invoke(sender, e);
        }

        private void ShowCustomizationMenu(object sender, DevExpress.XtraBars.Ribbon.RibbonCustomizationMenuEventArgs e)
        {
            // Acts only when the menu is opened on a quick access toolbar item itself.
            if (e == null || e.HitInfo?.HitTest != DevExpress.XtraBars.Ribbon.ViewInfo.RibbonHitTest.ToolbarItemLinkSelf)
            {
                return;
            }

            // The filter and the assignment compare against the same localized Customize text, so
            // every matched link is hidden.
            foreach (var itemLink in e.CustomizationMenu.ItemLinks.Where(itemLink => itemLink.Caption == DevExpress.XtraBars.Localization.BarLocalizer.Active.GetLocalizedString(DevExpress.XtraBars.Localization.BarString.Customize)))
            {
                itemLink.Visible = itemLink.Caption != DevExpress.XtraBars.Localization.BarLocalizer.Active.GetLocalizedString(DevExpress.XtraBars.Localization.BarString.Customize);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && TmClientApplication.FormController.MainForm != null)
            {
                // Removes the handler the main form holds, so later moves of the main form no
                // longer call into this disposed form.
                TmClientApplication.FormController.MainForm.LocationChanged -= OnLocationChanged;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this puts barButtonItem1 into the quick access toolbar wired to
        /// SingleScreenButtonClick and hooks ShowCustomizationMenu to the ribbon.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductConfigurationForm));
            this.panelControlContent = new DevExpress.XtraEditors.PanelControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).BeginInit();
            this.SuspendLayout();
            //
            // ribbon
            //
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1});
            this.ribbon.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.ribbon.MaxItemId = 3;
            this.ribbon.OptionsMenuMinWidth = 524;
            this.ribbon.QuickToolbarItemLinks.Add(this.barButtonItem1);
            this.ribbon.SearchEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.ribbon.SearchEditItem.EditWidth = 150;
            this.ribbon.SearchEditItem.Id = -5000;
            this.ribbon.SearchEditItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.Size = new System.Drawing.Size(933, 71);
            this.ribbon.AllowMinimizeRibbon = false;
            this.ribbon.ShowCustomizationMenu += new DevExpress.XtraBars.Ribbon.RibbonCustomizationMenuEventHandler(this.ShowCustomizationMenu);
            //
            // clientPanel
            //
            this.clientPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.clientPanel.Appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.clientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.clientPanel.Appearance.Options.UseBackColor = true;
            this.clientPanel.Controls.Add(this.panelControlContent);
            this.clientPanel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.clientPanel.Size = new System.Drawing.Size(933, 453);
            //
            // ribbonStatusBar
            //
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 524);
            this.ribbonStatusBar.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.ribbonStatusBar.Size = new System.Drawing.Size(933, 30);
            //
            // panelControlContent
            //
            this.panelControlContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlContent.Location = new System.Drawing.Point(0, 0);
            this.panelControlContent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelControlContent.Name = "panelControlContent";
            this.panelControlContent.Size = new System.Drawing.Size(933, 453);
            this.panelControlContent.TabIndex = 0;
            //
            // barButtonItem1
            //
            this.barButtonItem1.Caption = "Single Screen";
            this.barButtonItem1.Id = 2;
            this.barButtonItem1.ImageOptions.Image = global::Fentavex.TypicalManager.Client.Properties.Resources.Single_Screen_16;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SingleScreenButtonClick);
            //
            // ProductConfigurationForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Caption = "ProductConfigurationLibraryForm";
            this.ClientSize = new System.Drawing.Size(933, 554);
            this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Shadow;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("ProductConfigurationForm.IconOptions.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 7, 3, 7);
            this.Name = "ProductConfigurationForm";
            this.Text = "ProductConfigurationLibraryForm";
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
