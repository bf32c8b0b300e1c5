/*
 * A tree-list panel that adds Export and Import command buttons through the button extender
 * helper. Clicking either button only invokes IoPanelExport or IoPanelImport with empty arguments,
 * so subscribers do the actual work. Export is registered as a selection command fed by the
 * selected IIoPanelProductWrapper items, and Import as a single-item command with no item source.
 * Every enable and visibility predicate returns true, so neither button depends on the selection.
 * AddLayoutItem lets callers insert extra items into the footer group.
 */
using System;

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI.Interfaces.Extenders;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Interface.PresentationLayer;

namespace Fentavex.TypicalManager.Client.UserControls
{
    public class ProjectIoPanelUC : BaseDBTreeListUC, IButtonExtender
    {
        #region Fields

        /// <summary>
        /// These are plain delegate fields rather than events, so code in the assembly can assign
        /// or invoke them directly.
        /// </summary>
        internal EventHandler IoPanelExport;
        internal EventHandler IoPanelImport;

        /// <summary>
        /// Left null until ButtonExtenderHelper first resolves it.
        /// </summary>
        private IButtonExtenderHelper fButtonExtenderHelper;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent runs before the buttons are added.
        /// </summary>
        public ProjectIoPanelUC()
        {
            this.InitializeComponent();
            this.AddExportButton();
            this.AddImportButton();
        }

        #endregion

        #region Properties

        private IButtonExtenderHelper ButtonExtenderHelper
        {
            get
            {
                // Resolves the helper from the ServiceLocator on first access and caches it in the
                // field.
                return this.fButtonExtenderHelper ?? (this.fButtonExtenderHelper = ServiceLocator.Get<IButtonExtenderHelper>());
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Places the new item to the left of the footer item at that index; for example, index 0
        /// puts it before the first item.
        /// </summary>
        public void AddLayoutItem(DevExpress.XtraLayout.LayoutControlItem layoutControlItem, int index)
        {
            this.layoutControlGroup_Footer.AddItem(layoutControlItem, this.layoutControlGroup_Footer.Items[index], DevExpress.XtraLayout.Utils.InsertType.Left);
        }

        #endregion

        #region Private methods

        private void AddExportButton()
        {
            // Export goes at position 2 and receives the current selection as a list.
            this.ButtonExtenderHelper.AddCommandButton(
                this,
                Properties.Resources.Caption_Export,
                this.DoExport,
                this.CanExport,
                this.IsExportButtonVisible,
                this.GetSelectedItems<IIoPanelProductWrapper>,
                2);
        }

        private void AddImportButton()
        {
            // The type argument is explicit because a null item source gives the compiler nothing
            // to infer it from. Import goes at position 1.
            this.ButtonExtenderHelper.AddCommandButton<IIoPanelProductWrapper>(
                this,
                Properties.Resources.Caption_Import,
                this.DoImport,
                this.CanImport,
                this.IsImportButtonVisible,
                null,
                1);
        }

        private void DoExport(System.Collections.Generic.List<IIoPanelProductWrapper> selection)
        {
            // The selection is not forwarded, and handlers receive EventArgs.Empty.
            this.IoPanelExport?.Invoke(this, EventArgs.Empty);
        }

        private void DoImport(IIoPanelProductWrapper item)
        {
            this.IoPanelImport?.Invoke(this, EventArgs.Empty);
        }

        private bool CanExport(System.Collections.Generic.List<IIoPanelProductWrapper> selection)
        {
            return true;
        }

        private bool IsExportButtonVisible(System.Collections.Generic.List<IIoPanelProductWrapper> selection)
        {
            return true;
        }

        private bool CanImport(IIoPanelProductWrapper item)
        {
            return true;
        }

        private bool IsImportButtonVisible(IIoPanelProductWrapper item)
        {
            return true;
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.fPopupMenuBaseDBTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fLayoutControl_Footer)).BeginInit();
            this.SuspendLayout();
            // 
            // fLayoutControl_Footer
            // 
            this.fLayoutControl_Footer.Location = new System.Drawing.Point(0, -35);
            this.fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.BackColor = System.Drawing.Color.LightGray;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.Font = new System.Drawing.Font("Tahoma", 10.25F);
            this.fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.Options.UseBackColor = true;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.Options.UseFont = true;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.Options.UseTextOptions = true;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceItemCaption.Options.UseTextOptions = true;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.fLayoutControl_Footer.Size = new System.Drawing.Size(0, 35);
            // 
            // ProjectIoPanelUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "ProjectIoPanelUC";
            this.Size = new System.Drawing.Size(0, 0);
            ((System.ComponentModel.ISupportInitialize)(this.fPopupMenuBaseDBTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fLayoutControl_Footer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
