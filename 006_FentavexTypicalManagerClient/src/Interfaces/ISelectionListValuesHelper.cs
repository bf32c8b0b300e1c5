/*
 * Declares a helper that decides, using a context session, whether selection list items can be
 * deleted.
 */
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface ISelectionListValuesHelper
    {
        void CanDeleteSelectionListItems( CanDeleteItemsEventArgs e, IContextSession contextSession );
    }
}
