using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Client.UserControls.ContextMenu.ProductConfigurationMapContextMenuExtender;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Contract for a product map project context menu extender
    /// </summary>
    public interface IProductConfigurationMapProjectContextMenuExtender : IProductConfigurationMapContextMenuExtenderBase
    {
      /// <summary>
      /// Raised when the value set should be activated; it carries only plain EventArgs.
      /// </summary>
      event EventHandler ActivateValueSetEventHandler;
      /// <summary>
      /// Counterpart of ActivateValueSetEventHandler, raised for deactivation.
      /// </summary>
      event EventHandler DeactivateValueSetEventHandler;
      /// <summary>
      /// Set the product the menu should act on
      /// </summary>
      /// <param name="product">the product</param>
      void SetProduct( IProduct product );
    }
}
