/*
 * Decides whether a product item of type T counts as selected under a map of composition states.
 * It walks from the item up through its linked owners to the product. Each level's compositions
 * come from the subclass hook, and attributes get none while the application-wide flag disallows
 * attribute configuration. A level that has compositions but none active decides the result early.
 * Items that pass the walk without compositions of their own fall back to visibility rules from
 * the settings service. Those rules are either the item's own switch, where children are evaluated
 * by the subclass, or a parent setting that hides the item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	internal abstract class ProductConfigurationBase<T> where T : class
	{
		protected ProductConfigurationBase(IProductConfigurationSettings settingService)
		{
			// The settings service is required up front because the visibility fallback reads it.
			this.SettingService = (settingService ?? throw new ArgumentNullException(nameof(settingService)));
		}

		private IProductConfigurationSettings SettingService { get; }

		protected abstract bool EvaluateSelection(T productItem, IReadOnlyDictionary<IProductConfigurationComposition, bool> activeCompositions, IProductConfiguration productConfiguration);

		protected abstract Guid GetId(IProductConfiguration productConfiguration, T productItem);

		protected abstract IEnumerable<IProductConfigurationComposition> GetProductConfigurationCompositionInternal(IProductConfiguration productConfiguration, T productItem);

		/// <summary>
		/// NotDetermined is treated the same as False here; only a definite True counts as
		/// selected.
		/// </summary>
		protected bool IsItemSelected(T productItem, IReadOnlyDictionary<IProductConfigurationComposition, bool> activeCompositions, IProductConfiguration productConfiguration)
		{
			return this.GetSelectionState(productItem, activeCompositions, productConfiguration) == ProductConfigurationBase<T>.IsSelected.True;
		}

		protected ProductConfigurationBase<T>.IsSelected GetSelectionState(T productItem, IReadOnlyDictionary<IProductConfigurationComposition, bool> activeCompositions, IProductConfiguration productConfiguration)
		{
			if (productItem == null)
			{
				throw new ArgumentNullException(nameof(productItem));
			}
			if (activeCompositions == null)
			{
				throw new ArgumentNullException(nameof(activeCompositions));
			}
			// Only keys mapped to true count as active; a key mapped to false still counts as
			// known, which the NotDetermined check below relies on.
			List<IProductConfigurationComposition> activeList = (from e in activeCompositions
				where e.Value
				select e.Key).ToList<IProductConfigurationComposition>();
			// The walk stops at an owner that is not a T or that is the product, so each visited
			// level that has compositions must have at least one of them active.
			for (T t = productItem; t != null; t = ProductConfigurationBase<T>.GetLinkedOwner(t))
			{
				List<IProductConfigurationComposition> levelCompositions = this.GetProductConfigurationCompositions(productConfiguration, t);
				bool hasCompositions = levelCompositions.Any<IProductConfigurationComposition>();
				bool hasActiveComposition = levelCompositions.Any((IProductConfigurationComposition s) => activeList.Contains(s));
				// Example: a level with compositions A and B and a map {A:false, B:false} gives
				// False; with {A:false} alone, B has no entry, so the result is NotDetermined;
				// with {A:true} the walk moves up.
				if (hasCompositions && !hasActiveComposition)
				{
					if (!levelCompositions.All((IProductConfigurationComposition f) => activeCompositions.ContainsKey(f)))
					{
						return ProductConfigurationBase<T>.IsSelected.NotDetermined;
					}
					return ProductConfigurationBase<T>.IsSelected.False;
				}
			}
			// Reaching here means every level with compositions had one active, so an item with
			// compositions of its own is selected.
			if (this.GetProductConfigurationCompositions(productConfiguration, productItem).Any<IProductConfigurationComposition>())
			{
				return ProductConfigurationBase<T>.IsSelected.True;
			}
			// An item with no compositions of its own takes its selection from the visibility
			// settings.
			if (!this.IsProductItemVisibleDueToParentItems(productItem, activeCompositions, productConfiguration))
			{
				return ProductConfigurationBase<T>.IsSelected.False;
			}
			return ProductConfigurationBase<T>.IsSelected.True;
		}

		private List<IProductConfigurationComposition> GetProductConfigurationCompositions(IProductConfiguration productConfiguration, T productItem)
		{
			// Disallowed attributes yield no compositions, so the walk treats them as
			// unconstrained rather than excluded.
			if (!this.IsConfigurationAllowed(productItem))
			{
				return new List<IProductConfigurationComposition>(0);
			}
			IEnumerable<IProductConfigurationComposition> productConfigurationComposition = this.GetProductConfigurationCompositionInternal(productConfiguration, productItem);
			// A null from the subclass hook becomes an empty list, so callers never receive null.
			return ((productConfigurationComposition != null) ? productConfigurationComposition.ToList<IProductConfigurationComposition>() : null) ?? new List<IProductConfigurationComposition>();
		}

		private bool IsProductItemVisibleDueToParentItems(T productItem, IReadOnlyDictionary<IProductConfigurationComposition, bool> activeCompositions, IProductConfiguration productConfiguration)
		{
			// Settings are looked up by the item's id within this configuration.
			IReadOnlyList<ProductConfigurationSettingType> itemSetting = this.SettingService.GetSettingTypesById(productConfiguration, this.GetId(productConfiguration, productItem));
			bool isVisible;
			// If the item's own settings carry the switch for its kind, its visibility depends on
			// whether any of its children evaluate as selected.
			if (ProductConfigurationBase<T>.GetProductItemIsVisibilityInfluencedWhenItemChanges(productItem, itemSetting))
			{
				isVisible = this.CheckSelectionSettings(productItem, activeCompositions, productConfiguration, itemSetting);
			}
			else
			{
				T parent = ProductConfigurationBase<T>.GetLinkedOwner(productItem);
				if (parent != null)
				{
					IReadOnlyList<ProductConfigurationSettingType> parentSetting = this.SettingService.GetSettingTypesById(productConfiguration, this.GetId(productConfiguration, parent));
					// Otherwise a parent whose settings govern this kind of child hides the item;
					// with no owner of type T, or no governing setting, the item is visible.
					if (ProductConfigurationBase<T>.GetProductItemIsVisibilityInfluenceChildItemsWhenChangedOnParent(productItem, parent, parentSetting))
					{
						return false;
					}
				}
				isVisible = true;
			}
			return isVisible;
		}

		protected bool CheckSelectionSettings(T productItem, IReadOnlyDictionary<IProductConfigurationComposition, bool> activeCompositions, IProductConfiguration productConfiguration, IReadOnlyList<ProductConfigurationSettingType> productTypeSettings)
		{
			// Without settings no switch can apply, so nothing makes the item visible this way.
			if (productTypeSettings == null || !productTypeSettings.Any<ProductConfigurationSettingType>())
			{
				return false;
			}
			IModuleBase moduleBase = productItem as IModuleBase;
			// A module with its switch is visible when any attribute evaluates as selected;
			// selection typicals are checked only when no attribute does.
			if (moduleBase != null && productTypeSettings.Contains(ProductConfigurationSettingType.ModuleSwitch))
			{
				if (!moduleBase.Attributes.Any((IAttributeBase a) => this.EvaluateSelection((T)(object)a, activeCompositions, productConfiguration)))
				{
					return ModuleBaseExtensions.GetSelectionTypicals(moduleBase).Any((ISelectionTypicalBase s) => this.EvaluateSelection((T)(object)s, activeCompositions, productConfiguration));
				}
				return true;
			}
			ISelectionProductInterface selectionProductInterface = productItem as ISelectionProductInterface;
			// A selection product interface with its switch is visible when any of its attributes
			// evaluates as selected; other kinds, or a missing switch, give false.
			if (selectionProductInterface != null && productTypeSettings.Contains(ProductConfigurationSettingType.SelectionProductAttributesSwitch))
			{
				return selectionProductInterface.SelectionProductInterfaceAttributes.Any((ISelectionProductInterfaceAttribute a) => this.EvaluateSelection((T)(object)a, activeCompositions, productConfiguration));
			}
			return false;
		}

		private static bool GetProductItemIsVisibilityInfluencedWhenItemChanges(T productItem, IReadOnlyList<ProductConfigurationSettingType> productTypeSetting)
		{
			if (productTypeSetting == null || !productTypeSetting.Any<ProductConfigurationSettingType>())
			{
				return false;
			}
			// The type tests run in this order and the first match decides, so an item
			// implementing several of these interfaces uses the earliest one.
			if (productItem is ISelectionTypicalBase)
			{
				return productTypeSetting.Contains(ProductConfigurationSettingType.SelectionTypicalSwitch);
			}
			if (productItem is IAttributeBase)
			{
				return productTypeSetting.Contains(ProductConfigurationSettingType.ModuleAttributeSwitch);
			}
			if (productItem is IModuleBase)
			{
				return productTypeSetting.Contains(ProductConfigurationSettingType.ModuleSwitch);
			}
			if (productItem is ISelectionProductInterface)
			{
				return productTypeSetting.Contains(ProductConfigurationSettingType.SelectionProductAttributesSwitch);
			}
			return productItem is ISelectionProductInterfaceAttribute && productTypeSetting.Contains(ProductConfigurationSettingType.SelectionProductAttributesAttributeSwitch);
		}

		private static bool GetProductItemIsVisibilityInfluenceChildItemsWhenChangedOnParent(T productItem, T parent, IReadOnlyList<ProductConfigurationSettingType> productTypeSetting)
		{
			if (productTypeSetting == null || !productTypeSetting.Any<ProductConfigurationSettingType>())
			{
				return false;
			}
			// Only these three parent and child pairings let a parent hide a child; either the
			// child-kind setting or the parent's own switch on the parent is enough.
			if (productItem is ISelectionTypicalBase && parent is IModuleBase)
			{
				return productTypeSetting.Contains(ProductConfigurationSettingType.SelectionTypical) || productTypeSetting.Contains(ProductConfigurationSettingType.ModuleSwitch);
			}
			if (productItem is IAttributeBase && parent is IModuleBase)
			{
				return productTypeSetting.Contains(ProductConfigurationSettingType.ModuleAttribute) || productTypeSetting.Contains(ProductConfigurationSettingType.ModuleSwitch);
			}
			if (productItem is ISelectionProductInterfaceAttribute && parent is ISelectionProductInterface)
			{
				return productTypeSetting.Contains(ProductConfigurationSettingType.SelectionProductAttributesAttribute) || productTypeSetting.Contains(ProductConfigurationSettingType.SelectionProductAttributesSwitch);
			}
			return false;
		}

		protected bool IsConfigurableAttribute(T productItem)
		{
			// True only for the two attribute kinds, and only while the application-wide flag
			// allows attribute configuration.
			return ContextAccessor<ApplicationContext>.Instance.AttributesAreConfigurable && (productItem is IAttributeBase || productItem is ISelectionProductInterfaceAttribute);
		}

		protected bool IsConfigurationAllowed(T productItem)
		{
			// Non-attribute items are always allowed; attributes depend on the application-wide
			// flag.
			if (!(productItem is IAttributeBase) && !(productItem is ISelectionProductInterfaceAttribute))
			{
				return true;
			}
			return ContextAccessor<ApplicationContext>.Instance.AttributesAreConfigurable;
		}

		protected static T GetLinkedOwner(T productItem)
		{
			// Items that are not ILinked, or whose owner is null, not a T, or the product itself,
			// get no parent, which ends the upward walk.
			ILinkedOwner owner = (productItem as ILinked)?.GetOwner();
			T parent = owner as T;
			if (parent == null || owner is IProduct)
			{
				return default(T);
			}
			return parent;
		}

		/// <summary>
		/// NotDetermined arises when a level has compositions, none is active, and at least one of
		/// them has no entry in the state map.
		/// </summary>
		protected enum IsSelected
		{
			True,
			False,
			NotDetermined
		}
	}
}
