using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// Shows a collection in a grid for the user to check before OK; the caller fills and reads BaseGridUC. A caller
    /// that checks each cell through DoGetColumnError gets OK only when no cell has an error; otherwise the errors are shown.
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

        public event ValidateRowEventHandler DoGetColumnError;

        protected override void ButtonOKClick()
        {
            var errors = new StringBuilder();
            var view = fBaseGridUC.GridView;
            for (var rowHandle = 0; DoGetColumnError != null && rowHandle < view.RowCount; rowHandle++)
            {
                foreach (GridColumn column in view.Columns)
                {
                    var e = new ValidateRowEventArgs(view.GetRow(rowHandle), column.FieldName);
                    DoGetColumnError(this, e);
                    if (!string.IsNullOrEmpty(e.ErrorInfo.ErrorText))
                        errors.AppendLine($"{column.Caption} - {e.ErrorInfo.ErrorText}");
                }
            }

            if (errors.Length > 0)
                FormDialog.ShowWarningDialog(errors.ToString());
            else
                base.ButtonOKClick();
        }
    }
}
