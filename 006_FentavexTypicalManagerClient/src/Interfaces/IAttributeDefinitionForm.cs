/*
 * Contract for the attribute definition dialog form. It covers the OK button event, showing typed
 * errors on a given control, exposing its table panel and error provider, setting the dialog
 * result, and hiding layout rows or columns by index.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IAttributeDefinitionForm
        : IFormBase
    {
        event EventHandler ButtonOkClicked;

        IFentavexTablePanel GetBaseUserControl();

        void SetError(Control control, string errorMessage, ErrorType errorType);

        void SetDialogResult(DialogResult dialogResult);

        DXErrorProvider GetDxErrorProvider();

        void HideColumn(int columnIndex);

        void HideRow(int rowIndex);
    }
}
