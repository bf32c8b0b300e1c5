/*
 * A held manufacturer group fails validation when its name is null, empty or whitespace; otherwise
 * Create gets a null message.
 */
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services
{
    internal partial class ManufacturerGroupHolder
    {
        public ValidationResultDto Validate() => ValidationResultDto.Create(string.IsNullOrWhiteSpace(mManufacturerGroup.Name) ? MessageCatalog.Lookup("The name of a manufacturer group cannot be empty") : null);
    }
}
