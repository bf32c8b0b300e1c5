using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.Services;

internal partial class IoPanelService
{
    /// <summary>
    /// The project's I/O panel rows: its products, then their modules.
    /// </summary>
    public List<IoPanelProductDto> GetIoPanelStructure(int projectOid)
        => ioPanelReaderService.GetIoPanelProducts(projectOid).Concat(ioPanelReaderService.GetIoPanelModules(projectOid)).ToList();
}
