/*
 * Derives a new object from a root inside a TransferSession opened in CollectionLoad state.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	public static class RootDerivedExtensions
	{
		public static T Derive<T>(this T root)
			where T : IRootDerived
		{
			// The session needs the root as IFentavexBase.
			var fentavexBase = ArgumentGuard.CastAs<IFentavexBase>(root, false);

			// The using block disposes the session after derivation, even when Derive throws, and
			// the result is cast back to the caller's type.
			using (var transferInfo = new TransferSession(ToggleState.CollectionLoad, fentavexBase))
			{
				return (T)root.Derive(transferInfo);
			}
		}
	}
}
