/*
 * A module instance that is itself an IModuleBase and also exposes its definition module, both as
 * an object and by Guid.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Instances
{
    public interface IInstanceModuleBase : IModuleBase
    {
        IModuleBase Definition { get; }

        Guid DefinitionGlobalId { get; }

    }
}
