using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	/// <summary>
	/// The electrical location screen's start data: which drawing-tool modules are enabled (by name), the first-open
	/// standard typicals, and the IOs that the project's typicals already have.
	/// </summary>
	public interface IElectricalServiceClient
	{
		IDictionary<string, bool> GetSystemElectricalModulesEnabledState();
		void AddSeeElectricalStandardTypicalsDuringFirstOpen();
		IEnumerable<IEntityBase> GetIosOfProjectTypicals();
	}
}
