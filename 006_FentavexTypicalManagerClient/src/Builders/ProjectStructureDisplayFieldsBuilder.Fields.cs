/*
 * Holds the library product service, assigned only at construction.
 */
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Builders
{
    public sealed partial class ProjectStructureDisplayFieldsBuilder
    {
        private readonly ILibraryProductService fLibraryProductService;
    }
}
