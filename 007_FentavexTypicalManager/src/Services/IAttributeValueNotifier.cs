using System;
using System.Collections.ObjectModel;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Provides a contract for Attribute Monitor.
  /// </summary>
  internal interface IAttributeValueNotifier
  {
    /// <summary>
    /// Finds the attribute in dictionaries.
    /// </summary>
    void FindAttribute(AttributeChangeKind property, IFentavexBase owner);

    /// <summary>
    /// True when GetMonitorMessages would return at least one entry, and cleared again by
    /// ClearMonitorMessages.
    /// </summary>
    bool HasMonitorMessages { get; }

    #region --- Compile orders ---

    /// <summary>
    /// Occurs when definition has been changed for any project attribute.
    /// </summary>
    AttributeValueChangedHandler OnAddAttributeValueAction { get; set; }

    /// <summary>
    /// Occurs when definition has been changed for any project attribute.
    /// </summary>
    AttributeValueChangedHandler OnRemoveAttributeValueAction { get; set; }

    /// <summary>
    /// Applies a function to an owner for a specified change kind.
    /// </summary>
    TResult ApplyAction<TValue, TResult>(AttributeChangeKind property, TValue owner, Func<TValue, TResult> function) where TValue : IFentavexBase;

    /// <summary>
    /// Gets a full log for index monitors.
    /// </summary>
    ReadOnlyCollection<MonitorMessageDto> GetMonitorMessages();

    /// <summary>
    /// Clears the monitor messages.
    /// </summary>
    void ClearMonitorMessages();
    #endregion --- Compile orders ---
  }
}
