using DevExpress.XtraLayout;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Utils;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.UserControls.Base
{
    /// <summary>
    /// Works with a LayoutControl object to manage the modifications.
    /// </summary>
    public class BaseLayoutControlUC : EditableBaseUC
    {
        private bool fAllowCustomizeLayoutControl = false;
        /// <summary>
        /// The reference to the object of type <see cref="DevExpress.XtraLayout.LayoutControl"/> passed when the
        /// constructor was called.
        /// </summary>
        /// 
        /// <remarks>
        /// If not editing the layout is not recommended to use this property.
        /// </remarks>
        protected virtual LayoutControl LayoutControl
        {
            // Goes through the virtual GetLayoutControl, so derived classes can supply their own
            // control. With the parameterless constructor this is null unless overridden.
            get { return GetLayoutControl(); }
        }

        protected bool AllowCustomizeLayoutControl
        {
            get { return fAllowCustomizeLayoutControl; }
            set
            {
                // Skipping an unchanged value avoids pushing the same setting to the layout
                // control again.
                if (fAllowCustomizeLayoutControl == value) return;

                fAllowCustomizeLayoutControl = value;
                LayoutControlHelper.SetAllowCustomizeLayoutControl(LayoutControl, fAllowCustomizeLayoutControl);
            }
        }

        private readonly DevExpress.XtraLayout.LayoutControl fLayoutControl;
        /// <summary>
        /// Constructor for derived classes with empty LayoutControl object
        /// </summary>
        /// <param name="layoutControl">Layout control subelements to respond to layout modifications</param>
        public BaseLayoutControlUC(DevExpress.XtraLayout.LayoutControl layoutControl) : this()
        {
            // this() has already run InitializeComponent and hooked Load before the control is
            // stored and added.
            fLayoutControl = layoutControl;
            this.Controls.Add(fLayoutControl);
        }
        /// <summary>
        /// Constructor for derived classes
        /// </summary>
        public BaseLayoutControlUC()
        {
            InitializeComponent();
            this.Load += BaseLayoutControlUC_Load;
        }

        private void BaseLayoutControlUC_Load(object sender, EventArgs e)
        {
            // Reapplies the stored flag once the control is loaded, so a value set before then
            // still takes effect on the layout control in use.
            LayoutControlHelper.SetAllowCustomizeLayoutControl(LayoutControl, fAllowCustomizeLayoutControl);
        }

        protected override List<LayoutSetting> GetControlLayoutSettingsToSave()
        {
            // No layout control means there is nothing to save, so null is returned instead of an
            // empty list.
            if (LayoutControl == null) return null;

            List<LayoutSetting> layoutSettings = new List<LayoutSetting>();

            using (var stream = new MemoryStream())
            {
                LayoutControl.SaveLayoutToStream(stream);

                LayoutSetting settingForAddLoadPlanForm =
                    new LayoutSetting(UserSettingFormName, this.Name, LayoutControl.Name, stream.ToArray());

                layoutSettings.Add(settingForAddLoadPlanForm);
            }

            return layoutSettings;
        }
        protected override bool RestoreLayoutSettings(LayoutSetting setting)
        {
            // Only a setting whose name matches this control's name and that holds data is
            // applied. False means nothing was restored.
            if (LayoutControl == null || setting.SettingName != LayoutControl.Name || !setting.HasSetting)
                return false;

            using (var stream = new MemoryStream(setting.Layout))
                LayoutControl.RestoreLayoutFromStream(stream);

            return true;
        }
        protected internal virtual DevExpress.XtraLayout.LayoutControl GetLayoutControl()
        {
            return fLayoutControl;
        }

        protected override bool GetIsModified()
        {
            return LayoutControl != null && GetIsModified(LayoutControl);
        }

        /// <summary>
        /// Depth-first search that stops at the first modified editor. An unmodified editor's
        /// children are still searched.
        /// </summary>
        private static bool GetIsModified(Control control)
        {
            var controlAsIEditableUC = control as IEditableBaseUC;

            if (controlAsIEditableUC != null && controlAsIEditableUC.IsModified)
                return true;

            // Lest do it with recursion
            foreach (Control subControl in control.Controls)
            {
                if (GetIsModified(subControl)) return true;
            }

            return false;
        }
        protected override bool DoSaveModifications()
        {
            return LayoutControl != null && DoSaveModifications(LayoutControl);
        }

        /// <summary>
        /// Every editor is asked to save, in depth-first order; true only when none of them
        /// fails.
        /// </summary>
        private static bool DoSaveModifications(Control control)
        {
            var controlAsIEditableUC = control as IEditableBaseUC;

            // A non-editor yields null here, so the explicit != false comparison is needed.
            bool saved = controlAsIEditableUC?.SaveModifications() != false;

            // Lest do it with recursion
            foreach (Control subControl in control.Controls)
            {
                saved = DoSaveModifications(subControl) && saved;
            }

            return saved;
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BaseLayoutControlUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "BaseLayoutControlUC";
            this.Size = new System.Drawing.Size(1076, 744);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
