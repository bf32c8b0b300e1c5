/*
 * Extends the generic product-configuration context menu for hardware products with an extra
 * import/export entry that raises OnExecuteImport. The inherited entries are enabled through
 * CanExecute, which requires the hardware product to have a product set.
 */
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using System;
using System.Collections.Generic;
using LocalizationManager = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu
{
   /// <summary>
   /// Extender for the context-menu with the possibility of Configuration <see cref="IHardwareProduct"/>
   /// </summary>
   public class HardwareStructureStructureContextMenuExtender : ProductConfigurationContextMenuExtender<IHardwareProduct>, IHardwareStructureContextMenuExtender
   {
      #region Interface IProductConfigurationContextMenuExtender

      public event EventHandler OnExecuteImport;

      protected override void ExtendUC(IContextMenuUC userControl)
      {
         // The base entries are added first, then the import/export entry, which is always visible
         // and always enabled.
         base.ExtendUC(userControl);
         this.ContextMenuHelper.AddContextMenuItem(userControl, LocalizationManager.GetString("Caption_ImportExport"), this.ExecuteImport, x => true, x => true, false, 1);
      }

      private void ExecuteImport(IEnumerable<object> items)
      {
         // No selection is passed on: handlers receive EventArgs.Empty.
         this.OnExecuteImport?.Invoke(this, EventArgs.Empty);
      }

      #endregion

      protected override bool CanExecute(IHardwareProduct item)
      {
         return item.Product != null;
      }
   }
}
