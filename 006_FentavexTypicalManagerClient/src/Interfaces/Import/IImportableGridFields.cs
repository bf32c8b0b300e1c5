/*
 * Returns the grid fields that can be imported.
 */
#region

using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;

#endregion

namespace Fentavex.TypicalManager.Client.Interfaces.Import
{
  interface IImportableGridFields
  {
    List<GridField> GetImportable();
  }
}
