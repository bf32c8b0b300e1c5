/*
 * Keys for application settings; members take implicit values 0 to 5, so reordering changes their
 * numbers.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    public enum ApplicationSettingKey
    {
        DatabaseVersion,
        TeamWorkStatusPollFrequencyInSec,
        TeamWorkMyClaimAliveFrequencyInSec,
        EnableTeamWorking,
        TeamWorkClaimPollFrequencyInSec,
        AttributesAreConfigurable
    }
}
