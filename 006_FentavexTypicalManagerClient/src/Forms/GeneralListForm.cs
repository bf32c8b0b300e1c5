/*
 * Fills a form derived from BaseOKForm with a caption, a description label and a list of strings,
 * all given to the constructor. The designer controls are built first, then the three setters copy
 * each value into its control.
 */
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.ComponentModel;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public partial class GeneralListForm : BaseOKForm, IGeneralListForm
    {
        public GeneralListForm(
            string formHeader,
            string description,
            IEnumerable<string> listBoxContent
        )
        {
            // Must run before the setters, because it creates labelDescription and listBox, which
            // are still null until then.
            InitializeComponent();

            SetHeader(formHeader);
            SetDescription(description);
            SetListBoxDataSource(listBoxContent);
        }

        private void SetHeader(string formHeader)
        {
            Caption = formHeader;
        }

        private void SetDescription(string description)
        {
            labelDescription.Text = description;
        }

        private void SetListBoxDataSource(IEnumerable<string> listBoxContent)
        {
            // The sequence is bound as the list box's data source rather than copied item by item
            // into it.
            listBox.DataSource = listBoxContent;
        }
    }
}
