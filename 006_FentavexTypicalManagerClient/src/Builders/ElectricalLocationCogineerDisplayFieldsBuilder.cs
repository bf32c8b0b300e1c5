/*
 * Passes the base class's location columns through unchanged and returns a new empty list for
 * project typicals, so that grid gets no columns from this builder.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Builders
{
   public sealed class ElectricalLocationCogineerDisplayFieldsBuilder: ElectricalLocationDisplayFieldsBuilderBase, IElectricalLocationCogineerDisplayFieldsBuilder
   {
      public List<GridField> GetDisplayFieldsElectricalLocation()
      {
         return GetBaseDisplayFieldsElectricalLocation();
      }
      
      public List<GridField> GetDisplayFieldsProjectTypicals()
      {
         return new List<GridField>();
      }
   }
}
