/*
 * Specializes the shared product-configuration context-menu extender for library products, with a
 * CanExecute check that rejects any product still flagged as new.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu
{
    /// <summary>
    ///     Client Specific implementation for ProductConfigurationLibrary context menus
    /// </summary>
    public class ProductConfigurationLibraryContextMenuExtender : ProductConfigurationContextMenuExtender<ILibraryProduct>
    {
        protected override bool CanExecute(ILibraryProduct item)
        {
            return !item.IsNew;
        }
    }
}
