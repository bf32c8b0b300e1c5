/*
 * Holds a list of team work menu items and turns it into counts and per-item activity records. Set
 * replaces the list. RefreshUserActivity must then run to reset and recount the Library and
 * Project items by the prefix of each item's MenuItem enum name and to stamp the refresh time;
 * LibraryName and ProjectName show those counts. CreateCoWorkerDtos maps the same list into
 * CoWorkerActivityDto records, which classify themselves by the same prefixes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Fentavex.TypicalManager.Client.Interfaces.Utils.Menu;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.Client.Utils.Menu {
    public class TeamWorkItemMenuPresenter : ITeamWorkItemMenuPresenter
    {

        private const string GroupNameLibrary = "Library";
        private const string GroupNameProject = "Project";
        private List<TeamWorkMenuItemDto> fTeamWorkMenuItems = new List<TeamWorkMenuItemDto>();

        public TeamWorkItemMenuPresenter() { }

        public void Set(IEnumerable<TeamWorkMenuItemDto> menuItems)
        {
            // Copies into a new list, so later changes to the source sequence do not change what
            // is counted.
            fTeamWorkMenuItems = menuItems.ToList();
        }

        public string LibraryName { get { return $"Library ({LibraryItems})";} }
        public string ProjectName { get { return $"Project ({ProjectItems})";} }
        public string RefreshTime { get; private set; }
        private int LibraryItems { get; set; }
        private int ProjectItems { get; set; }

        public void RefreshUserActivity()
        {
            SetFields();
            // Counts are reset before this early return, so an empty list yields "Library (0)" and
            // "Project (0)".
            if (fTeamWorkMenuItems.Count == 0) {
                return;
            }

            foreach (var fTeamWorkMenuItem in fTeamWorkMenuItems) {
                string menuItem = fTeamWorkMenuItem.MenuItem.ToString();
                // Both prefix tests run independently on the enum member name, and a name matching
                // neither prefix is counted in neither total.
                if (menuItem.StartsWith(GroupNameLibrary)) {
                    LibraryItems += 1;
                }
                if (menuItem.StartsWith(GroupNameProject)) {
                    ProjectItems += 1;
                }
            }
        }

        public List<CoWorkerActivityDto> CreateCoWorkerDtos()
        {
            var result = new List<CoWorkerActivityDto>();
            foreach (var menuItem in fTeamWorkMenuItems) {
                result.Add(new CoWorkerActivityDto(menuItem.ActionByUser,  menuItem.ProjectName, menuItem.MenuItem));
            }
            return result;
        }       

        private void SetFields()
        {
            LibraryItems = 0;
            ProjectItems = 0;
            RefreshTime = DateTime.Now.ToShortTimeString();
        }
    }

    public class CoWorkerActivityDto
    {
        public CoWorkerActivityDto(string userName, string project, MenuItemType menuItem)
        {
            UserName = userName;
            Project = project;
            MenuItem = menuItem;
        }

        public string UserName { get; }
        public string Project { get; }
        public MenuItemType MenuItem { get; }
        /// <summary>
        /// Case-sensitive prefix test on the enum name, matching the presenter's counting rule.
        /// </summary>
        public bool IsLibrary { get { return MenuItem.ToString().StartsWith("Library"); }}
        public bool IsProject { get { return MenuItem.ToString().StartsWith("Project"); } }
    }

    public class TeamWorkItemMenuTag
    {
        public TeamWorkItemMenuTag(TeamWorkMenuGroupType item)
        {
            TeamWorkGroup = item;
        }

        public TeamWorkMenuGroupType TeamWorkGroup { get; private set; }

        /// <summary>
        /// Fixed to false for every tag, whatever its group.
        /// </summary>
        public bool IsClickable { get { return false; } }
    }
}
