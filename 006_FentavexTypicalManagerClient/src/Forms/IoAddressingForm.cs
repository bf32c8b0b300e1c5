/*
 * Lets the user pick an IO format for one named unit and shows that unit's start addresses in a
 * grid. The constructor stores its arguments, then fills the lookup from the format collection and
 * builds the grid over the address list it was given. The form computes no grid data and makes no
 * validation decision of its own. Unbound-column requests from the grid are passed to the
 * CustomUnBoundColumnData event. On OK, the selected format is passed to ValidateIoAddressingData,
 * and the dialog closes only if that check does not return false.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraNavBar;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Client.Properties;

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class IoAddressingForm : BaseOKCancelForm
    {
        #region Members

        private readonly DevExpress.Xpo.XPCollection<IoFormat> fIoFormatCollection;
        private readonly IoFormat fDefaultIoFormat;
        /// <summary>
        /// Column definitions that go to the grid controller together with IoAddresses.
        /// </summary>
        private readonly List<GridField> fIoTypeGridFields;
        private BaseGridUC fIoTypeGridView;

        private readonly string fIoUnitName;

        private IContainer components = null;
        private PanelControl panelControlIoFormat;
        private PanelControl panelControlAddresses;
        private LabelControl labelControlIoFormat;
        private LookUpEdit lookUpEditIoFormat;
        private LabelControl labelControlUnitNameData;

        #endregion
        #region Properties

        /// <summary>
        /// The same list instance the caller passed in, also handed to the grid controller.
        /// </summary>
        public List<ClientEntity.IoStartAddress> IoAddresses { get; }

        public IoFormat IoFormat
        {
            // Returns null when nothing is selected or the edit value is not an IoFormat.
            get { return lookUpEditIoFormat.EditValue as IoFormat; }
        }

        #endregion
        #region Events

        /// <summary>
        /// The form only relays this event, so unbound cells get their values from whoever
        /// subscribes.
        /// </summary>
        internal event Fentavex.TypicalManager.Common.UI.Events.OnCustomUnboundColumnData CustomUnBoundColumnData;
        /// <summary>
        /// Asked on OK with the selected format. A result of false keeps the dialog open.
        /// </summary>
        internal event ValidateData ValidateIoAddressingData;

        #endregion
        #region Private Methods

        #region Init

        public IoAddressingForm(DevExpress.Xpo.XPCollection<IoFormat> ioFormatCollection, IoFormat defaultIoFormat, string ioUnitName,
                                    List<ClientEntity.IoStartAddress> ioTypeCollection, List<GridField> ioTypeGridFields)
                                                                          : base(Utils.TmForms.IoAddressingForm)
        {
            // Must come before InitView, which writes to controls that InitializeComponent
            // creates.
            InitializeComponent();

            fIoFormatCollection = ioFormatCollection;
            fDefaultIoFormat = defaultIoFormat;
            fIoUnitName = ioUnitName;
            IoAddresses = ioTypeCollection;
            fIoTypeGridFields = ioTypeGridFields;

            // Runs after every field is assigned, because InitView reads them.
            InitView();
        }

        private void InitView()
        {
            labelControlUnitNameData.Text = fIoUnitName;
            GuiSupport.SetFontToTitleFont(labelControlUnitNameData);

            InitIoFormat();
            InitIoTypeView();
        }

        private void InitIoFormat()
        {
            // A null collection is tolerated here. DataSource below is still set, just to null.
            if ( fIoFormatCollection != null )
                fIoFormatCollection.DisplayableProperties = "Name";

            lookUpEditIoFormat.Properties.DisplayMember = "Name";
            // With no ValueMember, the edit value is the selected IoFormat object itself, which is
            // why IoFormat and ValidData cast it.
            lookUpEditIoFormat.Properties.ValueMember = null;
            lookUpEditIoFormat.Properties.DataSource = fIoFormatCollection;
            lookUpEditIoFormat.EditValue = fDefaultIoFormat;

            // Once a format is selected, the user cannot clear it back to null.
            lookUpEditIoFormat.Properties.AllowNullInput = DefaultBoolean.False;
            lookUpEditIoFormat.Properties.NullText = string.Empty;

            lookUpEditIoFormat.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            lookUpEditIoFormat.Properties.ShowHeader = false;
        }

        private void InitIoTypeView()
        {
            fIoTypeGridView = new BaseGridUC(BaseGridUC.GridMode.GridView, GuiSupport.GuiView.IoFormatGridTableView
                                            ,GuiSupport.DragDropMode.None, GuiSupport.Position.Left)
            {
                CancelAllOnEscape = false
            };

            fIoTypeGridView.GridController.Configure(IoAddresses, fIoTypeGridFields);
            // The grid controller gets the data first, and the unbound-column handler is attached
            // afterwards.
            fIoTypeGridView.GridController.DoCustomUnboundColumnData += HandleCustomUnboundColumnData;

            // The grid is created in code rather than in the designer, so it is placed into the
            // address panel here.
            panelControlAddresses.Controls.Add(fIoTypeGridView);
        }

        private void HandleCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // With no subscriber, the grid request gets no value from this form.
            CustomUnBoundColumnData?.Invoke(sender, e);
        }

        #endregion
        protected override void ButtonOKClick()
        {
            if ( ValidData() )
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            // Reached only when validation fails. The error is shown and the dialog stays open.
            FormDialog.ShowErrorDialog("Error_NoValidIOFormatAvailable".Translate());
        }

        private bool ValidData()
        {
            // The comparison is against false, so a null result counts as valid. For example, no
            // subscriber gives null, null != false is true, and OK is accepted. With several
            // handlers, only the last handler's return value is used.
            return ValidateIoAddressingData?.Invoke(lookUpEditIoFormat.EditValue as IoFormat) != false;
        }

        #endregion
        #region Nested Types

        internal delegate bool ValidateData(IoFormat ioFormat);

        #endregion
        #region Overrides

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Designer

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IoAddressingForm));
            this.panelControlIoFormat = new PanelControl();
            this.labelControlUnitNameData = new LabelControl();
            this.lookUpEditIoFormat = new LookUpEdit();
            this.labelControlIoFormat = new LabelControl();
            this.panelControlAddresses = new PanelControl();
            ((ISupportInitialize)(this.panelControlContent)).BeginInit();
            this.panelControlContent.SuspendLayout();
            ((ISupportInitialize)(this.panelControlButtons)).BeginInit();
            ((ISupportInitialize)(this.ribbon)).BeginInit();
            ((ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((ISupportInitialize)(this.panelControlIoFormat)).BeginInit();
            this.panelControlIoFormat.SuspendLayout();
            ((ISupportInitialize)(this.lookUpEditIoFormat.Properties)).BeginInit();
            ((ISupportInitialize)(this.panelControlAddresses)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlContent
            // 
            this.panelControlContent.Controls.Add(this.panelControlAddresses);
            this.panelControlContent.Controls.Add(this.panelControlIoFormat);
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
            this.clientPanel.Appearance.BackColor = ((Color)(resources.GetObject("clientPanel.Appearance.BackColor")));
            this.clientPanel.Appearance.BackColor2 = ((Color)(resources.GetObject("clientPanel.Appearance.BackColor2")));
            this.clientPanel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("clientPanel.Appearance.GradientMode")));
            this.clientPanel.Appearance.Options.UseBackColor = true;
            this.clientPanel.LookAndFeel.SkinName = "Black";
            resources.ApplyResources(this.clientPanel, "clientPanel");
            // 
            // ribbonStatusBar
            // 
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            this.ribbonStatusBar.MinimumSize = new Size(442, 31);
            // 
            // panelControlIoFormat
            // 
            this.panelControlIoFormat.Controls.Add(this.labelControlUnitNameData);
            this.panelControlIoFormat.Controls.Add(this.lookUpEditIoFormat);
            this.panelControlIoFormat.Controls.Add(this.labelControlIoFormat);
            resources.ApplyResources(this.panelControlIoFormat, "panelControlIoFormat");
            this.panelControlIoFormat.Name = "panelControlIoFormat";
            // 
            // labelControlUnitNameData
            // 
            resources.ApplyResources(this.labelControlUnitNameData, "labelControlUnitNameData");
            this.labelControlUnitNameData.Name = "labelControlUnitNameData";
            // 
            // lookUpEditIoFormat
            // 
            resources.ApplyResources(this.lookUpEditIoFormat, "lookUpEditIoFormat");
            this.lookUpEditIoFormat.Name = "lookUpEditIoFormat";
            this.lookUpEditIoFormat.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(((ButtonPredefines)(resources.GetObject("lookUpEditIoFormat.Properties.Buttons"))))});
            // 
            // labelControlIoFormat
            // 
            resources.ApplyResources(this.labelControlIoFormat, "labelControlIoFormat");
            this.labelControlIoFormat.Name = "labelControlIoFormat";
            // 
            // panelControlAddresses
            // 
            resources.ApplyResources(this.panelControlAddresses, "panelControlAddresses");
            this.panelControlAddresses.Name = "panelControlAddresses";
            // 
            // IoAddressingForm
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "IoAddressingForm";
            ((ISupportInitialize)(this.panelControlContent)).EndInit();
            this.panelControlContent.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControlButtons)).EndInit();
            ((ISupportInitialize)(this.ribbon)).EndInit();
            ((ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            this.clientPanel.PerformLayout();
            ((ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((ISupportInitialize)(this.panelControlIoFormat)).EndInit();
            this.panelControlIoFormat.ResumeLayout(false);
            this.panelControlIoFormat.PerformLayout();
            ((ISupportInitialize)(this.lookUpEditIoFormat.Properties)).EndInit();
            ((ISupportInitialize)(this.panelControlAddresses)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
