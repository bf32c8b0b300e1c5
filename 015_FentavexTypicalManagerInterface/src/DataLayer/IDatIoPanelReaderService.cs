/*
 * Reads the IO panel products and the IO panel modules of one project as two separate lists of
 * IoPanelProductDto.
 */
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Interface.DataLayer
{
    public interface IDatIoPanelReaderService  
    {
        List<IoPanelProductDto> GetIoPanelProducts(int projectOid);
        List<IoPanelProductDto> GetIoPanelModules(int projectOid);
    }
}
