/*
 * Extends the base menu for the library map with entries to remove attribute values, pick
 * selection-list values and add a true or false value. Each entry pairs an action with predicates
 * over the current selection. The predicates read the stored user control's focus and read-only
 * state and the kind of value attribute on each element, while the actions only raise events
 * carrying the selected view elements. ExtendUC must run before any predicate is evaluated,
 * because the predicates dereference the control it stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using static MoreLinq.Extensions.DistinctByExtension;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Client.UserControls.ContextMenu.ProductConfigurationMapContextMenuExtender;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu
{
  internal class ProductConfigurationMapLibraryContextMenuExtender : ProductConfigurationMapContextMenuExtenderBase, IProductConfigurationMapLibraryContextMenuExtender
  {
    /// <summary>
    /// Null until ExtendUC runs; CanExecuteRemove and CanAddBoolValue read ContainsFocus on it
    /// without a null check.
    /// </summary>
    private IContextMenuUC fUserControl;

    public event ItemsEventHandler<IProductConfigurationViewElement> RemoveAttributeValue;
    public event AddBoolValueToConfigurationElementEventHandler OnAddBoolValue;
    public event SelectSelectionListValuesEventHandler OnSelectSelectionListValues;

    public ProductConfigurationMapLibraryContextMenuExtender(IContextMenuHelper contextMenuHelper)
      : base(contextMenuHelper)
    {
    }

    public override void ExtendUC(IContextMenuUC userControl)
    {
      fUserControl = userControl;

      base.ExtendUC(userControl);

      // The numbers 1 and 2 are the same values the base passed for its first two entries. The
      // bool entries pass their predicate in both predicate slots, while remove and select keep
      // the base's always-true second predicate.
      ContextMenuHelper.AddContextMenuItem(userControl, Properties.Resources.GetResourceString("RemoveAttributeValueFromConfiguration"), RemoveAttributeValueFromConfiguration, CanExecuteRemove, x => true, false, 1, new BarShortcut(Keys.Delete));
      ContextMenuHelper.AddContextMenuItem(userControl, Properties.Resources.GetResourceString("SelectSelectionListValues"), SelectSelectionListValues, CanSelectSelectionListValues, x => true, false, 2);

      ContextMenuHelper.AddContextMenuItem(userControl, Properties.Resources.GetResourceString("ConfigruationAddTrueValue"), DoAddTrueValue, CanAddTrueValue, CanAddTrueValue, false, 3);
      ContextMenuHelper.AddContextMenuItem(userControl, Properties.Resources.GetResourceString("ConfigruationAddFalseValue"), DoAddFalseValue, CanAddFalseValue, CanAddFalseValue, false, 4);
    }

    private bool CanExecuteRemove(IEnumerable<object> items)
    {
      if (fUserControl.ContainsFocus && !IsUserControlReadonly())
      {
        // `as` turns non-element items into null, so those never count. One element with an
        // attribute name is enough to enable removal, even if other selected items lack one.
        return items.Any(i => (i as IProductConfigurationViewElement)?.AttributeName != null);
      }

      return false;
    }

    private bool CanSelectSelectionListValues(IEnumerable<object> items)
    {
      var l_List = items.ToList();

      // An empty selection, or a read-only control, disables the entry before any attribute is
      // inspected.
      if (Guard.IsEmpty(l_List) || IsUserControlReadonly())
      {
        return false;
      }

      // get IProductConfigurationAttributeLookUp
      var l_ValueAttributes = l_List
        .OfType<IProductConfigurationViewElement>()
        .Select(viewElement => viewElement.ProductConfigurationElement?.ValueAttribute)
        .OfType<IProductConfigurationAttributeLookUp>().ToList();

      var l_ListDefinitionIds = l_ValueAttributes
        .Select(lookup => lookup.LookUpListDefinitionId)
        .ToList();

      // every selected item needs to be a lookup value
      if (l_List.Count == l_ListDefinitionIds.Count)
      {
        // only one type of list can be selected at once
        if (l_ValueAttributes.Select(x => x.DefinitionId).Distinct().Count() == 1)
        {
          // the values need to share the same parent
          return l_List.OfType<IProductConfigurationViewElement>().DistinctBy(element => element.Parent).Count() == 1;
        }
      }

      return false;
    }

    private bool IsUserControlReadonly()
    {
      // A control that is not a library map control, or one with no IsReadonly flag, is treated as
      // editable.
      return (fUserControl as IProductConfigurationMapLibraryUC)?.IsReadonly ?? false;
    }

    private void RemoveAttributeValueFromConfiguration(IEnumerable<object> items)
    {
      // The OfType sequence is passed as is, without ToList, so it is evaluated only when a
      // handler enumerates it.
      RemoveAttributeValue?.Invoke(this, new ItemsEventArgs<IProductConfigurationViewElement>(items.OfType<IProductConfigurationViewElement>()));
    }

    /// <summary>
    /// Determines whether true can be added to the selected items.
    /// </summary>
    private bool CanAddTrueValue(IEnumerable<object> items)
    {
      if (IsUserControlReadonly())
      {
        return false;
      }

      var listItems = items.OfType<IProductConfigurationViewElement>().ToList();
      return CanAddBoolValue(listItems, true);
    }

    /// <summary>
    /// Determines whether false can be added to the selected items.
    /// </summary>
    private bool CanAddFalseValue(IEnumerable<object> items)
    {
      if (IsUserControlReadonly())
      {
        return false;
      }

      var listItems = items.OfType<IProductConfigurationViewElement>().ToList();
      return CanAddBoolValue(listItems, false);
    }

    private bool CanAddBoolValue(List<IProductConfigurationViewElement> items, bool valueToAdd)
    {
      if (fUserControl.ContainsFocus)
      {
        // All is true for an empty list, but the Any below is then false, so an empty selection
        // still disables the entry. An element with no configuration element fails the `is` test.
        var l_AllElementAttributesSelect = items.All(x => x.ProductConfigurationElement?.ValueAttribute is IProductConfigurationAttributeSelect);
        if (l_AllElementAttributesSelect)
        {
          return items.Any(x => CanAddBoolValue(x, valueToAdd));
        }
      }
      return false;
    }

    private bool CanAddBoolValue(IProductConfigurationViewElement item, bool valueToAdd)
    {
      // The list overload has already checked that every item holds a select attribute, so this
      // `as` gives a non-null value here.
      var l_valueAttribute = item.ProductConfigurationElement.ValueAttribute as IProductConfigurationAttributeSelect;

      // A null or non-bool value compares unequal, so either value may be added. For example, an
      // element already holding true rejects adding true but allows adding false.
      if (l_valueAttribute.ValueAsObject as bool? == valueToAdd)
      {
        return false;
      }

      // A root element has no siblings to conflict with, so the value can be added.
      if (item.Parent == null)
      {
        return true;
      }

      // Rejects the value if any sibling with the same attribute definition already holds it. For
      // example, if a sibling already holds false, adding false is refused.
      if (item.Parent.Children.Any(x => (x.ProductConfigurationElement?.ValueAttribute?.DefinitionId == l_valueAttribute.DefinitionId) && (x.ProductConfigurationElement?.ValueAttribute?.ValueAsObject as bool? == valueToAdd)))
      {
        return false;
      }

      return true;
    }

    private void DoAddTrueValue(IEnumerable<object> items)
    {
      DoAddBoolValue(items.OfType<IProductConfigurationViewElement>(), true);
    }

    private void DoAddFalseValue(IEnumerable<object> items)
    {
      DoAddBoolValue(items.OfType<IProductConfigurationViewElement>(), false);
    }

    private void DoAddBoolValue(IEnumerable<IProductConfigurationViewElement> elements, bool value)
    {
      OnAddBoolValue?.Invoke(this, new AddBoolValueToConfigurationElementEventArgs(elements, value));
    }

    private void SelectSelectionListValues(IEnumerable<object> items)
    {
      var l_List = items.OfType<IProductConfigurationViewElement>().ToList();
      var l_Lookups = l_List.Select(e => e.ProductConfigurationElement.ValueAttribute).OfType<IProductConfigurationAttributeLookUp>();

      // Single needs exactly one distinct LookUpList among the selected lookups and throws
      // otherwise. The explicit cast throws if a Definition is not an IAttributeLookUp.
      // CanSelectSelectionListValues limits the selection to one definition id before this action
      // can be chosen.
      OnSelectSelectionListValues?.Invoke(this, new SelectSelectionListValuesEventArgs(l_Lookups.Select(x => (IAttributeLookUp)x.Definition).DistinctBy(x => x.LookUpList).Single(), l_List));
    }
  }
}
