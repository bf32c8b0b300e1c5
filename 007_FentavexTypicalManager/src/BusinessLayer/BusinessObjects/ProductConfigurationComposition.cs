/*
 * Wraps a composition data entity and ties it to the configuration that owns it. Adding or
 * removing a product item edits the entity by the item's global id and then marks the owning
 * configuration's compositions as changed. The entity's added ids are resolved on demand to the
 * configuration's attribute objects. The product item list exposes the entity's removed ids
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	public sealed class ProductConfigurationComposition : IProductConfigurationComposition
	{
		private readonly IProductConfiguration fProductConfiguration;

		/// <summary>
		/// Both arguments are required; each exception carries a fixed parameter name and a message
		/// naming what is missing.
		/// </summary>
		internal ProductConfigurationComposition(IProductConfigurationCompositions e, IProductConfiguration productConfigurationToParentTo)
		{
			if (e == null)
			{
				throw new ArgumentNullException("DataEntity", string.Format("Cannot create {0} without {1}.", "ProductConfigurationComposition", "ProductConfigurationCompositionData"));
			}
			if (productConfigurationToParentTo == null)
			{
				throw new ArgumentNullException("ProductConfigurationToParentTo", string.Format("Cannot create {0} without {1}.", "ProductConfigurationComposition", typeof(IProductConfiguration).ToString()));
			}
			this.DataEntity = e;
			this.fProductConfiguration = productConfigurationToParentTo;
		}

		IEnumerable<IProductConfigurationAttributeBase> IProductConfigurationComposition.ProductConfigurationValues
		{
			get
			{
				return this.GetProductConfigurationAttributes();
			}
		}

		IEnumerable<Guid> IProductConfigurationComposition.ProductItems
		{
			get
			{
				// The entity's RemovedIds collection is returned as stored, without resolving it
				// to objects.
				return this.DataEntity.RemovedIds;
			}
		}

		void IProductConfigurationComposition.AddProductItem(IFentavexBase fentavexBase)
		{
			if (fentavexBase == null)
			{
				throw new ArgumentNullException("invisibleItem");
			}
			this.DataEntity.Add(fentavexBase.GetGlobalId());
			// Every edit flags the owning configuration so its compositions count as changed.
			this.fProductConfiguration.SetConfigurationCompositionsAsChanged();
		}

		void IProductConfigurationComposition.RemoveProductItem(IFentavexBase fentavexBase)
		{
			if (fentavexBase == null)
			{
				throw new ArgumentNullException("invisibleItem");
			}
			this.DataEntity.Remove(fentavexBase.GetGlobalId());
			this.fProductConfiguration.SetConfigurationCompositionsAsChanged();
		}

		private IEnumerable<IProductConfigurationAttributeBase> GetProductConfigurationAttributes()
		{
			// The query is deferred: ids are resolved each time the sequence is enumerated, so
			// later changes to the configuration's attributes are reflected.
			return from id in this.DataEntity.AddedIds
				select this.GetProductConfigurationValue(id);
		}

		private IProductConfigurationAttributeBase GetProductConfigurationValue(Guid id)
		{
			// Single throws when no attribute, or more than one attribute, has the id; an
			// attribute whose GlobalId is null never matches.
			return this.fProductConfiguration.ProductConfigurationAttributes.Single(delegate(IProductConfigurationAttributeBase e)
			{
				Guid? globalId = e.GlobalId;
				Guid id2 = id;
				return globalId.GetValueOrDefault() == id2 && globalId != null;
			});
		}

		internal IProductConfigurationCompositions DataEntity { get; }
	}
}
