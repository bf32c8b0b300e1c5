/*
 * Keeps one persisted hardware product that belongs to a project and owns an aggregated
 * instance-product data entity, plus an optional IO module library. The business-level instance
 * product is built lazily from that entity and cached; the cache is cleared whenever
 * InstanceProduct changes or UpdateTmPropertiesValues is called. When copying, TransferFields
 * first carries the project reference over unchanged, and ResolveReferences later replaces it with
 * the counterpart found through the transfer info. The structure has no parent and no children.
 */
using DataEntities = Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using System;
using DevExpress.Xpo;
using System.Collections.Generic;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	using Interface = Fentavex.TypicalManager.Interface.BusinessLayer;

	public class HardwareProduct : ProductStructureBase, Interface.BusinessObject.IHardwareProduct, Fentavex.TypicalManager.Interface.BusinessLayer.Basic.ILinked
	{
		public const string TYPE_DISPLAY_STRING = "Hardware product";
		internal const string TYPE_ID_STRING = "HRWRPROD";

		[Association("Project-HardwareProduct")]
		[Persistent("Project")]
		private Project fProject;
		/// <summary>
		/// Aggregated makes XPO treat the instance-product entity as part of this object, so it is
		/// saved and deleted with it.
		/// </summary>
		[Persistent("InstanceProduct")]
		[Aggregated]
		private DataEntities.InstanceProductDE fInstanceProductDE;

		[Persistent("IoModuleLibrary")]
		private IoModuleLibrary fIoModuleLibrary;

		/// <summary>
		/// Not marked persistent, so it exists only in memory as the cache behind
		/// BusinessInstanceProduct.
		/// </summary>
		private InstanceProduct fBusinessInstanceProduct;

		internal HardwareProduct(Session session) : base(session) { }
		internal HardwareProduct(Session session, HardwareProduct source, Interface.BusinessObject.ITransferInfo transferInfo) : base(session, source, transferInfo) { }

		public override string TypeDisp => TYPE_DISPLAY_STRING;
		public override string TypeId => TYPE_ID_STRING;
		public override Project RootProject => fProject;
		public override string StructureId => StructureCode;
		Interface.BusinessObject.IProject Interface.BusinessObject.IHardwareProduct.Project => Project;
		[PersistentAlias("fProject")]
		public Project Project { get => fProject; internal set => SetPropertyValue(nameof(Project), ref fProject, value); }
		Interface.BusinessObject.IIoModuleLibrary Interface.BusinessObject.IHardwareProduct.IoModuleLibrary => IoModuleLibrary;
		[PersistentAlias("fIoModuleLibrary")]
		public IoModuleLibrary IoModuleLibrary
		{
			get => fIoModuleLibrary;
			// Keeps both ends of the link consistent: the old library's back reference is cleared
			// only if it still points here, then the new library is pointed at this product.
			internal set
			{
				// Returning early on the same value avoids rewriting back references and raising a
				// change that did not happen.
				if (fIoModuleLibrary == value)
					return;
				var oldValue = fIoModuleLibrary;
				fIoModuleLibrary = value;
				if (oldValue?.HardwareProduct == this)
					oldValue.HardwareProduct = null;
				if (fIoModuleLibrary != null)
					fIoModuleLibrary.HardwareProduct = this;

				OnChanged(nameof(IoModuleLibrary));
			}
		}
		[PersistentAlias("fInstanceProductDE")]
		public DataEntities.InstanceProductDE InstanceProduct { get => fInstanceProductDE; internal set => SetPropertyValue(nameof(InstanceProduct), ref fInstanceProductDE, value); }
		/// <summary>
		/// The first read converts the data entity and stores the result; later reads return the
		/// stored object until ResetBusinessInstanceProduct clears it.
		/// </summary>
		public InstanceProduct BusinessInstanceProduct => fBusinessInstanceProduct ?? (fBusinessInstanceProduct = InstanceProduct.ToBusinessObject());
		public override Interface.BusinessObject.IProduct Product => BusinessInstanceProduct;

		protected override void TransferFields(DataEntities.FentavexBase source, DataEntities.FentavexBase copy, Interface.BusinessObject.ITransferInfo transferInfo)
		{
			var @this = ArgumentGuard.CastAs<HardwareProduct>(source, false);
			var other = ArgumentGuard.CastAs<HardwareProduct>(copy, false);
			base.TransferFields(@this, other, transferInfo);
			// The field is set directly, with no change notification, so the copy points at the
			// source's project until ResolveReferences maps it.
			other.fProject = @this.fProject;
		}
		protected override void CopyInstanceProduct(Interface.BusinessObject.ITransferInfo e, ProductStructureBase x, ProductStructureBase y)
		{
			// The copy gets a recreated instance product only when both sides are hardware
			// products and the source has one; otherwise the copy's value is left as it was.
			if (x is HardwareProduct @this)
				if (@this.InstanceProduct != null)
					if (y is HardwareProduct other)
						other.InstanceProduct = @this.InstanceProduct.ReCreateAlsoUpdateRelation(e);
		}

		protected override void ResolveReferences(Interface.Basic.IFentavexBase source, Interface.BusinessObject.ITransferInfo transferInfo)
		{
			base.ResolveReferences(source, transferInfo);
			if (fProject != null)
				Project = transferInfo.LookUpItem(fProject);
		}

		/// <summary>
		/// Guid.Empty when there is no project.
		/// </summary>
		public Guid OwnerDefinitionId => GetOwner()?.DefinitionId ?? Guid.Empty;
		public override Interface.Basic.ILinkedOwner GetOwner() => Project;
		protected override string BuildStructureCode() => this.GetDefaultModuleName();
		protected internal override ProductStructureBase GetParentStructure() => null;
		/// <summary>
		/// Returns a new empty list on every call.
		/// </summary>
		protected internal override IList<ProductStructureBase> GetChildStructures() => new List<ProductStructureBase>();

		protected override void OnChanged(string propertyName, object oldValue, object newValue)
		{
			base.OnChanged(propertyName, oldValue, newValue);
			// InstanceProduct is set through SetPropertyValue, which reaches this override, so a
			// new data entity always drops the stale business object.
			if (propertyName == nameof(InstanceProduct))
				ResetBusinessInstanceProduct();
		}
		public void ResetBusinessInstanceProduct() => fBusinessInstanceProduct = null;
		/// <summary>
		/// Reads the instance product anew, so the values it takes over follow the station or unit it now stands in.
		/// </summary>
		public void UpdateTmPropertiesValues() => ResetBusinessInstanceProduct();
	}
}
