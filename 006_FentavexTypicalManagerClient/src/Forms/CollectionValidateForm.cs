using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// Shows a collection in a grid for the user to check before OK; the caller fills and reads BaseGridUC.
    /// </summary>
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class CollectionValidateForm : BaseOKCancelForm, ICollectionValidateForm
    {
        private readonly BaseGridUC fBaseGridUC = new BaseGridUC(GuiSupport.GuiView.GeneralEditable) { Dock = DockStyle.Fill };

        public CollectionValidateForm(TmForms tmForm) : base(tmForm)
        {
            AddUserControl(fBaseGridUC);
        }

        public override PanelControl ContentPanel => panelControlContent;

        public IBaseGridUC BaseGridUC => fBaseGridUC;
    }
}
