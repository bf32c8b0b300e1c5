/*
 * Adds a configure entry, also bound to Ctrl+Alt+C, to a context menu and raises OnConfigure with
 * a hardware product taken from the selection. The entry is enabled only for a selection of
 * exactly one IIoStation or IIoUnit whose hardware product has a product set.
 */
using DevExpress.XtraBars;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LocalizationManager = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu
{
   /// <summary>
   /// Extender for the context-menu with the possibility of Configuration <see cref="IHardwareProduct"/>
   /// </summary>
   public sealed class HardwareConfigurationContextMenuExtender : IHardwareConfigurationContextMenuExtender
   {
      private readonly IContextMenuHelper fContextMenuHelper;

      public HardwareConfigurationContextMenuExtender(IContextMenuHelper contextMenuHelper)
      {
         contextMenuHelper.ArgNotNull("IContextMenuHelper");

         this.fContextMenuHelper = contextMenuHelper;
      }

      public event ItemEventHandler<IHardwareProduct> OnConfigure;

      void IHardwareConfigurationContextMenuExtender.ExtendUC(IContextMenuUC contextMenuUC)
      {
         // The visibility predicate always returns true, so the entry is shown for every selection
         // and only its enabled state varies.
         fContextMenuHelper.AddContextMenuItem(contextMenuUC
            , LocalizationManager.GetString("Caption_Configure")
            , this.ExecuteConfigure
            , this.CanConfigure
            , x => true
            , false
            , 0
            , new BarShortcut(Keys.Alt | Keys.Control | Keys.C));
      }

      private bool CanConfigure(IEnumerable<object> items)
      {
         // Materialised once so that the count check and Single() do not enumerate the selection
         // twice.
         var lItems = items.ToList();
         if (lItems.Count != 1)
         {
            return false;
         }

         // Single() cannot throw here because the count was just checked to be one. Any other item
         // type, or a null hardware product or product, falls through to false.
         switch (lItems.Single())
         {
            case IIoStation ioUnitLibrary:
               return ioUnitLibrary.HardwareProduct?.Product != null;
            case IIoUnit ioStationLibrary:
               return ioStationLibrary.HardwareProduct?.Product != null;
         }

         return false;
      }

      private void ExecuteConfigure(IEnumerable<object> items)
      {
         // The argument comes from the first item cast to IIoModuleLibrary. When that cast fails
         // or its HardwareProduct is null, handlers receive event args holding null.
         this.OnConfigure?.Invoke(this, new ItemEventArgs<IHardwareProduct>((items.FirstOrDefault() as IIoModuleLibrary)?.HardwareProduct));
      }
   }
}
