/*
 * Adds two value-set commands, activate and deactivate, to a context menu alongside whatever the
 * base extender adds, and turns each click into an event for a listener to handle. Which command
 * is enabled depends on the product handed in through the interface's SetProduct. Activation needs
 * a value set that is not active, and deactivation needs an active one, so at most one of them is
 * enabled at a time. Until SetProduct is called, both stay disabled. Neither handler changes the
 * product; the subscribers do the actual work.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Client.UserControls.ContextMenu.ProductConfigurationMapContextMenuExtender;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

// ReSharper disable once CheckNamespace
namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu;
public sealed class ProductConfigurationMapProjectContextMenuExtender : ProductConfigurationMapContextMenuExtenderBase, IProductConfigurationMapProjectContextMenuExtender
{
    #region Fields

    /// <summary>
    /// Product whose value set the commands act on. It is null until SetProduct is called, which
    /// makes both can-execute checks return false.
    /// </summary>
    private Interface.BusinessLayer.BusinessObject.IProduct fProduct;

    #endregion

    #region Events

    /// <summary>
    /// Represents the event raised when ActivateValueSet is called.
    /// </summary>
    public event EventHandler ActivateValueSetEventHandler;

    /// <summary>
    /// Represents the event raised when DeactivateValueSet is called.
    /// </summary>
    public event EventHandler DeactivateValueSetEventHandler;

    #endregion

    #region Constructor

    public ProductConfigurationMapProjectContextMenuExtender(IContextMenuHelper contextMenuHelper)
      : base(contextMenuHelper)
    {
    }

    #endregion

    #region IProductConfigurationMapContextMenuExtender Implementation

    public override void ExtendUC(Common.UI.Interfaces.UserControls.IContextMenuUC userControl)
    {
      base.ExtendUC(userControl);

      ContextMenuHelper.AddContextMenuSubItem(userControl, Language.Caption_ValueSets, Language.Caption_ActivateValueSet,
        ActivateValueSet, CanActivateValueSet, x => true, x => false, true);

      ContextMenuHelper.AddContextMenuSubItem(userControl, Language.Caption_ValueSets, Language.Caption_DeactivateValueSet,
        DeactivateValueSet, CanDeactivateValueSet, x => true, x => false, false);
    }

    #endregion

    #region IProductConfigurationMapProjectContextMenuExtender Implementation

    /// <summary>
    /// Explicit implementation, so it is reachable only through the interface. Passing null
    /// disables both commands again.
    /// </summary>
    void IProductConfigurationMapProjectContextMenuExtender.SetProduct(Interface.BusinessLayer.BusinessObject.IProduct product)
    {
      fProduct = product;
    }    

    #endregion

    #region Private Methods    

    private bool CanActivateValueSet(IEnumerable<object> items)
    {
      // The selected items are ignored. A null product or a null ValueSet short-circuits to false.
      // For example, with a ValueSet present and HasActiveValueSet false, this returns true and
      // CanDeactivateValueSet returns false.
      return fProduct?.ValueSet != null && !fProduct.HasActiveValueSet;
    }

    private bool CanDeactivateValueSet(IEnumerable<object> items)
    {
      return fProduct?.ValueSet != null && fProduct.HasActiveValueSet;
    }

    private void ActivateValueSet(IEnumerable<object> items)
    {
      // Sends EventArgs.Empty, so a listener must take the product from its own state rather than
      // from the event. With no subscriber, the click does nothing.
      ActivateValueSetEventHandler?.Invoke(this, EventArgs.Empty);
    }

    private void DeactivateValueSet(IEnumerable<object> items)
    {
      // Mirrors ActivateValueSet: it raises an event with no data and leaves the change to the
      // subscriber.
      DeactivateValueSetEventHandler?.Invoke(this, EventArgs.Empty);
    }

    #endregion
}
