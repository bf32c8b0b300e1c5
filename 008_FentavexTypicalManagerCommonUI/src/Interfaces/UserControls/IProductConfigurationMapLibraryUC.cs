/*
 * Map contract for the library view. It adds a read-only switch and events for connecting diagram
 * items and for linking or accepting sources. It also adds a way to mark the status of
 * configuration values on the map and access to all view elements. Refresh, selection and expand
 * members come from the shared map contract.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Common.UI.Events;

namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
   using System;
   using System.Collections.Generic;
   using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

   /// <summary>
    /// UserControl interface for showing the product configuration map for reading purposes.
    /// </summary>
   public interface IProductConfigurationMapLibraryUC : IProductConfigurationMapBaseUC, IBaseUC, IDisposable
   {
      #region Properties

        bool IsReadonly { get; set; }

        #endregion

      #region Events
        event DiagramItemsEventHandler ConnectDiagramItems;

        event AcceptConnectDiagramItemsHandler AcceptConnectDiagramItems;

        event AcceptSourcesEventHandler OnAcceptSources;

        event LinkSourcesEventHandler OnLinkSources;

      #endregion

      #region Public Methods

      void SetConfigurationValueStatus(IEnumerable<IProductConfigurationAttributeBase> configurationValues);

      IEnumerable<IProductConfigurationViewElement> GetAllConfigurationViewElements();

      #endregion
   }
}
