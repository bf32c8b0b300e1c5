/*
 * Writes a named property of a project, using a value of a generic type.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
public interface IProjectValueWriter
	{
	void SetProjectProperty<T0>(IProject project,string name,T0 value);
	}
}
