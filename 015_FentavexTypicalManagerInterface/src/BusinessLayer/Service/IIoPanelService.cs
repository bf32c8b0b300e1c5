/*
 * Builds the IO panel structure of one project, identified by its integer Oid, as
 * IoPanelProductDto rows.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    public interface IIoPanelService  
    {
        List<IoPanelProductDto> GetIoPanelStructure(int projectOid);
    }
}
