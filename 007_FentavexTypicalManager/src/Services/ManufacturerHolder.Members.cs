/*
 * A held manufacturer fails validation when its name is null, empty or whitespace; any other name
 * gives Create a null message.
 */
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services
{
    internal partial class ManufacturerHolder
    {
        public ValidationResultDto Validate() => ValidationResultDto.Create(string.IsNullOrWhiteSpace(mManufacturer.Name) ? MessageCatalog.Lookup("The name of a manufacturer cannot be empty") : null);
    }
}
