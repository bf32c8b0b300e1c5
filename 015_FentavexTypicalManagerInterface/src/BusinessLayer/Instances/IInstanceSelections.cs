using System;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Instances
{
    public interface IInstanceSelectionTypical
    {
        Guid DefinitionGlobalId { get; }
    }

    public interface IInstanceSelectionProductInterfaceAttribute
    {
        Guid DefinitionGlobalId { get; }
    }

    public interface IInstanceModuleIo
    {
    }
}
