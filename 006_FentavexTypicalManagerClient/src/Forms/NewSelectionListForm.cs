/*
 * Collects a name, a numeric flag and a unit for a new selection list, and creates the list only
 * when OK passes the checks. The constructor puts two labels and the three editors into the base
 * form's content panel. ButtonOKClick trims the name and rejects it if it is empty or already used
 * by an existing list. Otherwise it asks the repository resolved from the service locator to
 * create the list, keeps the result in NewSelectionList and then hands over to the base OK
 * handling.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Enums;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// Asks the name, the kind (text or numeric) and the unit of a new selection list, and makes it on OK
    /// when the name is given and no other list has it.
    /// </summary>
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class NewSelectionListForm : BaseOKCancelForm, INewSelectionListForm
    {
        private readonly IAttributeLookUpService fAttributeLookUpService;
        private readonly TextEdit fName = new TextEdit { Location = new Point(130, 12), Size = new Size(280, 20) };
        private readonly CheckEdit fNumeric = new CheckEdit { Location = new Point(130, 40), Text = Resources.GetString("Caption_Numeric") };
        private readonly TextEdit fUnit = new TextEdit { Location = new Point(130, 68), Size = new Size(280, 20) };

        public NewSelectionListForm(IAttributeLookUpService attributeLookUpService) : base(TmForms.NewSelectionListForm)
        {
            fAttributeLookUpService = attributeLookUpService;
            panelControlContent.Controls.Add(new LabelControl { Text = Resources.GetString("Gridheader_Name"), Location = new Point(12, 15) });
            panelControlContent.Controls.Add(new LabelControl { Text = Resources.GetString("Gridheader_Unit"), Location = new Point(12, 71) });
            panelControlContent.Controls.AddRange(new Control[] { fName, fNumeric, fUnit });
        }

        public IAttributeLookUpItemList NewSelectionList { get; private set; }

        protected override void ButtonOKClick()
        {
            string name = fName.Text?.Trim();
            // The empty check runs first, so the lookup service is queried only for a non-empty
            // name. Names are compared exactly after trimming: for example, " A " becomes "A" and
            // matches an existing "A", but it does not match "a".
            string message = string.IsNullOrEmpty(name) ? Resources.Input_RequiredField
                : fAttributeLookUpService.GetSelectionLists().Any(l => l.Name == name) ? Resources.GetString("Validation_NameNotUnique") : null;
            if (message != null)
            {
                FormDialog.ShowErrorDialog(message);
                // Returning here skips both the repository call and base.ButtonOKClick, so nothing
                // is created and NewSelectionList keeps its earlier value.
                return;
            }

            // The unit text is passed as typed, without trimming. A checked box selects Numeric;
            // otherwise the list type is Text.
            NewSelectionList = ServiceLocator.Resolve<IAttributeLookUpItemListRepository>()
                .CreateItemList(name, fUnit.Text, fNumeric.Checked ? AttributeLookUpItemListType.Numeric : AttributeLookUpItemListType.Text);
            base.ButtonOKClick();
        }
    }
}
