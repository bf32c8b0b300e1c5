/*
 * Declares a builder of text and numeric value grid fields, each varying by whether selection is
 * possible.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface ISelectionListValueDisplayFieldsBuilder
    {
        List<GridField> GetTextDisplayFields(bool canSelect);

        List<GridField> GetNumericDisplayFields(bool canSelect);
    }
}
