/*
 * Declares a removable lookup item value that carries selected and allowed flags, a description, a
 * value and a global identifier.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces
{
  public interface ISelectableAttributeLookupItemBaseValue : IRemovable
  {
    bool IsSelected { get; set; }
    bool IsAllowed { get; set; }
    /// <summary>
    /// Read-only, unlike the settable selected and allowed flags.
    /// </summary>
    bool IsUsedAsConfiguration { get; }
    IAttributeLookUpItemValue AttributeLookUpItemValue { get; set; }
    string Description { get; set; }
    object Value { get; set; }
    bool IsDeleted { get;}
    Guid GlobalId{ get; }
  }
}
