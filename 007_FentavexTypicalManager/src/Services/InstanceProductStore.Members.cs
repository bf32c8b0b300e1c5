/*
 * Gives each stored instance product one InstanceProduct per session. A store is attached to each
 * session through a weak table, and its cache, keyed by the entity's GlobalId, returns the same
 * object on every later call for that entity.
 */
using System.Runtime.CompilerServices;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;

namespace Fentavex.TypicalManager.Services
{
	internal sealed partial class InstanceProductStore
	{
		/// <summary>
		/// Weak keys let a store be collected together with its session.
		/// </summary>
		private static readonly ConditionalWeakTable<Session, InstanceProductStore> fStores = new ConditionalWeakTable<Session, InstanceProductStore>();

		/// <summary>
		/// The one business object of a stored instance product in its session.
		/// </summary>
		internal static InstanceProduct GetBusinessObject(InstanceProductDE dataEntity)
		{
			if (dataEntity == null) return null;
			var store = fStores.GetValue(dataEntity.Session, _ => new InstanceProductStore());
			if (!store._cachedInstances.TryGetValue(dataEntity.GlobalId, out var product))
				store._cachedInstances[dataEntity.GlobalId] = product = new InstanceProduct(dataEntity.Product, dataEntity);
			return product;
		}
	}
}
