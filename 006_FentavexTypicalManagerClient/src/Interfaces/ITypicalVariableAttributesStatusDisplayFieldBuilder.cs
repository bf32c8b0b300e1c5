/*
 * Supplies the grid fields for the typical variable attribute status grid, given a template flag.
 */
#region

using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;

#endregion

namespace Fentavex.TypicalManager.Client.Interfaces
{
  interface ITypicalVariableAttributesStatusDisplayFieldBuilder
  {
    List<GridField> GetDisplayFieldsTypicalVariablesAttributeStatus( bool isTemplate );
  }
}
