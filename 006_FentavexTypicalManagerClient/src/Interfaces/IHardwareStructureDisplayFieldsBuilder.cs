/*
 * Builds the main hardware structure fields from given config columns and a product id grid
 * lookup, and exposes the product name field.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces;

public interface IHardwareStructureDisplayFieldsBuilder
{
    List<GridField> GetMainDisplayFields(List<GridField> configColumns, IGridLookUpUC productIdGridLookupUC);
    public GridField GridFieldProductName { get; }
}
