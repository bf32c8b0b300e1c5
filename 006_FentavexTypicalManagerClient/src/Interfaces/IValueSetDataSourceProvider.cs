/*
 * Gives, for one value set, the column names for its viewer and a DataTable of its attribute data.
 */
#region

using System.Collections.Generic;
using System.Data;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

#endregion

namespace Fentavex.TypicalManager.Client.Interfaces
{
  interface IValueSetDataSourceProvider
  {
    List<string> GetValueSetViewerColumns(IValueSet valueSet);
    DataTable GetAttributeDataOfValueSet(IValueSet valueSet);
  }
}
