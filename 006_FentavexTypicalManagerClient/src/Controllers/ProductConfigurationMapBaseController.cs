/*
 * Bridges a map control and its view model. Subclasses supply the configuration, the control and
 * the view model, and this base refreshes the control from them and forwards its selection and
 * context-menu actions. CreateMapConfigurator fills the control without keeping zoom and hands
 * back that same control. UpdateViewModel first rebuilds the view model from the current
 * configuration and then refreshes the control, optionally keeping zoom. Selection changes leave
 * through SelectedItemsChanged with null elements removed.
 */
using System; // EventArgs
using System.Linq; // Any
using MoreLinq;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity; // IProductConfigurationBaseViewModel
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using App;
using Fentavex.TypicalManager.Client.Controllers.ProductConfiguration;
using Fentavex.TypicalManager.Client.UserControls.ContextMenu.ProductConfigurationMapContextMenuExtender;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Kontroller zur Darstellung der Produktkonfiguration.
    /// </summary>
    internal abstract class ProductConfigurationMapBaseController : ClientControllerContext,
        IProductConfigurationMapBaseController, IDisposable
    {
        /// <inheritdoc/>
        public event SelectedItemsChangedEventHandler<IProductConfigurationElement> SelectedItemsChanged;
        protected abstract IProductConfiguration ProductConfiguration { get; }
        protected abstract IProductConfigurationMapBaseUC ProductConfigurationMapUC { get; }
        protected abstract IProductConfigurationBaseViewModel ProductConfigurationBaseViewModel { get; }

        internal void ProductConfigurationMapUCSelectedItemsChanged(object sender, ItemsEventArgs<IProductConfigurationElement> e)
        {
            // Re-raised with this controller as sender, and with null elements filtered out so
            // subscribers never see them.
            SelectedItemsChanged?.Invoke(this, new ItemsEventArgs<IProductConfigurationElement>(e.Items.Where(x => x != null)));
        }

        void IProductConfigurationMapBaseController.SetProduct(IProductStructureBase productStructure, IContextSession contextSession)
        {
            SetProduct(productStructure, contextSession);
        }

        IProductConfigurationMapBaseUC IProductConfigurationMapBaseController.CreateMapConfigurator()
        {
            // Passing false resets the zoom on this fill; UpdateViewModel passes the caller's
            // choice instead.
            ProductConfigurationMapUC.RefreshData(ProductConfigurationBaseViewModel, false);
            return ProductConfigurationMapUC;
        }

        void IProductConfigurationMapBaseController.UpdateViewModel(bool keepZoom)
        {
            UpdateViewModel(keepZoom);
        }

        internal void UpdateViewModel(bool keepZoom)
        {
            // The view model is rebuilt before RefreshData so the control draws the current
            // configuration rather than the previous one.
            UpdateViewModel(ProductConfiguration);
            ProductConfigurationMapUC.RefreshData(ProductConfigurationBaseViewModel, keepZoom);
        }

        protected abstract void SetProduct(IProductStructureBase productStructure, IContextSession contextSession);
        internal abstract void UpdateViewModel(IProductConfiguration productConfiguration);

        protected ProductConfigurationMapBaseController()
        {
        }

        /// <summary>
        /// Connects the menu's zoom, expand and collapse events to the map control; each call
        /// subscribes again, so it belongs once per extender.
        /// </summary>
        protected void ExtendBaseContextMenu(IProductConfigurationMapContextMenuExtenderBase menuExtender)
        {
            menuExtender.ZoomToFit += ConfigMapZoomToFit;
            menuExtender.ExpandAll += MenuExtender_ExpandAll;
            menuExtender.CollapseAll += MenuExtender_CollapseAll;
            menuExtender.ExpandNode += MenuExtender_ExpandNode;
        }

        private void MenuExtender_ExpandNode(object sender, ItemsEventArgs<IProductConfigurationViewElement> e)
        {
            // ToList hands the control a materialized list of the chosen view elements.
            ProductConfigurationMapUC.ExpandItems(e.Items.ToList());
        }

        private void MenuExtender_CollapseAll(object sender, EventArgs e)
        {
            ProductConfigurationMapUC.CollapseAll();
        }

        private void MenuExtender_ExpandAll(object sender, EventArgs e)
        {
            ProductConfigurationMapUC.ExpandAll();
        }

        private void ConfigMapZoomToFit(object sender, EventArgs e)
        {
            ProductConfigurationMapUC.BestFitConfigurationMap();
        }

        protected virtual void Dispose(bool disposing)
        {
            // The control is disposed only when disposing is true, as it is through the public
            // Dispose.
            if (disposing)
            {
                ProductConfigurationMapUC?.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
