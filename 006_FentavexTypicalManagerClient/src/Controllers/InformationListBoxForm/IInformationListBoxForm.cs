/*
 * A disposable form shown modally that returns a WinForms DialogResult.
 */
using System;
using System.Windows.Forms;

namespace Fentavex.TypicalManager.Client.Controllers.InformationListBoxForm;

public interface IInformationListBoxForm: IDisposable
{
    DialogResult ShowDialog();
}
