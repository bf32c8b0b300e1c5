/*
 * Manages a product configuration map for library products. It connects a map user control, a
 * library view model, a selection-list popup and several configuration services. SetProduct asks a
 * lazily created ILibraryProductManager whether the product is already taken. If it is not, it
 * attaches the product and starts a timer that calls Attach again for as long as the map is open.
 * Drag, link and context-menu events from the control are checked against the editing services,
 * applied to the shared ProductConfiguration and followed by UpdateViewModel(true). Every path
 * that edits checks IsReadonly first, and MapClosing or Dispose stop the timer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Castle.Core.Internal;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Client.UserControls.ContextMenu.ProductConfigurationMapContextMenuExtender;
using Fentavex.TypicalManager.Services;
using static MoreLinq.Extensions.ForEachExtension;

namespace Fentavex.TypicalManager.Client.Controllers
{
	internal class ProductConfigurationMapLibraryController : ProductConfigurationMapBaseController,
		IProductConfigurationMapLibraryController
	{
		private readonly IProductConfigurationMapLibraryUC fProductConfigurationMapUC;
		private readonly IProductConfigurationLibraryViewModel fProductConfigurationLibraryViewModel;
		private readonly IAllowedValuesConfigMapPopupController fSelectionListValueController;
		private readonly IProductConfigurationEditor fConfigurationElementService;
		private readonly IProductConfigurationCompositionService fCompositionService;
		private readonly IProductConfigurationSettings fProductConfigurationSettingService;
		/// <summary>
		/// Wrapped in Lazy, so the manager is created on the first .Value read, which happens in
		/// SetProduct or StartLockingTimer and not in the constructor.
		/// </summary>
		private readonly Lazy<ILibraryProductManager> fProductConfigurationLockingService;

		/// <summary>
		/// Stays null until SetProduct gets past the lock check, and ProductConfiguration reads
		/// through it, so ProductConfiguration is null before that.
		/// </summary>
		private ILibraryProduct fLibraryProduct;
		private IContextSession fContextSession;
		/// <summary>
		/// Created in the constructor but only started by StartLockingTimer; Dispose sets it to
		/// null, which is why later calls use the null-conditional operator.
		/// </summary>
		private System.Timers.Timer fProductLockTimer;

		public ProductConfigurationMapLibraryController(
			IProductConfigurationMapLibraryUC productConfigurationMapUC,
			IProductConfigurationEditor productConfigurationService,
			IProductConfigurationLibraryViewModel productConfigurationLibraryViewModel,
			IProductConfigurationMapLibraryContextMenuExtender contextMenuExtender,
			IProductConfigurationCompositionService compositionService,
			IProductConfigurationSettings productConfigurationSettingService,
			Lazy<ILibraryProductManager> productConfigurationLockingService
			, IAllowedValuesConfigMapPopupController selectionListValueController

		)
		{

			// Throws when any dependency is null; the name passed is the interface name, not the
			// parameter name.
			productConfigurationMapUC.ThrowIfNull(nameof(IProductConfigurationMapLibraryUC));
			productConfigurationService.ThrowIfNull(nameof(IProductConfigurationEditor));
			productConfigurationLibraryViewModel.ThrowIfNull(nameof(IProductConfigurationLibraryViewModel));
			contextMenuExtender.ThrowIfNull(nameof(IProductConfigurationMapLibraryContextMenuExtender));
			compositionService.ThrowIfNull(nameof(IProductConfigurationCompositionService));
			productConfigurationSettingService.ThrowIfNull(nameof(IProductConfigurationSettings));
			productConfigurationLockingService.ThrowIfNull(nameof(ILibraryProductManager));
			selectionListValueController.ThrowIfNull(nameof(IAllowedValuesConfigMapPopupController));

			fConfigurationElementService = productConfigurationService;
			fProductConfigurationMapUC = productConfigurationMapUC;
			fCompositionService = compositionService;
			fProductConfigurationLibraryViewModel = productConfigurationLibraryViewModel;
			fProductConfigurationSettingService = productConfigurationSettingService;
			fProductConfigurationLockingService = productConfigurationLockingService;
			fSelectionListValueController = selectionListValueController;

			// Must run after the fields are set, because CreateContextMenu reads
			// ProductConfigurationMapUC, which returns fProductConfigurationMapUC.
			CreateContextMenu(contextMenuExtender);
			SetEvents();

			// A System.Timers.Timer repeats by default (AutoReset is true), so once started,
			// ProductLockTimer_Elapsed runs every interval until Stop is called.
			fProductLockTimer = new System.Timers.Timer();
			fProductLockTimer.Elapsed += new System.Timers.ElapsedEventHandler(ProductLockTimer_Elapsed);
		}

		public event AcceptObjects AcceptRecords;

		public event SetLinkEventHandler SetRecordLink;

		public event EventHandler OnConfigurationElementRemoved;

		public event LinkProductItemEventHandler OnLinkProductItemToLabels;

		public event ItemEventHandler<IAttributeLookUp> OnNewAllowedValuesAddedToMap;

		public event EventHandler RefreshPropertiesView;

		public event CancelEventHandler CanManageSelectionLists;

		protected override IProductConfiguration ProductConfiguration => fLibraryProduct?.ProductConfiguration;

		protected override IProductConfigurationMapBaseUC ProductConfigurationMapUC => fProductConfigurationMapUC;

		protected override IProductConfigurationBaseViewModel ProductConfigurationBaseViewModel
			=> fProductConfigurationLibraryViewModel;

		/// <summary>
		/// Evaluates to false when no library product is set, because null == false is false; so a
		/// map with no product loaded is not read-only.
		/// </summary>
		internal bool IsReadonly => fLibraryProduct?.IsRoot == false;

		/// <summary>
		/// Lets the extender attach its menu to the map control, then routes its remove,
		/// boolean-value and selection-list events to this controller before the base class adds
		/// the shared menu items.
		/// </summary>
		protected void CreateContextMenu(IProductConfigurationMapLibraryContextMenuExtender menuExtender)
		{
			menuExtender.ExtendUC(ProductConfigurationMapUC);

			menuExtender.RemoveAttributeValue += ShowRemoveAttributeValueFromConfigurationWarning;
			menuExtender.OnAddBoolValue += AddBoolValueToConfigurationElement;
			menuExtender.OnSelectSelectionListValues += SelectionListValuesSelected;

			ExtendBaseContextMenu(menuExtender);
		}

		private void SetEvents()
		{
			fProductConfigurationMapUC.AcceptConnectDiagramItems += ProductConfigurationMapUCAcceptConnectDiagramItems;
			fProductConfigurationMapUC.ConnectDiagramItems += ConnectDiagramItems;
			fProductConfigurationMapUC.SelectedItemsChanged += ProductConfigurationMapUCSelectedItemsChanged;
			fProductConfigurationMapUC.OnAcceptSources += OnAcceptSources;
			fProductConfigurationMapUC.OnLinkSources += OnLinkSources;
			fSelectionListValueController.CanManageSelectionLists += OnCanManageSelectionLists;
		}

		/// <summary>
		/// Passes the popup controller's cancelable event on to this controller's subscribers;
		/// whatever a handler writes to e.Cancel reaches the popup through the same args object.
		/// </summary>
		private void OnCanManageSelectionLists(object sender, CancelEventArgs e)
		{
			CanManageSelectionLists?.Invoke(sender, e);
		}

		internal override void UpdateViewModel(IProductConfiguration productConfiguration)
		{
			fProductConfigurationLibraryViewModel.UpdateViewModel(productConfiguration);
		}

		/// <summary>
		/// The session is stored even when productStructure is not a library product, in which case
		/// the previous product stays loaded.
		/// </summary>
		protected override void SetProduct(IProductStructureBase productStructure, IContextSession contextSession)
		{
			fContextSession = contextSession;

			if (productStructure is not ILibraryProduct productLib)
			{
				return;
			}
			// A non-blank result means the product is already in use; the warning shows that text,
			// and the method returns without loading the product.
			string message = fProductConfigurationLockingService.Value.GetProductKey(productLib);
			if (message.IsNotNullOrWhiteSpace())
			{
				FormDialog.ShowWarningDialog(fProductConfigurationMapUC.ParentForm,
					Client.Properties.Resources.GetString("ConfigurationInUse", message));
				return;
			}

			fProductConfigurationLockingService.Value.Refresh();
			fProductConfigurationLockingService.Value.Attach(productLib);

			StartLockingTimer(fProductConfigurationMapUC);
			fLibraryProduct = productLib;

			ProductConfiguration.RefreshProductConfiguration();

			UpdateViewModel(false);

			fProductConfigurationMapUC.IsReadonly = IsReadonly;
		}

		private void StartLockingTimer(ISynchronizeInvoke syncItem)
		{
			fProductLockTimer.Stop();
			// The interval is 80% of ProductCount, in milliseconds; for example, 60000 gives 48000
			// ms. Setting Interval to zero or less makes System.Timers.Timer throw
			// ArgumentException, so ProductCount must be positive.
			fProductLockTimer.Interval = fProductConfigurationLockingService.Value.ProductCount * 0.8;
			// With a control as SynchronizingObject, Elapsed is marshalled onto that control's UI
			// thread, not raised on a thread-pool thread.
			fProductLockTimer.SynchronizingObject = syncItem;
			fProductLockTimer.Start();
		}

		/// <summary>
		/// Re-attaches whichever product is current, so Attach is called again every interval while
		/// the map stays open.
		/// </summary>
		private void ProductLockTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			fProductConfigurationLockingService.Value.Attach(fLibraryProduct);
		}

		/// <summary>
		/// Calls Refresh on the manager and then stops the timer, so no later Elapsed call attaches
		/// the product again.
		/// </summary>
		public void MapClosing()
		{
			fProductConfigurationLockingService.Value.Refresh();
			fProductLockTimer?.Stop();
		}

		/// <summary>
		/// Finds every composition whose ProductItems include the item's global id and flattens
		/// their configuration values; when none match, the control gets an empty sequence.
		/// </summary>
		public void ShowProductItemTokensInConfigurationMap(IFentavexBase productItem)
		{
			IEnumerable<IProductConfigurationAttributeBase> configurationValues = ProductConfiguration
				.ProductConfigurationCompositions.Where(
						x => x.ProductItems.Contains(productItem.GetGlobalId()))
				.SelectMany(x => x.ProductConfigurationValues);
			fProductConfigurationMapUC.SetConfigurationValueStatus(configurationValues);
		}

		/// <summary>
		/// Returns false for anything that is not an attribute, or when no view element has a value
		/// attribute with the same DefinitionId. Otherwise it returns true only if none of the
		/// matching elements is used as a configuration.
		/// </summary>
		public bool CanRemoveElementFromConfiguration(IFentavexBase productItem)
		{
			if (productItem is not IAttributeBase attributeBase)
			{
				return false;
			}

			var elements = fProductConfigurationMapUC.GetAllConfigurationViewElements()
				.Where(element => element.ProductConfigurationElement?.ValueAttribute?.DefinitionId == attributeBase.DefinitionId)
				.ToList();
			if (!elements.Any())
			{
				return false;
			}
			return elements.Select(
				productConfigurationViewElement => ProductConfigurationDiagramHelper.IsUsedAsConfiguration(ProductConfiguration, productConfigurationViewElement))
				.All(isUsedAsConfiguration => !isUsedAsConfiguration);
		}

		/// <summary>
		/// All on an empty sequence is true. Products and selection interfaces always count as
		/// non-root, and product interfaces always count as root. Any other entity counts as root
		/// only if it is IRootDerived with IsRoot true.
		/// </summary>
		private bool AreRootItems(IEnumerable<IFentavexBase> entities)
		{
			return entities.All(
				entity =>
				{
					if (entity is IProduct or ISelectionProductInterface or ISelectionProductInterfaceAttribute)
					{
						return false;
					}

					if (entity is IProductInterface)
					{
						return true;
					}

					return entity is IRootDerived { IsRoot: true };
				});
		}

		/// <summary>
		/// Drops are refused on a read-only map; otherwise every source must be unique under the
		/// target and movable to it.
		/// </summary>
		private void ProductConfigurationMapUCAcceptConnectDiagramItems(object sender, AcceptConnectDiagramItemsEventArgs e)
		{
			if (e.SourceElements == null || IsReadonly)
			{
				e.AcceptDiagramItems = false;
				return;
			}

			e.AcceptDiagramItems = IsUnique(e) && IsAcceptingProductConfigurationElementParent(e);
		}

		/// <summary>
		/// Returns false as soon as a source has no configuration element, the target is missing,
		/// or the source's composition is not unique among the target's children. An empty source
		/// list returns true.
		/// </summary>
		private bool IsUnique(AcceptConnectDiagramItemsEventArgs e)
		{
			foreach (IProductConfigurationViewElement sourceElement in e.SourceElements)
			{
				if (sourceElement is { ProductConfigurationElement: { } } && e.TargetElement is { } && fConfigurationElementService
						.IsUniqueComposition(sourceElement.ProductConfigurationElement,
							e.TargetElement.Children.Select(c => c.ProductConfigurationElement)))
				{
					continue;
				}

				return false;
			}

			return true;
		}

		/// <summary>
		/// When there is at least one source, IsUnique runs first and has already rejected a null
		/// target. With no sources, All returns true without touching e.TargetElement.
		/// </summary>
		private bool IsAcceptingProductConfigurationElementParent(AcceptConnectDiagramItemsEventArgs e)
		{
			return e.SourceElements.All(sourceElement =>
				fConfigurationElementService.CanMoveElement(
					sourceElement.ProductConfigurationElement,
					e.TargetElement.ProductConfigurationElement));
		}

		/// <summary>
		/// Does nothing unless every source has an element, a target exists and ContainsAllElements
		/// holds for each source against the target's children. Then it moves each source under the
		/// target and refreshes once.
		/// </summary>
		private void ConnectDiagramItems(object sender, DiagramItemsEventArgs e)
		{
			if (e.SourceElements == null || e.SourceElements.Any(sourceElement =>
				sourceElement?.ProductConfigurationElement == null || e.TargetElement == null ||
				!fConfigurationElementService.ContainsAllElements(sourceElement.ProductConfigurationElement,
					e.TargetElement.Children.Select(c => c.ProductConfigurationElement))))
			{
				return;
			}

			e.SourceElements.ForEach(sourceElement => fConfigurationElementService.MoveElement(
				sourceElement.ProductConfigurationElement, e.TargetElement.ProductConfigurationElement));
			UpdateViewModel(true);
		}

		/// <summary>
		/// When any selected element already has a composition, a stronger warning is shown. The
		/// elements are removed only if the user answers Yes.
		/// </summary>
		private void ShowRemoveAttributeValueFromConfigurationWarning(object sender,
			ItemsEventArgs<IProductConfigurationViewElement> e)
		{
			var question = IsElementInConfiguration(e)
				? Client.Properties.Resources.GetString("RemoveAttributeValueAndCompositionFromConfigurationWarning")
				: Client.Properties.Resources.GetString("RemoveAttributeValueFromConfigurationWarning");
			if (FormDialog.ShowWarningYesNoDialog(ProductConfigurationMapUC.ParentForm, question) == DialogResult.Yes)
			{
				RemoveProductConfigurationElement(e.Items.Select(i => i.ProductConfigurationElement).ToList());
			}
		}
		/// <summary>
		/// Removes the elements first, then raises OnConfigurationElementRemoved, then refreshes,
		/// so subscribers see the configuration after the removal.
		/// </summary>
		private void RemoveProductConfigurationElement(IReadOnlyCollection<IProductConfigurationElement> productConfigurationElements)
		{
			fConfigurationElementService.RemoveElements(ProductConfiguration,
				productConfigurationElements);
			OnConfigurationElementRemoved?.Invoke(this, EventArgs.Empty);
			UpdateViewModel(true);
		}
		/// <summary>
		/// configurationValue holds value-attribute GUIDs joined by underscores; "a_b" parses to
		/// two Guids, and Guid.Parse throws FormatException for any part that is not a GUID. Only
		/// distinct value attributes whose GlobalId is in that list are passed on for removal.
		/// </summary>
		public void RemoveProductItemFromComposition(string configurationValue, IFentavexBase fentavexBase)
		{
			configurationValue.ThrowIfNull(Client.Properties.Resources.GetString("ConfigurationIsNullOrEmptyError"));
			fentavexBase.ThrowIfNull(nameof(IFentavexBase));
			if (IsReadonly)
			{
				return;
			}

			var valueAttributeGuidList = configurationValue.Split('_').Select(Guid.Parse);
			var valueAttributes = ProductConfiguration.ProductConfigurationElements.Select(e =>
				e.ValueAttribute).Distinct().Where(
				a => valueAttributeGuidList.Contains(a.GlobalId)).ToList();

			fCompositionService.RemoveCompositions(ProductConfiguration, fentavexBase, valueAttributes);
		}

		/// <summary>
		/// All compositions are removed for every item before any settings are cleared.
		/// </summary>
		public void RemoveProductItemsAndDefaultTokens(List<IFentavexBase> productItems)
		{
			if (IsReadonly)
			{
				return;
			}
			productItems.ForEach(item => fCompositionService.RemoveCompositions(ProductConfiguration, item));
			productItems.ForEach(item => fProductConfigurationSettingService.ClearSettings(ProductConfiguration, item));
		}

		/// <summary>
		/// True when at least one selected view element has a configuration element that appears in
		/// at least one composition.
		/// </summary>
		private bool IsElementInConfiguration(ItemsEventArgs<IProductConfigurationViewElement> viewElements)
		{
			return viewElements.Items.Select(
					viewElement =>
						viewElement.ProductConfigurationElement != null &&
						fCompositionService.GetProductConfigurationCompositions(
							fLibraryProduct.ProductConfiguration, viewElement.ProductConfigurationElement).Any())
				.Any(isInConfiguration => isInConfiguration);
		}

		/// <summary>
		/// The attach button adds attribute values to every valid target. Any other drop links
		/// items to labels. Root sources go through SetRecordLink first when someone subscribes,
		/// and nothing is linked if that returns no items. Without a subscriber, the &amp;&amp;
		/// fails and the sources are linked directly.
		/// </summary>
		private void OnLinkSources(object sender, LinkSourceEventArgs e)
		{
			if (IsReadonly)
			{
				return;
			}

			if (e.HitItem is IDiagramShapeAttachButton)
			{
				IProductConfigurationViewElement[] containers = GetAcceptedAttachAttributeToConfiguration(e.Targets, e.Sources);
				foreach (IAttributeBase attribute in e.Sources.OfType<IAttributeBase>())
				{
					UpdateAttributeValues(attribute, containers, new List<IProductConfigurationViewElement>(), true);

					// Only lookups that already have allowed values raise
					// OnNewAllowedValuesAddedToMap.
					if (attribute is IAttributeLookUp attributeLookUp &&
						attributeLookUp.AllowedLookUpValues.HasItems())
					{
						OnNewAllowedValuesAddedToMap?.Invoke(this,
							new ItemEventArgs<IAttributeLookUp>(attributeLookUp));
					}
				}
				UpdateViewModel(true);
			}
			else
			{
				if (AreRootItems(e.Sources) && SetRecordLink != null)
				{
					SetLinkEventArgs args = new SetLinkEventArgs(new DragObject(null, e.Sources.ToList()), null);

					SetRecordLink.Invoke(this, args);
					if (!args.LinkedItems.IsNullOrEmpty())
					{
						DoLinkProductItemsToLabel(fProductConfigurationMapUC, args.LinkedItems.Cast<IFentavexBase>().ToList());
						return;
					}
				}
				else
				{
					DoLinkProductItemsToLabel(fProductConfigurationMapUC, e.Sources);
				}
			}
		}

		/// <summary>
		/// Values are applied only when all the chosen view elements share one parent; zero parents
		/// or several distinct parents make this a no-op.
		/// </summary>
		private void SelectionListValuesSelected(object sender, SelectSelectionListValuesEventArgs e)
		{
			var attributeContainers = e.ViewElements.
				Select(viewElement => viewElement.Parent).Distinct().ToList();

			if (attributeContainers.Count != 1)
			{
				return;
			}
			UpdateAttributeValues(e.AttributeLookup, attributeContainers, e.ViewElements.ToList(), false);
			UpdateViewModel(true);
		}

		/// <summary>
		/// When adding, a target is skipped if IsAttributeAllowed fails, unless the attribute is a
		/// lookup. The values are worked out once, for the first target that is not skipped, and
		/// reused for the rest, so a selection dialog opens at most once. For each target, matching
		/// children whose values are no longer wanted are removed, the properties view is told to
		/// refresh, and a child is created for each value.
		/// </summary>
		private void UpdateAttributeValues(IAttributeBase attribute, IEnumerable<IProductConfigurationViewElement> targets,
			IList<IProductConfigurationViewElement> selectedViewElements, bool isAddingAttribute)
		{
			List<object> values = null;
			foreach (IProductConfigurationViewElement target in targets)
			{
				if (isAddingAttribute &&
					!fConfigurationElementService.IsAttributeAllowed(target.ProductConfigurationElement, attribute,
						ProductConfiguration) && attribute is not IAttributeLookUp)
				{
					continue;
				}

				values ??= GetValues(attribute, target, selectedViewElements, isAddingAttribute).ToList();
				fConfigurationElementService.RemoveElements(ProductConfiguration,
					GetElementsToRemove(target, attribute, values));
				RefreshPropertiesView?.Invoke(this, EventArgs.Empty);
				foreach (object value in values)
				{
					fConfigurationElementService.CreateChildElement(ProductConfiguration, target.ProductConfigurationElement, attribute, value);
				}
			}
		}
        /// <summary>
        /// Removes every element in the map whose value attribute has the item's DefinitionId.
        /// Non-attributes are ignored, and no refresh or event follows.
        /// </summary>
        void IProductConfigurationMapLibraryController.RemoveProductConfigurationElements(IFentavexBase productItem)
        {
            if (productItem is not IAttributeBase attributeBase)
            {
                return;
            }

            var productConfigurationElements = 
                fProductConfigurationMapUC.GetAllConfigurationViewElements().Where(
                        element => element.ProductConfigurationElement?.ValueAttribute?.DefinitionId == attributeBase.DefinitionId)
                    .Select(viewElement => viewElement.ProductConfigurationElement);

            fConfigurationElementService.RemoveElements(ProductConfiguration,
                productConfigurationElements);
			}

		/// <summary>
		/// Non-lookups get all their values. A lookup opens the selection dialog when values are
		/// being selected from the menu (not adding), when it has more than five allowed values, or
		/// when it has some allowed values and its list has more than five items. For example, 3
		/// allowed values with a 10-item list opens the dialog. No allowed values with a 10-item
		/// list returns every value. 3 allowed values with a 4-item list returns only the values
		/// whose GlobalId matches an allowed item.
		/// </summary>
		private IEnumerable<object> GetValues(IAttributeBase attribute, IProductConfigurationViewElement target,
			IEnumerable<IProductConfigurationViewElement> selectedViewElements, bool isAddingAttribute)
		{
			if (attribute is not IAttributeLookUp attributeLookUp)
			{
				return fConfigurationElementService.GetAttributeValues(attribute);
			}

			const int maxSelectableItemsCount = 5;
			if (!isAddingAttribute ||
				attributeLookUp.AllowedLookUpValues.Count() > maxSelectableItemsCount ||
				(attributeLookUp.AllowedLookUpValues.HasItems() &&
				 attributeLookUp.LookUpList.ListItems.Count() > maxSelectableItemsCount))
			{
				return SelectSelectionListValues(attributeLookUp, target, selectedViewElements);
			}

			if (attributeLookUp.AllowedLookUpValues.HasItems())
			{
				return fConfigurationElementService.GetAttributeValues(attribute)
					.Where(attributeValue => attributeLookUp.AllowedLookUpValues
						.Select(x => (object)x.LookUpListItem.GlobalId).Contains(attributeValue));
			}

			return fConfigurationElementService.GetAttributeValues(attribute);

		}

		/// <summary>
		/// Collects the view-model items directly under the target, keeps their lookup values with
		/// the same definition, and passes each one's selected-item DefinitionId to the form as the
		/// preselection.
		/// </summary>
		private IEnumerable<string> SelectSelectionListValues(IAttributeLookUp attributeLookup,
			IProductConfigurationViewElement target, IEnumerable<IProductConfigurationViewElement> selectedViewElements)
		{
			var aggregatedElements =
				((IProductConfigurationBaseViewModel)fProductConfigurationLibraryViewModel).Items.Where(
					item => item.Parent?.Id == target.Id).ToList();

			var attributesWithSameDefinition = aggregatedElements
						.Select(item => item.ProductConfigurationElement?.ValueAttribute).OfType<IProductConfigurationAttributeLookUp>().ToList().
						Where(a =>a.Definition.DefinitionId == attributeLookup.DefinitionId);

            var selectedItems = attributesWithSameDefinition.Select(a => a.SelectedItem.DefinitionId).ToList();
			return fSelectionListValueController.ShowSelectSelectionListValuesForm(attributeLookup.LookUpList,
				attributeLookup.AllowedLookUpValues, selectedItems, selectedViewElements, ProductConfiguration, fContextSession);
		}

		/// <summary>
		/// Picks the target's children with the same DefinitionId whose ValueAsText is not among
		/// the values. A null child element makes the comparison false, so it is kept. The query is
		/// lazy and runs only when RemoveElements enumerates it.
		/// </summary>
		private IEnumerable<IProductConfigurationElement> GetElementsToRemove(IProductConfigurationViewElement target,
			IAttributeBase attribute, ICollection<object> values)
		{
			return target.Children.Select(child => child.ProductConfigurationElement)
				.Where(
					element => element?.ValueAttribute.DefinitionId == attribute.DefinitionId &&
					!values.Contains(element.ValueAttribute.ValueAsText));
		}

		/// <summary>
		/// Keeps only the targets whose element is a valid path for the dropped sources in the
		/// current configuration.
		/// </summary>
		private IProductConfigurationViewElement[] GetAcceptedAttachAttributeToConfiguration(IEnumerable<IProductConfigurationViewElement> targets, IEnumerable<IFentavexBase> sources)
		{
			return targets.Where(t => fConfigurationElementService.IsValidForPath(t.ProductConfigurationElement, sources, ProductConfiguration)).ToArray();
		}

		/// <summary>
		/// The labels are the configuration elements of the view-model items that are selected
		/// directly or indirectly.
		/// </summary>
		private void DoLinkProductItemsToLabel(object sender, IReadOnlyCollection<IFentavexBase> sources)
		{
			OnLinkProductItemToLabels?.Invoke(sender,
				new LinkProductItemEventArgs(sources,
					ProductConfigurationBaseViewModel.Items.Where(
							i => i.ProductConfigurationElement != null && (i.Selected || i.IndirectSelect))
						.Select(el => el.ProductConfigurationElement).ToList()));
		}

		/// <summary>
		/// Branch order matters. Read-only refuses; the attach button checks the path. Root items
		/// defer to the AcceptRecords handler when one is subscribed. Everything else falls back to
		/// CanApplyToBases.
		/// </summary>
		private void OnAcceptSources(object sender, AcceptSourceEventArgs e)
		{
			if (IsReadonly)
			{
				e.AcceptSources = false;
			}
			else if (e.HitItem is IDiagramShapeAttachButton)
			{
				e.AcceptSources = fConfigurationElementService.IsValidForPath(
					e.Target?.ProductConfigurationElement, e.Sources, ProductConfiguration);
			}
			else if (AreRootItems(e.Sources) && AcceptRecords != null)
			{
				DragObject dragData = new DragObject(sender, e.Sources.ToList());
				e.AcceptSources = AcceptRecords(this, new AcceptObjectsEventArgs(dragData, null));
			}
			else
			{
				e.AcceptSources = fConfigurationElementService.CanApplyToBases(e.Target?.ProductConfigurationElement, e.Sources, ProductConfiguration);
			}
		}

		/// <summary>
		/// For each element, finds the product attribute with the same definition, or null if there
		/// is none, and creates the boolean value as a sibling under the element's parent. The view
		/// model is refreshed once after all elements.
		/// </summary>
		private void AddBoolValueToConfigurationElement(object sender, AddBoolValueToConfigurationElementEventArgs e)
		{
			foreach (IProductConfigurationViewElement target in e.ViewElements)
			{
				IAttributeBase attributeBase =
					fLibraryProduct.Product.Attributes.FirstOrDefault(x =>
						x.DefinitionId == target.ProductConfigurationElement.ValueAttribute.DefinitionId);

				fConfigurationElementService.CreateChildElement(ProductConfiguration,
					target.ProductConfigurationElement.Parent, attributeBase, e.Value);
			}
			UpdateViewModel(true);
		}

		/// <summary>
		/// The timer is disposed after the base class and set to null, so a later MapClosing skips
		/// stopping it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			fProductLockTimer?.Dispose();
			fProductLockTimer = null;
		}
	}
}
