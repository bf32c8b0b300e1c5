/*
 * Handler types for project item clicks and for going to an original library product.
 */
using DevExpress.XtraBars;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using DevExpress.XtraGrid.Views.Layout;

namespace Fentavex.TypicalManager.Client.Events
{
    /// <summary>
    /// Has the same shape as DevExpress ItemClickEventHandler but is a separate delegate type, so
    /// neither can be assigned to the other.
    /// </summary>
    public delegate void ClickEventHandler(
        object sender,
        ItemClickEventArgs e);

    public delegate void GoToOriginalProductEventHandler(
        object sender,
        LibraryProductActionEventArgs e);
}
