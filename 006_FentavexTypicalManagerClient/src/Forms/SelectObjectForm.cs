/*
 * Shows a list of IModuleIo items in a grid and lets the user pick one, reporting the pick through
 * events before the form closes. The constructor runs the designer layout first. InitDisplay then
 * adds the grid to the content panel, builds its columns from the given GridField list and focuses
 * the row of the selected object. OK, Cancel and a double-click on a row each raise their event,
 * set DialogResult and close, so a caller can take the choice from OnOKClick or from the dialog
 * result.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class SelectObjectForm : BaseOKCancelForm
    {
        #region Private Members

        /// <summary>
        /// Container for components.
        /// </summary>
        private IContainer components;
        #endregion

        #region Private Members

        /// <summary>
        /// Grid built with the BaseGridUC view layout; it is created along with the form and placed
        /// into panelControlContent by InitDisplay.
        /// </summary>
        private readonly BaseGridUC fBaseGridUC = new BaseGridUC(GuiView.BaseGridUC);

        #endregion

        /// <summary>
        /// Create the form based upon the configuration, display fields and user settings. 
        /// </summary>
        public SelectObjectForm(IEnumerable<IModuleIo> collection, IFentavexBase selectedObject, List<GridField> gridFields) : base(TmForms.SelectSpareIOUtilityModuleForm)
        {
            // Designer setup comes first so panelControlContent is configured before InitDisplay
            // adds the grid to it.
            InitializeComponent();
            InitDisplay(collection, selectedObject, gridFields);
        }

        #region Events

        /// <summary>
        /// Occurs when the user clicks the OK button.
        /// </summary>
        internal event OKClickEvent OnOKClick;

        /// <summary>
        /// Event that occurs when 'OK' is clicked.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="selectedItem">The selected item. This can be a UtilityModunle or a SpareIoUtilityModnule</param>
        internal delegate void OKClickEvent(object sender, object selectedItem);

        /// <summary>
        /// Occurs when the user clicks the Cancel button.
        /// </summary>
        internal event CancelClickEvent OnCancelClick;

        /// <summary>
        /// Event that occurs when 'Cancel' is clicked.
        /// </summary>
        internal delegate void CancelClickEvent();

        #endregion

        #region Private Methods

        /// <summary>
        /// The BaseGridUC object.
        /// This is the grid which shows all the utility modules. 
        /// </summary>
        private void InitDisplay(IEnumerable<IModuleIo> collection, IFentavexBase selectedObject, List<GridField> gridFields)
        {
            // A double-click on a row takes the same path as the OK button.
            fBaseGridUC.DoubleClickRecord += OnDoubleClickRecord;
            panelControlContent.Controls.Add(fBaseGridUC);
            // Rows are loaded here, before SetActiveRow, so the selected object's row exists when
            // it is focused.
            fBaseGridUC.GridController.Configure(collection, gridFields);
            fBaseGridUC.SetActiveRow(selectedObject);
        }

        protected override void ButtonOKClick()
        {
            // The focused record is passed as a plain object with the form as sender; listeners
            // cast it themselves.
            OnOKClick?.Invoke(this, fBaseGridUC.GetFocusedRecord());
            // Set whether or not anyone listens to OnOKClick, so a ShowDialog caller sees OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void ButtonCancelClick()
        {
            // Listeners are told before the result is set and the form closes.
            OnCancelClick?.Invoke();
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Expression-bodied handler that forwards to ButtonOKClick.
        /// </summary>
        private void OnDoubleClickRecord(object sender, DoubleClickRecordEventArgs e) => ButtonOKClick();

        #endregion

        #region Dispose

        /// <summary>
        /// Dispose all components.
        /// </summary>
        /// <param name="disposing">If disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Only on an explicit Dispose call, not from the finalizer path, are the components
            // released.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlContent
            // 
            this.panelControlContent.Size = new System.Drawing.Size(440, 328);
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Location = new System.Drawing.Point(0, 328);
            this.panelControlButtons.Size = new System.Drawing.Size(440, 41);
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Size = new System.Drawing.Size(440, 49);
            // 
            // clientPanel
            // 
            this.clientPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.clientPanel.Appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.clientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.clientPanel.Appearance.Options.UseBackColor = true;
            this.clientPanel.Location = new System.Drawing.Point(0, 49);
            this.clientPanel.LookAndFeel.SkinName = "Black";
            this.clientPanel.Size = new System.Drawing.Size(440, 369);
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 418);
            this.ribbonStatusBar.Size = new System.Drawing.Size(440, 31);
            // 
            // SelectObjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(440, 449);
            this.MinimumSize = new System.Drawing.Size(324, 225);
            this.Name = "SelectObjectForm";
            this.Text = "Select item";
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
