using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// Form to select one instance from a list of instances of one type.
    /// </summary>
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class SelectItemForm :
        BaseOKCancelForm
    {
        #region Private Members

        /// <summary>
        /// Container for components.
        /// </summary>
        private IContainer components;
        #endregion

        #region Public Properties

        /// <summary>
        /// Each form builds its own grid with the BaseGridUC view. It is exposed through the
        /// interface, but the instance is always a BaseGridUC.
        /// </summary>
        internal IBaseGridUC BaseGridUC { get; } = new BaseGridUC(GuiView.BaseGridUC);

        #endregion

        /// <summary>
        /// Create the form based upon the configuration, display fields and user settings.
        /// </summary>
        /// <param name="collection">Collection from which we can chose one object</param>
        /// <param name="selectedModule"></param>
        /// <param name="gridFields"></param>
        public SelectItemForm(IEnumerable<IModuleIo> collection, IModuleBase selectedModule, List<GridField> gridFields) : base(TmForms.SelectModuleIoForm)
        {
            // InitializeComponent runs first, so the content panel is set up before InitDisplay
            // adds the grid to it.
            InitializeComponent();
            InitDisplay(collection, selectedModule, gridFields);
        }

        #region Events

        /// <summary>
        /// Occurs when the user clicks the OK button.
        /// </summary>
        internal event OkClickEvent OnOkClick;

        /// <summary>
        /// Event that occurs when 'OK' is clicked.
        /// </summary>
        /// <param name="selectedItem">The selected item.</param>
        internal delegate void OkClickEvent(IModuleIo selectedItem);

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
        /// This is the grid which shows alll the used selectable modules. 
        /// </summary>
        private void InitDisplay(IEnumerable<IModuleIo> collection, IModuleBase selectedModule, List<GridField> gridFields)
        {
            // A double-click on a row confirms the choice just like pressing OK.
            BaseGridUC.DoubleClickRecord += fBaseGridUC_DoubleClickRecord;
            // The cast holds because the property initializer always creates a BaseGridUC, which
            // is a UserControl.
            panelControlContent.Controls.Add((UserControl)BaseGridUC);
            // Rows must be loaded before SetActiveRow, or there is no row to focus on.
            BaseGridUC.GridController.Configure(collection, gridFields);
            // Focuses the row of the module that is already chosen, so the user starts from the
            // current choice.
            BaseGridUC.SetActiveRow(selectedModule);
        }

        /// <summary>
        /// Occurs when the user Clicks the OK button.
        /// </summary>
        protected override void ButtonOKClick()
        {
            // The handler runs only when something subscribes and a record is focused. An OK with
            // no focused row just closes the form. DialogResult is not set here.
            if (OnOkClick != null)
            {
                var selectedItem = BaseGridUC.GetFocusedRecord<IModuleIo>();
                if (selectedItem != null)
                {
                    OnOkClick(selectedItem);
                }
            }
            // Runs in every case, whether or not the handler was called.
            Close();
        }

        /// <summary>
        /// Occurs when the user Clicks the Cancel button.
        /// </summary>
        protected override void ButtonCancelClick()
        {
            // Raised before closing, so handlers still see the open form.
            OnCancelClick?.Invoke();
            Close();
        }

        /// <summary>
        /// Event that occurs when double click on a grid row
        /// </summary>
        private void fBaseGridUC_DoubleClickRecord(object sender, DoubleClickRecordEventArgs e)
        {
            // Reuses the OK path, so a double-click also closes the form.
            ButtonOKClick();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Dispose all components.
        /// </summary>
        /// <param name="disposing">If disposing</param>
        protected override void Dispose(bool disposing)
        {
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
            this.panelControlContent.Size = new System.Drawing.Size(490, 310);
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Location = new System.Drawing.Point(0, 310);
            this.panelControlButtons.Size = new System.Drawing.Size(490, 41);
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Size = new System.Drawing.Size(490, 49);
            // 
            // clientPanel
            // 
            this.clientPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.clientPanel.Appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.clientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.clientPanel.Appearance.Options.UseBackColor = true;
            this.clientPanel.Location = new System.Drawing.Point(0, 49);
            this.clientPanel.LookAndFeel.SkinName = "Black";
            this.clientPanel.Size = new System.Drawing.Size(490, 351);
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 400);
            this.ribbonStatusBar.Size = new System.Drawing.Size(490, 31);
            // 
            // SelectItemForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(490, 431);
            this.MinimumSize = new System.Drawing.Size(320, 230);
            this.Name = "SelectItemForm";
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
