using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// One lazily made instance of TClass, reached as Instance through its interface.
	/// </summary>
	public abstract class Singleton<TClass, TInterface> : TypicalSingleton<TClass, TInterface> where TClass : class, TInterface
	{
	}
}
