/*
 * Asks the user to choose offline activation or deactivation and reports the choice through
 * DialogResult, then closes. The two buttons and the two popup-menu items each route to the same
 * pair of methods.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;

namespace Fentavex.TypicalManager.Client.Forms
{
    public partial class LoginOfflineForm : BaseModalForm, ILoginOfflineForm
    {
        public LoginOfflineForm()
        {
            InitializeComponent();
        }

        #region EventHandlers

        private void barButtonItemDeActivate_ItemClick(object sender, EventArgs e)
        {
            DeActivateLicense();
        }

        private void barButtonItemActivate_ItemClick(object sender, EventArgs e)
        {
            ActivateLicense();
        }

        private void simpleButtonDeActivate_Click(object sender, EventArgs e)
        {
            DeActivateLicense();
        }

        private void simpleButtonActivate_Click(object sender, EventArgs e)
        {
            ActivateLicense();
        }

        #endregion EventHandlers
      
        /// <summary>
        /// OK signals activation. DialogResult is set before Close so that ShowDialog returns it.
        /// </summary>
        private void ActivateLicense()
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// No signals deactivation, which keeps it apart from Cancel, the result when the window is
        /// simply closed.
        /// </summary>
        private void DeActivateLicense()
        {
            DialogResult = DialogResult.No;
            Close();
        }
    }
}
