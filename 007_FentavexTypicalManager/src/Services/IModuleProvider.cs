/*
 * Contract for listing, creating and loading modules of one IModuleBase type; the out variance
 * lets a provider of a derived module type stand in where a more general one is expected.
 */
namespace Fentavex.TypicalManager.Services
{
	using System.Collections.Generic;

	using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
	using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
	using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

	public interface IModuleProvider<out TModel>
		where TModel : IModuleBase
	{
		IEnumerable<TModel> GetModules(bool includeCompatibleModules);

		IEnumerable<TModel> GetModules(IContextSession session, bool includeCompatibleModules);

		TModel CreateModule(IContextSession session, ModuleBaseDto module);

		IEnumerable<TModel> LoadModules(IContextSession session, ModuleBaseDto module);
	}
}
