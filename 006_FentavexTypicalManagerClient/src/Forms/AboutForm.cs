/*
 * Fills an About dialog with product, version, database and server details, then adjusts the
 * layout built by the designer code. The constructor runs InitializeComponent first and then three
 * initializers in a fixed order, each of which writes into controls created there. The
 * improvement-program question is shown only when global data allows changing participation, and a
 * choice the user makes is written straight to the cached AllowSendLog flag. In remote
 * compatibility mode, a warning label is placed in a new row after the designer's rows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Forms;
using System.Windows.Forms.Design;
using LanguageText = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public partial class AboutForm : BaseOKForm
    {
        public AboutForm() : base(TmForms.None_DontSave)
        {
            // This must run first because the initializers below set text and visibility on
            // controls that InitializeComponent creates.
            InitializeComponent();

            Initialize();
            InitializeImprovementProgram();
            InitializeCompatibilityMode();
        }

        private void Initialize()
        {
            VersionInfo versionInfo = TmUtility.GetCurrentVersionInfo<VersionInfo>();

            Text = LanguageText.GetString("About_AboutProduct", versionInfo.ProductName);
            labelControlProductName.Text = versionInfo.ProductName + " " + versionInfo.ProductStatus;
            labelControlVersion.Text = LanguageText.GetString("About_ApplicationVersion", versionInfo.ProductVersion);
            labelControlDatabaseVersion.Text = LanguageText.GetString("About_DataBaseVersion", versionInfo.DataBaseVersion());
            // The database and server names come from the login parameters rather than from
            // versionInfo, so they show the current connection.
            labelControlDatabase.Text = LanguageText.GetString("About_DataBaseName", TmClientApplication.LoginParameter.DatabaseName);
            labelControlServer.Text = LanguageText.GetString("About_ServerName", TmClientApplication.LoginParameter.ServerName);
            labelControlCopyRight.Text = versionInfo.CopyRight;
            labelControlRights.Text = LanguageText.GetString("About_Rights");

            // GrowAndShrink auto-sizing on both the panel and the form lets the dialog fit the
            // label texts set above. MaximumSize caps that growth at 600 by 800 pixels.
            clientPanel.AutoSize = true;
            clientPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            MaximumSize = new Size(600, 800);
        }

        private void InitializeImprovementProgram()
        {
            if (TmDataAccessHelper.Cache.GlobalData.AllowChangeParticipationInProgram)
            {
                labelControlImprovementProgram.Text = LanguageText.GetString("About_ImprovementProgram_Question");

                // Each item carries a bool value, so the group's EditValue maps directly onto
                // AllowSendLog in both directions.
                DevExpress.XtraEditors.Controls.RadioGroupItem radioGroupItemYes = new DevExpress.XtraEditors.Controls.RadioGroupItem()
                {
                    Description = LanguageText.GetString("About_ImprovementProgram_Yes"),
                    Value = true
                };

                DevExpress.XtraEditors.Controls.RadioGroupItem radioGroupItemNo = new DevExpress.XtraEditors.Controls.RadioGroupItem()
                {
                    Description = LanguageText.GetString("About_ImprovementProgram_No"),
                    Value = false
                };

                radioGroupImprovementProgram.Properties.Items.Add(radioGroupItemYes);
                radioGroupImprovementProgram.Properties.Items.Add(radioGroupItemNo);

                // The radio value equals AllowSendLog, and the handler is attached only
                // after it is set, so filling in the initial value never writes back to
                // GlobalData.
                radioGroupImprovementProgram.EditValue = TmDataAccessHelper.Cache.GlobalData.AllowSendLog;
                radioGroupImprovementProgram.EditValueChanged += RadioGroupImprovementProgram_EditValueChanged;
            }
            else
            {
                // The table rows for these controls have absolute heights of 40 and 63 pixels, so
                // hiding the controls leaves that space in place.
                labelControlImprovementProgram.Visible = false;
                radioGroupImprovementProgram.Visible = false;
            }
        }

        private void RadioGroupImprovementProgram_EditValueChanged(object sender, EventArgs e)
        {
            object edit = radioGroupImprovementProgram.EditValue;

            // The pattern check ignores any value that is not a bool, such as null, so the stored
            // flag is then left unchanged.
            if (edit is bool editValue)
            {
                // This mirrors the mapping in InitializeImprovementProgram; change both together
                // or the shown choice and the stored flag disagree.
                TmDataAccessHelper.Cache.GlobalData.AllowSendLog = editValue;                
            }
        }

        private void simpleButtonTermsAndConditions_Click(object sender, EventArgs e)
        {
            TmClientApplication.ShowTermsAndConditions();
        }

        private void InitializeCompatibilityMode()
        {
            if (!TmClientApplication.RemoteCompatibilityMode)
            {
                return;
            }

            // With the designer's 11 rows, this reads index 10, an absolute style of 10 pixels,
            // and the new row copies it.
            System.Windows.Forms.RowStyle last = tableLayoutPanel1.RowStyles[tableLayoutPanel1.RowCount - 1];
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(last.SizeType, last.Height));

            DevExpress.XtraEditors.LabelControl label = new DevExpress.XtraEditors.LabelControl()
            {
                Text = LanguageText.GetString("About_Remote_Compatibility_Active"),
                ForeColor = GuiSupport.Appearance.FontWarningColor,
                AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal
            };
            // The pre-increment raises RowCount before the row index is read, so 11 becomes 12 and
            // the label is added at column 0, row 12.
            tableLayoutPanel1.Controls.Add(label, 0, ++tableLayoutPanel1.RowCount);
            // The span uses ColumnCount, currently 2, so the warning stretches across every
            // column.
            tableLayoutPanel1.SetColumnSpan(label, tableLayoutPanel1.ColumnCount);
        }
    }
}
