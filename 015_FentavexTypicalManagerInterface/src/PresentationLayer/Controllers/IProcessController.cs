/*
 * Holds the conditions for dashboard printing and form opening, set through two setters, and
 * answers whether a given process may continue.
 */
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Interface.PresentationLayer.Controllers
{
	public interface IProcessController
	{
		void SetConditionPrintDashBoard(bool onlyActiveProjectData, bool projectViewStatusCanBeIgnored);
		void SetConditionOpenForm(bool requiresProjectViewData);
		bool IsAllowedToContinue(Processes process);
	}
}
