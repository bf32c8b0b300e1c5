/*
 * Hosts one main content control plus a set of detail controls, each in its own DockManager panel,
 * and keeps the panel layout per user. ShowContentInToContentPart sets the settings key and adds
 * the main content. ShowDetailsInToDock builds one hidden floating panel per detail, then either
 * restores the user's saved layout or applies each detail's default dock style. If the host form
 * is not visible yet, that step waits for its Load event. The details shown last are held in
 * fActiveViewInfo and disposed when replaced. SaveLayoutSettings writes the layout back under the
 * same main-form-type and settings-name key.
 */
namespace Fentavex.TypicalManager.Client.UserControls
{
    using BusinessLayer.BusinessObjects;
    using static Common.UI.GuiSupport;
    using DevExpress.XtraBars.Docking;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Fentavex.TypicalManager.Client.Utils;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Client.Business;
    using IFormBase = Common.UI.Interfaces.Forms.IFormBase;

    /// <summary>
    /// Docking surface for the application's content area. The dock manager's Form is this control,
    /// so detail panels dock inside it and not on the main form.
    /// </summary>
    [TypeDescriptionProvider(typeof(Base.AbstractControlDescriptionProvider<IFormBase, Form>))]
    public sealed class ApplicationContentUC : Base.BaseUC, Common.UI.Interfaces.UserControls.IApplicationContentUC
    {
        #region fields
        /// <summary>
        /// Host form. Its type name is the first part of every user-setting key, its Width sizes
        /// side panels, and its Visible state and Load event decide when a layout is restored.
        /// </summary>
        private readonly IFormBase fMainForm;

        /// <summary>
        /// Detail set currently shown. It owns those detail controls until ClearActiveDetails
        /// disposes them.
        /// </summary>
        private ViewInfoDto fActiveViewInfo;

        /// <summary>
        /// Set by ShowDetailsInToDock. It is read when the restore runs, which can be later, in the
        /// form's Load handler.
        /// </summary>
        private bool fRestoreLayoutInDockManager;
        /// <summary>
        /// Last part of the user-setting key. While it is null or empty, SaveLayoutSettings stores
        /// nothing.
        /// </summary>
        private string fUserSettingFormName;

        private IContainer components;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingControllerApplicationContent;
        private DockManager dockManagerApplicationContent;
        private DevExpress.XtraEditors.PanelControl panelControlContent;

        #endregion fields

        #region public

        public ApplicationContentUC(IFormBase mainForm)
        {
            // A null form would break every later settings lookup and resize, so it is rejected
            // here.
            fMainForm = mainForm ?? throw new ArgumentNullException(nameof(mainForm), "Fehlender Parameter");
            InitializeComponent();

            DockManager.ForceInitialize();
            DockManager.BeginUpdate();
            DockManager.EndUpdate();
            DockManager.PopupMenuShowing += (s, e) => e.Cancel = true; // Disable default popup menu's for DockPanel's etc. 
            DockManager.ValidateFormChildrenOnDeactivate = false;
        }

        public DevExpress.XtraEditors.PanelControl ContentPart => panelControlContent;

        public DockManager DockManager => dockManagerApplicationContent;

        public void ShowContentInToContentPart(string userSettingFormName, Common.UI.Interfaces.UserControls.IBaseUC userControl)
        {
            fUserSettingFormName = userSettingFormName;
            // The cast fails with InvalidCastException for an implementation that is not a
            // WinForms Control. Any controls added earlier are not removed here; ClearControls
            // does that.
            ContentPart.Controls.Add((Control)userControl);
        }

        /// <summary>
        /// Replaces details in docking manager for viewinfo, in new order when docking manager ist personized.
        /// </summary>
        /// <param name="details"></param>
        public void ReplaceDetailsInToDock(IList<Common.UI.Interfaces.UserControls.IBaseUC> details)
        {
            DockManager.BeginUpdate();
            foreach (DockPanel dockPanel in DockManager.Panels)
            {
                var detail = details.FirstOrDefault(d => d.Name == dockPanel.Name);
                if (detail is not null)
                {
                    dockPanel.Text = detail.Caption;
                    dockPanel.ControlContainer.Controls.Clear();
                    dockPanel.ControlContainer.Controls.Add((Control)detail);
                    // The new detail goes through ReplaceInIf using the same name test. This keeps
                    // the active view info in step with what the panels now hold.
                    fActiveViewInfo.DetailUCs.ReplaceInIf(x => x.Name == detail.Name, detail);
                }
            }

            DockManager.EndUpdate();
        }

