/*
 * Reports the outcome of a team activity as a TeamActivityStatus and a message.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Enum;

namespace Fentavex.TypicalManager.Services
{
public interface ITeamActivityResult
	{
	TeamActivityStatus Status { get; }
	string Message { get; }
	}
}
