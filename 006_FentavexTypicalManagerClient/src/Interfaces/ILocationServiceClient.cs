using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	/// <summary>
	/// The location levels that the electrical location screen lists in its grid.
	/// </summary>
	public interface ILocationServiceClient
	{
		IEnumerable<LocationLevelDto> GetLocationLevelsView();
	}
}
