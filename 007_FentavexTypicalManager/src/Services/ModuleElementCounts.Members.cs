using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
  internal static partial class ModuleElementCounts
  {
    /// <summary>
    /// The signal type, symbolic and text item an I/O point of an instance shows before it has values of its own: those of its definition.
    /// </summary>
    internal static (IoSignalType, IoSymbolic, IoTextItem) GetDefaults(IModuleIo definition, IProjectInstance projectInstance) =>
      definition is ModuleIo moduleIo ? (moduleIo.IoSignalType, moduleIo.IoSymbolic, moduleIo.IoTextItem) : default;
  }
}
