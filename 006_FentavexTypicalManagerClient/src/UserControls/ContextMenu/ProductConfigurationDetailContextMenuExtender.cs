/*
 * Adds product-configuration entries to a tree list's context menu and turns their clicks into
 * events that other code handles. ExtendUC registers each entry with the context-menu helper,
 * passing an action plus enabled, visible and, for the default-off sub-items, checked predicates
 * that the helper evaluates later against the current selection. The enabled and checked
 * predicates read the configuration passed to SetProductConfiguration, so it must be set before
 * the menu is evaluated. The default-off actions read the current checked state from the settings
 * service and raise an event with its inverse. For typicals and attributes, a single selected
 * visitor folder stands for its parent item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Services;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu
{
    public class ProductConfigurationDetailContextMenuExtender : IProductConfigurationDetailContextMenuExtender
    {
        /// <summary>
        /// Reports which default-off setting types an item already has; this decides the checked
        /// state of the three sub-items.
        /// </summary>
        private readonly IProductConfigurationSettings fProductConfigurationSettingService;
        private readonly IContextMenuHelper fContextMenuHelper;
        /// <summary>
        /// Null until SetProductConfiguration runs; IsRootProduct and the predicates dereference
        /// it.
        /// </summary>
        private IProductConfiguration fProductConfiguration;
        /// <summary>
        /// Set by ExtendUC; picks the first sub-item's caption and hides the typicals sub-item on
        /// the interfaces and attributes pages.
        /// </summary>
        private ProductConfigurationType fProductConfigurationType;
        public ProductConfigurationDetailContextMenuExtender(
            IProductConfigurationSettings productConfigurationSettingService,
            IContextMenuHelper contextMenuHelper)
        {
            Guard.ThrowIfNull(productConfigurationSettingService, nameof(IProductConfigurationSettings));
            Guard.ThrowIfNull(contextMenuHelper, nameof(IContextMenuHelper));

            fProductConfigurationSettingService = productConfigurationSettingService;
            fContextMenuHelper = contextMenuHelper;
        }

        public event ConfigurationsRemovedEventHandler ConfigurationsRemoved;
        public event ShowAttributeRelationsEventHandler OnShowAttributeRelations;
        public event DefaultOffChangedEventHandler DefaultOffModulesChanged;
        public event DefaultOffChangedEventHandler DefaultOffTypicalsChanged;
        public event DefaultOffChangedEventHandler DefaultOffAttributesChanged;
        public event SelectedItemsChangedEventHandler<IFentavexBase> ShowInConfigurationMap;

        /// <summary>
        /// Gates most entries, so they are enabled only while the configured library product is the
        /// root.
        /// </summary>
        private bool IsRootProduct => fProductConfiguration.LibraryProduct.IsRoot;

        public void ExtendUC(IBaseDBTreeListUC dbTreeListUC, ProductConfigurationType type)
        {
            // Must be stored before the registrations below, because GetCaption reads it
            // immediately while the captions are built.
            fProductConfigurationType = type;
            // Going by the typicals registration, the third argument is the enabled predicate, the
            // fourth the visible one and an optional fifth the checked one.
            fContextMenuHelper.AddContextMenuItem(dbTreeListUC, Resources.Menu_Library_Attributes_ShowAttributeRelation,
                ShowAttributeRelations,
                x => IsRootProduct,
                x => true);
            
            fContextMenuHelper.AddContextMenuItem(dbTreeListUC, Resources.Show_In_Configuration_Map,
                ShowInConfigMap,
                CanExecuteShowInConfigMap,
                x => true);

            fContextMenuHelper.AddContextMenuItem(dbTreeListUC, Resources.ClearConfigurations,
                RemoveConfigurations,
                x => IsRootProduct,
                x => true);

            // SubItems
            fContextMenuHelper.AddContextMenuParentSubItem(dbTreeListUC, Resources.ConfigureDefaultOff,
                ConfigureDefaultOff,
                x => IsRootProduct,
                x => true);
            
            // GetCaption runs once here, so the caption stays fixed for this tree list even if the
            // page type changes later.
            fContextMenuHelper.AddContextMenuSubItem(dbTreeListUC, Resources.ConfigureDefaultOff,
                GetCaption(), 
                ModulesDefaultOff,
                CanExecuteModulesDefaultOff,
                x => true, IsModulesChecked);            
            
            fContextMenuHelper.AddContextMenuSubItem(dbTreeListUC, Resources.ConfigureDefaultOff,
                Resources.TypicalOrTypicals, 
                TypicalsDefaultOff,
                CanExecuteTypicalsDefaultOff,
                IsTypicalVisible, IsTypicalsChecked);
            
            fContextMenuHelper.AddContextMenuSubItem(dbTreeListUC, Resources.ConfigureDefaultOff,
                Resources.AttributeOrAttributes, 
                AttributesDefaultOff,
                CanExecuteAttributesDefaultOff,
                x => true, IsAttributesChecked);
        }

        private string GetCaption()
        {
            // The interfaces page lists interfaces; every other type lists modules.
            return fProductConfigurationType != ProductConfigurationType.Interfaces
                ? Resources.ModuleOrModules
                : Resources.InterfaceOrInterfaces;
        }

        /// <summary>
        /// Ignores the selection; the typicals entry is hidden on the interfaces and attributes pages
        /// whatever is selected.
        /// </summary>
        private bool IsTypicalVisible(IEnumerable<object> items)
        {
            return fProductConfigurationType != ProductConfigurationType.Interfaces
                && fProductConfigurationType != ProductConfigurationType.Attributes;
        }

        public void SetProductConfiguration(IProductConfiguration productConfiguration)
        {
            fProductConfiguration = productConfiguration;
        }

        private bool CanExecuteModulesDefaultOff(IEnumerable<object> items)
        {
            // Every item must match one listed type. For example, two modules pass, but a module
            // mixed with a selection product interface fails, since neither type covers both
            // items.
            return IsRootProduct && AreAllOfSameAllowedType(items.ToList(),
                new List<Type>
                {
                    typeof(IModuleBase),
                    typeof(ISelectionProductInterface)
                });
        }

        private bool CanExecuteTypicalsDefaultOff(IEnumerable<object> items)
        {
            var itemsList = items.ToList();
            // Enabled for a uniform selection of modules or selection typicals, or for one visitor
            // folder that holds one of the four typical kinds.
            return IsRootProduct && (AreAllOfSameAllowedType(itemsList,
                new List<Type>
                {
                    typeof(IModuleBase),
                    typeof(ISelectionTypicalBase)
                })
                || IsVisitorFolder(itemsList, new List<EntityType>
                {
                    EntityType.TypicalScada,
                    EntityType.TypicalLogical,
                    EntityType.TypicalElectrical,
                    EntityType.TypicalDocument
                }));
        }

        private bool CanExecuteAttributesDefaultOff(IEnumerable<object> items)
        {
            var itemsList = items.ToList();
            return IsRootProduct && (AreAllOfSameAllowedType(itemsList,
                new List<Type>
                {
                    typeof(IModuleBase),
                    typeof(IAttributeBase),
                    typeof(ISelectionProductInterface),
                    typeof(ISelectionProductInterfaceAttribute)
                })
                || IsVisitorFolder(itemsList, new List<EntityType>{EntityType.SelectionProductInterfaceAttribute, EntityType.ModuleAttribute}));
        }

        private bool CanExecuteShowInConfigMap(IEnumerable<object> items)
        {
            var itemsList = items.ToList();
            // Enabled only for exactly one selected item that is an IFentavexBase.
            if (itemsList.Count != 1 || itemsList.Single() is not IFentavexBase visitableItem)
            {
                return false;
            }

            // Enabled only if the item's global id appears among the product items of at least one
            // composition.
            return fProductConfiguration.ProductConfigurationCompositions
                .SelectMany(composition => composition.ProductItems).Contains(visitableItem.GetGlobalId());
        }
        
        private bool IsModulesChecked(IEnumerable<object> items)
        {
            // Checked if any item has either setting, so a mixed selection shows as checked. A
            // folder is tested as itself here and is not replaced by its parent.
            return items.Any(item => item is IFentavexBase fentavexBase && fProductConfigurationSettingService.GetSettingTypes(fProductConfiguration, fentavexBase).Any(x => x is ProductConfigurationSettingType.SelectionProductInterfaceDefaultOff or ProductConfigurationSettingType.AttributeModulesDefaultOff));
        }
        private bool IsTypicalsChecked(IEnumerable<object> items)
        {
            // A single visitor folder is replaced by its parent before the settings lookup.
            return GetSelectedItems(items.ToList()).Any(item => item is IFentavexBase fentavexBase && fProductConfigurationSettingService.GetSettingTypes(fProductConfiguration, fentavexBase).Any(x => x is ProductConfigurationSettingType.TypicalModulesDefaultOff or ProductConfigurationSettingType.TypicalsDefaultOff));
        }
        private bool IsAttributesChecked(IEnumerable<object> items)
        {
            return GetSelectedItems(items.ToList()).Any(item => item is IFentavexBase fentavexBase && fProductConfigurationSettingService.GetSettingTypes(fProductConfiguration, fentavexBase).Any(x => x is ProductConfigurationSettingType.SelectionProductInterfaceDefaultOff or ProductConfigurationSettingType.AttributesDefaultOff or ProductConfigurationSettingType.SelectionProductInterfaceAttributesDefaultOff or ProductConfigurationSettingType.AttributeModulesDefaultOff));
        }

        /// <summary>
        /// No action; the entry only serves as the parent that the sub-items attach to under the
        /// same caption.
        /// </summary>
        private void ConfigureDefaultOff(IEnumerable<object> items)
        { }

        private void ModulesDefaultOff(IEnumerable<object> items)
        {
            var itemsList = items.ToList();
            // Sends the inverse of the checked state to all items. For example, if one of two
            // selected modules is already default-off, the event carries false for both.
            DefaultOffModulesChanged?.Invoke(this,
                new DefaultOffChangedEventArgs(itemsList.OfType<IFentavexBase>(), !IsModulesChecked(itemsList)));
        }

        private void TypicalsDefaultOff(IEnumerable<object> items)
        {
            // The event carries the folder's parent, and only if that parent is an IFentavexBase.
            var selectedItems = GetSelectedItems(items.ToList()).ToList();
            DefaultOffTypicalsChanged?.Invoke(this,
                new DefaultOffChangedEventArgs(selectedItems.OfType<IFentavexBase>(), !IsTypicalsChecked(selectedItems)));
        }

        private void AttributesDefaultOff(IEnumerable<object> items)
        {
            var selectedItems = GetSelectedItems(items.ToList()).ToList();
            DefaultOffAttributesChanged?.Invoke(this,
                new DefaultOffChangedEventArgs(selectedItems.OfType<IFentavexBase>(), !IsAttributesChecked(selectedItems)));
        }

        private void RemoveConfigurations(IEnumerable<object> items)
        {
            // A null selection becomes an empty list, and items that are not IFentavexBase are
            // dropped.
            ConfigurationsRemoved?.Invoke(this, new ItemsEventArgs<IFentavexBase>(items.EmptyIfNull().OfType<IFentavexBase>()));
        }
        
        private void ShowAttributeRelations(IEnumerable<object> items)
        {
            OnShowAttributeRelations?.Invoke(this, new ItemsEventArgs<IFentavexBase>(items.EmptyIfNull().OfType<IFentavexBase>()));
        }

        private void ShowInConfigMap(IEnumerable<object> items)
        {
            ShowInConfigurationMap?.Invoke(this, new ItemsEventArgs<IFentavexBase>(items.OfType<IFentavexBase>()));
        }

        private static bool AreAllOfSameAllowedType(IReadOnlyCollection<object> items, IEnumerable<Type> types)
        {
            // An empty or null selection returns false. Otherwise one listed type must match every
            // item.
            return !items.EmptyIfNull().IsEmpty() && types.Any(type => items.All(type.IsInstanceOfType));
        }

        private static bool IsVisitorFolder(IReadOnlyCollection<object> items, ICollection<EntityType> types)
        {
            // Matches only a selection of exactly one visitor folder whose Type is in the list.
            return items.Count == 1 && items.Single() is IVisitorFolder visitorFolder && types.Contains(visitorFolder.Type);
        }

        private static IEnumerable<object> GetSelectedItems(IReadOnlyCollection<object> items)
        {
            // Swaps a lone visitor folder for its parent and passes any other selection through
            // unchanged.
            return items.Count == 1 && items.Single() is IVisitorFolder visitorFolder
                ? new List<object> { visitorFolder.Parent }
                : items;
        }
    }
}
