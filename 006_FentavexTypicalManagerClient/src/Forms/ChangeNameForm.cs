/*
 * Lays out labelled name and description boxes in the content panel of an OK/Cancel form, with the
 * name box starting at the value passed in. On OK the form raises OnValidateNameDescription with
 * the trimmed name and the description as typed. It runs the base OK handling only when the
 * handler leaves the message empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// Asks the name and description of an imported item; OK closes only when the validation gives no message.
    /// </summary>
    public class ChangeNameForm : BaseOKCancelForm
    {
        /// <summary>
        /// The boxes sit at x 130, to the right of the labels at x 12, each box 3 pixels above its
        /// label's y position.
        /// </summary>
        private readonly TextEdit fName = new TextEdit { Location = new Point(130, 12), Size = new Size(280, 20) };
        private readonly TextEdit fDescription = new TextEdit { Location = new Point(130, 40), Size = new Size(280, 20) };

        public ChangeNameForm(string name, TmForms tmForm) : base(tmForm)
        {
            fName.Text = name;
            panelControlContent.Controls.Add(new LabelControl { Text = Resources.GetString("Gridheader_Name"), Location = new Point(12, 15) });
            panelControlContent.Controls.Add(new LabelControl { Text = Resources.GetString("Gridheader_Description"), Location = new Point(12, 43) });
            panelControlContent.Controls.AddRange(new Control[] { fName, fDescription });
        }

        public event EventHandler<ValidateNameDescriptionEventArgs> OnValidateNameDescription;

        /// <summary>
        /// Leading and trailing white space is removed from the name only; Description keeps any
        /// spaces the user typed.
        /// </summary>
        public string ChangedName => fName.Text?.Trim();

        public string Description => fDescription.Text;

        protected override void ButtonOKClick()
        {
            var validation = new ValidateNameDescriptionEventArgs(ChangedName, Description);
            OnValidateNameDescription?.Invoke(this, validation);
            if (!string.IsNullOrEmpty(validation.Message))
            {
                FormDialog.ShowErrorDialog(validation.Message);
                // Returning here skips base.ButtonOKClick, so after the error dialog the OK step
                // does not go ahead and the user can edit again.
                return;
            }

            base.ButtonOKClick();
        }
    }
}
