/*
 * Carries a user's name and SID with a profile name and a group SID; all four strings start as
 * null because the empty constructor sets none of them.
 */
namespace Fentavex.TypicalManager.ControlCenter.Client.ClientEntities
{
    public class UserSidProfileDto
    {
        public UserSidProfileDto() { }

        public string UserName { get; set; }
        public string Sid { get; set; }

        public string ProfileName { get; set; }

        public string GroupSid { get; set; }
    }
}
