/*
 * Extends the map context menu for library configurations with events that remove attribute
 * values, add a bool value to a configuration element and pick selection-list values.
 */
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Common.UI.Interfaces.Extenders;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Client.Controllers.ProductConfiguration;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu.ProductConfigurationMapContextMenuExtender;
/// <summary>
/// Inherits the zoom, expand and collapse events from the map base extender.
/// </summary>
public interface IProductConfigurationMapLibraryContextMenuExtender: IProductConfigurationMapContextMenuExtenderBase
{
    /// <summary>
    /// Carries the view elements whose attribute values are to be removed.
    /// </summary>
    event ItemsEventHandler<IProductConfigurationViewElement> RemoveAttributeValue;
    /// <summary>
    /// Delegate type for adding a bool value to a configuration element.
    /// </summary>
    event AddBoolValueToConfigurationElementEventHandler OnAddBoolValue;
    /// <summary>
    /// Delegate type for choosing values from a selection list.
    /// </summary>
    event SelectSelectionListValuesEventHandler OnSelectSelectionListValues;
}
