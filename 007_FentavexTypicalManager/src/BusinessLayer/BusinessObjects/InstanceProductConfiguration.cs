/*
 * Works out which selectable items of one instance product are selected under its product
 * configuration, and which configuration elements are active. The answer comes from an injected
 * checker when the shared team state asks for one. Otherwise each composition's values are
 * compared with the product's current attribute values, the results are kept in
 * fActiveCompositions, and each item's answer is cached. Listeners are hooked to the attributes
 * that configuration elements read and to related products. A value change clears the caches
 * through OnSoftConfigurationChanged and raises ConfigurationChanged. fIsLoading marks a
 * calculation in progress, so nested calls neither clear state nor start another calculation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Exceptions;
// ReSharper disable PossibleMultipleEnumeration

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	/// <summary>
	/// Gives the generic base ISelectableInstance-specific selection, id and composition lookup
	/// through the three protected overrides.
	/// </summary>
	internal sealed class InstanceProductConfiguration : ProductConfigurationBase<ISelectableInstance>, IInstanceProductConfiguration
	{
		/// <summary>
		/// Raised after a watched attribute value or a related instance product's configuration
		/// changes, once the caches have been cleared.
		/// </summary>
		public event EventHandler? ConfigurationChanged;
		
		/// <summary>
		/// Set only by the one-argument constructor when the team flag is on. While it is set and
		/// the flag still holds, IsItemSelected defers to it entirely.
		/// </summary>
		private readonly ISelectableInstanceChecker? fTeamItemService;

		/// <summary>
		/// Built lazily by CompositionDictionary. Unlike the other caches,
		/// OnSoftConfigurationChanged never resets it.
		/// </summary>
		private ILookup<Guid, IProductConfigurationComposition> fCompositionLookUp = null!;
		/// <summary>
		/// Null means not loaded, which IsConfigurationReadyToUse and
		/// CalculateActiveConfigurationManually both test; once loaded it maps each composition to
		/// whether all of its values match.
		/// </summary>
		private Dictionary<IProductConfigurationComposition, bool> fActiveCompositions = null!;
		/// <summary>
		/// Result of GetActiveConfigurationElements, computed once per reset.
		/// </summary>
		private IReadOnlyList<IProductConfigurationElement> fActiveElements = null!;
		/// <summary>
		/// True while a calculation, validity check or element read is running; it blocks cache
		/// resets and lets IsItemSelected read partial compositions instead of starting another
		/// load.
		/// </summary>
		private bool fIsLoading;
		private Dictionary<ISelectableInstance, bool> fItemSelectedCache = new();
		private Dictionary<IModuleBase, IReadOnlyList<IAttributeBase>> fSelectedAttributesCache = new();
		/// <summary>
		/// Keyed by definition id and never reset, so SelectedChanged fires only when an answer
		/// differs from the last one reported for that definition, even across recalculations.
		/// </summary>
		private readonly Dictionary<Guid, bool?> fPreviousItemSelected = new();
		/// <summary>
		/// Stops IsItemSelected from re-entering for a definition id whose answer is still being
		/// computed.
		/// </summary>
		private SelectableInstanceLocker fGetSelectedLocker = new();
		
		internal InstanceProductConfiguration(IInstanceProduct product, IProductConfigurationSettings settings)
			: base (settings)
		{
			InstanceProduct = ArgumentGuard.CastAs(product, nameof(product));
		}

		internal InstanceProductConfiguration(IInstanceProduct product)
			: this(product, ServiceLocator.Resolve<IProductConfigurationSettings>())
		{
			// Without the team flag the checker stays null and selection is computed from
			// compositions.
			if (!SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance.UseConfigurationForIsSelected)
				return;
			
			// With the flag on, the shared state must also be locked, or construction fails.
			if (!SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance.IsLocked)
				throw new FunctionalException("Definitionsset has TeamInterfaceService enabled");
			
			fTeamItemService = ServiceLocator.Resolve<ISelectableInstanceChecker>();
		}
		
		private IInstanceProduct InstanceProduct { get; }
		private List<ISelectableItemDto> SelectableItems { get; set; } = null!;
		
		/// <summary>
		/// Re-reads the flag on every call, so the checker is used only while the shared state
		/// still asks for it.
		/// </summary>
		private bool UseTeamItemService => fTeamItemService is not null && SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance.UseConfigurationForIsSelected;
		private IProductConfiguration ProductConfiguration => InstanceProduct.Definition.ProductConfiguration;
		private ILookup<Guid, IProductConfigurationComposition> CompositionDictionary => fCompositionLookUp ??= BuildCompositionDictionary();
		private IReadOnlyDictionary<IProductConfigurationComposition, bool> ActiveCompositions => fActiveCompositions;

		/// <summary>
		/// Clears the caches without raising ConfigurationChanged; it does nothing while a load is
		/// running.
		/// </summary>
		void IInstanceProductConfiguration.ResetConfiguration()
		{
			OnSoftConfigurationChanged();
		}

		/// <summary>
		/// Order matters: Setup rebuilds SelectableItems, and UpdateConfiguration then fills each
		/// item's IsSelected.
		/// </summary>
		void IInstanceProductConfiguration.EnforceConfiguration()
		{
			Setup();
			UpdateConfiguration();
		}
		
		List<ISelectableItemDto> IInstanceProductConfiguration.GetSelectableItems()
		{
			// Null after a soft reset until EnforceConfiguration runs again.
			return SelectableItems;
		}
		
		private void Setup()
		{
			Performance performance = new Performance(ScopeContext.LogLevelPerformance, nameof(ICalculation), nameof(Setup), isA1QueryLogAlreadyClosedThreshold: true);
			_ = performance.CreateSubEntry();
			// One DTO per ISelectableInstance in the product's hierarchy; other hierarchy items
			// are skipped.
			var selectableInstances = InstanceProduct.FindProduct().GetHierarchyItems().OfType<ISelectableInstance>();
			SelectableItems = selectableInstances.Select(GetItems).ToList();
			_ = performance.CloseQuery();
		}

		private void UpdateConfiguration()
		{
			Performance performance = new Performance(ScopeContext.LogLevelPerformance, nameof(ICalculation), nameof(UpdateConfiguration), isA1QueryLogAlreadyClosedThreshold: true);
			_ = performance.CreateSubEntry();
			SelectableItems.ForEach(UpdateItem);
			_ = performance.CloseQuery();
		}
		
		bool IInstanceProductConfiguration.IsConfigurationValid()
		{
			// A nested call during a load returns false instead of validating again.
			if (fIsLoading)
				return false;
			try
			{
				fIsLoading = true;
				return InstanceProduct.FindProduct().IsConfigurationValid();
			}
			finally
			{
				fIsLoading = false;
			}
		}

		 bool IInstanceProductConfiguration.IsItemSelected(ISelectableInstance item)
		{
			return IsItemSelected(item);
		}

		public bool IsConfigurationReadyToUse()
		{
			// Reports ready during a load, so callers inside it don't trigger another one.
			return fIsLoading || fActiveCompositions is not null;
		}

		bool IInstanceProductConfiguration.IsConfigurationReadyToCalculateAttributeValue(IAttributeBase attribute)
		{
			ArgumentGuard.CastAs(attribute, out ISelectableInstance? selectableInstance);
			// Items answered by the team checker, and items with no logical relations, need no
			// composition data.
			if (UseTeamItemService || HasNoLogicalRelations(selectableInstance!))
				return true;
			
			// If the configuration is not loaded, we need to do it the manual way
			if (!IsConfigurationReadyToUse())
			{
				// CalculateActiveConfigurationManually assigns an empty dictionary before loading,
				// so after a failure here fActiveCompositions stays non-null and later readiness
				// checks return true.
				try
				{
					// We calculate the configuration on "command". Since it's not loaded yet, we need to load it now.
					CalculateActiveConfigurationManually(false);
				}
				catch
				{
					// We return false since the data to calculate the configuration is not available yet.
					return false;
				}
			}
			return true;
		}
		
		IReadOnlyList<IProductConfigurationElement> IInstanceProductConfiguration.GetActiveConfigurationElements()
		{
			// Set before reading attribute values so that change events raised during the read
			// don't clear the caches.
			fIsLoading = true;
			try
			{
				if (fActiveElements is null)
				{
					IDictionary<Guid, IProductConfigurationElement> elementsActiveByValue = GetElementsActiveByValue();
					// Keeps an element only if it and all its ancestors matched by value; a child
					// whose parent's value doesn't match is dropped.
					fActiveElements = elementsActiveByValue.Values.Where(e => IsElementActive(e, elementsActiveByValue)).ToList();
				}
				return fActiveElements;
			}
			finally
			{
				fIsLoading = false;
			}
		}
		
		private IDictionary<Guid, IProductConfigurationElement> GetElementsActiveByValue()
		{
			// Local per-call cache, so each attribute value is read at most once.
			Dictionary<Guid, object?> attributeValueDictionary = new Dictionary<Guid, object?>();
			var configurationElements = ProductConfiguration.ProductConfigurationElements.Where(e => IsValueActive(e.ValueAttribute, attributeValueDictionary)).ToList();
			// ToDictionary throws if two matching elements share a DefinitionId.
			return configurationElements.ToDictionary(e => e.DefinitionId);
		}

		private bool IsElementActive(IProductConfigurationElement element, IDictionary<Guid, IProductConfigurationElement> elementsActiveByValue)
		{
			if (!elementsActiveByValue.ContainsKey(element.DefinitionId))
				return false;
			if (element.Parent is null)
				return true;
			// Walks up the Parent chain until it reaches a root or finds an ancestor that didn't
			// match.
			return IsElementActive(element.Parent, elementsActiveByValue);
		}

		protected override bool EvaluateSelection(ISelectableInstance selectableInstance, IReadOnlyDictionary<IProductConfigurationComposition, bool> activeCompositions, IProductConfiguration productConfiguration)
		{
			// Ignores the compositions and configuration passed in and uses this class's cached
			// per-item logic.
			return IsItemSelected(selectableInstance);
		}
		
		private bool IsItemSelected(ISelectableInstance selectableInstance)
		{
			if (UseTeamItemService)
				return fTeamItemService!.IsInstanceSelectable(selectableInstance);
			
			if (fItemSelectedCache.TryGetValue(selectableInstance, out bool isSelected))
				return isSelected;
			// A re-entrant call for the same definition id answers false and caches nothing.
			if (fGetSelectedLocker.IsLocked(selectableInstance))
				return false;

			fGetSelectedLocker.Lock(selectableInstance);
			try
			{
				// Manual setting
				if (HasNoLogicalRelations(selectableInstance))
				{
					// Items governed by no composition or setting are always selected.
					CacheItemSelected(selectableInstance, true);
					return true;
				}
				
				// If fIsLoading is true, we're already inside a flow that (eventually) will instantiate the configuration.
				if (fIsLoading && ActiveCompositions is not null)
					return IsItemSelectedAfterLoaded(selectableInstance);

				// Loads only if nothing is loaded yet.
				CalculateActiveConfigurationManually(false);
				bool isSelectedByConfiguration = IsItemSelected(selectableInstance, ActiveCompositions, ProductConfiguration);
				CacheItemSelected(selectableInstance, isSelectedByConfiguration);
				return isSelectedByConfiguration;
			}
			finally
			{
				// Unlocking in finally keeps an exception from leaving the id locked.
				fGetSelectedLocker.Unlock(selectableInstance);
			}
		}

		private bool HasNoLogicalRelations(ISelectableInstance instance)
		{
			return !ConfigurationFulfilled(instance);
		}

		private bool ConfigurationFulfilled(ISelectableInstance instance)
		{
			// The first matching case wins, so a type that fits several patterns takes the
			// earliest one. A product is never governed by configuration, so HasNoLogicalRelations
			// makes it always selected.
			switch (instance)
			{
				case InstanceProduct _:
					return false;
				case InstanceAttributeTakeOver attributeTakeOver:
					return ConfigurationFulfilled(attributeTakeOver);
				case InstanceAttribute attribute:
					return ConfigurationFulfilled(attribute);
				case IInstanceModuleBase module:
					return ConfigurationEnabled(module.Definition.GlobalId,	ProductConfigurationSettingType.Module);
				case IInstanceSelectionTypical selectionTypical:
					return ConfigurationFulfilled(selectionTypical);
				case InstanceSelectionProductInterface productInterface:
					return ConfigurationEnabled(productInterface.Definition.GlobalId,	ProductConfigurationSettingType.ProductInterface);
				case IInstanceSelectionProductInterfaceAttribute selectionProductInterfaceAttribute:
					return ConfigurationFulfilled(selectionProductInterfaceAttribute);
				default:
					// Any other instance type throws.
					throw new NotSupportedException();
			}
		}

		private bool ConfigurationFulfilled(InstanceAttribute instance)
		{
			Guid globalId = instance.Definition.GlobalId;
			bool attributeEnabled = IsConfigurableAttribute(instance) && ConfigurationEnabled(globalId, ProductConfigurationSettingType.Attribute);
			// If the attribute is enabled by its own id, the answer is true. If it sits directly
			// on a product, the answer is its own result, possibly false. Otherwise the module
			// decides: an unconfigured attribute in a module that has a Module setting counts as
			// fulfilled.
			if (attributeEnabled || instance.Module is IProduct)
				return attributeEnabled;

			List<ProductConfigurationSettingType> productConfigurationSettingTypes = new List<ProductConfigurationSettingType>
			{
				ProductConfigurationSettingType.ProductGroup,
				ProductConfigurationSettingType.Module
			};
				
			// Assumes a module that isn't an IProduct implements IInstanceModuleBase; otherwise
			// the cast throws.
			Guid moduleGlobalId = ((IInstanceModuleBase)instance.Module).Definition.GlobalId;
			return ConfigurationEnabled(moduleGlobalId, productConfigurationSettingTypes);
		}
		
		private bool ConfigurationFulfilled(IInstanceSelectionTypical instance)
		{
			// If the selection typical is enabled, the configuration is taken over
			if (ConfigurationEnabled(instance.DefinitionGlobalId, ProductConfigurationSettingType.SelectionTypical))
				return true;
				
			// Falls back to the owning selection typical's id, accepting Category or Module
			// settings.
			List<ProductConfigurationSettingType> productConfigurationSettingTypes = new List<ProductConfigurationSettingType>
			{
				ProductConfigurationSettingType.Category,
				ProductConfigurationSettingType.Module
			};
			
			// If our "parent" is enabled, we also consider this item to be configuration fulfilled.
			Guid parentModuleGlobalId = ((IInstanceModuleBase)instance.GetSelectionTypical()).Definition.GlobalId;
			return ConfigurationEnabled(parentModuleGlobalId, productConfigurationSettingTypes);
		}
		
		private bool ConfigurationFulfilled(IInstanceSelectionProductInterfaceAttribute instance)
		{
			// If this item is enabled, the configuration is taken over
			if (IsConfigurableAttribute(instance) && ConfigurationEnabled(instance.DefinitionGlobalId, ProductConfigurationSettingType.SelectionProductInterfaceAttribute))
				return true;

			// Falls back to the selection product interface's id, accepting
			// ProductInterfaceCategory or ProductInterface settings.
			List<ProductConfigurationSettingType> productConfigurationSettingTypes = new List<ProductConfigurationSettingType>
			{
				ProductConfigurationSettingType.ProductInterfaceCategory,
				ProductConfigurationSettingType.ProductInterface
			};

			// If our "parent" is enabled, we also consider this item to be configuration fulfilled.
			return ConfigurationEnabled(instance.SelectionProductInterface.DefinitionId, productConfigurationSettingTypes);
		}
		
		/// <summary>
		/// Same rule as the InstanceAttribute overload, but without the IsConfigurableAttribute
		/// check.
		/// </summary>
		private bool ConfigurationFulfilled(InstanceAttributeTakeOver instance)
		{
			bool attributeEnabled = ConfigurationEnabled(instance.Definition.GlobalId, ProductConfigurationSettingType.Attribute);
			if (attributeEnabled || instance.Module is IProduct)
				return attributeEnabled;

			List<ProductConfigurationSettingType> productConfigurationSettingTypes = new List<ProductConfigurationSettingType>
			{
				ProductConfigurationSettingType.ProductGroup,
				ProductConfigurationSettingType.Module
			};
				
			Guid moduleGlobalId = ((IInstanceModuleBase)instance.Module).Definition.GlobalId;
			return ConfigurationEnabled(moduleGlobalId, productConfigurationSettingTypes);
		}
		
		private bool ConfigurationEnabled(Guid globalDefinitionId, IEnumerable<ProductConfigurationSettingType> productConfigurationSettingTypes)
		{
			// Enabled when the id appears in any composition's product items or in a setting of
			// one of the given types.
			return IsUsedInCompositions(globalDefinitionId) || HasSettings(globalDefinitionId, productConfigurationSettingTypes);
		}
		
		private bool ConfigurationEnabled(Guid globalDefinitionId, ProductConfigurationSettingType productConfigurationSettingType)
		{
			return IsUsedInCompositions(globalDefinitionId) || HasSettings(globalDefinitionId, new List<ProductConfigurationSettingType> { productConfigurationSettingType });
		}

		private bool IsUsedInCompositions(Guid globalDefinitionId)
		{
			// Scans every composition on each call; no cache is used here.
			return ProductConfiguration.ProductConfigurationCompositions.SelectMany(c => c.ProductItems).Contains(globalDefinitionId);
		}
		
		private bool HasSettings(Guid globalDefinitionId, IEnumerable<ProductConfigurationSettingType> productConfigurationSettingTypes)
		{
			return ProductConfiguration.ProductConfigurationSettings.Any(setting => setting.ProductConfigurationSettings.ProductItemId == globalDefinitionId && productConfigurationSettingTypes.Contains(setting.ProductConfigurationSettings.ProductConfigurationSettingType));
		}
		
		private void CacheItemSelected(ISelectableInstance selectableInstance, bool isSelected)
		{
			fItemSelectedCache[selectableInstance] = isSelected;
			// The first report for a definition id always raises SelectedChanged, and later ones
			// only on a change. For example, false then false raises once, while false then true
			// raises twice.
			if (fPreviousItemSelected.TryGetValue(selectableInstance.DefinitionGlobalId, out bool? previous))
			{
				if (previous != isSelected)
					selectableInstance.SelectedChanged(isSelected);
			}
			else
			{
				selectableInstance.SelectedChanged(isSelected);
			}
			fPreviousItemSelected[selectableInstance.DefinitionGlobalId] = isSelected;
		}

		private bool IsItemSelectedAfterLoaded(ISelectableInstance selectableInstance)
		{
			IsSelected state = GetSelectionState(selectableInstance, ActiveCompositions, ProductConfiguration);
			// Only a definite True or False is cached. Any other state returns false uncached
			// after passing the product to the monitor's FindAttribute.
			if (state.In(IsSelected.True, IsSelected.False))
			{
				bool isSelected = state == IsSelected.True;
				CacheItemSelected(selectableInstance, isSelected);
				return isSelected;
			}
			
			SharedProjectCache<AttributeValueMonitor, IAttributeValueNotifier>.Instance.FindAttribute(AttributeChangeKind.ProductConfiguration, InstanceProduct);
			return false;
		}

		public IEnumerable<IAttributeBase> GetSelectedAttributes(IModuleBase module)
		{
			// A null module gives an empty result; other results are cached per module until a
			// soft reset.
			if (module is null)
				return Enumerable.Empty<IAttributeBase>();

			if (fSelectedAttributesCache.TryGetValue(module, out IReadOnlyList<IAttributeBase>? cachedAttributes))
				return cachedAttributes;
			
			cachedAttributes = module.GetSelectedAttributes().ToList();
			fSelectedAttributesCache[module] = cachedAttributes;

			return cachedAttributes;
		}
		
		protected override Guid GetId(IProductConfiguration productConfiguration, ISelectableInstance? item)
		{
			// A null item maps to Guid.Empty.
			if (item is null)
				return Guid.Empty;
			return item.DefinitionGlobalId;
		}
		
		protected override IEnumerable<IProductConfigurationComposition> GetProductConfigurationCompositionInternal(IProductConfiguration productConfiguration, ISelectableInstance? item)
		{
			// item must not be null; unknown ids give an empty sequence.
			if (!CompositionDictionary.Contains(item!.DefinitionGlobalId))
				return Enumerable.Empty<IProductConfigurationComposition>();
			return CompositionDictionary[item.DefinitionGlobalId];
		}

		private ILookup<Guid, IProductConfigurationComposition> BuildCompositionDictionary()
		{
			var dictionaryEntries = new List<(Guid Key, IProductConfigurationComposition Value)>();
			foreach (IProductConfigurationComposition composition in ProductConfiguration.ProductConfigurationCompositions)
				dictionaryEntries.AddRange(composition.ProductItems.Select(e => (Key: e, composition)));
			
			// Compositions A{x,y} and B{y} give x→[A] and y→[A,B]; a composition that lists an id
			// twice appears twice under it.
			return dictionaryEntries.ToLookup(e => e.Key, e => e.Value);
		}
		
		void IInstanceProductConfiguration.CalculateActiveConfiguration()
		{
			CalculateActiveConfigurationManually();
		}
		
		private void CalculateActiveConfigurationManually(bool force = true)
		{
			// An existing result is kept unless force is set; the explicit interface call always
			// forces.
			if (fActiveCompositions is not null)
			{
				if (!force)
					return;
			}

			// Assigned before loading so that nested IsItemSelected calls see a non-null, partly
			// filled result while the callback runs.
			fActiveCompositions = new Dictionary<IProductConfigurationComposition, bool>();
			fIsLoading = true;
			try
			{
				// Runs CalculateActiveConfiguration as the monitor's action for this product and
				// this change kind.
				SharedProjectCache<AttributeValueMonitor, IAttributeValueNotifier>.Instance.ApplyAction<IInstanceProduct, bool>(AttributeChangeKind.ProductConfiguration, InstanceProduct, CalculateActiveConfiguration);
			}
			finally
			{
				fIsLoading = false;
			}
		}

		private IEnumerable<IProductConfigurationComposition> OrderConfigurationSettings(IReadOnlyCollection<IProductConfigurationComposition> configurationSettings)
		{
			IEnumerable<Guid> usedAttributeGuids = configurationSettings.SelectMany(setting => setting.ProductConfigurationValues).Select(e => e.DefinitionId).Distinct();
			// A definition that no attribute of this product has counts as a plain value, as GetValue
			// reads its value as null.
			Dictionary<Guid, int> attributeComplexity = usedAttributeGuids.ToDictionary(e => e, e => GetAttribute(e)?.GetComplexity() ?? 0);
			// Sorting the configuration settings by complexity
			return configurationSettings.OrderBy(e => e.ProductConfigurationValues.Max(e => attributeComplexity[e.DefinitionId])).ToList();
		}
		
		private bool CalculateActiveConfiguration(IInstanceProduct instanceProduct)
		{
			IProductConfiguration productConfiguration = instanceProduct.Definition.ProductConfiguration;
			Dictionary<Guid, object?> attributeValueDictionary = new Dictionary<Guid, object?>();
			// Listeners are registered before any values are read.
			SetupAttributeListeners();

			// Switching value to compositions and then sorting them by complexity
			// Increases the performance drastically by preventing a lot of unnecessary loading attribute values.
			IEnumerable<IProductConfigurationComposition> orderedCompositions = OrderConfigurationSettings(productConfiguration.ProductConfigurationCompositions.ToList());
			foreach (IProductConfigurationComposition productConfigurationComposition in orderedCompositions)
				fActiveCompositions.Add(productConfigurationComposition, IsCompositionValid(productConfigurationComposition, attributeValueDictionary));

			return true;
		}

		private bool IsCompositionValid(IProductConfigurationComposition productConfigurationComposition, Dictionary<Guid, object?> attributeValueDictionary)
		{
			// All stops at the first mismatch, leaving the remaining attributes unread.
			return productConfigurationComposition.ProductConfigurationValues.All(e => IsValueActive(e, attributeValueDictionary));
		}
		
		private bool IsValueActive(IProductConfigurationAttributeBase productConfigurationAttributeBase, Dictionary<Guid, object?> attributeValueDictionary)
		{
			return productConfigurationAttributeBase.HasEqualValue(GetValue(productConfigurationAttributeBase.DefinitionId, attributeValueDictionary));
		}
		
		private object? GetValue(Guid definitionId, Dictionary<Guid, object?> attributeValueDictionary)
		{
			if (!attributeValueDictionary.ContainsKey(definitionId))
			{
				IAttributeBase? attribute = GetAttribute(definitionId);
				// A definition the product lacks is cached as null and compared as null.
				attributeValueDictionary[definitionId] = attribute?.ValueAsObject;
			}
			return attributeValueDictionary[definitionId];
		}
		
		private IAttributeBase? GetAttribute(Guid definitionId)
		{
			// Linear search; the first attribute with a matching definition id wins.
			return InstanceProduct.Attributes.FirstOrDefault(e => e.DefinitionId == definitionId);
		}
		
		private void SetupAttributeListeners()
		{
			// Add event listeners for attribute changes for the active composition calculation
			IEnumerable<IProductConfigurationElement> productColumns = ProductConfiguration.ProductConfigurationElements;
			// Distinct, so an attribute shared by several elements is hooked once.
			var productColumnDefinitionIds = productColumns.Select(e => e.ValueAttribute.DefinitionId).Distinct().ToList();
			foreach (Guid definitionId in productColumnDefinitionIds)
			{
				IAttributeBase? attributeBase = GetAttribute(definitionId);
				RegisterListener(attributeBase);
			}
		}
		
		private void RegisterListener(IAttributeBase? attribute)
		{
			if (attribute is null)
				return;

			// Removing before adding keeps repeated calculations from stacking subscriptions of
			// the same handler.
			attribute.PropertyChanged -= AttributeValueOnPropertyChanged;
			attribute.PropertyChanged += AttributeValueOnPropertyChanged;

			// Only attributes whose relation's value attribute is an
			// ISelectionProductInterfaceAttribute get the extra listeners below.
			if (!attribute.HasRelation || !(attribute.AttributeRelation.GetValueAttribute() is ISelectionProductInterfaceAttribute attributeSelectionProductInterface))
				return;

			ISelectionProductInterfaceAttribute? appliedAttributeSelectionProductInterface = GetAppliedAttributeSelectionProductInterface(attributeSelectionProductInterface);
			if (appliedAttributeSelectionProductInterface is null)
				return;
				
			appliedAttributeSelectionProductInterface.AttributeRelation.ValueAttribute.PropertyChanged -= AttributeValueOnPropertyChanged;
			appliedAttributeSelectionProductInterface.AttributeRelation.ValueAttribute.PropertyChanged += AttributeValueOnPropertyChanged;

			// When the related product is an instance product, its configuration changes also
			// reset this one.
			if (appliedAttributeSelectionProductInterface.AttributeRelation.Product is IInstanceProduct appliedAttributeSelectionProductInterfaceInstance)
			{
				appliedAttributeSelectionProductInterfaceInstance.ConfigurationChanged -= InstanceProductOnConfigurationChanged;
				appliedAttributeSelectionProductInterfaceInstance.ConfigurationChanged += InstanceProductOnConfigurationChanged;
			}
		}

		private ISelectionProductInterfaceAttribute? GetAppliedAttributeSelectionProductInterface(ISelectionProductInterfaceAttribute? attributeSelectionProductInterface)
		{
			// Starts from the given attribute's Source, not the attribute itself; a null argument
			// or a chain with no relation gives null.
			var currentSelectionProductInstance = attributeSelectionProductInterface?.Source;
			do
			{
				// Walk up the sources; the first one with an attribute relation is the applied one
				if (currentSelectionProductInstance?.AttributeRelation is not null)
					return currentSelectionProductInstance;
				currentSelectionProductInstance = currentSelectionProductInstance?.Source;
			}
			while (currentSelectionProductInstance is not null);
			return null;
		}

		private void InstanceProductOnConfigurationChanged(object? sender, EventArgs e)
		{
			OnSoftConfigurationChanged();
			if (sender is IInstanceProduct instanceProduct)
				instanceProduct.ConfigurationChanged -= InstanceProductOnConfigurationChanged;
			// Raised even when the reset was skipped because a load was running.
			OnConfigurationChanged();
		}
		
		private void AttributeValueOnPropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
			// Only changes to ValueAsObject count; other property changes are ignored.
			if (e.PropertyName != nameof(IAttributeBase.ValueAsObject))
				return;

			OnSoftConfigurationChanged();
			if (sender is IAttributeBase attribute)
				attribute.PropertyChanged -= AttributeValueOnPropertyChanged;
			OnConfigurationChanged();
		}
		
		private void OnSoftConfigurationChanged()
		{
			// Resets are ignored during a load, so partial results stay in place.
			if (fIsLoading)
				return;
			
			fActiveCompositions = null!;
			fActiveElements = null!;
			fItemSelectedCache = new Dictionary<ISelectableInstance, bool>();
			// A fresh locker drops any ids that are still locked.
			fGetSelectedLocker = new SelectableInstanceLocker();
			fSelectedAttributesCache = new Dictionary<IModuleBase, IReadOnlyList<IAttributeBase>>();
			SelectableItems = null!;
		}

		private void OnConfigurationChanged()
		{
			ConfigurationChanged?.Invoke(this, EventArgs.Empty);
		}

		private ISelectableItemDto GetItems(ISelectableInstance selectableInstance)
		{
			// Ties the instance to this product's global id for callers of GetSelectableItems.
			return new SelectableItemDto { InstanceProductGlobalId = InstanceProduct.GlobalId, SelectableInstance = selectableInstance };
		}

		private void UpdateItem(ISelectableItemDto item)
		{
			// Goes through the full IsItemSelected path, so the cache and SelectedChanged are
			// updated too.
			item.IsSelected = IsItemSelected(item.SelectableInstance);
		}

		/// <summary>
		/// Locks by definition global id, so instances that share a definition share one lock.
		/// </summary>
		private class SelectableInstanceLocker : LockerBase<ISelectableInstance>
		{
			protected override Guid ToKey(ISelectableInstance selectableInstance)
			{
				return selectableInstance.DefinitionGlobalId;
			}
		}
	}
}
