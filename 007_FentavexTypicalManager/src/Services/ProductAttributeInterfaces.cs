/*
 * Interfaces that extend the attribute and instance contracts of the business layer with a link
 * back to a product. Three attribute views each expose the product's own attribute, and one of
 * them also carries a channel number. An instance attribute exposes its instance product, and an
 * internal product instance container decides whether an instance is selectable and exposes its
 * project instance.
 */
namespace Fentavex.TypicalManager.Services
{
	using System.ComponentModel;

	using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
	using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
	using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
	using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
	using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;

	public interface IProductChannelAttribute : IAttributeTakeOver, IAttributeBase, IFentavexBase, IEntityBase, INotifyPropertyChanged, IType, ISelectable, IAttributeRelatable, ILinked, ISequenceNumber, IAttributeValue
	{
		IAttributeBase ProductAttribute { get; }

		/// <summary>
		/// Nullable, so an attribute may have no channel number.
		/// </summary>
		int? ChannelNumber { get; }
	}

	public interface IProductAttributeHolder : IAttributeTakeOver, IAttributeBase, IFentavexBase, IEntityBase, INotifyPropertyChanged, IType, ISelectable, IAttributeRelatable, ILinked, ISequenceNumber, IAttributeValue
	{
		IAttributeBase ProductAttribute { get; }
	}

	public interface IProductAttributeCarrier : IAttributeTakeOver, IAttributeBase, IFentavexBase, IEntityBase, INotifyPropertyChanged, IType, ISelectable, IAttributeRelatable, ILinked, ISequenceNumber, IAttributeValue
	{
		IAttributeBase ProductAttribute { get; }
	}

	public interface IProductInstanceAttribute : IInstanceBase<AttributeBase>, IInstanceBase, IValueSetAttributeValue, IAttributeBase, IFentavexBase, IEntityBase, INotifyPropertyChanged, IType, ISelectable, IAttributeRelatable, ILinked, ISequenceNumber, IAttributeValue, IResettable, ISelectableInstance
	{
		IInstanceProduct InstanceProduct { get; }
	}

	internal interface IProductInstanceContainer : IInstanceProduct, IInstanceBase<IProduct>, IInstanceBase, IProduct, IModuleBase, IFentavexBase, IEntityBase, INotifyPropertyChanged, IType, ISelectable, ILinkedOwner, ILinked, ISequenceNumber, IAttributeContainer
	{
		/// <summary>
		/// Takes an ISelectableInstance, which IProductInstanceAttribute also extends, so product
		/// instance attributes can be passed in directly.
		/// </summary>
		bool IsInstanceSelectable(ISelectableInstance instance);

		IProjectInstance DataEntity { get; }
	}
}
