/*
 * Adds a label and a name box to the content panel of an OK/Cancel form and titles it with the
 * copy-and-change caption. On OK it raises OnValidateName with the name as typed. The handler's
 * message is shown twice: as an error mark on the box and in an error dialog. DialogResult becomes
 * OK and the form closes only when that message is empty.
 */
namespace Fentavex.TypicalManager.Client.Forms
{
    using System;
    using System.ComponentModel;
    using DevExpress.XtraEditors.DXErrorProvider;
    using Fentavex.TypicalManager.Client.Events;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using Fentavex.TypicalManager.Client.Utils;
    using Fentavex.TypicalManager.Common.UI;
    using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

    /// <summary>
    /// Asks the name of a company standard copy; the caller reads CompanyStandardName after OK.
    /// </summary>
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class CopyCompanyStandardForm : BaseOKCancelForm
    {
        private DevExpress.XtraEditors.LabelControl labelName;
        private DevExpress.XtraEditors.TextEdit textEditName;

        public CopyCompanyStandardForm() : base(TmForms.CopyCompanyStandardForm)
        {
            labelName = new DevExpress.XtraEditors.LabelControl { Text = Resources.GetString("Gridheader_CompanyStandard"), Location = new System.Drawing.Point(12, 15) };
            textEditName = new DevExpress.XtraEditors.TextEdit { Location = new System.Drawing.Point(130, 12), Size = new System.Drawing.Size(280, 20) };
            panelControlContent.Controls.Add(labelName);
            panelControlContent.Controls.Add(textEditName);
            Text = Resources.Caption_CopyAndChangeData;
        }

        /// <summary>
        /// Internal, so only code in this assembly can attach the validation.
        /// </summary>
        internal event EventHandler<ValidateEventArgs> OnValidateName;

        /// <summary>
        /// The setter lets the caller propose a name before showing the form.
        /// </summary>
        public string CompanyStandardName { get => textEditName.Text; set => textEditName.Text = value; }

        protected override void ButtonOKClick()
        {
            var args = new ValidateEventArgs(textEditName.Text);
            OnValidateName?.Invoke(this, args);
            // An empty message sets ErrorType.None, which clears a mark left by an earlier failed
            // attempt once the name passes.
            dxErrorProviderBase.SetError(textEditName, args.Message, string.IsNullOrEmpty(args.Message) ? ErrorType.None : ErrorType.Critical);
            if (!string.IsNullOrEmpty(args.Message))
            {
                FormDialog.ShowErrorDialog(args.Message);
                // None keeps a modal form open even if the OK button carries its own DialogResult.
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            DialogResult = System.Windows.Forms.DialogResult.OK;
            // Close is called as well as setting DialogResult, so the form also closes when it is
            // not shown modally.
            Close();
        }
    }
}
