/*
 * Lists project spare IO entries in a grid and lets listeners assign or clear the module of a row.
 * The grid has two columns: the IO configuration text, sorted ascending, and the module product
 * id, shown as an editor button. Pressing that button raises OnDeleteItem for the Left button kind
 * and OnSelectItem for any other kind, each with the focused record. The selected row is then
 * refreshed so the change shows. OK lets OnOkClick listeners veto the OK result through a
 * CancelEventArgs, and the form closes either way.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class SelectSpareIoForm : BaseOKCancelForm
    {
        #region Private Members

        /// <summary>
        /// Container for components.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Grid uses the SelectSpareIo view layout, and its CancelAllOnEscape is switched off.
        /// </summary>
        private readonly BaseGridUC fBaseGridUC = new BaseGridUC(GuiView.SelectSpareIo) { CancelAllOnEscape = false };
        #endregion

        /// <summary>
        /// Create the form based upon the configuration, display fields and user settings.
        /// </summary>
        public SelectSpareIoForm(IEnumerable<IProjectSpareIo> dataSource) : base(TmForms.SpareIOForm)
        {
            // Designer setup must precede InitDisplay, which adds the grid to panelControlContent.
            InitializeComponent();
            InitDisplay(dataSource);
        }

        #region Events

        /// <summary>
        /// Occurs when the user clicks the OK button.
        /// </summary>
        internal event CancelEventHandler OnOkClick;

        /// <summary>
        /// Raised when a row's editor button of any kind other than Left is pressed.
        /// </summary>
        internal event ItemEventHandler<IProjectSpareIo> OnSelectItem;

        /// <summary>
        /// Raised when the Left kind editor button of a row is pressed.
        /// </summary>
        internal event ItemEventHandler<IProjectSpareIo> OnDeleteItem;
        #endregion


        #region Private Methods

        /// <summary>
        /// The BaseGridUC object.
        /// This is the grid which shows all the utility modules. 
        /// </summary>
        private void InitDisplay(IEnumerable<IProjectSpareIo> dataSource)
        {
            panelControlContent.Controls.Add(fBaseGridUC);
            // Columns come from GetDisplayFieldsSelectSpareIoType rather than from the caller.
            fBaseGridUC.GridController.Configure(dataSource, GetDisplayFieldsSelectSpareIoType());
            // Editor button presses in the module column are routed to Manage_SelectUtilityModule.
            fBaseGridUC.GridController.DoButtonEditOnClickEvent += Manage_SelectUtilityModule;
            // Null is passed so no particular entry is chosen as the active row.
            fBaseGridUC.SetActiveRow(null);
        }

        /// <summary>
        /// Return a display field collection for the SelectSpareIoType
        /// </summary>
        private static List<GridField> GetDisplayFieldsSelectSpareIoType()
        {
            // Column headers are read from the client's resources, so their text follows the
            // resource file.
            var configurationHdr = Resources.GetString("GridHeader_IoChannelConfiguration");
            var moduleHdr = Resources.GetString("Gridheader_IoSpareModule");
            // GetMemberName turns each lambda into a member name; the second column binds the
            // nested path ModuleIo.Product.Id.
            List<GridField> result = new List<GridField>
            {
                // IO Configuration
                new GridField(typeof(string), Utils.Reflection.GetMemberName((IProjectSpareIo x) => x.IoConfigurationAsString), configurationHdr, true, DevExpress.Data.ColumnSortOrder.Ascending),
                // Module
                new GridField(typeof(string), Utils.Reflection.GetMemberName((IProjectSpareIo x) => x.ModuleIo.Product.Id), moduleHdr, displayFieldType:GridFieldDisplayFieldType.EditorButton)
            };
            return result;
        }

        private void Manage_SelectUtilityModule(object sender, ButtonPressedEventArgs e)
        {
            // A Left kind button means delete; any other kind means select.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Left)
            {
                if (OnDeleteItem != null)
                {
                    OnDeleteItem(this, GetItemEventArgs());
                    // The row is redrawn after listeners run so a changed module shows at once.
                    fBaseGridUC.gridViewBase.RefreshRow(fBaseGridUC.GridView.GetSelectedRows()[0]);
                }
            }
            else
            {
                if (OnSelectItem != null)
                {
                    OnSelectItem(this, GetItemEventArgs());
                    fBaseGridUC.gridViewBase.RefreshRow(fBaseGridUC.GridView.GetSelectedRows()[0]);
                }
            }
        }

        private ItemEventArgs<IProjectSpareIo> GetItemEventArgs()
        {
            // Wraps whatever record currently has focus in the grid.
            return new ItemEventArgs<IProjectSpareIo>(fBaseGridUC.GetFocusedRecord<IProjectSpareIo>());
        }

        /// <summary>
        /// Occurs when the user Clicks the OK button.
        /// </summary>
        protected override void ButtonOKClick()
        {
            // With no listener, DialogResult is left as it was and the form only closes.
            if (OnOkClick != null)
            {
                var eArgs = new CancelEventArgs();
                OnOkClick(this, eArgs);
                // A listener that sets Cancel keeps DialogResult from becoming OK.
                if (!eArgs.Cancel)
                {
                    DialogResult = DialogResult.OK;
                }
            }
            // Close runs even when a listener cancelled, so a veto changes the result but does not
            // keep the form open.
            Close();
        }

        /// <summary>
        /// Occurs when the user Clicks the Cancel button.
        /// </summary>
        protected override void ButtonCancelClick()
        {
            // Unlike SelectObjectForm, no cancel event is raised here.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Dispose all components.
        /// </summary>
        /// <param name="disposing">If disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only when disposing is true.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectSpareIoForm));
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
            resources.ApplyResources(this.panelControlContent, "panelControlContent");
            // 
            // panelControlButtons
            // 
            resources.ApplyResources(this.panelControlButtons, "panelControlButtons");
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            resources.ApplyResources(this.ribbon, "ribbon");
            // 
            // clientPanel
            // 
            this.clientPanel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("clientPanel.Appearance.BackColor")));
            this.clientPanel.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("clientPanel.Appearance.BackColor2")));
            this.clientPanel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("clientPanel.Appearance.GradientMode")));
            this.clientPanel.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.clientPanel, "clientPanel");
            this.clientPanel.LookAndFeel.SkinName = "Black";
            // 
            // ribbonStatusBar
            // 
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            // 
            // SelectSpareIoForm
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "SelectSpareIoForm";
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
