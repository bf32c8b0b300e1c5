/*
 * Handles a button press from a DevExpress button edit used for IO linking.
 */
using DevExpress.XtraEditors.Controls;

namespace Fentavex.TypicalManager.Client.Controllers;

public interface ILinkIoController
{
    void DoIoLinkButtonEditOnClickEvent(object sender, ButtonPressedEventArgs e);
}
