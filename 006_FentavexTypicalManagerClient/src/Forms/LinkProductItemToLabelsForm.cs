/*
 * Hosts an OK/Cancel popup for linking a product item to labels. Before accepting, it asks
 * subscribers of CanClosePopup whether closing is fine. If any of them cancels, it asks the user
 * to confirm with a yes/no warning. Layout comes from auto-sizing within a fixed maximum size, not
 * from designer controls.
 */
using Fentavex.TypicalManager.Client.Properties;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class LinkProductItemToLabelsForm : BaseOKCancelForm, ILinkProductItemToLabelsForm
    {
        private IContainer components = null;

        #region Constructor and Destructor

        public LinkProductItemToLabelsForm(TmForms tmForm) : base(tmForm)
        {
            this.InitializeComponent();
            // Runs after InitializeComponent, so the translated caption and the border and size
            // settings replace the designer defaults.
            this.SetSettings();
        }

        #endregion

        #region Private Methods

        private void SetSettings()
        {
            Caption = "LinkProductItemToLabelsPopupCaption".Translate();
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            AutoSize = true;
            // The form resizes itself to its content, up to the size capped by MaximumSize below.
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Caps auto-size growth at 1100 by 500 pixels.
            MaximumSize = new Size( 1100, 500 );
        }

        private bool IsNoLabelsSelectedWarningConfirmedByUser()
        {
            var warningResult = FormDialog.ShowWarningYesNoDialog(this, "NoLabelsToLinkToWarning".Translate());

            // Only an explicit Yes counts as confirmation. No, or closing the warning, returns
            // false.
            return (warningResult == DialogResult.Yes);
        }
        #endregion

        #region Events

        /// <summary>
        /// A subscriber sets Cancel to true to make OK ask the user before accepting.
        /// </summary>
        public event CancelEventHandler CanClosePopup;

        #endregion

        #region Protected Overrides

        protected override void ButtonOKClick()
        {
            var e = new CancelEventArgs();

            CanClosePopup?.Invoke( this , e );

            // Trace of the cases. With no subscriber or none cancelling, the result is OK at once.
            // With Cancel set and the user answering Yes, the result is OK. With Cancel set and
            // the user answering No, nothing happens and the popup stays open. The warning is
            // shown only when Cancel is true.
            if ( !e.Cancel || this.IsNoLabelsSelectedWarningConfirmedByUser() )
            {
                // When the form is shown modally, setting DialogResult closes it. No explicit
                // Close is needed.
                this.DialogResult = DialogResult.OK;
                return;
            }
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( this.components != null ) )
            {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(800, 450);
            this.Text = "LinkProductItemToLabelsForm";
        }

        #endregion
    }
}
