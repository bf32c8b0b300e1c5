using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Provides a contract for SoftwareDesign count.
  /// </summary>
  public interface IModuleFilterProvider
  {
    /// <summary>
    /// Gets module list
    /// </summary>
    IEnumerable<IModuleBase> GetModules(IFilterable self);

    /// <summary>
    /// Gets module list
    /// </summary>
    IEnumerable<IModuleBase> GetModules(AttributeCountMainType mainEntityType);
  }
}