        /// <summary>
        /// Builds a deterministic panel ID from an index. The four bytes of id fill the Guid array
        /// backwards from index 15, and all other bytes stay zero. On a little-endian machine, id 1
        /// gives {1,0,0,0}, so byte 15 becomes 1 and the rest are 0.
        /// </summary>
        private static Guid GetNextGuid(int id)
        {
            var guidBytes = new byte[16];
            var uniqueNumBytes = BitConverter.GetBytes(id);
            for (int i = 0; i < uniqueNumBytes.Length; i++)
                guidBytes[15 - i] = uniqueNumBytes[i];
            return new Guid(guidBytes);
        }

        public void ClearControls()
        {
            this.SuspendLayout();
            DockManager.BeginInit();
            DockManager.BeginUpdate();
            try
            {
                // Runs backwards because disposing a child removes it from ContentPart.Controls.
                // Going forwards by index would skip every other control.
                for (int i = ContentPart.Controls.Count - 1; i >= 0; i--)
                {
                    ContentPart.Controls[i].Dispose();
                }

                ContentPart.Controls.Clear();
                DockManager.Clear();
            }
            catch (Exception)
            {
            }
            finally
            {
                this.ResumeLayout();
                DockManager.EndUpdate();
                DockManager.EndInit();
            }
        }

        #endregion public

        #region private

        /// <summary>
        /// Takes ownership of viewInfo first, disposing the previously active details. The restore
        /// then runs at once if the form is visible; otherwise it waits for the form's Load event.
        /// </summary>
        private void RestoreFormLayoutInDockManager(ViewInfoDto viewInfo)
        {
            SaveActiveDetails(viewInfo);
            if (fMainForm.Visible)
            {
                RestoreFormLayoutInDockManager();
            }
            else
            {
                // ParentFormLoad unsubscribes itself, so a deferred restore runs at most once per
                // subscription.
                fMainForm.Load += ParentFormLoad;
            }
        }

        private void RestoreFormLayoutInDockManager()
        {
            if (!fRestoreLayoutInDockManager)
            {
                return;
            }
            // Without a stored layout, the details get their default dock styles.
            var layoutSetting = GetLayoutSetting();
            if (layoutSetting is null || !layoutSetting.HasSetting)
            {
                ArrangeDetailsToDefaultDockStyle(fActiveViewInfo);
            }
            else
            {
                // Starts true so that a failure in RestoreLayoutFromStream also triggers the reset
                // in finally before the exception propagates.
                bool resetRequired = true;
                try
                {
                    DockManager.BeginUpdate();

                    int countBefore = DockManager.Panels.Count;
                    using (var memoryStream = new MemoryStream(layoutSetting.Layout))
                    {
                        DockManager.RestoreLayoutFromStream(memoryStream);
                    }
                    // A saved layout that lacks panels for some current details leaves fewer
                    // panels. For example, three panels are created, the stored layout knows two,
                    // 2 < 3, and the layout is reset.
                    resetRequired = DockManager.Panels.Count < countBefore;
                }
                finally
                {
                    if (resetRequired)
                    {
                        // The reset deletes the stored setting and rebuilds the panels. Because no
                        // setting is left, the rebuild takes the default-arrangement branch.
                        ResetUserSettingsAndRestoreOriginalLayout(fRestoreLayoutInDockManager, fActiveViewInfo);
                    }
                    DockManager.EndUpdate();
                }
            }
        }

        private LayoutSetting GetLayoutSetting()
        {
            string formName = fMainForm.GetType().Name;
            // Only the first matching setting is used. The key is main form type name,
            // "AllControls" and fUserSettingFormName.
            var userSetting = BusinessServices.UserSetting.GetUserSetting(formName, null, "AllControls", fUserSettingFormName).FirstOrDefault();
            return userSetting is null ? null : new LayoutSetting(userSetting.Form, userSetting.Control, userSetting.Name, userSetting.Settings);
        }

        private void ParentFormLoad(object sender, EventArgs e)
        {
            fMainForm.Load -= ParentFormLoad;
            RestoreFormLayoutInDockManager();
        }

        #region IApplicationContentUC

        void Common.UI.Interfaces.UserControls.IApplicationContentUC.ArrangeDetailsToDefaultDockStyle()
        {
            ArrangeDetailsToDefaultDockStyle(fActiveViewInfo);
        }

        /// <summary>
        /// Matches on the panel's Text (the caption), not on Name as ReplaceDetailsInToDock does. A
        /// null or empty caption yields no panel.
        /// </summary>
        private DockPanel GetDockPanelByName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            return DockManager.Panels.FirstOrDefault(x => x.Text == name);
        }

