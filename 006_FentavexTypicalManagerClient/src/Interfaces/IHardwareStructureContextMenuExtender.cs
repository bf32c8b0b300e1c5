/*
 * A product-configuration context menu extender for hardware products that also raises
 * OnExecuteImport.
 */
using System;
using Fentavex.TypicalManager.Common.UI.Interfaces.Extenders;
using Fentavex.TypicalManager.Client.UserControls.ContextMenu.ProductConfigurationContextMenuExtender;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces;

public interface IHardwareStructureContextMenuExtender : IProductConfigurationContextMenuExtender<IHardwareProduct>
{
    event EventHandler OnExecuteImport;
}
