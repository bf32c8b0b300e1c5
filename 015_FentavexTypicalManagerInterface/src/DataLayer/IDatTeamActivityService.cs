/*
 * Persists team activity per project and each user's current menu item. It creates a default
 * activity, reads it and updates a claim. It also creates, reads and updates a user's menu item
 * entry, and reads other members' entries within a company standard, using an expiration time
 * given in minutes.
 */
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Interface.DataLayer
{
    public interface IDatTeamActivityService 
    {
        void CreateDefaultActivity(int projectId);
        TeamActivityDto GetActivity(int projectId);
        bool UpdateClaimActivity(TeamActivityDto activity, bool asAlive);
        void CreateMyTeamMenuItem(TeamWorkMenuItemDto myActivity);
        TeamWorkMenuItemDto GetMyTeamMenuItem(int userId);
        void UpdateMyTeamMenuItem(TeamWorkMenuItemDto myActivity, bool isAliveUpdate);
        IEnumerable<TeamWorkMenuItemDto> GetMembersMenuItem(int userId, int companyStandardId, int expirationTimeInMin);
    }
}