        void Common.UI.Interfaces.UserControls.IApplicationContentUC.ResetUserSettingsAndRestoreOriginalLayout(bool restoreLayoutInDockManager, ViewInfoDto viewInfo)
        {
            ResetUserSettingsAndRestoreOriginalLayout(restoreLayoutInDockManager, viewInfo);
        }
        private void ResetUserSettingsAndRestoreOriginalLayout(bool restoreLayoutInDockManager, ViewInfoDto viewInfo)
        {
            RemoveFormLayoutSettings(fMainForm.GetType().Name, "AllControls", fUserSettingFormName); // Reset User settings

            // Remove existing detailUCs from target (must happen to get changes from nomenclature)
            // Re-add removed UC's
            foreach (var control in viewInfo.DetailUCs.OfType<Control>())
            {
                control.Parent?.Controls.Remove(control);
            }

            // Clearing the field first stops SaveActiveDetails, reached through
            // ShowDetailsInToDock, from disposing the very detail controls that are about to be
            // re-added.
            fActiveViewInfo = null;
            ShowDetailsInToDock(viewInfo, restoreLayoutInDockManager);  // Restore the original DockManager layout.
        }

        #endregion

        private void RemoveFormLayoutSettings(string settingsName, string controlName, string formFunction)
        {
            BusinessServices.UserSetting.RemoveUserSettings(settingsName, controlName, formFunction);
            // The removal is committed at once, so the rebuild that follows reads no stale layout.
            BusinessServices.Data.CommitAll();
        }

        private void SaveActiveDetails(ViewInfoDto viewInfo)
        {
            ClearActiveDetails();
            fActiveViewInfo = viewInfo;
        }

        private void ClearActiveDetails()
        {
            if (fActiveViewInfo is null)
            {
                return;
            }
            UserControlHelper.DisposeUserControls(fActiveViewInfo.DetailUCs);
            fActiveViewInfo = null;
        }

        #endregion private

        #region ILayoutSettings

        public override void SaveLayoutSettings()
        {
            if (string.IsNullOrEmpty(fUserSettingFormName))
            {
                return;
            }

            // Layout serialization or storage errors are dropped, but CommitAll below still runs.
            using (var stream = new MemoryStream())
            {
                try
                {
                    DockManager.SaveLayoutToStream(stream);
                    BusinessServices.UserSetting.UpdateUserSetting(fMainForm.GetType().Name, stream.ToArray(), "AllControls", fUserSettingFormName);
                }
                catch (Exception)
                {
                }
            }

            BusinessServices.Data.CommitAll();
        }

        #endregion ILayoutSettings

        #region IApplicationContent

        /// <summary>
        /// Shows the new details placed in new order stored in DockManager.
        /// </summary>
        /// <param name="viewInfo"></param>
        public void ShowDetailsInToDock(ViewInfoDto viewInfo, bool restoreLayoutInDockManager)
        {
            DockManager.Clear();
            DockManager.BeginUpdate();

            try
            {
                CreateDetailPanels(viewInfo);
                if (viewInfo.Details.Any())
                {
                    fRestoreLayoutInDockManager = restoreLayoutInDockManager;
                    RestoreFormLayoutInDockManager(viewInfo);
                }
                else
                {
                    ClearActiveDetails();
                }
            }
            finally
            {
                DockManager.EndUpdate();
            }
        }

