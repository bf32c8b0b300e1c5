/*
 * Contract that exposes a covariant IReferable together with an entity identity.
 */
namespace Fentavex.TypicalManager.Services
{
	using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

	internal interface IReferenceHolder<out T> : IEntityIdentityProvider
		where T : IReferable
	{
		T Referable { get; }
	}
}
