/*
 * Exposes library name, project name and refresh time as strings, and builds a list of co-worker
 * activity DTOs for a team-work menu item.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Utils.Menu;

namespace Fentavex.TypicalManager.Client.Interfaces.Utils.Menu
{
    public interface ITeamWorkItemMenuPresenter
    {
        string LibraryName { get; }
        string ProjectName { get; }

        string RefreshTime { get; }

        List<CoWorkerActivityDto> CreateCoWorkerDtos();
    }
}