        /// <summary>
        /// Docks details in list order. The first panel, and any detail marked NewDockGroup, docks
        /// at index 0 of its edge. Every other panel docks onto the panel placed just before it,
        /// using its own DefaultDockStyle. Width is set before docking and height after.
        /// </summary>
        private void ArrangeDetailsToDefaultDockStyle(ViewInfoDto viewInfo)
        {
            if (viewInfo is null || viewInfo.Details.IsEmpty())
            {
                return;
            }
            DockPanel orientedDockPanel = null;
            foreach (var detail in viewInfo.Details)
            {
                var panel = GetDockPanelByName(detail.DetailUC.Caption);
                if (panel is not null)
                {
                    panel.Visibility = DockVisibility.Visible;
                    SetPanelWidth(detail, panel);
                    if (detail.NewDockGroup || orientedDockPanel is null)
                    {
                        panel.DockTo(detail.DefaultDockStyle, 0);
                    }
                    else
                    {
                        panel.DockTo(orientedDockPanel, detail.DefaultDockStyle);
                    }
                    SetPanelHeight(detail, panel);
                    if (detail.AutoHide)
                    {
                        panel.Visibility = DockVisibility.AutoHide;
                    }
                    orientedDockPanel = panel;
                    panel.Visibility = detail.AutoHide ? DockVisibility.AutoHide : DockVisibility.Visible;
                }
            }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||. Height is set for a new group docked at the top or
        /// bottom, or whenever a custom ratio exists. It uses this control's Height: at 800 with
        /// the default ratio, the panel gets Convert.ToInt32(800 * .25) = 200.
        /// </summary>
        private void SetPanelHeight(DetailViewInfoDto viewInfo, DockPanel panel)
        {
            if (viewInfo.NewDockGroup && viewInfo.DefaultDockStyle.In(DockingStyle.Bottom, DockingStyle.Top) || !viewInfo.IsDefaultHeightRatio)
            {
                double ratio = viewInfo.IsDefaultHeightRatio ? .25 : viewInfo.HeightRatio;
                panel.Height = Convert.ToInt32(Height * ratio);
            }
        }

        /// <summary>
        /// Same rule for left or right groups, but based on the main form's Width. At 1200 with
        /// WidthRatio 0.3, the panel gets 360.
        /// </summary>
        private void SetPanelWidth(DetailViewInfoDto viewInfo, DockPanel panel)
        {
            if (viewInfo.NewDockGroup && viewInfo.DefaultDockStyle.In(DockingStyle.Left, DockingStyle.Right) || !viewInfo.IsDefaultWidthRatio)
            {
                double ratio = viewInfo.IsDefaultWidthRatio ? .25 : viewInfo.WidthRatio;
                panel.Width = Convert.ToInt32(fMainForm.Width * ratio);
            }
        }
        
        /// <summary>
        /// Each detail gets a floating, hidden panel. It stays hidden until a restored layout or
        /// ArrangeDetailsToDefaultDockStyle shows it. IDs come from index + 1, so the same position
        /// in Details always gets the same ID when the view is rebuilt.
        /// </summary>
        private void CreateDetailPanels(ViewInfoDto viewInfo)
        {
            for (int i = 0; i < viewInfo.Details.Count; i++)
            {
                var details = viewInfo.Details[i];
                var dockPanel = DockManager.AddPanel(DockingStyle.Float);
                dockPanel.ID = GetNextGuid(i + 1);

                dockPanel.ControlContainer.Controls.Add((Control)details.DetailUC);
                dockPanel.Text = details.DetailUC.Caption;
                dockPanel.Name = details.DetailUC.Name;
                dockPanel.Visibility = DockVisibility.Hidden;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components is not null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(ApplicationContentUC));
            barAndDockingControllerApplicationContent = new DevExpress.XtraBars.BarAndDockingController(components);
            dockManagerApplicationContent = new DockManager(components);
            panelControlContent = new DevExpress.XtraEditors.PanelControl();
            ((ISupportInitialize)barAndDockingControllerApplicationContent).BeginInit();
            ((ISupportInitialize)dockManagerApplicationContent).BeginInit();
            ((ISupportInitialize)panelControlContent).BeginInit();
            SuspendLayout();
            // 
            // barAndDockingControllerApplicationContent
            // 
            barAndDockingControllerApplicationContent.PaintStyleName = "Skin";
            barAndDockingControllerApplicationContent.PropertiesBar.AllowLinkLighting = false;
            // 
            // dockManagerApplicationContent
            // 
            dockManagerApplicationContent.AutoHideSpeed = 20;
            dockManagerApplicationContent.Controller = barAndDockingControllerApplicationContent;
            dockManagerApplicationContent.DockingOptions.HideImmediatelyOnAutoHide = true;
            dockManagerApplicationContent.DockingOptions.ShowCloseButton = false;
            dockManagerApplicationContent.Form = this;
            dockManagerApplicationContent.LayoutVersion = "Main";
            dockManagerApplicationContent.TopZIndexControls.AddRange(new[] { "DevExpress.XtraBars.BarDockControl", "System.Windows.Forms.StatusBar", "DevExpress.XtraBars.Ribbon.RibbonStatusBar", "DevExpress.XtraBars.Ribbon.RibbonControl" });
            // 
            // panelControlContent
            // 
            resources.ApplyResources(panelControlContent, "panelControlContent");
            panelControlContent.Name = "panelControlContent";
            // 
            // ApplicationContentUC
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(panelControlContent);
            Name = "ApplicationContentUC";
            ((ISupportInitialize)barAndDockingControllerApplicationContent).EndInit();
            ((ISupportInitialize)dockManagerApplicationContent).EndInit();
            ((ISupportInitialize)panelControlContent).EndInit();
            ResumeLayout(false);
        }

        #endregion IApplicationContent

        #region IBaseUC

        /// <summary>
        /// Explicit interface members forward to the inherited Control properties, so the interface
        /// and the control always report the same values.
        /// </summary>
        string Common.UI.Interfaces.UserControls.IBaseUC.Name { get => Name; set => Name = value; }
        object Common.UI.Interfaces.UserControls.IBaseUC.Tag { get => Tag; set => Tag = value; }
        bool Common.UI.Interfaces.UserControls.IBaseUC.Enabled { get => Enabled; set => Enabled = value; }

        #endregion IBaseUC
    }
}
