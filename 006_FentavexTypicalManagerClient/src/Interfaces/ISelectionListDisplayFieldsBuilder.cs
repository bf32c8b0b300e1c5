/*
 * Declares a builder of selection list grid fields, chosen by type and unit name or made
 * specifically for text or numeric lists.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface ISelectionListDisplayFieldsBuilder
    {
        List<GridField> GetDisplayFields(string typeName, string unitName);

        List<GridField> GetTextDisplayFields();

        List<GridField> GetNumericDisplayFields();
    }
}
