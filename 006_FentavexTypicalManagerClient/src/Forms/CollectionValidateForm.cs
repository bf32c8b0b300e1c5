using System.Text;
using DevExpress.XtraGrid.Columns;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// Shows a collection in a grid for the user to complete. The caller checks each cell through
    /// DoGetColumnError; OK closes the dialog only when no cell has an error, otherwise the errors are shown.
    /// </summary>
    public class CollectionValidateForm : BaseOKCancelForm
    {
        public CollectionValidateForm(TmForms tmForm) : base(tmForm)
        {
            BaseGridUC = new BaseGridUC(GuiView.GridEditor) { Dock = System.Windows.Forms.DockStyle.Fill };
            panelControlContent.Controls.Add(BaseGridUC);
        }

        public BaseGridUC BaseGridUC { get; }

        public event ValidateRowEventHandler DoGetColumnError;

        protected override void ButtonOKClick()
        {
            var errors = new StringBuilder();
            var view = BaseGridUC.GridView;
            for (var rowHandle = 0; rowHandle < view.RowCount; rowHandle++)
            {
                foreach (GridColumn column in view.Columns)
                {
                    var e = new ValidateRowEventArgs(view.GetRow(rowHandle), column.FieldName);
                    DoGetColumnError?.Invoke(this, e);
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
