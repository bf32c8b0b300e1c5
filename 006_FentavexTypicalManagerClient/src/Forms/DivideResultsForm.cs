/*
 * Shows the outcome of dividing I/O over panels: how many panels succeeded, had no I/O to divide
 * or failed, their total, and a list of the failed ones. The constructor builds the controls and
 * fills them from the DivideResult. When nothing failed, the list box is dropped and the form's
 * maximum height shrinks by the list's height. OK closes the form.
 */
namespace Fentavex.TypicalManager.Client.Forms
{
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using Fentavex.TypicalManager.Common.UI;

    /// <summary>
    /// Form showing the results of dividing I/O over panels.
    /// </summary>
    [System.ComponentModel.TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public partial class DivideResultsForm : BaseOKForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DivideResultsForm"/> class.
        /// </summary>
        /// <param name="result">
        /// The result.
        /// </param>
        public DivideResultsForm(DivideResult result)
            : base(Utils.TmForms.None_DontSave)
        {
            InitializeComponent();
            // Runs after InitializeComponent because it writes to the labels and list box created
            // there.
            this.Initialize(result);            

            // Do not needed to save and restore layout in this form.
            this.SaveRestoreBaseUC = false;
        }

        private void Initialize(DivideResult result)
        {
            this.NumberOfTotalPanelsLabel.Font = GuiSupport.GetTitleFont(NumberOfTotalPanelsLabel.Font, false);
            this.panelsTotalLabel.Font = GuiSupport.GetTitleFont(NumberOfTotalPanelsLabel.Font, false);
            // The total is the sum of the three groups, e.g. 5 succeeded + 2 without I/O + 3
            // failed gives 10.
            this.NumberOfTotalPanelsLabel.Text = (result.PanelsSucceed + result.PanelsNoIoToDivide + result.PanelsFailed.Count).ToString();
            this.NumberOfPanelsSucceedLabel.Text = result.PanelsSucceed.ToString();
            this.NumberOfPanelsWithoutIo.Text = result.PanelsNoIoToDivide.ToString();
            if (result.PanelsFailed.Count > 0)
            {
                this.NumberOfPanelsFailedLabel.Text = result.PanelsFailed.Count.ToString();
                this.PanelsFailedListBox.DataSource = result.PanelsFailed;
            }
            else
            {
                this.NumberOfPanelsFailedLabel.Text = "0";
                this.clientPanel.Controls.Remove(this.PanelsFailedListBox);
                // The removed list box still reports its height, so both maximum heights drop by
                // it (140 pixels as designed), which lets the autosized panel and form shrink.
                this.clientPanel.MaximumSize = new System.Drawing.Size(this.clientPanel.Width, this.clientPanel.Height - this.PanelsFailedListBox.Height);
                this.MaximumSize = new System.Drawing.Size(this.Width, this.Height - this.PanelsFailedListBox.Height);
            }
        }

        private void SimpleButtonOK_Click(object sender, System.EventArgs e)
        {
            this.Close(); 
        }       
    }
}
