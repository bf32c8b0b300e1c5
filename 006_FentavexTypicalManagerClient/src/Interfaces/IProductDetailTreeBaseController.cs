using System;
using System.Data.Common;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// The contract for the different product detail tree controllers
    ///</summary>
    public interface IProductDetailTreeBaseController
    {        
        /// <summary>
        /// Raised when the focused list item has changed
        /// </summary>
        event FocusedNodeChanged OnTreeItemChanged;

        /// <summary>
        /// Raised when linkable's have been removed
        /// </summary>
        event ConfigurationsRemovedEventHandler ConfigurationsRemoved;

        /// <summary>
        /// Raised when the linking of soures has to start
        /// </summary>
        event LinkSources OnLinkSources;

        /// <summary>
        /// Raised when sources have to be accepted
        /// </summary>
        event AcceptSources OnAcceptSources;

        /// <summary>
        /// Raised when the 'Unlink' should be enabled or disabled
        /// </summary>
        event EventHandler BeforeUnlink;

        /// <summary>
        /// Raised when the product attributes have to be shown and set in the product details tree list view
        /// </summary>
        event ShowAttributeRelationsEventHandler OnShowAttributeRelations;

        /// <summary>
        /// Raised when the default-off state of modules changes. The three default-off events share
        /// DefaultOffChangedEventHandler, so one handler method can be attached to all of them, and
        /// a change to that delegate type affects all three.
        /// </summary>
        event DefaultOffChangedEventHandler OnDefaultOffModulesChanged;
        /// <summary>
        /// Same as the modules event, raised for typicals.
        /// </summary>
        event DefaultOffChangedEventHandler OnDefaultOffTypicalsChanged;
        /// <summary>
        /// Same as the modules event, raised for attributes.
        /// </summary>
        event DefaultOffChangedEventHandler OnDefaultOffAttributesChanged;

        /// <summary>
        /// Raised when an item should be shown in configuration map
        /// </summary>
        event SelectedItemsChangedEventHandler<IFentavexBase> OnShowInConfigurationMap;

        /// <summary>
        /// Get an specific user control
        /// </summary>
        /// <param name="libraryProduct">the product</param>
        /// <param name="contextSession">the context session</param>
        /// <returns>the user control</returns>
        IBaseDBTreeListUC GetProductDetailsUC(ILibraryProduct libraryProduct, IContextSession contextSession);       

        /// <summary>
        /// Reload after specific libary product instance change
        /// </summary>
        /// <param name="libraryProduct">the library product</param>
        void ReloadProductDetails(ILibraryProduct libraryProduct);

        /// <summary>
        /// Set library product instance
        /// </summary>
        /// <param name="libraryProduct">the library product</param>
        void SetLibraryProduct(ILibraryProduct libraryProduct);
	}
}
