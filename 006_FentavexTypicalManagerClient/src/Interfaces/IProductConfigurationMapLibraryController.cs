using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraDiagram;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Client.Controllers.ProductConfiguration;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Contract for a product product configuration map library controller
    /// </summary>
    public interface IProductConfigurationMapLibraryController : IProductConfigurationMapBaseController
    {
        /// <summary>
        /// Raised when records are offered to the map to be accepted.
        /// </summary>
        event AcceptObjects AcceptRecords;
        /// <summary>
        /// Raised when a link has to be set on a record.
        /// </summary>
        event SetLinkEventHandler SetRecordLink;
        /// <summary>
        /// Carries only plain EventArgs, so handlers get no data on which element was removed.
        /// </summary>
        event EventHandler OnConfigurationElementRemoved;
        event LinkProductItemEventHandler OnLinkProductItemToLabels;
        /// <summary>
        /// Carries only plain EventArgs, so nothing tells handlers what changed in the properties.
        /// </summary>
        event EventHandler RefreshPropertiesView;
        /// <summary>
        /// Handlers veto managing selection lists by setting Cancel to true on the CancelEventArgs.
        /// </summary>
        event CancelEventHandler CanManageSelectionLists;

        /// <summary>
        /// Split the product item from the composition, a new diagram item is created and the values should be meaningful
        /// </summary>
        /// <remarks>This method is usually the result of editing a value coming from a product item in a linked to product configuration</remarks>
        void RemoveProductItemFromComposition( string configurationValue, IFentavexBase fentavexBase );

        /// <summary>
        /// Removes the product items with their token values from the product configuration
        /// </summary>
        /// <param name="productItems">the product items</param>
        void RemoveProductItemsAndDefaultTokens( List<IFentavexBase> productItems );

        /// <summary>
        /// When the map is closing
        /// </summary>
        void MapClosing();

        /// <summary>
        /// Show the product items with their token values in the product configuration
        /// </summary>
        /// <param name="productItem">the product items</param>
        void ShowProductItemTokensInConfigurationMap(IFentavexBase productItem);

        /// <summary>
        /// Can the product item be removed from the configuration?
        /// </summary>
        bool CanRemoveElementFromConfiguration(IFentavexBase productItem);

        /// <summary>
        /// Remove a product item from product configuration
        /// </summary>
        void RemoveProductConfigurationElements( IFentavexBase productItem );
    }
}
