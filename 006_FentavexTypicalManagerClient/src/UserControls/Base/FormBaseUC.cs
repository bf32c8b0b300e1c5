namespace Fentavex.TypicalManager.Client.UserControls.Base
{
    public partial class FormBaseUC : BaseUC, Interfaces.IFormBaseUC
    {
        /// <summary>
        /// Initializes a new instance of the FormBaseUC class.
        /// </summary>
        public FormBaseUC()            
        {
            InitializeComponent();
            // Docks Fill at construction; BaseUC_Load also enforces Fill on load.
            SetSettings();            
        }

        private void SetSettings()
        {
            this.Dock = System.Windows.Forms.DockStyle.Fill;
        }
    }
}
