/*
 * Reports whether an activity is currently claimed.
 */
namespace Fentavex.TypicalManager.Interface.PresentationLayer.Controllers
{
	public interface ITeamWorkController
    {
        bool IsActivityClaimed();
	}
}
