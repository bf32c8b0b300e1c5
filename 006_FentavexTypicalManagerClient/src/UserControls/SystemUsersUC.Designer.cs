using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using Fentavex.TypicalManager.Client.UserControls.Base;
using System.Windows.Forms;

namespace Fentavex.TypicalManager.Client.UserControls
{
    partial class SystemUsersUC : BaseGridUC
    {
        #region Designer

        private System.ComponentModel.IContainer components = null;
        private SimpleButton simpleButtonManageUsers;
        private LayoutControlItem layoutControlItemTMCC;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.simpleButtonManageUsers = new SimpleButton();
            this.layoutControlItemTMCC = new LayoutControlItem();

            this.simpleButtonManageUsers.AutoWidthInLayoutControl = true;
            this.simpleButtonManageUsers.Name = "simpleButtonManageUsers";
            this.simpleButtonManageUsers.AutoSize = true;
        }

        #endregion Designer
    }
}
