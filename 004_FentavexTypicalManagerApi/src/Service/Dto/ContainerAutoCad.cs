using Fentavex.TypicalManager.BusinessLayer.Imports;

namespace Fentavex.TypicalManager.Api.Service.Dto
{
    /// <summary>
    /// The validated import of the CAD drawings' variable values, as the older API names it.
    /// </summary>
    public class ContainerAutoCad : ImportMergeContainerDto
    {
    }
}
