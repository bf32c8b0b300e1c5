/*
 * Shared contract for product configuration map controls. RefreshData takes a view model, and
 * RefreshConfigurationMap redraws the map with flags for keeping the zoom and reloading data.
 * Selection changes are raised with the affected configuration elements. The remaining methods fit
 * the map to view, expand or collapse it, or expand given elements.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    using System;
    using System.Collections.Generic;

    public interface IProductConfigurationMapBaseUC : IBaseUC, IDisposable, IContextMenuUC
    {
        #region Events
        /// <summary>
        /// Event raised when selection changes
        /// </summary>
        event SelectedItemsChangedEventHandler<IProductConfigurationElement> SelectedItemsChanged;
        #endregion

        #region Methods
        void RefreshData(IProductConfigurationBaseViewModel productConfigurationBaseViewModel, bool keepZoom);
        void RefreshConfigurationMap(bool keepZoom, bool refreshData);

        void BestFitConfigurationMap();
        void ExpandAll();
        void CollapseAll();
        void ExpandItems(List<IProductConfigurationViewElement> elements);
        #endregion
    }
}
