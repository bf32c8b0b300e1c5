/*
 * Supplies the grid fields for the value set lookup, taking no inputs.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Interfaces
{
  public interface IValueSetLookUpDisplayFieldsBuilder
  {
    List<GridField> GetValueSetLookUpDisplayFields();
  }
}
